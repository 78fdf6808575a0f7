/*
 * Shows a 15-second room knock request from another player and answers it with
 * GAME_REQ_ROOM_KNOCK_RESP, using the nick taken from the announcement. Init always makes OnAccept
 * and OnRefuse the actions, whatever the caller passed, and schedules ReserveState after 15000 ms.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using NetMessage;

public class UI_AlarmRoomRequire_UGUI : UI_AlarmBase_UGUI {

	public UIText m_txtTime;
	public Image m_imgFlag;
	public UIText m_txtTitle;

	private DateTime m_fAlarmTime;
	private const float VIEWTIME = 15f;
	private string mNick;

	public override void Init(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo, UnityEngine.Events.UnityAction goAction, UnityEngine.Events.UnityAction cancelAction, int idx = 1)
	{
		base.Init(announceinfo, myinfo, OnAccept, OnRefuse, idx);

		m_ActToGo = OnAccept;
		m_ActCancel = OnRefuse;
		//알람 타임 등록
		mViewTime = VIEWTIME;
		ScheduleMgr.Instance.AddFunc(this.ReserveState, (int)mViewTime * 1000);
	}

	public override void SetData(NetMessage.ANNOUNCE_INFO announceinfo, bool myinfo)
	{
		base.SetData(announceinfo, myinfo);

		//알람 초기화 시간 등록
		m_fAlarmTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        // The nick is kept in a field because both answers send it back.
        mNick = CUtilPlugin.Instance.MakeString(mAnnounceInfo.loginId);
		m_txtTitle.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Buddy_Match_04"), "###4" + mNick + "###4");
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
		//시간계산
		int nTime = Mathf.FloorToInt(Mathf.Max(0f, mViewTime - (int)(Singleton<TimeManager>.Instance.GetCurrentTime() - m_fAlarmTime).TotalSeconds));

		m_txtTime.text = nTime.ToString();

		// Reaching zero refuses automatically, which sends a false response and runs the end
		// action.
		if( nTime <= 0 )
		{
			OnRefuse();
		}

	}

	public void OnAccept()
	{
		// Each answer sends the response with the stored nick and then runs OnEndActionCallBack to
		// finish the alarm.
		Singleton<CNetwork>.Instance.GAME_REQ_ROOM_KNOCK_RESP(mNick, true);
		OnEndActionCallBack();
	}

	public void OnRefuse()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_ROOM_KNOCK_RESP(mNick, false);
		OnEndActionCallBack();
	}
}
