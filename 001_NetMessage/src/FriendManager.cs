/*
 * Keeps the client's friend state in one singleton: the friend, present, recommend and
 * received-request dictionaries keyed by uid, three recommend dictionaries split by level, grade
 * and language, hub and Facebook friend tables, and the friend rank lists. Callers feed data in
 * through the Set and Add methods, most of which upsert by uid. UI code reads the data back
 * through the Get properties or through GetFirst/GetNext cursor pairs, which share one stored
 * enumerator per collection. Profile requests register a one-shot callback on HubProfileTexMgr
 * that unsubscribes itself, and most of these callbacks write nation codes back through
 * SetFriendProf. NewRequest and the hub invite times are saved to PlayerPrefs under keys built
 * from the logged-in player.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class FriendManager : Singleton<FriendManager>
{
	public enum eFriendState
	{
		FRIEND,
		PRESENT,
		RECOMMEND,
		RECV,
		INVITE
	}

	/// <summary>
	/// Starts at zero ticks, the minimum DateTime. IsRefreshTime treats a Year of 1 as never
	/// refreshed, so assigning any real time turns it false.
	/// </summary>
	public DateTime _refreshFriendInfo = new DateTime(0L);

	public const int MAX_HUB_FREIND = 2500;

	public const int _friendRefresTimeHour = 2;

	public const int MAX_GAME_FRIEND = 99;

	/// <summary>
	/// Accepted friends by uid. Most lookups, the benefit counters, rank setup and invite state
	/// work on this dictionary only.
	/// </summary>
	protected Dictionary<long, FriendData> _dicFriends = new Dictionary<long, FriendData>();

	protected Dictionary<long, FriendData> _dicPresentFriends = new Dictionary<long, FriendData>();

	protected Dictionary<long, FriendData> _dicRecommendFriends = new Dictionary<long, FriendData>();
	// a recommended friend arrived that the recommend tab has not shown yet (the lobby's add-friend mark)
	public bool NewRecommend = false;

	protected Dictionary<long, FriendData> _dicRecvFriends = new Dictionary<long, FriendData>();

	/// <summary>
	/// Filled by AddFriendDetailInfo, which keeps the first entry for each uid. Only the
	/// parameterless ClearLists empties it.
	/// </summary>
	protected Dictionary<long, FriendData> _dicFriendDetailInfoCache = new Dictionary<long, FriendData>();

	/// <summary>
	/// The three category dictionaries are filled by SetRecommendFriendList, and neither ClearLists
	/// overload touches them. RemoveData with RECOMMEND removes a uid from every one of them.
	/// </summary>
	protected Dictionary<long, FriendData> _dicRecommendFriends_Level = new Dictionary<long, FriendData>();

	protected Dictionary<long, FriendData> _dicRecommendFriends_Grade = new Dictionary<long, FriendData>();

	protected Dictionary<long, FriendData> _dicRecommendFriends_Language = new Dictionary<long, FriendData>();

	private UI_FriendAddPopupBg _friendAddPupopBg;

	public NetMessage.eFRIEND_RECOMMEND_TYPE mSendPresentType;

	protected int _inviteFriendPlayCount;

	protected Dictionary<long, FriendHubData> m_dicHUBFriend = new Dictionary<long, FriendHubData>();

	/// <summary>
	/// Keyed by strFBuid rather than uid, so two entries with the same uid but different strFBuid
	/// can both be stored.
	/// </summary>
	protected Dictionary<string, FriendHubData> m_dicFBFriend = new Dictionary<string, FriendHubData>();

	/// <summary>
	/// Cursor state for GetFirstHUBFriend and GetNextHUBFriend. It belongs to the manager, so two
	/// interleaved walks over the same type disturb each other.
	/// </summary>
	protected Dictionary<long, FriendHubData>.Enumerator m_itHUBFriend;

	protected Dictionary<string, FriendHubData>.Enumerator m_itFBFriend;

	/// <summary>
	/// The player's own rank record. SetMyRank puts this same object at the head of m_kRankList,
	/// and the ranking methods attach it to the entry they build for the player.
	/// </summary>
	public FriendRankData m_kMyRankInfo = new FriendRankData();

	private List<FriendRankData> m_kRankList = new List<FriendRankData>();

	private List<FriendRankData>.Enumerator m_itRankInfo;

	private List<FriendRankData> m_kLastWeekRank = new List<FriendRankData>();

	private List<FriendRankData>.Enumerator m_itLastWeekRank;

	public int m_MyLastWeekRank;

	public FriendRankData m_MyLastWeekRankInfo = new FriendRankData();

	public long SendCongratulateUid;

	public int mCourseRecordOpenType;

	public bool mIsUpdateFriendListOnly;

	public FriendListCellView mListCellview;

	public FriendData mSendingGiftFriendData;

	public int mRecvDailyGiftCnt;

	protected bool _bNewRequest;

	protected bool _bNewCongratulate;

	protected int _nCongratulateCount;

	private Rect _rectMainMenuTopBtn;

	protected FriendData _selectData;

	protected FriendData _selectDataForPresent;

	protected FriendData _selectDataForMsg;

	protected string _strFindFriendName;

	protected int _selectIndex;

	protected UI_Friend _superControl;

	protected UI_XcodeTextFieldForFindUser _userFindNameControl;

	protected UI_XcodeTextField _textFieldControl;

	protected UI_XcodeTextView _textViewControl;

	protected eFriendState _eCurFriendState;

	private UI_FriendRight _rightBoader;

	private UI_FriendInfoMsgBox _infoBox;

	private UI_FriendRemoveConfirmMsgBox _removeConfirmBox;

	private UI_RequestFriendConfirmMsgBox _requestConfirmBox;

	private UI_DeleteFriendConfirmMsgBox _deleteConfirmBox;

	private bool _btnRemoveToggle;

	/// <summary>
	/// The getters return the live dictionaries, so a caller's changes alter the manager's state
	/// directly.
	/// </summary>
	public Dictionary<long, FriendData> GetMyFriends
	{
		get
		{
			return this._dicFriends;
		}
	}

	public Dictionary<long, FriendData> GetPresentFriends
	{
		get
		{
			return this._dicPresentFriends;
		}
	}

	public Dictionary<long, FriendData> GetRecommendFriends
	{
		get
		{
			return this._dicRecommendFriends;
		}
	}

	public Dictionary<long, FriendData> GetRecvFriends
	{
		get
		{
			return this._dicRecvFriends;
		}
	}

	public Dictionary<long, FriendData> GetFriendDetailInfoCache
	{
		get
		{
			return this._dicFriendDetailInfoCache;
		}
	}

	public Dictionary<long, FriendData> GetRecommendFriends_Level
	{
		get
		{
			return this._dicRecommendFriends_Level;
		}
	}

	public Dictionary<long, FriendData> GetRecommendFriends_Grade
	{
		get
		{
			return this._dicRecommendFriends_Grade;
		}
	}

	public Dictionary<long, FriendData> GetRecommendFriends_Language
	{
		get
		{
			return this._dicRecommendFriends_Language;
		}
	}

	public int InviteFriendPlayCount
	{
		get
		{
			return this._inviteFriendPlayCount;
		}
		set
		{
			this._inviteFriendPlayCount = value;
		}
	}

	public List<FriendRankData> GetRankList
	{
		get
		{
			return this.m_kRankList;
		}
	}

	public List<FriendRankData> GetLastWeekRankList
	{
		get
		{
			return this.m_kLastWeekRank;
		}
	}

	public bool NewRequest
	{
		get
		{
			return this._bNewRequest;
		}
		set
		{
			this._bNewRequest = value;
			// Saved per login id as 1 or 0, so the new-request mark outlasts a restart.
			// RoomManager's MyPlayer must exist whenever this setter runs.
			string key = string.Format("FriendRequest{0}", Singleton<RoomManager>.Instance.MyPlayer.LoginID);
			int value2 = (!this._bNewRequest) ? 0 : 1;
			PlayerPrefs.SetInt(key, value2);
		}
	}

	public bool NewCongratulate
	{
		get
		{
			return this._bNewCongratulate;
		}
	}

	public int CongratulateCount
	{
		get
		{
			return this._nCongratulateCount;
		}
		set
		{
			this._nCongratulateCount = value;
			// Zero or negative counts clear the flag. For example, a decrement from 1 to 0 through
			// RemoveFriendBenefitRecvData turns NewCongratulate false, and a count of -1 also
			// reads false.
			if (this._nCongratulateCount <= 0)
			{
				this._bNewCongratulate = false;
			}
			else
			{
				this._bNewCongratulate = true;
			}
		}
	}

	public Rect MainMenuTopBtnRect
	{
		get
		{
			return this._rectMainMenuTopBtn;
		}
		set
		{
			this._rectMainMenuTopBtn = value;
		}
	}

	public string FindName
	{
		get
		{
			return this._strFindFriendName;
		}
		set
		{
			this._strFindFriendName = value;
		}
	}

	public FriendData SelectData
	{
		get
		{
			return this._selectData;
		}
		set
		{
			this._selectData = value;
		}
	}

	public FriendData SelectDataForPresent
	{
		get
		{
			return this._selectDataForPresent;
		}
		set
		{
			this._selectDataForPresent = value;
		}
	}

	public FriendData SelectDataForMsg
	{
		get
		{
			return this._selectDataForMsg;
		}
		set
		{
			this._selectDataForMsg = value;
		}
	}

	public int SelectIndex
	{
		get
		{
			return this._selectIndex;
		}
		set
		{
			this._selectIndex = value;
		}
	}

	public UI_Friend uiControl
	{
		get
		{
			return this._superControl;
		}
		set
		{
			this._superControl = value;
		}
	}

	public UI_XcodeTextFieldForFindUser UserFindControl
	{
		get
		{
			return this._userFindNameControl;
		}
		set
		{
			this._userFindNameControl = value;
		}
	}

	public UI_XcodeTextField TextFieldControl
	{
		get
		{
			return this._textFieldControl;
		}
		set
		{
			this._textFieldControl = value;
		}
	}

	public UI_XcodeTextView TextViewControl
	{
		get
		{
			return this._textViewControl;
		}
		set
		{
			this._textViewControl = value;
		}
	}

	public eFriendState CurFriendUiState
	{
		get
		{
			return this._eCurFriendState;
		}
	}

	public UI_FriendInfoMsgBox InfoBox
	{
		get
		{
			return this._infoBox;
		}
		set
		{
			this._infoBox = value;
		}
	}

	public UI_FriendRemoveConfirmMsgBox RemoveConfirmBox
	{
		get
		{
			return this._removeConfirmBox;
		}
		set
		{
			this._removeConfirmBox = value;
		}
	}

	public UI_RequestFriendConfirmMsgBox RequestConfirmBox
	{
		get
		{
			return this._requestConfirmBox;
		}
		set
		{
			this._requestConfirmBox = value;
		}
	}

	public UI_DeleteFriendConfirmMsgBox DeleteConfirmBox
	{
		get
		{
			return this._deleteConfirmBox;
		}
		set
		{
			this._deleteConfirmBox = value;
		}
	}

	public bool RemoveToggle
	{
		get
		{
			return this._btnRemoveToggle;
		}
		set
		{
			this._btnRemoveToggle = value;
		}
	}

	public void Update()
	{
	}

	/// <summary>
	/// Applies a fashion answer (charType, baseBody, setId) to the join info of the friend's
	/// m_sNetAIPlayer. For a uid not in the friend dictionary the answer is logged and nothing else
	/// happens.
	/// </summary>
	public void SetFashionInfo(NetMessage.sGAME_ANS_FRIEND_FASHION_INFO msg)
	{
		FriendData myFriend = this.GetMyFriend(msg.friendUId);
		Singleton<LogManager>.Instance.Log("Friend SetFashionInfo : " + msg.friendUId + ", " + msg.charType + ", " + myFriend);
		if (myFriend != null)
		{
			NetMessage.JOIN_INFO joinInfo = myFriend.m_sNetAIPlayer.GetJoinInfo();
			joinInfo.charType = msg.charType;
			joinInfo.baseBody = msg.baseBody;
			joinInfo.setId = msg.fashionSetId;
		}
	}

	/// <summary>
	/// Returns a struct enumerator over the friend dictionary. If friends are added or removed
	/// before the walk ends, its next MoveNext throws.
	/// </summary>
	public Dictionary<long, FriendData>.Enumerator GetFriendsData()
	{
		Dictionary<long, FriendData>.Enumerator result = this._dicFriends.GetEnumerator();
		return result;
	}

	/// <summary>
	/// Clears every friend's invite state. When makingplayer is true, it also adds each friend not
	/// listed by DeletedFriendMgr as a virtual room player.
	/// </summary>
	public void InitInviteFriendState(bool makingplayer)
	{
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		// The counters advance only for friends that are added. With three friends where the
		// second is deleted, the two added get uniqueId 1 and 2 and playerIndex 1 and 2, with no
		// gap.
		ushort num = 1;
		byte b = 1;
		while (enumerator.MoveNext())
		{
			FriendData value = enumerator.Current.Value;
			value.invitestate = gs.FRIENDSINVITESTATE.NONE;
			if (makingplayer && !Singleton<DeletedFriendMgr>.Instance.Contains(value.uid))
			{
				NetMessage.JOIN_INFO joinInfo = value.m_sNetAIPlayer.GetJoinInfo();
				joinInfo.hubUniqueId = value.uid;
				joinInfo.uniqueId = num++;
				joinInfo.playerIndex = b++;
				// Level and grade are narrowed to byte, so values above 255 wrap.
				joinInfo.level = (byte)value.nUserLevel;
				joinInfo.grade = (byte)value.eGrade;
				joinInfo.ready = 0;
				joinInfo.roomMaster = 0;
				value.m_sNetAIPlayer.SetNick(value.strUserNick);
				value.m_sNetAIPlayer.m_strNatinalCode = value.strNatinalCode;
				Singleton<RoomManager>.Instance.AddVirtualPlayer(value.m_sNetAIPlayer);
			}
		}
	}

	/// <summary>
	/// Moves invite states by membership in availablefriendslist. NONE becomes AVAILABLE when
	/// listed, and AVAILABLE or PLAYING fall back to NONE when not listed. A listed PLAYING friend
	/// stays PLAYING, and DENY never changes here.
	/// </summary>
	public void RefreshInviteFriends(List<long> availablefriendslist)
	{
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		while (enumerator.MoveNext())
		{
			FriendData value = enumerator.Current.Value;
			switch (value.invitestate)
			{
			case gs.FRIENDSINVITESTATE.NONE:
				if (availablefriendslist.Contains(value.uid))
				{
					value.invitestate = gs.FRIENDSINVITESTATE.AVAILABLE;
				}
				break;
			case gs.FRIENDSINVITESTATE.AVAILABLE:
			case gs.FRIENDSINVITESTATE.PLAYING:
				if (!availablefriendslist.Contains(value.uid))
				{
					value.invitestate = gs.FRIENDSINVITESTATE.NONE;
				}
				break;
			case gs.FRIENDSINVITESTATE.DENY:
				break;
			}
		}
		// Each friend list that is open is re-sorted so the new states show. Lists that are not
		// open are skipped.
		if (UI_LobbyFriendScroll.Instance != null)
		{
			UI_LobbyFriendScroll.Instance.AlignSortChild();
		}
		UI_FriendlyMatch_PlayerAdd_Popup uIBase = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
		if (uIBase != null)
		{
			uIBase.AlignSortChild();
		}
		if (UI_FriendlyMatchInviteScroll.Instance != null)
		{
			UI_FriendlyMatchInviteScroll.Instance.AlignSortChild();
		}
	}

	/// <summary>
	/// Replaces the right-hand panel for the chosen tab. PRESENT and INVITE leave _rightBoader
	/// null, so RefreshData then does nothing.
	/// </summary>
	public void SetClickFriendType(eFriendState state)
	{
		if (this._rightBoader != null)
		{
			this._rightBoader = null;
		}
		this._eCurFriendState = state;
		switch (this._eCurFriendState)
		{
		case eFriendState.FRIEND:
			this._rightBoader = new UI_FriendRightFriend(this.uiControl, TextureMgr.AlignOPT.CENTER_TOP, 90f, 87f, 73);
			break;
		case eFriendState.RECOMMEND:
			this._rightBoader = new UI_FriendRightRecommend(this.uiControl, TextureMgr.AlignOPT.CENTER_TOP, 90f, 87f, 73);
			// Opening the recommend tab counts as having seen the new recommendations.
			NewRecommend = false;
			break;
		case eFriendState.RECV:
			this._rightBoader = new UI_FriendRightRecv(this.uiControl, TextureMgr.AlignOPT.CENTER_TOP, 90f, 87f, 73);
			break;
		}
	}

	/// <summary>
	/// Upserts friendData into the dictionary for the given state, keyed by uid, so a later call
	/// for the same uid replaces the stored object. INVITE has no dictionary and is ignored.
	/// </summary>
	public void SetFriendList(eFriendState state, FriendData friendData)
	{
		switch (state)
		{
		case eFriendState.FRIEND:
			if (!this._dicFriends.ContainsKey(friendData.uid))
			{
				this._dicFriends.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicFriends[friendData.uid] = friendData;
			}
			break;
		case eFriendState.PRESENT:
			if (!this._dicPresentFriends.ContainsKey(friendData.uid))
			{
				this._dicPresentFriends.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicPresentFriends[friendData.uid] = friendData;
			}
			break;
		case eFriendState.RECOMMEND:
			if (!this._dicRecommendFriends.ContainsKey(friendData.uid))
			{
				this._dicRecommendFriends.Add(friendData.uid, friendData);
				// Only a uid not seen before raises the mark. Replacing an existing recommendation
				// leaves the mark as it is.
				NewRecommend = true;
			}
			else
			{
				this._dicRecommendFriends[friendData.uid] = friendData;
			}
			break;
		case eFriendState.RECV:
			if (!this._dicRecvFriends.ContainsKey(friendData.uid))
			{
				this._dicRecvFriends.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicRecvFriends[friendData.uid] = friendData;
			}
			break;
		}
	}

	/// <summary>
	/// Does the same upsert as SetFriendList, but for the per-category recommend dictionaries. It
	/// leaves _dicRecommendFriends and NewRecommend alone and ignores any other type value.
	/// </summary>
	public void SetRecommendFriendList(NetMessage.eFRIEND_RECOMMEND_TYPE type, FriendData friendData)
	{
		if (type == NetMessage.eFRIEND_RECOMMEND_TYPE.LEVEL)
		{
			if (!this._dicRecommendFriends_Level.ContainsKey(friendData.uid))
			{
				this._dicRecommendFriends_Level.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicRecommendFriends_Level[friendData.uid] = friendData;
			}
		}
		else if (type == NetMessage.eFRIEND_RECOMMEND_TYPE.GRADE)
		{
			if (!this._dicRecommendFriends_Grade.ContainsKey(friendData.uid))
			{
				this._dicRecommendFriends_Grade.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicRecommendFriends_Grade[friendData.uid] = friendData;
			}
		}
		else if (type == NetMessage.eFRIEND_RECOMMEND_TYPE.LANGUAGE)
		{
			if (!this._dicRecommendFriends_Language.ContainsKey(friendData.uid))
			{
				this._dicRecommendFriends_Language.Add(friendData.uid, friendData);
			}
			else
			{
				this._dicRecommendFriends_Language[friendData.uid] = friendData;
			}
		}
	}

	/// <summary>
	/// Removing a uid that is not stored does nothing, for every state.
	/// </summary>
	public void RemoveData(long uid, eFriendState state)
	{
		switch (state)
		{
		case eFriendState.FRIEND:
			if (this._dicFriends.ContainsKey(uid))
			{
				this._dicFriends.Remove(uid);
			}
			// Removes only the first rank entry with this uid. The break right after Remove is
			// required, because a foreach over a list that was just changed throws on its next
			// step.
			foreach (FriendRankData current in this.m_kRankList)
			{
				if (current.uId == uid)
				{
					this.m_kRankList.Remove(current);
					break;
				}
			}
			break;
		case eFriendState.PRESENT:
			if (this._dicPresentFriends.ContainsKey(uid))
			{
				this._dicPresentFriends.Remove(uid);
			}
			break;
		case eFriendState.RECOMMEND:
			if (this._dicRecommendFriends.ContainsKey(uid))
			{
				this._dicRecommendFriends.Remove(uid);
			}
			// A recommendation is dropped from the main recommend dictionary and from each
			// category dictionary, so no recommend view keeps the uid.
			if (this._dicRecommendFriends_Level.ContainsKey(uid))
			{
				this._dicRecommendFriends_Level.Remove(uid);
			}
			if (this._dicRecommendFriends_Grade.ContainsKey(uid))
			{
				this._dicRecommendFriends_Grade.Remove(uid);
			}
			if (this._dicRecommendFriends_Language.ContainsKey(uid))
			{
				this._dicRecommendFriends_Language.Remove(uid);
			}
			break;
		case eFriendState.RECV:
			if (this._dicRecvFriends.ContainsKey(uid))
			{
				this._dicRecvFriends.Remove(uid);
			}
			break;
		}
	}

	public void RefreshData()
	{
		if (this._rightBoader != null)
		{
			this._rightBoader.Refresh();
		}
	}

	/// <summary>
	/// Clears the four state dictionaries and the detail cache. The category dictionaries, hub
	/// tables and rank lists keep their contents.
	/// </summary>
	public void ClearLists()
	{
		this._dicFriends.Clear();
		this._dicPresentFriends.Clear();
		this._dicRecommendFriends.Clear();
		this._dicRecvFriends.Clear();
		this._dicFriendDetailInfoCache.Clear();
	}

	/// <summary>
	/// Clears only the dictionary for one state. INVITE clears nothing.
	/// </summary>
	public void ClearLists(eFriendState state)
	{
		if (state != eFriendState.FRIEND)
		{
			if (state != eFriendState.PRESENT)
			{
				if (state != eFriendState.RECOMMEND)
				{
					if (state == eFriendState.RECV)
					{
						this._dicRecvFriends.Clear();
					}
				}
				else
				{
					this._dicRecommendFriends.Clear();
				}
			}
			else
			{
				this._dicPresentFriends.Clear();
			}
		}
		else
		{
			this._dicFriends.Clear();
		}
	}

	/// <summary>
	/// Destroys the info box, then every confirm box. Each Destroy method nulls its field, so a
	/// second call does nothing for boxes already gone.
	/// </summary>
	public void DestoryInfoBox()
	{
		if (this.InfoBox != null)
		{
			this.InfoBox.Destroy(false);
			this.InfoBox = null;
		}
		this.DestroyRemoveConfirmBox();
		this.DestroyRequestConfirmBox();
		this.DestroyDeleteConfirmBox();
	}

	public void DestroyRemoveConfirmBox()
	{
		if (this.RemoveConfirmBox != null)
		{
			this.RemoveConfirmBox.Destroy(false);
			this.RemoveConfirmBox = null;
		}
	}

	public void DestroyRequestConfirmBox()
	{
		if (this.RequestConfirmBox != null)
		{
			this.RequestConfirmBox.Destroy(false);
			this.RequestConfirmBox = null;
		}
	}

	public void DestroyDeleteConfirmBox()
	{
		if (this.DeleteConfirmBox != null)
		{
			this.DeleteConfirmBox.Destroy(false);
			this.DeleteConfirmBox = null;
		}
	}

	/// <summary>
	/// Reads the search nick from the background control's keyboard, closes the keyboard and sends
	/// a friend-add request. If the control or its keyboard is missing, the request goes out with
	/// an empty string. FindName keeps whatever string was sent.
	/// </summary>
	public void SendFindFriend()
	{
		string empty = string.Empty;
		if (Singleton<FriendUIManager>.Instance.BGControl != null && Singleton<FriendUIManager>.Instance.BGControl.m_keyboardFindName != null)
		{
			empty = Singleton<FriendUIManager>.Instance.BGControl.m_keyboardFindName.GetInputStr();
			Singleton<LogManager>.Instance.LogUnity("SendFindFriend >> nick : " + empty);
			Singleton<FriendUIManager>.Instance.BGControl.m_keyboardFindName.CloseKeyboard();
		}
		this.FindName = empty;
		Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(empty);
	}

	public bool IsMyFriend(long UId)
	{
		return this._dicFriends.ContainsKey(UId);
	}

	/// <summary>
	/// Compares loginId with each friend's strUserNick using an ordinal, case-sensitive match over
	/// the whole dictionary. loginId must not be null, because Equals is called on it.
	/// </summary>
	public bool IsMyFriend(string loginId)
	{
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string strUserNick = enumerator.Current.Value.strUserNick;
			if (loginId.Equals(strUserNick))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Checks the accepted, recommended and received lists. The present list is not checked.
	/// </summary>
	public bool IsInFriendList(long uid)
	{
		return this._dicFriends.ContainsKey(uid) || this._dicRecommendFriends.ContainsKey(uid) || this._dicRecvFriends.ContainsKey(uid);
	}

	public FriendData GetMyFriend(long uId)
	{
		FriendData result = null;
		if (this._dicFriends.ContainsKey(uId))
		{
			result = this._dicFriends[uId];
		}
		return result;
	}

	/// <summary>
	/// Returns the first friend whose strUserNick equals loginId, in dictionary order, or null.
	/// loginId must not be null.
	/// </summary>
	public FriendData GetMyFriend(string loginId)
	{
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string strUserNick = enumerator.Current.Value.strUserNick;
			if (loginId.Equals(strUserNick))
			{
				return enumerator.Current.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Builds a ranking of all friends plus, for non-guest logins, an entry built for the player.
	/// It sorts the list with FriendRankingComparer and writes 1-based positions into each entry's
	/// rank field.
	/// </summary>
	public List<FriendData> GetMyFriendsForRank()
	{
		List<FriendData> list = new List<FriendData>();
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		while (enumerator.MoveNext())
		{
			FriendData value = enumerator.Current.Value;
			if (value != null)
			{
				list.Add(value);
			}
		}
		if (!Singleton<LoginData>.Instance.IsGuestLogin())
		{
			FriendData friendData = new FriendData();
			friendData.uid = Singleton<LoginData>.Instance.uid;
			friendData.strUserNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
			friendData.strNatinalCode = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
			friendData.nUserLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
			friendData.eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
			// The player's entry shares the m_kMyRankInfo object, so changes made by SetMyRank
			// show up in later calls.
			friendData.rankInfo = this.m_kMyRankInfo;
			if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
			{
				friendData.m_nIconId = Singleton<IconManager>.Instance.m_EquipedIconData.m_Index;
			}
			else
			{
				// With no equipped icon, the icon id is 0.
				friendData.m_nIconId = 0;
			}
			list.Add(friendData);
		}
		list.Sort(new FriendRankingComparer());
		List<FriendData>.Enumerator enumerator2 = list.GetEnumerator();
		int num = 0;
		// Ranks follow list order after the sort, so three entries get 1, 2 and 3. The friend
		// objects in the dictionary are the same objects, so their stored rank is overwritten.
		while (enumerator2.MoveNext())
		{
			if (enumerator2.Current != null)
			{
				enumerator2.Current.rank = ++num;
			}
		}
		return list;
	}

	/// <summary>
	/// Works out where a new round result would place the player among friends and returns the
	/// friend just overtaken, or null. kMyData receives the entry that holds the new result.
	/// </summary>
	public FriendData CheckMyNewRank(NetMessage.RANK_INFO kNewRankInfo, out FriendData kMyData)
	{
		List<FriendData> list = new List<FriendData>();
		Dictionary<long, FriendData>.Enumerator enumerator = this._dicFriends.GetEnumerator();
		while (enumerator.MoveNext())
		{
			FriendData value = enumerator.Current.Value;
			if (value != null)
			{
				list.Add(value);
			}
		}
		FriendData friendData = new FriendData();
		friendData.uid = Singleton<LoginData>.Instance.uid;
		friendData.strUserNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
		friendData.strNatinalCode = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
		friendData.nUserLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		friendData.eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		friendData.rankInfo = this.m_kMyRankInfo;
		FriendData myNewData = new FriendData();
		NetMessage.RANK_INFO handicapedInfo = Singleton<FriendRankingManager>.Instance.GetHandicapedInfo(kNewRankInfo, Singleton<ResultViewData>.Instance.HoleCount);
		// long.MaxValue tells the new entry apart from the player's old one during the sort. It is
		// replaced by the real uid after ranking.
		myNewData.uid = 9223372036854775807L;
		myNewData.strUserNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
		myNewData.strNatinalCode = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
		myNewData.nUserLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		myNewData.eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
		myNewData.rankInfo = new FriendRankData();
		((NetMessage.RANK_INFO)myNewData.rankInfo).courseIndex = kNewRankInfo.courseIndex;
		((NetMessage.RANK_INFO)myNewData.rankInfo).teePos = kNewRankInfo.teePos;
		((NetMessage.RANK_INFO)myNewData.rankInfo).point = kNewRankInfo.point;
		((NetMessage.RANK_INFO)myNewData.rankInfo).score = kNewRankInfo.score;
		// When FriendRankingManager gives a handicap for the hole count, its point and score are
		// added on top of the raw result. For example, point 100 with a handicap point of 10 ranks
		// as 110.
		if ((object)handicapedInfo != null)
		{
			((NetMessage.RANK_INFO)myNewData.rankInfo).point += handicapedInfo.point;
			((NetMessage.RANK_INFO)myNewData.rankInfo).score += handicapedInfo.score;
		}
		// The old entry (the current m_kMyRankInfo) and the new one are ranked together, so the
		// player appears twice in the list.
		list.Add(friendData);
		list.Add(myNewData);
		list.Sort(new FriendRankingComparer());
		List<FriendData>.Enumerator enumerator2 = list.GetEnumerator();
		int num = 0;
		while (enumerator2.MoveNext())
		{
			if (enumerator2.Current != null)
			{
				enumerator2.Current.rank = ++num;
			}
		}
		// kMyData is the same object as myNewData, so setting its uid also changes myNewData.uid
		// to the player's uid. The lambda below reads that changed value.
		kMyData = myNewData;
		kMyData.uid = friendData.uid;
		// A smaller rank means earlier in the sorted list. When the new entry is ahead of the old
		// one, FindIndex finds the new entry first, since it comes before the old entry with the
		// same uid. The next entry is returned unless it is the player's old entry or has
		// courseIndex 255. Example: old rank 4 and new rank 2, so the friend at rank 3 is
		// returned.
		if (friendData.rank > myNewData.rank)
		{
			int num2 = list.FindIndex((FriendData r) => r.uid == myNewData.uid);
			if (0 <= num2 && list.Count > num2 + 1 && ((NetMessage.RANK_INFO)list[num2 + 1].rankInfo).courseIndex != 255 && list[num2 + 1].uid != friendData.uid)
			{
				return list[num2 + 1];
			}
		}
		return null;
	}

	/// <summary>
	/// Records the benefit id sent for a group to a known friend and raises CongratulateCount. The
	/// count rises even when an existing group entry is only replaced. Unknown uids change nothing.
	/// </summary>
	public void SetFriendBenefitSendData(long uId, int benefitGroup, int benefitId)
	{
		if (this.GetMyFriends.ContainsKey(uId))
		{
			if (this.GetMyFriends[uId].dicSendCongratulate.ContainsKey(benefitGroup))
			{
				this.GetMyFriends[uId].dicSendCongratulate[benefitGroup] = benefitId;
			}
			else
			{
				this.GetMyFriends[uId].dicSendCongratulate.Add(benefitGroup, benefitId);
			}
			this.CongratulateCount++;
		}
	}

	/// <summary>
	/// A benefitId of 0 is ignored, which matches RemoveFriendBenefitRecvData using 0 as the
	/// cleared value.
	/// </summary>
	public void SetFriendBenefitRecvData(long uId, int benefitId)
	{
		if (this.GetMyFriends.ContainsKey(uId) && benefitId != 0)
		{
			this.GetMyFriends[uId].nRecvCongratulate = benefitId;
			this.CongratulateCount++;
		}
	}

	/// <summary>
	/// Lowers CongratulateCount for any known friend, whether or not the group was recorded.
	/// </summary>
	public void RemoveFriendBenefitSendData(long uId, int groupId)
	{
		if (this.GetMyFriends.ContainsKey(uId))
		{
			if (this.GetMyFriends[uId].dicSendCongratulate.ContainsKey(groupId))
			{
				this.GetMyFriends[uId].dicSendCongratulate.Remove(groupId);
			}
			this.CongratulateCount--;
		}
	}

	public void RemoveFriendBenefitRecvData(long uId)
	{
		if (this.GetMyFriends.ContainsKey(uId))
		{
			this.GetMyFriends[uId].nRecvCongratulate = 0;
			this.CongratulateCount--;
		}
	}

	public void SetFriendCheckCongratulateLimit(long uid, bool checkLimit)
	{
		if (this.GetMyFriends.ContainsKey(uid))
		{
			this.GetMyFriends[uid].checkCongratulateLimit = checkLimit;
		}
	}

	/// <summary>
	/// Adds 50 hub entries, uids 0 to 49 and nicks User_0 to User_49, through AddHUBFriend. That
	/// method keeps an entry only if its eFriendType passes the type range check.
	/// </summary>
	public void InviteTestData()
	{
		Debug.LogError("Test Data Add");
		for (int i = 0; i < 50; i++)
		{
			FriendHubData friendHubData = new FriendHubData();
			friendHubData.uid = (long)i;
			friendHubData.strUserNick = string.Format("User_{0}", i);
			this.AddHUBFriend(friendHubData);
		}
	}

	/// <summary>
	/// Updates the nation code wherever the uid appears. If uid is the player's own hub id, the
	/// player's code is set and the friend dictionary is skipped. The present, recommend and
	/// received dictionaries are checked in every case.
	/// </summary>
	public void SetFriendProf(long uid, string strNation)
	{
		if (Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().hubUniqueId == uid)
		{
			Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode = strNation;
		}
		else if (this._dicFriends.ContainsKey(uid))
		{
			this._dicFriends[uid].strNatinalCode = strNation;
		}
		if (this._dicPresentFriends.ContainsKey(uid))
		{
			this._dicPresentFriends[uid].strNatinalCode = strNation;
		}
		if (this._dicRecommendFriends.ContainsKey(uid))
		{
			this._dicRecommendFriends[uid].strNatinalCode = strNation;
		}
		if (this._dicRecvFriends.ContainsKey(uid))
		{
			this._dicRecvFriends[uid].strNatinalCode = strNation;
		}
	}

	/// <summary>
	/// Returns true when eType is at least FRIEND_TYPE_HUB and below FRIEND_TYPE_MAX. Callers go on
	/// when it returns true and return early when it returns false.
	/// </summary>
	private bool InvalidHUBFriendType(FriendHubData.TYPE_FRIEND eType)
	{
		return FriendHubData.TYPE_FRIEND.FRIEND_TYPE_MAX > eType && FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB <= eType;
	}

	/// <summary>
	/// FRIEND_TYPE_MAX clears both hub tables. A single in-range type clears only its own table.
	/// </summary>
	public void ClearHUBList(FriendHubData.TYPE_FRIEND eType)
	{
		if (eType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_MAX)
		{
			if (this.InvalidHUBFriendType(eType))
			{
				switch (eType)
				{
				case FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB:
					this.m_dicHUBFriend.Clear();
					break;
				case FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK:
					this.m_dicFBFriend.Clear();
					break;
				}
			}
		}
		else
		{
			this.m_dicHUBFriend.Clear();
			this.m_dicFBFriend.Clear();
		}
	}

	/// <summary>
	/// Adds the entry to the table for its type. A duplicate key is logged, and the first entry
	/// stays.
	/// </summary>
	public void AddHUBFriend(FriendHubData kData)
	{
		if (!this.InvalidHUBFriendType(kData.eFriendType))
		{
			return;
		}
		FriendHubData.TYPE_FRIEND eFriendType = kData.eFriendType;
		if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
			{
				return;
			}
			if (this.m_dicFBFriend.ContainsKey(kData.strFBuid))
			{
				Singleton<LogManager>.Instance.LogWarning("Aleady Have HUB Friend[" + kData.uid + "]");
				return;
			}
			this.m_dicFBFriend.Add(kData.strFBuid, kData);
		}
		else
		{
			if (this.m_dicHUBFriend.ContainsKey(kData.uid))
			{
				Singleton<LogManager>.Instance.LogWarning("Aleady Have HUB Friend[" + kData.uid + "]");
				return;
			}
			this.m_dicHUBFriend.Add(kData.uid, kData);
		}
	}

	public FriendHubData GetHUBFriend(long uid)
	{
		FriendHubData result = null;
		if (this.m_dicHUBFriend.ContainsKey(uid))
		{
			result = this.m_dicHUBFriend[uid];
		}
		return result;
	}

	public FriendHubData GetFBFriend(string fbid)
	{
		FriendHubData result = null;
		if (this.m_dicFBFriend.ContainsKey(fbid))
		{
			result = this.m_dicFBFriend[fbid];
		}
		return result;
	}

	/// <summary>
	/// Resets the shared cursor for the type and returns the first entry. It returns null when the
	/// table is empty or the type is out of range. Call it before GetNextHUBFriend, and do not
	/// change the table between the two calls, or MoveNext throws.
	/// </summary>
	public FriendHubData GetFirstHUBFriend(FriendHubData.TYPE_FRIEND eType)
	{
		if (!this.InvalidHUBFriendType(eType))
		{
			return null;
		}
		FriendHubData.TYPE_FRIEND eFriendType = eType;
		if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
			{
				return null;
			}
			this.m_itFBFriend = this.m_dicFBFriend.GetEnumerator();
			if (this.m_itFBFriend.MoveNext())
			{
				return this.m_itFBFriend.Current.Value;
			}
		}
		else
		{
			this.m_itHUBFriend = this.m_dicHUBFriend.GetEnumerator();
			if (this.m_itHUBFriend.MoveNext())
			{
				return this.m_itHUBFriend.Current.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// Advances the cursor set by GetFirstHUBFriend and returns null once the table is exhausted.
	/// </summary>
	public FriendHubData GetNextHUBFriend(FriendHubData.TYPE_FRIEND eType)
	{
		if (!this.InvalidHUBFriendType(eType))
		{
			return null;
		}
		FriendHubData.TYPE_FRIEND eFriendType = eType;
		if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
			{
				return null;
			}
			if (this.m_itFBFriend.MoveNext())
			{
				return this.m_itFBFriend.Current.Value;
			}
		}
		else if (this.m_itHUBFriend.MoveNext())
		{
			return this.m_itHUBFriend.Current.Value;
		}
		return null;
	}

	public List<FriendHubData> GetHubFriendList(FriendHubData.TYPE_FRIEND eType)
	{
		List<FriendHubData> list = new List<FriendHubData>();
		// Walks one table with the cursor pair. Each returned entry's eFriendType is overwritten
		// with the requested type.
		for (FriendHubData firstHUBFriend = this.GetFirstHUBFriend(eType); firstHUBFriend != null; firstHUBFriend = this.GetNextHUBFriend(eType))
		{
			firstHUBFriend.eFriendType = eType;
			list.Add(firstHUBFriend);
		}
		return list;
	}

	/// <summary>
	/// Reads the uid-keyed hub table, not the Facebook table. It keeps entries flagged
	/// bGolfstarUser with m_isFaceBook set and a non-empty strName.
	/// </summary>
	public List<FriendHubData> GetFacebookFriendList()
	{
		List<FriendHubData> list = new List<FriendHubData>();
		Dictionary<long, FriendHubData>.Enumerator enumerator = this.m_dicHUBFriend.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (!enumerator.Current.Value.bGolfstarUser)
			{
				continue;
			}
			if (!enumerator.Current.Value.m_isFaceBook)
			{
				continue;
			}
			if (string.IsNullOrEmpty(enumerator.Current.Value.strName))
			{
				continue;
			}
			list.Add(enumerator.Current.Value);
		}
		return list;
	}

	/// <summary>
	/// Sets the next possible invite time to now plus nInvitationPeriod hours, then saves it. For
	/// example, a period of 24 pushes it one day past the current time. An entry missing from the
	/// table is left alone, and nothing is saved.
	/// </summary>
	public void SetHubFrinedReInviteTime(FriendHubData kData)
	{
		if (!this.InvalidHUBFriendType(kData.eFriendType))
		{
			return;
		}
		switch (kData.eFriendType)
		{
		case FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB:
			if (this.m_dicHUBFriend.ContainsKey(kData.uid))
			{
				// The three-argument TimeSpan is hours, minutes, seconds, so the period counts
				// whole hours.
				TimeSpan value = new TimeSpan(Singleton<FriendRankingManager>.Instance.nInvitationPeriod, 0, 0);
				this.m_dicHUBFriend[kData.uid].tInvitePossibleTime = Singleton<TimeManager>.Instance.GetCurrentTime() + value;
				this.SaveHubFirendInviteTime(kData);
				return;
			}
			return;
		case FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK:
			if (this.m_dicFBFriend.ContainsKey(kData.strFBuid))
			{
				TimeSpan value = new TimeSpan(Singleton<FriendRankingManager>.Instance.nInvitationPeriod, 0, 0);
				this.m_dicFBFriend[kData.strFBuid].tInvitePossibleTime = Singleton<TimeManager>.Instance.GetCurrentTime() + value;
				this.SaveHubFirendInviteTime(kData);
				return;
			}
			return;
		}
	}

	/// <summary>
	/// Saves the invite time under a key made of the type name, FrInvite, the player's nick, and
	/// then the uid for hub friends or strProImgURL for Facebook friends. LoadHubFriendInviteTime
	/// builds the same key, so the two must change together.
	/// </summary>
	public void SaveHubFirendInviteTime(FriendHubData kData)
	{
		if (!this.InvalidHUBFriendType(kData.eFriendType))
		{
			return;
		}
		string text = string.Empty;
		FriendHubData.TYPE_FRIEND eFriendType = kData.eFriendType;
		if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			if (eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
			{
				text = string.Format(kData.eFriendType.ToString() + "FrInvite{0}{1}", Singleton<RoomManager>.Instance.MyPlayer.m_strNick, kData.strProImgURL);
				if (this.m_dicFBFriend.ContainsKey(kData.strFBuid))
				{
					// Written as yyyy_M_dd HH:mm:ss. The loader passes this stored string to
					// CUtil.ParseDate.
					PlayerPrefs.SetString(text, this.m_dicFBFriend[kData.strFBuid].tInvitePossibleTime.ToString("yyyy_M_dd HH:mm:ss"));
				}
			}
		}
		else
		{
			text = string.Format(kData.eFriendType.ToString() + "FrInvite{0}{1}", Singleton<RoomManager>.Instance.MyPlayer.m_strNick, kData.uid.ToString());
			if (this.m_dicHUBFriend.ContainsKey(kData.uid))
			{
				PlayerPrefs.SetString(text, this.m_dicHUBFriend[kData.uid].tInvitePossibleTime.ToString("yyyy_M_dd HH:mm:ss"));
			}
		}
	}

	/// <summary>
	/// Out-of-range types return the current local time. A missing key yields an empty string,
	/// which is passed to CUtil.ParseDate unchanged.
	/// </summary>
	public DateTime LoadHubFriendInviteTime(FriendHubData kData)
	{
		if (!this.InvalidHUBFriendType(kData.eFriendType))
		{
			return DateTime.Now;
		}
		string text = string.Empty;
		FriendHubData.TYPE_FRIEND eFriendType = kData.eFriendType;
		if (eFriendType != FriendHubData.TYPE_FRIEND.FRIEND_TYPE_HUB)
		{
			if (eFriendType == FriendHubData.TYPE_FRIEND.FRIEND_TYPE_FACEBOOK)
			{
				text = string.Format(kData.eFriendType.ToString() + "FrInvite{0}{1}", Singleton<RoomManager>.Instance.MyPlayer.m_strNick, kData.strProImgURL);
			}
		}
		else
		{
			text = string.Format(kData.eFriendType.ToString() + "FrInvite{0}{1}", Singleton<RoomManager>.Instance.MyPlayer.m_strNick, kData.uid.ToString());
		}
		string str = PlayerPrefs.GetString(text, string.Empty);
		return CUtil.Instance.ParseDate(str);
	}

	/// <summary>
	/// Fills stat sum, last connection time and achievement points for an existing friend. Unknown
	/// uids are logged as errors and skipped.
	/// </summary>
	public void SetFriendDetailInfo(NetMessage.FRIEND_DETAIL_INFO kInfo)
	{
		if (!this._dicFriends.ContainsKey(kInfo.uId))
		{
			Singleton<LogManager>.Instance.LogError("Invalid Freind Detail Info[" + kInfo.uId + "]");
			return;
		}
		FriendData friendData = this._dicFriends[kInfo.uId];
		friendData.nStatSum = kInfo.statSum;
		// The DateTime constructor throws ArgumentOutOfRangeException for out-of-range parts, for
		// example a month of 0.
		friendData.LastConnectTime = new DateTime((int)kInfo.connectTime.year, (int)kInfo.connectTime.month, (int)kInfo.connectTime.day, (int)kInfo.connectTime.hour, (int)kInfo.connectTime.minute, (int)kInfo.connectTime.second);
		friendData.nArchivePoint = kInfo.achieveScore;
	}

	/// <summary>
	/// Cursor pair over m_kRankList, with the same rule as the hub cursors: call GetFirstRank
	/// first, and do not change the list during the walk.
	/// </summary>
	public FriendRankData GetFirstRank()
	{
		this.m_itRankInfo = this.m_kRankList.GetEnumerator();
		if (this.m_itRankInfo.MoveNext())
		{
			return this.m_itRankInfo.Current;
		}
		return null;
	}

	public FriendRankData GetNextRank()
	{
		if (this.m_itRankInfo.MoveNext())
		{
			return this.m_itRankInfo.Current;
		}
		return null;
	}

	public void SetLastWeekRank(NetMessage.FRIEND_RANK_INFO[] friendRankInfos)
	{
		// Replaces last week's list with new FriendRankData built from each info, in the order
		// given.
		this.m_kLastWeekRank.Clear();
		for (int i = 0; i < friendRankInfos.Length; i++)
		{
			this.m_kLastWeekRank.Add(new FriendRankData(friendRankInfos[i]));
		}
	}

	public FriendRankData GetFirstLastWeekRank()
	{
		this.m_itLastWeekRank = this.m_kLastWeekRank.GetEnumerator();
		if (this.m_itLastWeekRank.MoveNext())
		{
			return this.m_itLastWeekRank.Current;
		}
		return null;
	}

	public FriendRankData GetNextLastWeekRank()
	{
		if (this.m_itLastWeekRank.MoveNext())
		{
			return this.m_itLastWeekRank.Current;
		}
		return null;
	}

	/// <summary>
	/// Appends without clearing, and only for uids already in the friend dictionary. Each match
	/// updates the friend's rankInfo in place and adds a separate FriendRankData to m_kRankList.
	/// SetMyRank clears the list, so it must run before this call, or the friends' entries are
	/// lost.
	/// </summary>
	public void SetRank(NetMessage.FRIEND_RANK_INFO[] friendRankInfos)
	{
		for (int i = 0; i < friendRankInfos.Length; i++)
		{
			if (this._dicFriends.ContainsKey(friendRankInfos[i].uId))
			{
				FriendData friendData = this._dicFriends[friendRankInfos[i].uId];
				friendData.rankInfo.SetRankInfo(friendRankInfos[i]);
				this.m_kRankList.Add(new FriendRankData(friendRankInfos[i]));
			}
		}
	}

	/// <summary>
	/// Appends a rank entry for uid with no duplicate check.
	/// </summary>
	public void AddRank(NetMessage.RANK_INFO kRank, long uid)
	{
		FriendRankData friendRankData = new FriendRankData();
		friendRankData.uId = uid;
		((NetMessage.RANK_INFO)friendRankData).courseIndex = kRank.courseIndex;
		((NetMessage.RANK_INFO)friendRankData).score = kRank.score;
		((NetMessage.RANK_INFO)friendRankData).teePos = kRank.teePos;
		((NetMessage.RANK_INFO)friendRankData).point = kRank.point;
		this.m_kRankList.Add(friendRankData);
	}

	public void ClearRank()
	{
		this.m_kRankList.Clear();
	}

	/// <summary>
	/// Clears the rank list and puts m_kMyRankInfo, stamped with the login uid, at its head.
	/// </summary>
	public void SetMyRank(NetMessage.RANK_INFO kInfo)
	{
		this.m_kRankList.Clear();
		((NetMessage.RANK_INFO)this.m_kMyRankInfo).courseIndex = kInfo.courseIndex;
		((NetMessage.RANK_INFO)this.m_kMyRankInfo).point = kInfo.point;
		((NetMessage.RANK_INFO)this.m_kMyRankInfo).score = kInfo.score;
		((NetMessage.RANK_INFO)this.m_kMyRankInfo).teePos = kInfo.teePos;
		this.m_kMyRankInfo.uId = Singleton<LoginData>.Instance.uid;
		this.m_kRankList.Add(this.m_kMyRankInfo);
	}

	/// <summary>
	/// Creates the record only if it is null, then resets it with Init.
	/// </summary>
	public void InitMyRank()
	{
		if (this.m_kMyRankInfo == null)
		{
			this.m_kMyRankInfo = new FriendRankData();
		}
		this.m_kMyRankInfo.Init();
	}

	/// <summary>
	/// Requests hub profiles for every uid in the four state dictionaries. A uid in several
	/// dictionaries is sent more than once. The callback is registered only when the list is not
	/// empty.
	/// </summary>
	public void GetHubProfile()
	{
		List<long> list = new List<long>();
		foreach (KeyValuePair<long, FriendData> current in this._dicFriends)
		{
			list.Add(current.Value.uid);
		}
		foreach (KeyValuePair<long, FriendData> current2 in this._dicPresentFriends)
		{
			list.Add(current2.Value.uid);
		}
		foreach (KeyValuePair<long, FriendData> current3 in this._dicRecommendFriends)
		{
			list.Add(current3.Value.uid);
		}
		foreach (KeyValuePair<long, FriendData> current4 in this._dicRecvFriends)
		{
			list.Add(current4.Value.uid);
		}
		Singleton<LogManager>.Instance.LogUnityWarning("### Hub Android Request GetProfile");
		if (list.Count > 0)
		{
			Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile);
			HUB2.RequestHUBUserProfile(list, "HubUpdateCallback");
		}
	}

	/// <summary>
	/// Requests profiles for the three recommend categories, with its own handler, so a reply here
	/// does not unsubscribe RcvHubProfile.
	/// </summary>
	public void GetRecommendFriendsProfile()
	{
		List<long> list = new List<long>();
		foreach (KeyValuePair<long, FriendData> current in this._dicRecommendFriends_Grade)
		{
			list.Add(current.Value.uid);
		}
		foreach (KeyValuePair<long, FriendData> current2 in this._dicRecommendFriends_Language)
		{
			list.Add(current2.Value.uid);
		}
		foreach (KeyValuePair<long, FriendData> current3 in this._dicRecommendFriends_Level)
		{
			list.Add(current3.Value.uid);
		}
		Singleton<LogManager>.Instance.LogUnityWarning("### Hub Android Request GetProfile");
		if (list.Count > 0)
		{
			Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile_FriendRecommend);
			HUB2.RequestHUBUserProfile(list, "HubUpdateCallback");
		}
	}

	public void GetRecvFriendsProfile()
	{
		List<long> list = new List<long>();
		foreach (KeyValuePair<long, FriendData> current in this._dicRecvFriends)
		{
			list.Add(current.Value.uid);
		}
		Singleton<LogManager>.Instance.LogUnityWarning("### Hub Android Request GetProfile");
		if (list.Count > 0)
		{
			Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile);
			HUB2.RequestHUBUserProfile(list, "HubUpdateCallback");
		}
	}

	public void RcvHubProfile(List<long> uids)
	{
		// Unsubscribes first, so each registration handles a single reply. Delegate removal
		// matches by target and method, so a new delegate instance removes the registered one.
		Singleton<HubProfileTexMgr>.Instance.mHubCallback -= new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile);
		foreach (long current in uids)
		{
			this.SetFriendProf(current, Singleton<HubProfileTexMgr>.Instance.GetCountry(current));
		}
	}

	public void RcvHubProfile_FriendRecommend(List<long> uids)
	{
		// Same one-shot pattern as RcvHubProfile, for the recommend category request.
		Singleton<HubProfileTexMgr>.Instance.mHubCallback -= new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile_FriendRecommend);
		foreach (long current in uids)
		{
			this.SetFriendProf(current, Singleton<HubProfileTexMgr>.Instance.GetCountry(current));
		}
	}

	/// <summary>
	/// True until _refreshFriendInfo holds any real time.
	/// </summary>
	public bool IsRefreshTime()
	{
		return Singleton<FriendManager>.Instance._refreshFriendInfo.Year == 1;
	}

	/// <summary>
	/// Caches only the first data for a uid. Later calls for the same uid, and null data, are
	/// ignored.
	/// </summary>
	public void AddFriendDetailInfo(long uid, FriendData pData)
	{
		if (this._dicFriendDetailInfoCache == null || pData == null)
		{
			return;
		}
		if (!this._dicFriendDetailInfoCache.ContainsKey(uid))
		{
			this._dicFriendDetailInfoCache.Add(uid, pData);
		}
	}

	/// <summary>
	/// Destroys the find-user text field on both pause and resume, and rebuilds it only on resume.
	/// The font size is 20 × SCALE ÷ screen height × OldY; for example, SCALE 1, height 1080 and
	/// OldY 1080 give 20.
	/// </summary>
	public void OnUserFindControlPause(bool pause)
	{
		if (this.UserFindControl != null)
		{
			this.UserFindControl.Destroy(false);
		}
		if (!pause)
		{
			Singleton<FriendManager>.Instance.UserFindControl = new UI_XcodeTextFieldForFindUser(Singleton<FriendUIManager>.Instance.BGControl, string.Empty, (int)(20f * TextureMgr.Instance.SCALE / (float)Screen.height * TextureMgr.Instance.OldY), TextureMgr.AlignOPT.LEFT_TOP, 340f, 138f, 292f, 40f);
		}
	}

	/// <summary>
	/// Sets connected by membership in availablefriendslist. Friends are collected first and stored
	/// back afterwards, because assigning through the indexer while walking the dictionary would
	/// invalidate the walk. Storing back puts the same object under the same uid.
	/// </summary>
	public void FriendConnectStateReset(List<long> availablefriendslist)
	{
		List<FriendData> list = new List<FriendData>();
		FriendData friendData = null;
		foreach (KeyValuePair<long, FriendData> current in this._dicFriends)
		{
			friendData = current.Value;
			if (availablefriendslist.Contains(friendData.uid))
			{
				friendData.connected = true;
			}
			else
			{
				friendData.connected = false;
			}
			list.Add(friendData);
		}
		foreach (FriendData current2 in list)
		{
			this.SetFriendList(FriendManager.eFriendState.FRIEND, current2);
		}
	}

	/// <summary>
	/// Unlike the other profile requests, this registers the callback and sends the request even
	/// when there are no friends.
	/// </summary>
	public void GetAddedFriendProfile()
	{
		Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile_AddedFriend);
		List<long> list = new List<long>();
		foreach (KeyValuePair<long, FriendData> current in this._dicFriends)
		{
			list.Add(current.Value.uid);
		}
		HUB2.RequestHUBUserProfile(list, "HubUpdateCallback");
	}

	/// <summary>
	/// Only refreshes the UI. Nation codes are not written back here.
	/// </summary>
	public void RcvHubProfile_AddedFriend(List<long> uids)
	{
		Singleton<HubProfileTexMgr>.Instance.mHubCallback -= new HubProfileTexMgr.HubCallbackDelegate(this.RcvHubProfile_AddedFriend);
		UIManager.Instance.OnReflesh();
	}
}
