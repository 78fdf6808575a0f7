/// <summary>
/// Back button at the left end of a top menu; textKey names where it leads.
/// </summary>
public class UI_MainMenuTopBackBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopBackBtn(GuiControl parent, string textKey, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_back_normal", "ios_icon_back_click", textKey, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, eType)
    {
    }
}
