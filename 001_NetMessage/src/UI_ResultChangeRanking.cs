/*
 * Ranking row built with bMakeBtn false, so it has no benefit buttons, that draws an up or down
 * arrow and the rank number over the normal row; bMyRank picks the arrow image and the layout.
 */
using UnityEngine;
using NetMessage;


public class UI_ResultChangeRanking : UI_MainFriendRanking
{
	private bool	mMyRank;
	private TexInfo	mArrow;
	
	public UI_ResultChangeRanking(GuiControl parent, FriendData data, bool bMyRank) : base(parent, data, false)
	{
		mMyRank		= bMyRank;
		
		if( mMyRank == true )
		{
			mArrow = TaiManager.Instance.GetInfo("ios_img_rankingup_arrow_up");
		}
		else
		{
			mArrow = TaiManager.Instance.GetInfo("ios_img_rankingup_arrow_down");
		}
	}

	public override void Draw (Material mat)
	{
		base.Draw(mat);
		
		float scale = TextureMgr.Instance.SCALE;
		
		// The local player's arrow sits 22 scaled pixels above the row with the number at +30;
		// otherwise the arrow is at +6 and the number at +49, both at 6/7 font scale.
		if( mMyRank == true )
		{
			TextureMgr.Instance.DrawInfo(mArrow, mRect.x - 40f * scale, mRect.y - 22f * scale, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font55", mRect.x + 6f * scale, mRect.y + 30f * scale, friendData.rank.ToString(),Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 6f / 7f);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(mArrow, mRect.x - 40f * scale, mRect.y + 6f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font55", mRect.x + 6f * scale, mRect.y + 49f * scale, friendData.rank.ToString(),Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 6f / 7f);
		}
	}
}
