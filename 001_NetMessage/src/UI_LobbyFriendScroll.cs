/// <summary>
/// Old GUI: the player list of a friends-invite room. The room manager adds and removes the
/// room's players; the friends that can be invited are room players too (FriendManager adds them
/// as virtual players). AlignSortChild orders the rows: the room master, then the players in the
/// room, then the friends by their invite state (available, invited, playing, not available,
/// refused).
/// </summary>
public class UI_LobbyFriendScroll : UI_LobbyBaseScroll
{
	public static UI_LobbyFriendScroll Instance;

	public UI_LobbyFriendScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, 74f)
	{
		Instance = this;
		Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
		Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
		RoomManager.Instance.Init(AddUser, DelUser);
	}

	public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
	{
		base.AddUser(name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		new UI_LobbyBaseBtn(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
			ConstEHeader.EHTYPE.BTN_CREATE_WORLDROOM, mUserCount, name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		mUserCount++;
		AlignSortChild();
	}

	/// <summary>
	/// Sort key of a row: 0 the room master, 1 a player in the room, 2.. a friend by invite state.
	/// Rows of the same key keep their order.
	/// </summary>
	public static int SortKey(NetMessage.JOIN_INFO info, FriendData friend)
	{
		if (info != null && info.roomMaster == 1)
		{
			return 0;
		}
		if (friend == null || info == null || !info.aiPlayer)
		{
			return 1;
		}
		switch (friend.invitestate)
		{
		case gs.FRIENDSINVITESTATE.FIS_AVAILABLE:
			return 2;
		case gs.FRIENDSINVITESTATE.FIS_INVITE:
			return 3;
		case gs.FRIENDSINVITESTATE.FIS_ROOM:
			return 4;
		case gs.FRIENDSINVITESTATE.FIS_NOTAVAILABLE:
			return 5;
		default:
			return 6;
		}
	}

	private static int SortKey(GuiControl row)
	{
		UI_LobbyBaseBtn btn = row as UI_LobbyBaseBtn;
		if (btn == null)
		{
			return 7;
		}
		return SortKey(btn.mJoinInfo, Singleton<FriendManager>.Instance.GetMyFriend(btn.mHubID));
	}

	/// <summary>Puts the rows in SortKey order (stable) and lays them out again.</summary>
	public void AlignSortChild()
	{
		AlignSortChild(SortKey);
	}

	public override void onDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		base.onDestroy();
	}
}
