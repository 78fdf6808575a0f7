/*
 * Body of the friend info popup, sized from the background texture and centered on its parent. It
 * draws that background first and its children on top. It creates one child: a horizontal page
 * scroll sized to the content background and placed 20 units below its top.
 */
using UnityEngine;

public class UI_FriendsInfo : GuiControl
{
	private TexInfo mContentBG;

	private TexInfo mTexFriendsInfoBgImg;

	private UI_FriendsInfoScrollX mInfosScrollX;

	public UI_FriendsInfo(GuiControl parent, FriendData data)
	{
		mTexFriendsInfoBgImg = TaiManager.Instance.GetTexInfo("friend_info_bg");
		mContentBG = TaiManager.Instance.GetTexInfo("friend_info_bg_textbg");
		float width = mTexFriendsInfoBgImg.Width;
		float height = mTexFriendsInfoBgImg.Height;
		OriginalInfo ori = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, width, height);
		Init(parent, ori);
		mInfosScrollX = new UI_FriendsInfoScrollX(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 20f, mContentBG.Width, mContentBG.Height, mContentBG.Width, data);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mTexFriendsInfoBgImg, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
