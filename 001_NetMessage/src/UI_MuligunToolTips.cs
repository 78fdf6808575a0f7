/*
 * Shows the localized MulliganTip_1 text in a dark 360 by 60 box at the canvas's lower right for
 * three seconds, then destroys itself and clears the mulligan button's reference to it.
 */
using UnityEngine;

/// <summary>
/// Why the mulligan button is off, shown above it for a few seconds.
/// </summary>
public class UI_MuligunToolTips : GuiControl
{
	private const float SHOW_TIME = 3.0f;

	private float mRemainTime = SHOW_TIME;

	public UI_MuligunToolTips()
	{
		Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt, TextureMgr.AlignOPT.RIGHT_BOT, 120f, 140f, 360f, 60f));
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		// timeElapsed is in milliseconds; with steps of 16 ms the 3.0 seconds run out on the 188th
		// update.
		mRemainTime -= timeElapsed * 0.001f;
		if (mRemainTime <= 0f)
		{
			Destroy(false);
			// The reference is cleared only if it still points at this tooltip, so a newer one
			// stays linked.
			if (UI_MuligunBtn.Instance != null && UI_MuligunBtn.Instance.m_UI_MuligunToolTips == this)
				UI_MuligunBtn.Instance.m_UI_MuligunToolTips = null;
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, Singleton<LocalizedMgr>.Instance.GetLocalText("MulliganTip_1", true),
			Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
