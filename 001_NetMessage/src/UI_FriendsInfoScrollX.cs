/*
 * Horizontal page scroll inside the friend info popup. It records its rect in FriendsInfoManager
 * as the clip bound that the info text rows use. It also keeps a row of page icons whose selection
 * follows mCurPage each frame.
 */
using UnityEngine;

public class UI_FriendsInfoScrollX : GuiScrollX_EX1
{
	private int mPageCount;

	private UI_NoticePageIcon[] mPageNumbers;

	private TexInfo mPageNumBg;

	public UI_FriendsInfoScrollX(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, FriendData data)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize, 0f)
	{
		if (data != null)
		{
			mPageNumBg = TaiManager.Instance.GetInfo("ios_img_notice_pagebg");
			// mPageCount is 0, so the icon array is empty and neither loop runs; the start offset
			// works out to (0 - (0 - 5)) / 2 = 2.5.
			mPageCount = 0;
			mPageNumbers = new UI_NoticePageIcon[mPageCount];
			float width = mPageNumBg.Width;
			float num = width + 5f;
			float num2 = (0f - (width * (float)mPageCount + 5f * (float)(mPageCount - 1))) / 2f;
			Singleton<FriendsInfoManager>.Instance.mTrophyClipRect = mRect;
			for (int i = 0; i < mPageCount; i++)
			{
				mPageNumbers[i] = new UI_NoticePageIcon(parent, TextureMgr.AlignOPT.CENTER_MID, num2, 220f, i + 1);
				num2 += num;
			}
		}
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		for (int i = 0; i < mPageCount; i++)
		{
			mPageNumbers[i].Selected = mCurPage == i;
		}
	}

	public override void DrawPage()
	{
	}
}
