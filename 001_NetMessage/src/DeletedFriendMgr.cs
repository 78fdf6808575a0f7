/*
 * Keeps a uid-keyed dictionary of deleted or blocked friends for the block list screens.
 * ResetDeletedFriends fills it from the friend list, or with default entries, and then requests
 * hub profiles; RcvHubProfile then overwrites each entry with the uid and nickname the hub manager
 * returns. ResetDeletedFriends must run first, because SetDeletedFriendInfo only replaces uids
 * already in the dictionary. RestoreFriend and DeleteFriend send a network request, drop the local
 * entry and refresh the friend UI. AddDeletedList only enforces the size cap and sends the
 * request.
 */
using System;
using System.Collections.Generic;

public class DeletedFriendMgr : Singleton<DeletedFriendMgr>
{	
	/// <summary>
	/// Cap checked in AddDeletedList: with 50 entries already stored, 50 + 1 &gt; 50, so the
	/// request is refused.
	/// </summary>
	protected const int MAX_DELETED_LIST = 50;
	/// <summary>
	/// Values start as the friend-list entry or a default FriendData, and are replaced once the hub
	/// profile arrives.
	/// </summary>
	protected Dictionary<long, FriendData> m_dicDeletedFriends = new Dictionary<long, FriendData>();
	protected List<long> _listDeletedFriends = new List<long>();

	/// <summary>
	/// Counts dictionary entries: what ResetDeletedFriends loaded, minus local removals.
	/// </summary>
	public int		BlockListCount { get { return m_dicDeletedFriends.Count; } }

	public bool Contains(long uid)
	{
		if(null == m_dicDeletedFriends) 
			return false;
		return m_dicDeletedFriends.ContainsKey(uid);
	}

	public Dictionary<long, FriendData>	DeletedFriends { get{ return m_dicDeletedFriends; } }
	public void	ResetDeletedFriends(List<long> uids)
	{
		// Clearing first stops Add below from meeting keys left over from an earlier load.
		m_dicDeletedFriends.Clear();
		Singleton<LogMgrEX>.Instance.AddLog(string.Format("ResetDeletedFriends uids count : {0}", uids.Count), "blocklist");
		foreach( long uid in uids )
		{
			Singleton<LogMgrEX>.Instance.AddLog(string.Format("uid : {0}", uid), "blocklist");
			FriendData pFriendData = Singleton<FriendManager>.Instance.GetMyFriend(uid);
			// Gives every uid an entry even when it is not in the friend list; its nick stays the
			// FriendData default until the hub reply replaces it.
			if( null == pFriendData ) pFriendData = new FriendData();
			m_dicDeletedFriends.Add( uid, pFriendData );
		}
		
		// The handler is attached before the request so the reply can fill in nicknames;
		// RcvHubProfile detaches it.
		Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(RcvHubProfile);
		HUB2.RequestHUBUserProfile( uids, "HubUpdateCallback" );
	}
	
	/// <summary>
	/// Each stored entry is replaced by a fresh FriendData holding only the uid and hub nickname.
	/// The handler is detached when the last SetDeletedFriendInfo call returned true.
	/// </summary>
	public void	RcvHubProfile(List<long> uids)
	{
		bool bUpdate = true;
		Singleton<LogMgrEX>.Instance.AddLog(string.Format("RecvHubProfile In uids Count : {0}", uids.Count), "blocklist");
		foreach( long uid in uids )
		{
			FriendData fdata = new FriendData();
			fdata.uid = uid;
			fdata.strUserNick = Singleton<HubProfileTexMgr>.Instance.GetID(uid);
			Singleton<LogMgrEX>.Instance.AddLog(string.Format("uid, nick: {0}, {1}", uid, fdata.strUserNick), "blocklist");
			bUpdate = Singleton<DeletedFriendMgr>.Instance.SetDeletedFriendInfo(fdata);			
		}

		if(bUpdate)
			Singleton<HubProfileTexMgr>.Instance.mHubCallback -= 
				new HubProfileTexMgr.HubCallbackDelegate(RcvHubProfile);
	}

	/// <summary>
	/// Replaces existing entries only; an unknown uid is logged and reported as false, and nothing
	/// is added.
	/// </summary>
	public bool SetDeletedFriendInfo(FriendData fd)
	{
		if(null == m_dicDeletedFriends) return false;
		if (m_dicDeletedFriends.ContainsKey(fd.uid))
		{		
			m_dicDeletedFriends[fd.uid] = fd;
			Singleton<LogMgrEX>.Instance.AddLog(string.Format("SetDeletedFriendInfo In ContainsKey ok: {0}", fd.uid), "blocklist");
		}
		else
		{
			Singleton<LogMgrEX>.Instance.AddLog(string.Format("SetDeletedFriendInfo In ContainsKey false: {0}", fd.uid), "blocklist");
			return false;
		}
		return true;
	}

