/*
 * Draws a centered title at the top of an 80-unit band across its parent, with an optional
 * subtitle beneath it.
 */
using UnityEngine;

/// <summary>
/// Top bar of the result board: the page's title and, under it, where the round was played.
/// </summary>
public class UI_ResultTopNew : GuiControl
{
	private string mTitle;
	private string mSubTitle;
	private bool mSubTitleShow = true;

	public UI_ResultTopNew(GuiControl parent, string title, string subTitle)
	{
		mTitle = title;
		mSubTitle = subTitle;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, 960f, 80f));
	}

	public void SetTitleStr(string title)
	{
		mTitle = title;
	}

	public void SetSubTitleShow(bool show)
	{
		mSubTitleShow = show;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 28f * scale, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// The subtitle line is skipped when SetSubTitleShow(false) has hidden it or when it is
		// null or empty; the title is drawn either way.
		if (mSubTitleShow && !string.IsNullOrEmpty(mSubTitle))
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 60f * scale, mSubTitle, gs.gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
