/// <summary>
/// The lobby menu icon of the community page (the address is a text of the language).
/// </summary>
public class UI_MainLobbyIconCommunity : UI_MainLobbyIconBase
{
	public UI_MainLobbyIconCommunity(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_community_normal", "ios_icon_community_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		UnityEngine.Application.OpenURL(Singleton<LocalizedMgr>.Instance.GetLocalText("URL_COMMUNITY"));
	}
}
