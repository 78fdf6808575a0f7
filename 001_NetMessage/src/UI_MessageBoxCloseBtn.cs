/// <summary>
/// The X button of a message box; a click sends its event and reports "clicked" to its box.
/// </summary>
public class UI_MessageBoxCloseBtn : Gui2ImgBtn
{
    public UI_MessageBoxCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType = ConstEHeader.EHTYPE.CLOSE_MESSAGE_BOX)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, eType)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        RunEvent(this, "clicked");
    }
}
