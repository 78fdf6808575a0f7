using UnityEngine;

/// <summary>
/// The arrow right of a card pager: it slides the pager one page to the right and shows only
/// while there is a page there.
/// </summary>
public class UI_ChallengeScrollXRightBtnBase : Gui2ImgBtn
{
	protected UI_ChallengeScrollXBase mScrollCtr;

	public UI_ChallengeScrollXRightBtnBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, UI_ChallengeScrollXBase scrollCtr, string imgName, string downImage)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy)
	{
		mScrollCtr = scrollCtr;
		SetVisible();
	}

	protected void SetVisible()
	{
		if (mScrollCtr.CanMovePage(1))
			Show();
		else
			Hide();
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// The pager also moves by drag, so the arrow checks every frame.
		SetVisible();
	}

	public override void ClickAction()
	{
		mScrollCtr.MovePage(1);
	}
}
