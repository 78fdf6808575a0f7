using UnityEngine;

/// <summary>
/// Old GUI: the background and root of the friend popup; it holds the three-line list of the
/// popup type chosen in FriendUIManager and the keyboard of the find-friend field.
/// </summary>
public class UI_FriendAddPopupBg : GuiControl
{
	public UI_FriendFindKeyboard m_keyboardFindName = null;

	private TexInfo mBg;
	private UI_FriendPopThreeLineScroll mScroll = null;

	public UI_FriendAddPopupBg(GuiControl parent)
	{
		mBg = TaiManager.Instance.GetInfo("ios_img_friend_invitebg");
		float w = (mBg != null) ? mBg.Width : 0f;
		float h = (mBg != null) ? mBg.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, w, h));

		Singleton<FriendUIManager>.Instance.RootControl = this;
		Singleton<FriendUIManager>.Instance.BGControl = this;

		new UI_FriendPopupClose(this, TextureMgr.AlignOPT.RIGHT_TOP, 10f, 10f);
		mScroll = new UI_FriendPopThreeLineScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 20f, 100f, w - 40f, h - 120f, h - 120f);
	}

	/// <summary>
	/// Fills the list again for the current popup type.
	/// </summary>
	public void RefreshScroll()
	{
		mScroll.Refresh();
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBg, mRect.x, mRect.y, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		base.Draw(mat);
	}

	public override void onDestroy()
	{
		if (m_keyboardFindName != null)
		{
			m_keyboardFindName.CloseKeyboard();
			m_keyboardFindName = null;
		}
		if (Singleton<FriendUIManager>.Instance.RootControl == this)
		{
			Singleton<FriendUIManager>.Instance.RootControl = null;
			Singleton<FriendUIManager>.Instance.BGControl = null;
		}
		base.onDestroy();
	}
}
