using UnityEngine;

/// <summary>
/// The hearts a bonus spin takes (doubleChance: the second spin): a slot for each heart needed,
/// filled one by one as hearts are spent; when a fill ends the count filled goes up to the page.
/// A touch on it is a touch on the reel.
/// </summary>
public class UI_DrinkView : GuiControl
{
	private const float FILL_TIME = 0.4f;

	private int mCount;
	private int mCurNum = 0;
	private int mAniRemain = 0;
	private float mAniTime = 0f;
	private UI_ReelControl mReel;
	private bool mDoubleChance;
	private TexInfo mDrinkIcon;

	public UI_DrinkView(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int count, UI_ReelControl reel, bool doubleChance)
	{
		mCount = count;
		mReel = reel;
		mDoubleChance = doubleChance;
		mUseGesture = true;
		mDrinkIcon = TaiManager.Instance.GetInfo("ios_img_main_drink");
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, 40f * Mathf.Max(1, count), 40f));
	}

	public int CurNum
	{
		get { return mCurNum; }
	}

	/// <summary>
	/// Fills count more slots, one after another.
	/// </summary>
	public void StartAni(int count)
	{
		mAniRemain = Mathf.Min(count, mCount - mCurNum);
		mAniTime = 0f;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (mReel != null)
			return mReel.onTouchUp_1(position);
		return true;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (mAniRemain <= 0)
			return;

		mAniTime += timeElapsed * 0.001f;
		if (mAniTime < FILL_TIME)
			return;

		mAniTime = 0f;
		mCurNum++;
		mAniRemain--;
		if (mAniRemain == 0)
			RunEvent(this, mCurNum.ToString());
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		for (int i = 0; i < mCount; i++)
		{
			TextureMgr.Instance.DrawInfo(mDrinkIcon, new Vector2(mRect.x + (20f + 40f * i) * scale, mRect.center.y), Vector2.one,
				new Color(1f, 1f, 1f, i < mCurNum ? 1f : 0.3f), TextureMgr.AlignOPT.CENTER_MID);
		}
		base.Draw(mat);
	}
}
