/*
 * Draws a card's emblem and its background at mEmblemScale, with a light overlay while the card is
 * big. A click makes every sibling card of the same type call SetBig, so that only the clicked
 * card ends up big. SetBig starts a 200 ms animation, which Update steps using the elapsed
 * milliseconds until it snaps to the final scale.
 */
using UnityEngine;

/// <summary>
/// One card of a horizontal card pager: an emblem on its background circle. Clicking a card
/// makes its emblem grow and the emblems of the other cards of the pager shrink back.
/// </summary>
public class UI_ChallengeDivisionBase : GuiButton
{
	protected TexInfo mEmblemTexInfo;
	protected TexInfo mEmblemBGTexInfo;

	/// <summary>
	/// A small card draws its emblem at 0.7 and a big card at 1.
	/// </summary>
	protected const float mEmblemScaleConst = 0.7f;
	protected float mEmblemScale = mEmblemScaleConst;
	protected float mEmblemY;

	// the grow or shrink animation runs for 200 ms
	protected bool mAniEmblem;
	protected int mTime;
	protected bool mIsBig;

	public UI_ChallengeDivisionBase(GuiControl parent, float marginx, float marginy, bool isBig, float sizex, float sizey)
		: base(parent)
	{
		OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, sizex, sizey);
		Init(parent, info);

		mIsBig = isBig;
		if (mIsBig)
			mEmblemScale = 1f;
		mEmblemY = mRect.y + mRect.height * 0.5f;
	}

	public bool IsBig
	{
		get { return mIsBig; }
	}

	public void SetBig(bool isBig)
	{
		// Setting the state a card already has does not restart the animation.
		if (mIsBig == isBig)
			return;

		mIsBig = isBig;
		mAniEmblem = true;
		mTime = 0;
	}

	public virtual void FirstClick()
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();

		// FirstClick runs only when the clicked card was still small.
		if (!mIsBig)
			FirstClick();

		if (mParentControl != null)
		{
			// This card also receives SetBig, with true. Every other sibling card receives false.
			foreach (GuiControl child in mParentControl.GetAllChildren())
			{
				UI_ChallengeDivisionBase card = child as UI_ChallengeDivisionBase;
				if (card != null)
					card.SetBig(card == this);
			}
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if (mAniEmblem)
		{
			mTime += timeElapsed;
			// Once 200 ms have passed, the scale is set exactly to its end value.
			if (mTime > 200)
			{
				mAniEmblem = false;
				mEmblemScale = mIsBig ? 1f : mEmblemScaleConst;
			}
			else
			{
				// The scale changes linearly by 0.3 over 200 ms. At 100 ms a growing emblem is at
				// 0.7 + 0.15 = 0.85, and a shrinking one is at 1 - 0.15 = 0.85.
				mEmblemScale = mIsBig ? mEmblemScaleConst + mTime / 1000f * 3f / 2f : 1 - mTime / 1000f * 3f / 2f;
			}
		}
		// The emblem's y is taken from the rectangle every frame, so it follows the card when the
		// card's rectangle moves.
		mEmblemY = mRect.y + mRect.height * 0.5f;
	}

	protected virtual void DrawClickLight()
	{
		if (mIsBig)
			TextureMgr.Instance.DrawSolidRect(mRect, new Color(1f, 1f, 1f, 0.2f));
	}

	public virtual void DrawEmblem()
	{
		Vector2 pos = new Vector2(mRect.x + mRect.width / 2, mEmblemY);
		Vector2 scale = new Vector2(mEmblemScale, mEmblemScale);
		if (mEmblemBGTexInfo != null)
			TextureMgr.Instance.DrawInfo(mEmblemBGTexInfo, pos, scale, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		if (mEmblemTexInfo != null)
			TextureMgr.Instance.DrawInfo(mEmblemTexInfo, pos, scale, Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

	public override void Draw(Material mat)
	{
		DrawClickLight();
		DrawEmblem();
		base.Draw(mat);
	}
}
