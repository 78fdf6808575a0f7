/// <summary>
/// The lobby menu icon of the help.
/// </summary>
public class UI_HelpIcon : UI_MainLobbyIconBase
{
	public UI_HelpIcon(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_help_normal", "ios_icon_help_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		new UI_HelpBG();
	}
}
