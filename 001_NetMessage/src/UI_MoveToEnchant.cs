/// <summary>
/// The old GUI follow-up bar of an item alarm: go to the locker's club tab.
/// </summary>
public class UI_MoveToEnchant : UI_AlarmBase
{
	public UI_MoveToEnchant(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo)
		: base(parent, announceinfo, false, false)
	{
	}

	// the category's second text asks whether to go
	protected override void SetData()
	{
		mAlarmText = AlarmText(2);
	}

	protected override void OKClicked()
	{
		if (Singleton<RoomManager>.Instance.IsMultiGame())
		{
			Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
		}
		GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GUI_GO_TO_LOCKERCLUB, "aaavvv");
	}
}
