/// <summary>
/// The old GUI follow-up bar of a chance shop alarm: go to the chance shop.
/// </summary>
public class UI_MoveToChance : UI_AlarmBase
{
	public UI_MoveToChance(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo)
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
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GUI_BACKTO_SCENE_CHANCESHOP, "aaavvv");
	}
}
