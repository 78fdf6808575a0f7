/*
 * Profile page inside the friend info popup. The constructor loads the photo frame, country flag,
 * grade images, optional icon and web photo from the FriendData. For another user it adds an add
 * or remove friend button, a message button and, when the gift feature is active, a gift button.
 * It then adds a detail text scroll with its scrollbar. Draw lays these images and the nickname
 * over the content background, and Refresh rebuilds the friend button from the current friend
 * state.
 */
using UnityEngine;

public class UI_FriendsInfoPage : GuiControl
{
	private TexInfo mContentBG;

	private TexInfo mUserPhotoDefault;

	private TexInfo mUserHubPhoto;

	private TexInfo mGalrarexMark;

	private TexInfo mGradeTex;

	private TexInfo mGradeRoundTex;

	private TexInfo mGradeTextTex;

	private GuiScrollImgY mScrollbar;

	private string mNickName;

	private FriendData mData;

	private UI_FriendsInfoTextBG mScroll;

	private Gui2ImgBtn m_FriendBtn;

	private TexInfo mIconTex;

	protected bool mIsIconShow;

	/// <summary>
	/// Points at the most recently constructed page and is cleared on destroy.
	/// </summary>
	public static UI_FriendsInfoPage Instance = null;

	public UI_FriendsInfoPage(GuiControl parent, float width, float height, FriendData data)
	{
		OriginalInfo ori = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, width, height);
		Init(parent, ori);
		mData = data;
		Instance = this;
		// With null data only the layout and Instance are set; no textures or child controls are
		// created.
		if (mData != null)
		{
			mParentControl = parent;
			mContentBG = TaiManager.Instance.GetTexInfo("friend_info_bg_textbg");
			mUserPhotoDefault = TaiManager.Instance.GetTexInfo("friend_info_photoframe");
			mGalrarexMark = TaiManager.Instance.GetCountryFlag(mData.strNatinalCode);
			if (mGalrarexMark == null)
			{
				mGalrarexMark = TaiManager.Instance.GetTexInfo("friend_info_flag");
			}
			mGradeTex = TaiManager.Instance.GetTexInfo(gs.gsString.GradeIconImg((byte)mData.eGrade));
			mGradeRoundTex = TaiManager.Instance.GetTexInfo(gs.gsString.GradeCircleImgName((byte)mData.eGrade));
			mGradeTextTex = TaiManager.Instance.GetTexInfo(gs.gsString.GradeTextImg((byte)mData.eGrade));
			mNickName = mData.strUserNick;
			mUserHubPhoto = HUB2.GetUserInfoFromWWW(mData.uid);
			// Button row: the first button sits at x 140, y 45, and each further one sits 95 to
			// the right, so the message button is at 235 and the gift button at 330.
			float width2 = 140f;
			float height2 = 45f;
			float tmpX = 95f;
			// An icon id of 0 means no icon. A nonzero id with no icon data still sets mIsIconShow
			// but leaves mIconTex unset.
			mIsIconShow = mData.m_nIconId != 0;
			if (mIsIconShow && Singleton<IconManager>.Instance.GetIconData(mData.m_nIconId) != null)
			{
				mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(mData.m_nIconId).m_strIconImg);
			}
			// The check compares nicknames, not uids; on the local player's own page no action
			// buttons are made.
			if (data.strUserNick != Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
			{
				if (!Singleton<FriendManager>.Instance.IsMyFriend(data.uid))
				{
					m_FriendBtn = new UI_FriendAddPopupAddBtn3(this, TextureMgr.AlignOPT.CENTER_TOP, width2, height2, data);
				}
				else
				{
					m_FriendBtn = new UI_FriendsRemoveButton(this, TextureMgr.AlignOPT.CENTER_TOP, width2, height2, data);
				}
				new UI_FriendsMsgButton(this, TextureMgr.AlignOPT.CENTER_TOP, width2 + tmpX, height2, data);
				if (Singleton<InAppGiftManager>.Instance.IsActive(InAppGiftData.ButtonType.FRIEDN_INFO_POPUP))
				{
					new UI_FriendsGiftButton(this, TextureMgr.AlignOPT.CENTER_TOP, width2 + tmpX * 2f, height2, data);
				}
			}
			mScroll = new UI_FriendsInfoTextBG(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 65f, 750f, 260f, 33f, mData);
			// The scrollbar sits at x 365, just inside the 750-wide scroll's right edge at 375,
			// and its range is the scroll's content height.
			mScroll.ScrollImg = new GuiScrollImgY(this, TextureMgr.AlignOPT.CENTER_MID, 365f, 65f, 10f, 260f, mScroll.ControlRt.height);
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mContentBG, mRect.center, TextureMgr.AlignOPT.CENTER_MID);
		DrawPhoto();
		TextureMgr.Instance.DrawInfo(mGradeTextTex, new Vector2(mRect.center.x - 220f * GuiControl.SCALE, mRect.y + 100f * GuiControl.SCALE), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawInfo(mGradeRoundTex, new Vector2(mRect.center.x + 40f * GuiControl.SCALE, mRect.y + 100f * GuiControl.SCALE), new Vector2(0.45f, 0.45f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mGradeTex, new Vector2(mRect.center.x + 40f * GuiControl.SCALE, mRect.y + 100f * GuiControl.SCALE), new Vector2(0.45f, 0.45f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		float tempx = 0f;
		// When an icon is drawn, the flag and nickname shift 45 scaled units right; at SCALE 1 the
		// flag starts at 205 instead of 160.
		if (mIsIconShow)
		{
			tempx = 45f * GuiControl.SCALE;
			TextureMgr.Instance.DrawInfo(mIconTex, new Vector2(mRect.x + 160f * GuiControl.SCALE, mRect.y + 23f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
		TextureMgr.Instance.DrawInfo(mGalrarexMark, new Vector2(mRect.x + tempx + 160f * GuiControl.SCALE, mRect.y + 27f * GuiControl.SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + tempx + 210f * GuiControl.SCALE, mRect.y + 25f * GuiControl.SCALE, mNickName, Color.white);
		base.Draw(mat);
	}

	public override void Refresh()
	{
		base.Refresh();
		float width = 140f;
		float height = 45f;
		// The old button is destroyed before the new one is made in the same spot. This requires
		// m_FriendBtn to exist, which holds only when the constructor saw another user.
		m_FriendBtn.Destroy();
		if (!Singleton<FriendManager>.Instance.IsMyFriend(mData.uid))
		{
			m_FriendBtn = new UI_FriendAddPopupAddBtn3(this, TextureMgr.AlignOPT.CENTER_TOP, width, height, mData);
		}
		else
		{
			m_FriendBtn = new UI_FriendsRemoveButton(this, TextureMgr.AlignOPT.CENTER_TOP, width, height, mData);
		}
	}

	public void DrawPhoto()
	{
		if (mUserHubPhoto != null)
		{
			TextureMgr.Instance.DrawInfo(mUserHubPhoto, new Vector2(mRect.x + 25f * GuiControl.SCALE, mRect.y + 27f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(mUserPhotoDefault, new Vector2(mRect.x + 25f * GuiControl.SCALE, mRect.y + 27f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		return true;
	}

	public override void onDestroy()
	{
		base.onDestroy();
		Instance = null;
	}
}
