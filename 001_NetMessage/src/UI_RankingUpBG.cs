using UnityEngine;

/// <summary>
/// The friend ranking went up with this round: the player's new place and the friend passed. A
/// touch closes it.
/// </summary>
public class UI_RankingUpBG : GuiControl
{
	private FriendData mPrev;
	private FriendData mMine;

	public UI_RankingUpBG(GuiControl parent, FriendData prevFriendData, FriendData myFriendData)
	{
		mPrev = prevFriendData;
		mMine = myFriendData;
		mUseGesture = true;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, 500f, 160f));
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		Destroy(false);
		return true;
	}

	public override void Draw(Material mat)
	{
		float scale = TextureMgr.Instance.SCALE;
		TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.CaptureBlack);
		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 50f * scale, mMine.rank.ToString(), gs.gsColor.Gold, TextureMgr.AlignOPT.CENTER_MID);
		if (mPrev != null)
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 110f * scale, mPrev.strUserNick, Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
