/*
 * Schedules timed text notices and reports which ones should be visible. Schedules are pushed into
 * a list. After StartGlobalNotice, each UpdateNotice advances the schedules that are showing or
 * waiting by frame time. It then picks at most one current schedule per kind, system notices for
 * the center slot and common ones for the bottom slot, by comparing TimeManager's current time
 * with each start and end. SetNoticeData copies the picked schedules' text and visibility into the
 * given UI objects. At most one expired schedule is removed per UpdateNotice call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GlobalNoticeSchedule	// 리소스 글로벌 스케줄 데이터
{
	public bool m_bIsSystem;
	public bool m_bShow = false;
	public bool m_bWaitRepeat = false;	// 보이지않는 시간
	public int m_nIndex;
	public DateTime m_StartTime;
	public DateTime m_EndTime;
	public string m_strText;
	public float m_fRepeat;
	private float m_fTimeLeft = 0;		// 보이는 시간.
	private const float NOTICE_VIEW_SEC = 5f;

    public float GetTimeLeft()
    {
        return m_fTimeLeft;
    }

    /// <summary>
    /// Starts a five-second showing period and echoes the text in warning logs.
    /// </summary>
    public void DoEnable()
	{
		m_bShow = true;
		m_fTimeLeft = NOTICE_VIEW_SEC; // 5초 보여줌.
		m_bWaitRepeat = false;

		Singleton<LogManager>.Instance.LogWarning("######################################################################################################");
		Singleton<LogManager>.Instance.LogWarning("###############" + m_strText + "###################");
		Singleton<LogManager>.Instance.LogWarning("######################################################################################################");
	}
	
	public void DoUpdate()
	{
		m_fTimeLeft -= Time.deltaTime;
		if(m_fTimeLeft < 0)
		{
			m_bShow = false;
		}
		// Example with m_fRepeat 10: on the first tick after DoEnable, |4.98| is not above 10, so
		// m_bWaitRepeat is set while the notice is still shown. m_bShow turns false once
		// m_fTimeLeft passes 0. When m_fTimeLeft falls below -10, about 15 seconds after DoEnable,
		// it resets to 5 with both flags false, and the schedule can be enabled again.
		if(m_fRepeat < Math.Abs(m_fTimeLeft))  // 보여지는 시간이 끝났으면
		{
			m_fTimeLeft = NOTICE_VIEW_SEC;
			m_bWaitRepeat = false;
		}
		else if(m_fRepeat >= Math.Abs(m_fTimeLeft))  // 숨겨지는 시간이 시작됬음.
		{
			m_bWaitRepeat = true;
		}
	}
}

public class GlobalNotice : Singleton<GlobalNotice>
{
	private bool m_bIsStartedGlobalNotice = false;
	public  GlobalNoticeSchedule m_SelectedCommonNoticeSchedule;
	public  GlobalNoticeSchedule m_SelectedSystemNoticeSchedule;

	private Rect m_BottomRect;
	private Rect m_CenterRect;	
	public float CONST_HEIGHT_CENTER_RECT = 70f * TextureMgr.Instance.SCALE;
	public float CONST_HEIGHT_BOTTOM_RECT = 30f * TextureMgr.Instance.SCALE;
	private GUIStyle m_NoticeGUIStyle = new GUIStyle();

	private List<GlobalNoticeSchedule> m_listGlobalNoticeSchedule = new List<GlobalNoticeSchedule>();
	
	public GlobalNotice()
	{
		// The rectangles use the screen size at construction time; the height fields above are
		// already set because field initializers run before the constructor body.
		m_BottomRect = new Rect(0, Screen.height - CONST_HEIGHT_BOTTOM_RECT,  Screen.width, CONST_HEIGHT_BOTTOM_RECT);
		m_CenterRect = new Rect(0, Screen.height / 2 - CONST_HEIGHT_CENTER_RECT / 2,  Screen.width, CONST_HEIGHT_CENTER_RECT);
	}
	
	public GUIStyle GetNoticeGUIStyle()
    {
        return m_NoticeGUIStyle;
    }
	
	public List<GlobalNoticeSchedule> GetListGlobalNoticeSchedule()
	{
		return m_listGlobalNoticeSchedule;
	}
	
	public void SetNoticeStyle()
	{
		Font font = null;
		
		m_NoticeGUIStyle.richText = true;
		m_NoticeGUIStyle.wordWrap = true;
		
        //원본 폰트 사이즈
        int scaledfontsize = Convert.ToInt32(18f * TextureMgr.Instance.SCALE);
		// The font size scales with the same TextureMgr factor as the rectangles; for example, 18
		// at scale 1.5 gives 27.
		CUtilPlugin.Instance.SetGUIStyle(ref m_NoticeGUIStyle, TextAnchor.MiddleCenter, font, Color.white, new Color(0f, 0f, 0f, 0.7f), scaledfontsize, false, false);
	}
	
	public void PushNoticeSchedule(GlobalNoticeSchedule aGlobalNoticeSchedule)
	{
		if(aGlobalNoticeSchedule != null)
		{
			m_listGlobalNoticeSchedule.Add(aGlobalNoticeSchedule);
		}
	}
	
	/// <summary>
	/// Both selections are dropped as well, and with an empty list SetNoticeData hides both slots.
	/// </summary>
	public void ClearNoticeSchedule()
	{
		m_listGlobalNoticeSchedule.Clear();
		m_SelectedSystemNoticeSchedule = null;
		m_SelectedCommonNoticeSchedule = null;
	}
	
	//m_bShow		| m_bWaitRepeat |	 Description		    |Action
	//-----------------------------------------------------------------------------------
	//	false		|	true		| 글로벌 노티스 반복중.		|턴 처리 하지 않는다.
	//	true		|   false		| 글로벌 노티스 나오는중.		|턴 처리 하지 않는다.
	//  false       |   false       | 글로벌 노티스 턴.			|턴 처리.
	private void UpdateNoticeSchedule()
	{
		for(int i = 0; i < m_listGlobalNoticeSchedule.Count; ++i)
		{
			if(m_listGlobalNoticeSchedule[i] != null)
			{
				TimeSpan itorTimeSpan = Singleton<TimeManager>.Instance.GetCurrentTime() - m_listGlobalNoticeSchedule[i].m_EndTime;
				
				// Only schedules that are showing or waiting advance their timers; idle ones wait
				// for DoEnable.
				if(m_listGlobalNoticeSchedule[i].m_bWaitRepeat == true || m_listGlobalNoticeSchedule[i].m_bShow == true)
				{
					m_listGlobalNoticeSchedule[i].DoUpdate();
				}
				
				bool bRtnCommon = false;
				bool bRtnSystem = false;
				// 턴 처리. start ---------------------------------------------------------------------
				if(m_listGlobalNoticeSchedule[i].m_bIsSystem == true)
				{
					bRtnSystem = CheckNoticeSchedule(m_listGlobalNoticeSchedule[i], ref m_SelectedSystemNoticeSchedule);
				}
				else
				{
					bRtnCommon = CheckNoticeSchedule(m_listGlobalNoticeSchedule[i], ref m_SelectedCommonNoticeSchedule);
				}
				
				// CheckNoticeSchedule returns true only after removing an entry from the list, so
				// stopping here keeps the loop from running on shifted indices.
				if(bRtnCommon || bRtnSystem)
					return; // 턴 처리-----------------------------------------------------------------------
				// An expired schedule that is not selected is removed here, one per call; the rest
				// wait for the next UpdateNotice.
				if(m_listGlobalNoticeSchedule[i].m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime())
				{   
					m_listGlobalNoticeSchedule.RemoveAt(i);
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true only when the slot's selection had expired; it is then removed from the list
	/// and cleared through ref. A selection that is still shown keeps its slot. Otherwise a
	/// schedule inside its time window takes the slot and is enabled if idle, and while a selection
	/// is waiting, the next in-window schedule visited takes over.
	/// </summary>
	private bool CheckNoticeSchedule(GlobalNoticeSchedule aItorGlobalNoticeSchedule, ref GlobalNoticeSchedule aSelectedGlobalNoticeSchedule)
	{
		if(aSelectedGlobalNoticeSchedule != null)
		{
			if(aSelectedGlobalNoticeSchedule.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime())
			{
				m_listGlobalNoticeSchedule.Remove(aSelectedGlobalNoticeSchedule);
				aSelectedGlobalNoticeSchedule = null;
				return true;
			}
			else if(aSelectedGlobalNoticeSchedule.m_bShow)
			{
				return false;
			}
		}
		
		// The start time is inclusive and the end time exclusive.
		if(aItorGlobalNoticeSchedule.m_StartTime <= Singleton<TimeManager>.Instance.GetCurrentTime()
		   &&  aItorGlobalNoticeSchedule.m_EndTime >  Singleton<TimeManager>.Instance.GetCurrentTime())
		{
			if(aSelectedGlobalNoticeSchedule == null)
			{
				aSelectedGlobalNoticeSchedule = aItorGlobalNoticeSchedule;
			}
			else
			{
				if(aItorGlobalNoticeSchedule.m_bShow)
				{
					aSelectedGlobalNoticeSchedule = aItorGlobalNoticeSchedule;
				}
				else
				{
					aSelectedGlobalNoticeSchedule = aItorGlobalNoticeSchedule;
				}
			}

			if(!aSelectedGlobalNoticeSchedule.m_bShow && !aSelectedGlobalNoticeSchedule.m_bWaitRepeat)
			{
				aSelectedGlobalNoticeSchedule.DoEnable();
				return false;
			}
		}
		return false;
	}
	
	public void StartGlobalNotice()
	{
		m_bIsStartedGlobalNotice = true;
		SetNoticeStyle();
	}
	
	/// <summary>
	/// Returns false before StartGlobalNotice or with an empty list, and GmsObject then skips
	/// SetNoticeData.
	/// </summary>
	public bool UpdateNotice()
	{
		if(!m_bIsStartedGlobalNotice)
			return false;
		
		if(m_listGlobalNoticeSchedule.Count < 1)
			return false;
		
		UpdateNoticeSchedule();
		
		return true;
	}
	
	/// <summary>
	/// Writes the text and visibility for slots that hold a selection. A slot with no
	/// selection is hidden.
	/// </summary>
	public void SetNoticeData(GameObject aCenter, GameObject aBottom, UIText aCenterText, UIText aBottomText)
	{
		if(!m_bIsStartedGlobalNotice || m_listGlobalNoticeSchedule.Count < 1)
		{
			aCenter.SetActive(false);
			aBottom.SetActive(false);
			return;
		}
		
		if(m_SelectedSystemNoticeSchedule != null)
		{
			SetSelectedNoticeData(m_SelectedSystemNoticeSchedule, m_CenterRect, aCenter, aCenterText);
		}
		else
		{
			aCenter.SetActive(false);
		}
		
		if(m_SelectedCommonNoticeSchedule != null)
		{
			SetSelectedNoticeData(m_SelectedCommonNoticeSchedule, m_BottomRect, aBottom, aBottomText);
		}
		else
		{
			aBottom.SetActive(false);
		}
	}
	
	private void SetSelectedNoticeData(GlobalNoticeSchedule aSelectedGlobalNoticeSchedule, Rect lBackRect, GameObject aBoxObject, UIText aText)
	{
		if(aSelectedGlobalNoticeSchedule != null)
		{
			// 텍스트 변경.
			aText.text = aSelectedGlobalNoticeSchedule.m_strText;  // 실제로 보여질 메세지.
			// The box follows m_bShow, so a waiting schedule keeps its text but hides the box.
			aBoxObject.SetActive(aSelectedGlobalNoticeSchedule.m_bShow);
		}
	}
}
