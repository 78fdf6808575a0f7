/*
 * Shows one line of text, offset from the canvas centre, for a set time and fades it out at the
 * end. ShowNotice starts the timer, Update runs it down and Draw reads it, so the text disappears
 * once the timer reaches zero.
 */
using UnityEngine;
using System;

public class UI_InGameNotice : GuiControl {

	string m_sText;
	float m_fRemainTime;
	float m_fNoticeTime = 2.0f;
	float m_fFadeTime = 0.5f;

	public UI_InGameNotice( GuiControl parent ) {
		var org = TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt , TextureMgr.AlignOPT.CENTER_MID, 0.0f, 184f, 600.0f, 120.0f );
	
		Init(parent, org);
	}

	
	public void ShowNotice( string text ) {
		// Repeating text that is still on screen is ignored, so the timer is not restarted. New
		// text, or any text after the timer has run out, replaces it with a full m_fNoticeTime.
		if (m_sText != null && m_sText.Equals(text) && m_fRemainTime > 0.0f)
			return;
		
		m_sText = text;
		m_fRemainTime = m_fNoticeTime;
	}

	/// <summary>
	/// Takes effect from the next ShowNotice; a notice already running keeps its remaining time.
	/// </summary>
	public void SetNoticeTime( float noticeTime, float fadeTime ) {
		m_fNoticeTime = noticeTime;
		m_fFadeTime = fadeTime;
	}
	
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		
		if (m_fRemainTime > 0.0f) {
			// With the default 2.0 this lasts 4000 units of timeElapsed, and the last 1000 of them
			// fade.
			m_fRemainTime -= timeElapsed * 0.0005f;
		}
	}
	
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		
		if (m_sText != null && m_fRemainTime > 0.0f) {
			
			float size = TextureMgr.Instance.SCALE;
			// Example: a remaining time of 0.25 with a fade time of 0.5 gives alpha 0.5 and shadow
			// 0.25. While the text is opaque the shadow is fully opaque, then it drops to half the
			// text alpha.
			float alpha = m_fRemainTime < m_fFadeTime ? m_fRemainTime / m_fFadeTime : 1.0f;
			float shadowAlpha = alpha == 1.0f ? 1.0f : alpha * 0.5f;

			// Four dark copies shifted one SCALE left, right, down and up form an outline under
			// the orange text.
			TextureMgr.Instance.DrawFont("font30", mRect.center.x + size, mRect.center.y, m_sText,  new Color(0,0,0,shadowAlpha),TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x - size, mRect.center.y, m_sText,  new Color(0,0,0,shadowAlpha),TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + size, m_sText,  new Color(0,0,0,shadowAlpha),TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - size, m_sText,  new Color(0,0,0,shadowAlpha),TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

			TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y, m_sText,  new Color(1.0f,0.7f,0.0f,alpha),TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);

		}
	}
}
