/// <summary>
/// The lobby menu icon that changes the played character.
/// </summary>
public class UI_MainMenuCharacterChange : UI_MainLobbyIconBase
{
	public UI_MainMenuCharacterChange(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_character_normal", "ios_icon_character_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_MOVE_CREATE_CHARACTER)
	{
	}
}
