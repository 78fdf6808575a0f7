/// <summary>
/// Closes the event reward table.
/// </summary>
public class UI_EventMatchRewardTableCloseBtn : Gui2ImgBtn
{
    public UI_EventMatchRewardTableCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // Destroys the control holding the button, so the whole page closes with it; without a
        // parent the click does nothing more.
        if (mParentControl != null)
            mParentControl.Destroy(false);
    }
}
