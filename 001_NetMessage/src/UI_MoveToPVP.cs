/// <summary>
/// The old GUI follow-up bar of a match-win alarm: go to the game modes, where the match is.
/// </summary>
public class UI_MoveToPVP : UI_AlarmBase
{
	public UI_MoveToPVP(GuiControl parent, NetMessage.ANNOUNCE_INFO announceinfo)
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
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, string.Empty);
	}
}
