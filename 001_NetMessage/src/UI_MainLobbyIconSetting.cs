/// <summary>
/// The lobby menu icon of the options.
/// </summary>
public class UI_MainLobbyIconSetting : UI_MainLobbyIconBase
{
	public UI_MainLobbyIconSetting(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_setting_normal", "ios_icon_setting_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_MOVE_OPTION)
	{
	}
}
