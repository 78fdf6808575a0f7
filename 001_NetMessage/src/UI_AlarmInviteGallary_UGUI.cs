/*
 * Shows a timed gallery invitation from another player and, on accept, marks the pending invite in
 * LoginProcManager as accepted with m_bGallery set. Init always makes OnAccept and OnRefuse the
 * actions, whatever the caller passed, and schedules ReserveState after the 15-second view time.
 * SetData stamps its own expiry 15 seconds ahead, which OnUpdate counts down when a time label
 * exists. The flag comes from the inviter's friend entry, and the title comes from the tournament
 * in m_sInviteLogin.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using gs;

public class UI_AlarmInviteGallary_UGUI : UI_AlarmBase_UGUI {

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
		// 15f is cast to int and then multiplied, so ReserveState is scheduled after 15000 ms
		// whatever the per-update countdown does.
		ScheduleMgr.Instance.AddFunc(this.ReserveState, (int)mViewTime * 1000);
	}

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);

		//알람 초기화 시간 등록
		m_fAlarmTime = Singleton<TimeManager>.Instance.GetCurrentTime().AddSeconds(VIEWTIME);

		string nick = CUtilPlugin.Instance.MakeString(mAnnounceInfo.loginId);

		//친구찾기
		m_pFriendData = Singleton<FriendManager>.Instance.GetMyFriend(nick);
		// A friend's national code picks the flag; anyone else gets the flag for the fixed code
		// "A1".
		if( m_pFriendData != null)
		{
			m_imgFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName(m_pFriendData.strNatinalCode));
		}
		else
		{
			m_imgFlag.sprite = UIManager.GetSprite(UIManager.GetCountryFlagName("A1"));
		}

		// A null m_sInviteLogin throws here; an unknown tournament falls back to the friend title.
		Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(LoginProcManager.Instance.m_sInviteLogin.m_nTournamentIndex);
		// Unlike the player invite, this branch takes any game type RoomManager reports as a
		// custom match, not a list of match modes.
		if(tour != null && RoomManager.Instance.IsCustomMatch(tour.m_eGameType))
		{
			// Because the user-opened lookup runs second, its host name wins over a system title.
			// With neither match the title stays empty.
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

			// The competition title goes into Buddy_Match_45; the nick fallback below uses
			// Buddy_Match_47. Both are wrapped in "###4".
			m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_45"), "###4" + gameTypeTitle + "###4");
		}
		else
		{
			m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_47"), "###4" + nick + "###4");
		}
	}

	public override void OnUpdate()
	{
		base.OnUpdate();

		// Without a time label, the countdown and its expiry call to ReserveState are skipped, and
		// only the scheduled call from Init closes the alarm.
		if (m_txtTime == null) return;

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
		// A custom-match game type also puts the custom room manager into the channel-move enter
		// state.
		if (tour != null && RoomManager.Instance.IsCustomMatch(tour.m_eGameType))
		{
			CustomConpetitionRoomManager.Instance.ChannelMove = true;
			CustomConpetitionRoomManager.Instance.mChannelMoveState = CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_ENTER;
		}

		// Setting m_bGallery to true is what separates this accept from the plain invite alarm,
		// which clears it.
		LoginProcManager.Instance.m_sInviteLogin.m_bGallery = true;
		LoginProcManager.Instance.m_sInviteLogin.m_bAccept = true;
		// A single game sets the JOIN reconnect state and exits the room. Any other game sends the
		// single-game giveup request.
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
		LoginProcManager.Instance.ResetChannelMoveInfo();
	}
}
