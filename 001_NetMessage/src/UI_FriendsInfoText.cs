/*
 * One title-and-value row of friend details. When drawn, it narrows the parent's clip rect against
 * the horizontal bounds stored in FriendsInfoManager. It draws the title in gray at 10 units and
 * the value in white at 370 units from its left edge, then pops the clip rect.
 */
using UnityEngine;

public class UI_FriendsInfoText : GuiControl
{
	private Color mTitleColor;

	private string mTitle;

	private string mValue;

	private Rect mClipRect;

	public UI_FriendsInfoText(GuiControl parent, float marginx, float marginy, float sizeX, float sizeY, string title, string value)
	{
		OriginalInfo ori = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, sizeX, sizeY);
		Init(parent, ori);
		mTitle = title;
		mValue = value;
		mTitleColor = new Color(0.54509807f, 0.54509807f, 0.54509807f);
	}

	public override void Draw(Material mat)
	{
		mClipRect = Parent.GetClipRect();
		// The left and right edges are checked against the stored bound in turn. Each branch also
		// resets the opposite edge from the parent's clip rect, and the second branch runs after
		// the first.
		if (mClipRect.x <= Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.x)
		{
			mClipRect.x = Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.x;
			mClipRect.xMax = Parent.GetClipRect().xMax;
		}
		if (mClipRect.xMax >= Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.xMax)
		{
			mClipRect.xMax = Singleton<FriendsInfoManager>.Instance.mTrophyClipRect.xMax;
			mClipRect.x = Parent.GetClipRect().x;
		}
		TextureMgr.Instance.PushFriendsInfoClipRect(mClipRect);
		base.Draw(mat);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 10f * GuiControl.SCALE, mRect.center.y, mTitle, mTitleColor, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 370f * GuiControl.SCALE, mRect.center.y, mValue, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.PopFriendsInfoClipRect();
	}
}
