/// <summary>
/// Close button that prints a localized label centered in black at 0.8 size and, when clicked,
/// destroys its parent control.
/// </summary>
public class UI_SponsorInfoClose : Gui2ImgBtn
{
    public UI_SponsorInfoClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", alignOpt, marginx, marginy)
    {

    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);
        TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792"), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
    }

    public override void ClickAction()
    {
        Parent.Destroy();
    }
}
