/*
 * Counts down the tee shot time in whole seconds. Update first uses up the delay, then lowers the
 * remaining time, clamped at zero. Draw shows nothing until the delay ends. The static Instance
 * points at the newest timer and is cleared only by that same timer.
 */
using UnityEngine;

/// <summary>
/// The tee shot countdown: after the delay it shows the seconds left of the tee shot's time.
/// </summary>
public class UI_TeeShotTimer : GuiControl
{
	public static UI_TeeShotTimer Instance = null;

	private float mDelay;
	private float mRemainTime;

	public UI_TeeShotTimer(GuiControl parent, TeeShotTimerData data, float delayTime)
	{
		mDelay = delayTime;
		mRemainTime = data.mTime;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_TOP, 0f, 60f, 160f, 60f));
		Instance = this;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		float sec = timeElapsed * 0.001f;
		if (mDelay > 0f)
			mDelay -= sec;
		else if (mRemainTime > 0f)
			mRemainTime = Mathf.Max(0f, mRemainTime - sec);
	}

	public override void onDestroy()
	{
		base.onDestroy();
		if (Instance == this)
			Instance = null;
	}

	public override void Draw(Material mat)
	{
		if (mDelay > 0f)
			return;

		// Rounds up, so 4.2 seconds left shows 5; at 5 seconds or less the number is red.
		TextureMgr.Instance.DrawFont("font55_Main", mRect.center.x, mRect.center.y, Mathf.CeilToInt(mRemainTime).ToString(),
			mRemainTime <= 5f ? Color.red : Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
