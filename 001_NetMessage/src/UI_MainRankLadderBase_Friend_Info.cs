/*
 * Draws one row of a friend ranking list on the bar_normal background and, when a touch is
 * released on it, asks FriendsInfoManager for that friend's info. The constructor sizes the row to
 * the background texture and pins it to the parent's top left corner. Draw paints the background,
 * the rank if asked for, the nick, then either score and points or a single dash, and last the
 * child controls.
 */
using UnityEngine;

/// <summary>
/// Old GUI: one friend of the weekly friend ranking: rank, name and the week's best score and
/// points; a tap opens the friend's info.
/// </summary>
public class UI_MainRankLadderBase_Friend_Info : GuiControl
{
	private FriendData mFriend;
	private bool mShowRank;
	private TexInfo mBG;

	public UI_MainRankLadderBase_Friend_Info(GuiControl parent, FriendData friend, bool bShowRank)
	{
		mFriend = friend;
		mShowRank = bShowRank;
		mBG = TaiManager.Instance.GetInfo("bar_normal");
		// If the bar_normal texture is not found, the row is sized 0 by 0.
		float w = (mBG != null) ? mBG.Width : 0f;
		float h = (mBG != null) ? mBG.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, w, h));
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		if (mShowRank)
		{
			// Offsets are in design pixels times SCALE; with SCALE 2 the rank starts 56 pixels
			// right of the row's left edge.
			TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 28f * SCALE, mRect.center.y, mFriend.rank.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		}
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 100f * SCALE, mRect.center.y, mFriend.strUserNick, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		// Without rankInfo or a recorded week, one dash stands at xMax - 140, halfway between the
		// score column (-200) and the points column (-80).
		if (mFriend.rankInfo != null && mFriend.rankInfo.ExistRecordData())
		{
			TextureMgr.Instance.DrawFont("font20_Main", mRect.xMax - 200f * SCALE, mRect.center.y, mFriend.rankInfo.score.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", mRect.xMax - 80f * SCALE, mRect.center.y, mFriend.rankInfo.point.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font20_Main", mRect.xMax - 140f * SCALE, mRect.center.y, "-", Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// The request goes out before the base handler, and the touch always counts as handled.
		Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(mFriend);
		base.onTouchUp_1(position);
		return true;
	}
}
