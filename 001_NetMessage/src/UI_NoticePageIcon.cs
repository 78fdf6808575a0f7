/*
 * Draws one mark of the notice pager, sized to the mark texture. Its owner sets Selected from
 * outside, and Draw picks full or faded alpha from it.
 */
using UnityEngine;

/// <summary>
/// The mark of one notice page under the pages: bright while its page is shown.
/// </summary>
public class UI_NoticePageIcon : GuiControl
{
	private TexInfo m_texIcon;
	private int m_nPage;

	public bool Selected = false;

	public UI_NoticePageIcon(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int nPage)
	{
		m_texIcon = TaiManager.Instance.GetInfo("ios_img_help_pagemark");
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, (float)m_texIcon.Width, (float)m_texIcon.Height);
		Init(parent, info);
		m_nPage = nPage;
	}

	public int Page
	{
		get { return m_nPage; }
	}

	public override void Draw(Material mat)
	{
		// Unselected marks use the same white tint at 35% alpha.
		Color color = Selected ? Color.white : new Color(1f, 1f, 1f, 0.35f);
		TextureMgr.Instance.DrawInfo(m_texIcon, new Vector2(mRect.center.x, mRect.center.y), Vector2.one, color, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
