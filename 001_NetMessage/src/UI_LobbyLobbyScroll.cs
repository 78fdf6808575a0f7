/// <summary>
/// Old GUI: the player list of a room's lobby (neither world rank nor guild match). The room
/// manager adds and removes the room's players; each is a row in the order they joined.
/// </summary>
public class UI_LobbyLobbyScroll : UI_LobbyBaseScroll
{
	public UI_LobbyLobbyScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, 74f)
	{
		Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
		Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
		RoomManager.Instance.Init(AddUser, DelUser);
	}

	public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
	{
		// AI player names are localisation keys.
		if (kInfo.aiPlayer)
		{
			name = LocalizedMgr.Instance.GetLocalText(name, false);
		}
		base.AddUser(name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		new UI_LobbyBaseBtn(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
			ConstEHeader.EHTYPE.BTN_CREATE_WORLDROOM, mUserCount, name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		mUserCount++;
		AlignChild();
	}
}
