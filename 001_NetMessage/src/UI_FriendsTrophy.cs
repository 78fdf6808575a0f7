using UnityEngine;

/// <summary>
/// Old GUI: one trophy of the friend info trophy page; a trophy the friend lacks is greyed.
/// </summary>
public class UI_FriendsTrophy : GuiControl
{
	private TrophyInfo mTrophy;
	private TexInfo mImage;

	public UI_FriendsTrophy(GuiControl parent, int sizex, int sizey, TrophyInfo trophy)
	{
		mTrophy = trophy;
		mImage = TaiManager.Instance.GetInfo(string.Format("img_trophy_{0:000}", trophy.mTrophyId));
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, sizex, sizey));
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mImage, mRect.center.x, mRect.center.y, Vector2.one, mTrophy.mActive ? Color.white : Color.gray, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
