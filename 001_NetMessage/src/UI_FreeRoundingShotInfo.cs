/*
 * A centred box, 420 wide, 120 high for a putt and 240 otherwise. Every frame it reads the latest
 * trace from ParabolaDrawingUtil and draws labelled distances converted by CUnitManager. It takes
 * gestures, and any touch released on it destroys it.
 */
using UnityEngine;

/// <summary>
/// The practice shot's report after the ball stops: carry, run, highest point and result
/// distance (a putt shows its distance only). A touch closes it.
/// </summary>
public class UI_FreeRoundingShotInfo : GuiControl
{
	private bool mPutting;

	public UI_FreeRoundingShotInfo(GuiControl parent, bool bPutting)
	{
		mPutting = bPutting;
		mUseGesture = true;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 420f, mPutting ? 120f : 240f));
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		Destroy(false);
		return true;
	}

	/// <summary>
	/// The label sits on the left and the value, to one decimal, on the right, each 20 scaled
	/// pixels inside the box and centred on y.
	/// </summary>
	private void DrawLine(float y, string key, float meter)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawFont("font20", mRect.x + 20f * scale, y, Singleton<LocalizedMgr>.Instance.GetLocalText(key, true), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.xMax - 20f * scale, y, string.Format("{0:0.0}", Singleton<CUnitManager>.Instance.GetDistanceValue(meter)), gs.gsColor.Orange, TextureMgr.AlignOPT.RIGHT_MID);
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TraceInfo info = Singleton<ParabolaDrawingUtil>.Instance.mTraceInfo;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.CaptureBlack);

		float y = mRect.y + 40f * scale;
		DrawLine(y, "FreeRound_ResultDist", info.mResultDist);
		// A putt stops after the first row, which fits its shorter box; the other rows follow 50
		// scaled pixels apart.
		if (!mPutting)
		{
			DrawLine(y + 50f * scale, "FreeRound_FlyingDist", info.mFlyingDist);
			DrawLine(y + 100f * scale, "FreeRound_RunDist", info.mRunDist);
			DrawLine(y + 150f * scale, "FreeRound_HighestY", info.mHighestY);
		}
		base.Draw(mat);
	}
}
