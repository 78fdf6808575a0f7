/*
 * Holds one toast's text, colours and timing, and fades it in, holds it and then fades it out.
 */
using System;
using UnityEngine;
using gs;

public class ToastMessageSchedule
{
	public bool m_bShow;
	public string m_strText = string.Empty;
	public float m_fAlphaLimit = 0.5f;
	
	private float m_fAlphaFont;
	private float m_fLimitSec = 3.0f;
	private float m_fNowSec;
	
	public Color m_cFontColor = Color.white;
	public Color m_cBackColor = Color.black;

	
	
	GUIStyle m_NoticeGUIStyle = new GUIStyle();
	Texture2D m_BackTex;
	
	public ToastMessageSchedule()
	{	
	}
	
	public GUIStyle GetNoticeGUIStyle()
	{
		return m_NoticeGUIStyle;
	}
	
	public void SetNoticeStyle()
	{
		Font lFont = null;
		
		m_NoticeGUIStyle.richText = true;
		m_NoticeGUIStyle.wordWrap = true;
		
		int NoticeFontDpi = Convert.ToInt32 (TextureMgr.Instance.SCALE * 18.0f);
		
		CUtilPlugin.Instance.SetGUIStyle(ref m_NoticeGUIStyle, TextAnchor.MiddleCenter, lFont, m_cFontColor, m_cBackColor, NoticeFontDpi, false, false);

		m_BackTex = m_NoticeGUIStyle.normal.background;
	}
	
	/// <summary>
	/// SetNoticeStyle must run before the first UpdateMessage, because m_BackTex is taken from the
	/// style's background.
	/// </summary>
	public void DoEnable(float aSec)
	{
		m_fLimitSec = aSec;
		SetNoticeStyle();
		m_bShow = true;
	}
	
	public void DoDisable()
	{
		m_bShow = false;
		m_fNowSec = 0.0f;
	}
	
	/// <summary>
	/// While the hold timer runs, alpha rises by one per second up to m_fAlphaLimit. Once m_fNowSec
	/// reaches m_fLimitSec, alpha falls by one per second until DoDisable hides the toast. For
	/// example, a limit of 0.5 and 3 seconds gives about 0.5 s of fade-in, visibility until 3 s,
	/// then about 0.5 s of fade-out.
	/// </summary>
	public void UpdateMessage()
	{
		m_cFontColor.a = m_fAlphaFont;
		m_NoticeGUIStyle.normal.textColor = m_cFontColor;
		
		m_cBackColor.a = m_fAlphaFont;
		CUtilPlugin.Instance.SetTexColor(ref m_BackTex, m_cBackColor);
		m_NoticeGUIStyle.normal.background = m_BackTex;
		
		if(m_fNowSec >= m_fLimitSec)
		{
			m_fAlphaFont -= Time.deltaTime * 1.0f;
			
			if(m_fAlphaFont <= 0)
			{
				DoDisable();
			}
		}
		else
		{
			m_fNowSec += Time.deltaTime * 1.0f;
			
			if(m_fAlphaFont < m_fAlphaLimit)
			{
				m_fAlphaFont += Time.deltaTime * 1.0f;
			}
		}
	}
	
	public void DrawSelectedNotice(Rect aBackRect)
	{
		if(!m_bShow)
		{
			return;
		}
		
		if(GetNoticeGUIStyle() != null)
		{
			GUI.Box(aBackRect, m_strText, GetNoticeGUIStyle());
		}
		else
		{
			GUI.Box(aBackRect, m_strText);
		}
	}
}
