/// <summary>
/// Old GUI help mark on the game mode panel: it opens the quick help of the screen.
/// </summary>
public class UI_MainMenuEventHelpBtn : Gui2ImgBtn
{
	public UI_MainMenuEventHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_help_normal", "ios_icon_help_click", alignOpt, marginx, marginy)
	{
	}

	public override void ClickAction()
	{
		new UI_HelpBG();
	}
}
