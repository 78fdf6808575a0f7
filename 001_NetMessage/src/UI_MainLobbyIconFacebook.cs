/// <summary>
/// The lobby menu icon of the game's social page (the address is a text of the language).
/// </summary>
public class UI_MainLobbyIconFacebook : UI_MainLobbyIconBase
{
	public UI_MainLobbyIconFacebook(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_facebook_normal", "ios_icon_facebook_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		UnityEngine.Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText("URL_FACEBOOK"));
	}
}
