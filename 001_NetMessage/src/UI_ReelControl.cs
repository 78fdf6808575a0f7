using UnityEngine;

/// <summary>
/// The bonus reel of the reward page: hidden until shown, a touch on it asks for a spin, and a
/// spin runs for a while and stops on the multiplier the server chose ("spinend" goes up to the
/// page).
/// </summary>
public class UI_ReelControl : GuiControl
{
	private const float SPIN_TIME = 2.0f;

	private bool mShowReel = false;
	private bool mSpinning = false;
	private float mSpinTime = 0f;
	private byte mMultiplier = 1;
	private int mFace = 1;

	public UI_ReelControl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		mUseGesture = true;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 200f, 120f));
	}

	public void SetShowReel(bool show)
	{
		mShowReel = show;
	}

	public void StartReel(byte multiplier)
	{
		mMultiplier = multiplier;
		mSpinning = true;
		mSpinTime = 0f;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (!mSpinning)
			RunEvent(this, "touch");
		return true;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (!mSpinning)
			return;

		mSpinTime += timeElapsed * 0.001f;
		mFace = mFace % 10 + 1;
		if (mSpinTime >= SPIN_TIME)
		{
			mSpinning = false;
			mFace = mMultiplier;
			RunEvent(this, "spinend");
		}
	}

	public override void Draw(Material mat)
	{
		if (!mShowReel)
			return;

		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
		TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.center.y, "x" + mFace, gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
