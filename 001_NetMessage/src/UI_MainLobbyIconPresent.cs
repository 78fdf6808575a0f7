/// <summary>
/// The lobby menu icon of the gift shop (shown while gifting from the menu is on).
/// </summary>
public class UI_MainLobbyIconPresent : UI_MainLobbyIconBase
{
	public UI_MainLobbyIconPresent(GuiControl parent, string IconText, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_present_normal", "ios_icon_present_click", IconText, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();
		Singleton<InAppGiftManager>.Instance.mFriendData = null;
		Singleton<InAppGiftManager>.Instance.mGiftShop = new UI_GiftShop(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, null);
	}
}
