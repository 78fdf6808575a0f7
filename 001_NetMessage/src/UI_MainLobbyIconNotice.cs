/// <summary>
/// The lobby menu icon of the notices: opens the lobby's notice.
/// </summary>
public class UI_MainLobbyIconNotice : UI_MainLobbyIconBase
{
	public UI_MainLobbyIconNotice(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_notice_normal", "ios_icon_notice_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		Singleton<NoticeManager>.Instance.OpenNotice(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU);
	}
}
