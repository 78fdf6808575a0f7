/*
 * Keeps a queue of toast messages, steps them each frame and draws the visible ones in one band
 * near the bottom of the screen. PushToast builds a ToastMessageSchedule and, by default, first
 * drops any queued toasts. A ToastObject component drives UpdateToast from Update and DrawToast
 * from OnGUI. UpdateToast sets the m_bShowToast flag that DrawToast checks, so a pushed toast is
 * drawn only after at least one update.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

public class ToastMessageControl : Singleton<ToastMessageControl> 
{
	private bool m_bShowToast = false;
	
	public float CONST_HEIGHT_BOTTOM_RECT = 100.0f * TextureMgr.Instance.SCALE;
	private Rect m_BottomRect;
	
	private List<ToastMessageSchedule> m_ListToastMessageSchedule;
	
	public ToastMessageControl()
	{
		m_ListToastMessageSchedule = new List<ToastMessageSchedule>();
		
		float lHeight = 100.0f;
		// The band is centred horizontally at half the screen width and sits two band heights
		// above the bottom edge; e.g. a 1280x720 screen with SCALE 1 gives x 320, y 520, width
		// 640, height 100.
		m_BottomRect = new Rect( Screen.width * 0.5f * 0.5f, Screen.height - lHeight * 2.0f * TextureMgr.Instance.SCALE, Screen.width * 0.5f, lHeight * TextureMgr.Instance.SCALE);
	}
	
	public void PushToast(string aStr, float aSec, Color aFontColor, Color aBackColor, float aAlpha, bool aRemoveOld = true)
	{
		if(aRemoveOld)
		{
			m_ListToastMessageSchedule.Clear();
		}
		
		ToastMessageSchedule lTMS = new ToastMessageSchedule();
		lTMS.m_cFontColor = aFontColor;
		lTMS.m_cBackColor = aBackColor;
		lTMS.m_fAlphaLimit = aAlpha;
		lTMS.m_strText = aStr;

		lTMS.DoEnable(aSec);

		m_ListToastMessageSchedule.Add(lTMS);
	}
	
	public void DrawToast()
	{
		if(!m_bShowToast)
		{
			return;
		}
		
		if(m_ListToastMessageSchedule.Count <= 0)
		{
			return;
		}
		
		for(int i = 0; i < m_ListToastMessageSchedule.Count; i++)
		{
			if(m_ListToastMessageSchedule[i].m_bShow)
			{
				m_ListToastMessageSchedule[i].DrawSelectedNotice(m_BottomRect);
			}
		}
	}
	
	public void UpdateToast()
	{
		int lShowCount = 0;
		if(m_ListToastMessageSchedule.Count <= 0)
		{
			return;
		}

		bool lShow = false;

		for(int i = 0; i < m_ListToastMessageSchedule.Count; i++)
		{
			if(m_ListToastMessageSchedule[i] != null)
			{
				lShow = m_ListToastMessageSchedule[i].m_bShow;
				if(lShow)
				{
					m_ListToastMessageSchedule[i].UpdateMessage();
				}
				else
				{
					// Entries whose fade-out has finished are dropped here.
					m_ListToastMessageSchedule.RemoveAt(i);
				}
			}

			if(lShow) lShowCount++;
		}
		
		if(lShowCount > 0)
		{
			m_bShowToast = true;
		}
		else
		{
			m_bShowToast = false;
		}
	}
}

public class ToastObject : MonoBehaviour
{
	void OnGUI()
	{
		Singleton<ToastMessageControl>.Instance.DrawToast();
	}
	
	void Update()
	{
		Singleton<ToastMessageControl>.Instance.UpdateToast();
	}
}
