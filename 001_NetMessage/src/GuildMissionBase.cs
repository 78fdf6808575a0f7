/*
 * Drives the guild mission screen. Each refresh asks GuildManager to update mission states, then
 * walks the mission node tree from m_EndMissionPoint and gives each node the GuildMissionData with
 * its group index. The refresh also shows or hides the event banner, fills the event bonus caption
 * and restarts the rolling bottom tip. Every frame, OnUpdate redraws the mission and event
 * countdowns from TimeManager's current time. OnExit clears GuildManager's reference to this
 * screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

// 길드 미션 UI를 담당하며, 실제 미션 클리어 카운트 및 정보는 GuildMissionNode 들에 대한 정보이다.
// 아래의 경우 GuildMissionBase 만 담당함
public class GuildMissionBase : UIAutoLinkBase
{
	bool m_bOnEvent = false;

	public UIText m_TextEventRateCaption = null;

	public UITextScrolling m_TextCaptionBottom = null;

	public GuildMissionNode m_EndMissionPoint = null;

	public UIText m_TextNextMissionTime = null;

	public UIText m_TextEventTime = null;

	public GameObject m_ImageBgEventTime = null;

	/// <summary>
	/// Index of the rolling tip now shown. It survives refreshes, so a refresh resumes at the
	/// current tip rather than the first.
	/// </summary>
	int m_nCurrentRolllingTextIndex = 0;

	Coroutine m_TextChangeCoroutine = null;

	void Start()
	{	
		// 자동 스크롤 부분.
		m_TextCaptionBottom.StartPosition( -1 );
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		OnReflesh();
	}

	/// <summary>
	/// 미션 데이터 초기화
	/// </summary>
	public void InitMissionData( GuildMissionNode aGuildMissionNode, List<GuildMissionData> aListGuildMissionData )
	{
		// Works depth-first over the node and all its children. A node with no matching group
		// keeps whatever data it had, and a null node ends that branch.
		if( aGuildMissionNode != null )
		{			
			// Find returns the first entry for the group, so any later entries with the same group
			// are not used.
			GuildMissionData currentDate = aListGuildMissionData.Find( rx => rx.m_nMissionGroup == aGuildMissionNode.m_nGroupIndex );

			if( currentDate != null )
			{
				aGuildMissionNode.SetMissionData( currentDate );
			}

			if( aGuildMissionNode.m_ArrayChildGuildMissionNode.Length > 0 )
			{
				for( int i = 0; i < aGuildMissionNode.m_ArrayChildGuildMissionNode.Length; i++ )
				{
					InitMissionData( aGuildMissionNode.m_ArrayChildGuildMissionNode[i], aListGuildMissionData );
				}
			}
		}
	}
	
	public override void OnExit()
	{
		base.OnExit();
		Singleton< GuildManager >.Instance.m_CurrentGuildMissionBaseUI = null;
	}
	
	public override void OnReflesh()
	{
		base.OnReflesh();
		Singleton< GuildManager >.Instance.SetGuildMissionDataState();
		InitMissionData( m_EndMissionPoint, Singleton< GuildManager >.Instance.m_ListGuildMissionData );

		if( m_EndMissionPoint != null && m_EndMissionPoint.m_GuildMissionData.m_eGuildMissionDataState == eGUILD_MISSION_STATE.PROGRESS )
		{
			m_EndMissionPoint.LeftMoveNodePosition();				// 맨 우측에 있는 미션이 진행중이면 끝까지 이동
		}


		if( m_TextEventTime != null && m_ImageBgEventTime != null )
		{
			if( IsNowEvent() == true )
			{
				m_ImageBgEventTime.SetActive( true );
			}
			else
			{
				m_ImageBgEventTime.SetActive( false );
			}
		}

		// Turns the event multiplier into a bonus percent, truncated toward zero: 1.5 gives 150 -
		// 100 = 50, and 1.0 gives 0.
		int remainder = (int)( Singleton< GuildManager >.Instance.m_fMissionEventValue * 100 - 100 );

		m_TextEventRateCaption.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2439"), remainder );

		// Rolling
		if( Singleton< GuildManager >.Instance.m_ListGuildMissionBottomRollingTextData.Count > 0 )
		{
			// Shows the first tip at once. TextChange, started below, replaces it right away with
			// the tip at the current index, because a coroutine runs up to its first yield when
			// started.
			GuildMissionBottomRollingTextData currentData = Singleton< GuildManager >.Instance.m_ListGuildMissionBottomRollingTextData[0];
			m_TextCaptionBottom.SetText( Singleton<LocalizedMgr>.Instance.GetLocalText( currentData.m_strRollingTipDescKey ) );
		}

		// Each refresh stops the earlier rotation coroutine before starting a new one.
		if( m_TextChangeCoroutine != null )
		{
			StopCoroutine( m_TextChangeCoroutine );
		}
		m_TextChangeCoroutine = StartCoroutine( TextChange() );
	}
	
	IEnumerator TextChange()
	{
		// Shows one tip and waits its m_nTimeControl times 60 seconds, then advances the index
		// with wrap-around. With three tips, index 2 moves to 3 and wraps to 0. It then starts a
		// fresh copy of itself and stores the handle, so the next OnReflesh stops the running one.
		GuildMissionBottomRollingTextData aGuildMissionBottomRollingTextData = Singleton< GuildManager >.Instance.m_ListGuildMissionBottomRollingTextData[ m_nCurrentRolllingTextIndex ];
		
		if( m_TextCaptionBottom != null )
		{
			string currentData = Singleton<LocalizedMgr>.Instance.GetLocalText( aGuildMissionBottomRollingTextData.m_strRollingTipDescKey );
			m_TextCaptionBottom.SetText( currentData );
		}
		
		yield return new WaitForSeconds( aGuildMissionBottomRollingTextData.m_nTimeControl * 60 );
		
		m_nCurrentRolllingTextIndex++;
		if( Singleton< GuildManager >.Instance.m_ListGuildMissionBottomRollingTextData.Count <= m_nCurrentRolllingTextIndex )
		{
			m_nCurrentRolllingTextIndex = 0;
		}
		m_TextChangeCoroutine = StartCoroutine( TextChange() );
	}

	public override void OnUpdate()
	{
		base.OnUpdate();

		// Each remaining time is end time minus now. A value at or below zero seconds shows a
		// fixed text instead of the day, hour, minute and second countdown.
		TimeSpan remainTime = Singleton< GuildManager >.Instance.GetCurMissionEndTime() - Singleton< TimeManager >.Instance.GetCurrentTime();

		if( m_TextNextMissionTime != null )
		{
			remainTime = Singleton< GuildManager >.Instance.GetCurMissionEndTime() - Singleton< TimeManager >.Instance.GetCurrentTime();
			if( remainTime.TotalSeconds > 0 )
			{
				m_TextNextMissionTime.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2446"),
					remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds );
			}
			else
			{
				m_TextNextMissionTime.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1609");
			}
		}

		if( m_TextEventTime != null )
		{
			if( IsNowEvent() == true )
			{
				remainTime = Singleton< GuildManager >.Instance.m_MissionEventEndDateTime - Singleton< TimeManager >.Instance.GetCurrentTime();

				if( remainTime.TotalSeconds > 0 )
				{
					m_TextEventTime.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2446"),
							remainTime.Days, remainTime.Hours, remainTime.Minutes, remainTime.Seconds );
				}
				else
				{
					m_TextEventTime.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1609");
				}
			}
			else
			{
				m_TextEventTime.text = string.Empty;
			}
			// SetEventUI runs only when the event time text exists, and it calls SetActive only
			// when the banner's state has to change.
			SetEventUI();
		}
	}

	void SetEventUI()
	{
		if( m_ImageBgEventTime != null )
		{
			if( IsNowEvent() == true )
			{
				if( m_ImageBgEventTime.activeSelf == false )
					m_ImageBgEventTime.SetActive( true );
			}
			else
			{
				if( m_ImageBgEventTime.activeSelf == true )
					m_ImageBgEventTime.SetActive( false );
			}
		}			
	}
	
	bool IsNowEvent()
	{
		// Both ends are inclusive, so at exactly the start or end time the event counts as
		// running.
		if( Singleton< GuildManager >.Instance.m_MissionEventStartDateTime <= Singleton< TimeManager >.Instance.GetCurrentTime() && 
			Singleton< GuildManager >.Instance.m_MissionEventEndDateTime >= Singleton< TimeManager >.Instance.GetCurrentTime() )
		{
			return true;
		}
		return false;
	}
	public override bool OnBackButton()
	{
		// On back, sends a guild UI event with a fixed argument and returns true.
		CSceneMgr.Instance.UIEvent( ConstEHeader.EHTYPE.enumEH_GUILD, "aaavvv" );
		
		return true;
	}
}
