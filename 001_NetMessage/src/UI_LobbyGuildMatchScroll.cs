/// <summary>
/// Old GUI: the member list of a guild match lobby. The room manager adds and removes the room's
/// players; the guild members that can still be invited are room players too (GuildMatchMgr
/// adds them as virtual players). AlignSortChild orders the rows: the room master, then the
/// players in the room, then the invitable guild members by their invite state (accepted,
/// inviting, available, refused).
/// </summary>
public class UI_LobbyGuildMatchScroll : UI_LobbyBaseScroll
{
	public static UI_LobbyGuildMatchScroll Instance;

	public UI_LobbyGuildMatchScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, 74f)
	{
		Instance = this;
		Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
		Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;
		RoomManager.Instance.Init(AddUser, DelUser);
	}

	public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
	{
		if (kInfo.aiPlayer && Singleton<GuildMatchMgr>.Instance.GetInviteMember(hubid) == null)
		{
			name = LocalizedMgr.Instance.GetLocalText(name, false);
		}
		base.AddUser(name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		new UI_LobbyBaseBtn(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
			ConstEHeader.EHTYPE.BTN_CREATE_WORLDROOM, mUserCount, name, level, grade, uniqueid, hubid, natinalcode, kInfo);
		mUserCount++;
		AlignSortChild();
	}

	/// <summary>
	/// Sort key of a row: 0 the room master, 1 a player in the room, 2.. an invitable guild
	/// member by invite state. Rows of the same key keep their order.
	/// </summary>
	public static int SortKey(NetMessage.JOIN_INFO info, GuildMatchInviteMember member)
	{
		if (info != null && info.roomMaster == 1)
		{
			return 0;
		}
		if (member == null)
		{
			return 1;
		}
		switch (member.invitestate)
		{
		case GUILDMEMBERINVITESTATE.ACCEPT:
			return 2;
		case GUILDMEMBERINVITESTATE.INVITING:
			return 3;
		case GUILDMEMBERINVITESTATE.AVAILABLE:
			return 4;
		default:
			return 5;
		}
	}

	private static int SortKey(GuiControl row)
	{
		UI_LobbyBaseBtn btn = row as UI_LobbyBaseBtn;
		if (btn == null)
		{
			return 6;
		}
		return SortKey(btn.mJoinInfo, Singleton<GuildMatchMgr>.Instance.GetInviteMember(btn.mHubID));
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
