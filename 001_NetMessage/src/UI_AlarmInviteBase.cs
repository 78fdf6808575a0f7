/*
 * Shows a timed invitation from another player and, on accept, sends the local player toward the
 * invited tournament with m_bGallery cleared. Init always makes OnAccept and OnRefuse both the
 * base actions and the go/cancel actions, whatever the caller passed. It also sets a 15-second
 * view time and schedules ReserveState after it. SetData separately stamps an expiry 15 seconds
 * ahead, which OnUpdate counts down on each update. The flag and title depend on whether the
 * inviter is a friend and on the tournament held in LoginProcManager's m_sInviteLogin, which
 * OnAccept marks as accepted.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using gs;

public class UI_AlarmInviteBase : UI_AlarmBase_UGUI {

	public UIText m_txtTime;
	public Image		 m_imgFlag;
	public UIText		m_txtTitle;

	private DateTime	 m_fAlarmTime;

	private FriendData m_pFriendData = null;

	private const float VIEWTIME = 15f;
	private string m_strHost;

	public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, string host, int idx = 1)
	{
		m_strHost = host;
		base.Init(announceinfo, myinfo, OnAccept, OnRefuse, host, idx);

		m_ActToGo = OnAccept;
		m_ActCancel = OnRefuse;
		//알람 타임 등록
		mViewTime = VIEWTIME;
		// The cast comes before the multiplication: 15f becomes 15, times 1000 gives 15000 ms.
		ScheduleMgr.Instance.AddFunc(this.ReserveState, (int)mViewTime * 1000);
	}

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);

		//알람 초기화 시간 등록
		m_fAlarmTime = Singleton<TimeManager>.Instance.GetCurrentTime().AddSeconds(VIEWTIME);

		// The nick built from loginId serves both the friend lookup and the fallback title.
		string nick = CUtilPlugin.Instance.MakeString(mAnnounceInfo.loginId);

		//친구찾기
		m_pFriendData = Singleton<FriendManager>.Instance.GetMyFriend(nick);
		// A friend's own national code picks the flag; anyone not in the friend list gets the flag
		// for the fixed code "A1".
		if( m_pFriendData != null)
		{
			m_imgFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(m_pFriendData.strNatinalCode));
		}
		else
		{
			m_imgFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName("A1"));
		}

		// This assumes m_sInviteLogin exists; a null one throws here, unlike the guarded OnAccept.
		Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
		// Only the 2-, 4-, 8- and 16-round match modes, with or without betting, get the
		// competition title. Any other mode, or an unknown tournament, shows the inviter's nick.
		if(tour != null && (tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_4_MATCH			||
		   tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_4_MATCH_BETTING	||
		   tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_8_MATCH			||
		   tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_8_MATCH_BETTING	||
		   tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_16_MATCH			||
		   tour.m_eGameMode == NetMessage.eGAME_MODE_.ROUND2_16_MATCH_BETTING))
		{
			// The user-opened lookup runs second, so its host name overrides a system title. If
			// neither lookup finds data, the title stays empty.
			string gameTypeTitle = string.Empty;

			//커스텀 경기
			CustomConpetitionSystemOpenControlData systemGameData = CustomConpetitionMgr.Instance.GetSystemGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(systemGameData != null)
			{
				gameTypeTitle = LocalizedMgr.Instance.GetLocalText(systemGameData.Title, true);
			}

			//유저 개설 경기
			CustomConpetitionUserOpenControlData userGameData = CustomConpetitionMgr.Instance.GetUserGameTypeData(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
			if(userGameData != null)
			{
				gameTypeTitle = m_strHost;
			}

			// The chosen title, wrapped in "###4" on both sides, fills {0} of the Buddy_Match_05
			// text.
			m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_05"), "###4" + gameTypeTitle + "###4");
		}
		else
		{
			m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_46"), "###4" + nick + "###4");
		}
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
		//시간계산
		int nTime = Mathf.FloorToInt((float)(m_fAlarmTime - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds);
		if( nTime <= 0 )
		{
			ReserveState();
		}
		m_txtTime.text = nTime.ToString();
	}

	public void OnAccept()
	{
		if( Singleton<LoginProcManager>.Instance.m_sInviteLogin == null )
		{
			Singleton<LogManager>.Instance.LogCrash("InviteLogin is NULL");
			return;
		}

		//커스텀 매치 경기라면
		Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
		// Only a custom-match game type makes the custom room manager move channel in the enter
		// state. The invite flags below are set either way.
		if (tour != null && RoomManager.Instance.IsCustomMatch(tour.m_eGameType))
		{
			CustomConpetitionRoomManager.Instance.ChannelMove = true;
			CustomConpetitionRoomManager.Instance.mChannelMoveState = CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_ENTER;
		}

		LoginProcManager.Instance.m_sInviteLogin.m_bGallery = false;
		LoginProcManager.Instance.m_sInviteLogin.m_bAccept = true;
		// From a single game, the reconnect state is set to JOIN before the room is exited.
		// Otherwise the single-game giveup request is sent over the network.
		if( RoomManager.Instance.IsSingleGame())
		{
			RoomManager.Instance.MyPlayer.ReconnectState = NetMessage.eUSER_STATE.JOIN;
			CEngine.Instance.ExitRoom();
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
		}
	}

	public void OnRefuse()
	{
		// Refusing only resets the channel-move info and leaves the invite flags untouched.
		LoginProcManager.Instance.ResetChannelMoveInfo();
	}
}