	/// <summary>
	/// The nickname comes from this dictionary, so the uid must have been loaded; the add request
	/// is sent by nickname. A zero uid or empty nickname returns false before anything is sent.
	/// </summary>
	public bool RestoreFriend(long uid)
	{
		string nickName = Singleton<DeletedFriendMgr>.Instance.GetFriendName(uid);
		if(0L == uid || string.Empty.Equals(nickName))
		{
			Singleton<LogManager>.Instance.LogError("RestoreFriend error");
			Singleton<LogManager>.Instance.LogError("uid : " + uid);
			Singleton<LogManager>.Instance.LogError("nickName : " + nickName);
			return false;
		}
		Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_ADD(nickName);
		
		if(null == m_dicDeletedFriends) return false;
		if(m_dicDeletedFriends.ContainsKey(uid))
		{
			m_dicDeletedFriends.Remove(uid);
		}
		if( Singleton<FriendUIManager>.Instance.RootControl != null )
		{
			Singleton<FriendUIManager>.Instance.RootControl.Refresh();
		}
		return true;
	}

	/// <summary>
	/// Unlike RestoreFriend, only a zero uid stops the request; the nickname is only logged, and
	/// the request goes by uid.
	/// </summary>
	public bool DeleteFriend(long uid)
	{
		string nickName = Singleton<DeletedFriendMgr>.Instance.GetFriendName(uid);
		if(0L == uid) 
		{
			Singleton<LogManager>.Instance.LogError("DeleteFriend error");
			Singleton<LogManager>.Instance.LogError("uid : " + uid);
			Singleton<LogManager>.Instance.LogError("nickName : " + nickName);
			return false;
		}

		Singleton<CNetwork>.Instance.GAME_REQ_DEL_FROM_FRIEND_BLOCK_LIST(uid);

		if(null == m_dicDeletedFriends) return false;
		if(m_dicDeletedFriends.ContainsKey(uid))
		{
			m_dicDeletedFriends.Remove(uid);
		}
		if( Singleton<FriendUIManager>.Instance.RootControl != null )
		{
			Singleton<FriendUIManager>.Instance.RootControl.Refresh();
		}
		return true;
	}

	/// <summary>
	/// Leaves the dictionary untouched; it only checks the cap, shows the localized warning box, or
	/// sends the delete request with the given state.
	/// </summary>
	public bool AddDeletedList(long uid, FriendManager.eFriendState eState)
	{
		if(BlockListCount + 1 > MAX_DELETED_LIST)
		{
			Singleton<LogManager>.Instance.LogUnityWarning(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_983", false));
			CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_983", false), ConstEHeader.EHTYPE.UI_MESSAGEBOX_OK, null);
			return false;
		}

		Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_DEL( uid, eState );

		return true;
	}

	/// <summary>
	/// Returns an empty string for a uid not in the dictionary, which RestoreFriend treats as
	/// failure.
	/// </summary>
	public string GetFriendName(long uid)
	{		
		if(null == m_dicDeletedFriends ||
			false == m_dicDeletedFriends.ContainsKey(uid) )
		{
			Singleton<LogManager>.Instance.LogError("GetFriendName >> m_dicDeletedFriends == null or !Contains(" + uid + ")");
			return string.Empty;
		}
		return DeletedFriends[uid].strUserNick;
	}	

	// 차단목록에서 UI 다시 그림
	public void RefreshUI()
	{
		// 랭킹에서는 하나의 리스트를 돌려서 쓰므로 탭의 리셋을 시킨다.
		if( LobbyActionMgr.Instance.mUIRanking != null )
		{
			LobbyActionMgr.Instance.mUIRanking.ResetFriendList( Singleton<FriendManager>.Instance.SelectIndex );
		}
		
		// The right border is checked only while the main rank screen is shown; the as-cast yields
		// null for any other panel type, which skips the reset.
		if( Singleton<MainRankActionMgr>.Instance.IsMainRank &&
			Singleton<MainRankActionMgr>.Instance.m_UI_MainRank != null)
		{
			UI_MainRankLadderBoard_Friend pLeftUI_Bot = Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder as UI_MainRankLadderBoard_Friend;
			if(pLeftUI_Bot != null && pLeftUI_Bot.m_Scroll != null)
				pLeftUI_Bot.m_Scroll.ResetFriendList( Singleton<FriendManager>.Instance.SelectIndex );
		}
		
		if( Singleton<FriendUIManager>.Instance.RootControl != null )
		{
			Singleton<FriendUIManager>.Instance.RootControl.Refresh();
		}
	}
}
