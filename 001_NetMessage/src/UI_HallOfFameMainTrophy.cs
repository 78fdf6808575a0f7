/*
 * Shows one tile of the hall-of-fame member list in one of three modes. A member tile shows the
 * avatar, grade badge, level, login ID and date from an entry of HallOfFameManager's member list.
 * The other two modes are a "last one" tile and a next-page tile. On touch, a next-page tile
 * requests the next page while more members remain, and a last-one tile requests the player's own
 * data. A member tile marks its entry selected in the shared list, stores it as the selected entry
 * and requests its detail, and Draw then shows the highlighted sprite.
 */
using System;
using UnityEngine;

public class UI_HallOfFameMainTrophy : GuiControl
{
	/// <summary>
	/// Date text is built by ResetUI from the member timestamp and stays empty without member data.
	/// </summary>
	private string mYYMMDD = string.Empty;

	private string mLoginID = string.Empty;

	private TextureMgr.AlignOPT m_Align = TextureMgr.AlignOPT.LEFT_BOT;

	private HallOfFameMainMemberListData mHallOfFameMainMemberListData;

	private Color mNameSelectedColor = new Color(1f, 0.7529412f, 0.015686275f);

	private Color mDateColor = new Color(0.4745098f, 0.28627452f, 0.02745098f);

	private Color mConditionColor = new Color(1.0403588f, 0.8745098f, 0.6431373f);

	private int mLevel;

	private TexInfo mTexAvatarDefault;

	private TexInfo mTexAvatar;

	/// <summary>
	/// Position in m_ListHallOfFameMainMemberListdata; -1 means the tile has no member.
	/// </summary>
	private int m_nIndex;

	private bool m_bLastOne;

	private bool m_bNextPageButton;

	private TexInfo mTrophyImg;

	private TexInfo mTrophyImg_on;

	public UI_HallOfFameMainTrophy(GuiControl parent, float aX, float aY, TextureMgr.AlignOPT align, int aIndex, bool aLastOne = false, bool aNextPageButton = false)
	{
		this.m_bLastOne = aLastOne;
		this.m_bNextPageButton = aNextPageButton;
		this.m_nIndex = aIndex;
		this.m_Align = align;
		// If both flags are set, the last-one sprite wins; ResetUI and Draw treat both modes
		// alike.
		if (this.m_bLastOne)
		{
			this.mTrophyImg = TaiManager.Instance.GetInfo("ios_fame_list_02");
		}
		else if (aNextPageButton)
		{
			this.mTrophyImg = TaiManager.Instance.GetInfo("ios_fame_list_03");
		}
		else
		{
			this.mTrophyImg = TaiManager.Instance.GetInfo("ios_fame_list_01");
		}
		this.mTrophyImg_on = TaiManager.Instance.GetInfo("ios_fame_list_01_on");
		// The control size comes from the chosen sprite; the highlighted sprite is drawn at the
		// same anchor.
		OriginalInfo aInfo = TextureMgr.AdjRect(parent, align, aX, aY, (float)this.mTrophyImg.Width, (float)this.mTrophyImg.Height);
		this.Init(parent, aInfo);
		if (this.m_nIndex == -1 || this.m_bLastOne || aNextPageButton)
		{
			this.ResetUI(null);
		}
		else
		{
			// An index past the list end is logged and the tile is reset as empty, leaving member
			// data null and the name, level and date strings at their defaults.
			try
			{
				this.ResetUI(Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata[this.m_nIndex]);
			}
			catch (ArgumentOutOfRangeException ex)
			{
				Singleton<LogManager>.Instance.Log("m_nIndex : " + this.m_nIndex.ToString() + "#### " + ex.ToString());
				this.ResetUI(null);
			}
		}
	}

	public void ResetUI(HallOfFameMainMemberListData aHallOfFameMainMemberListData = null)
	{
		// Special tiles skip everything, leaving both avatar textures unset; Draw does not use
		// them in that mode.
		if (this.m_bLastOne || this.m_bNextPageButton)
		{
			return;
		}
		this.mHallOfFameMainMemberListData = aHallOfFameMainMemberListData;
		if (this.mHallOfFameMainMemberListData != null)
		{
			// Hour, minute and second are only validated here; the formatted text uses year, month
			// and day.
			DateTime dateTime = new DateTime((int)this.mHallOfFameMainMemberListData.m_YYMMDD.year, (int)this.mHallOfFameMainMemberListData.m_YYMMDD.month, (int)this.mHallOfFameMainMemberListData.m_YYMMDD.day, (int)this.mHallOfFameMainMemberListData.m_YYMMDD.hour, (int)this.mHallOfFameMainMemberListData.m_YYMMDD.minute, (int)this.mHallOfFameMainMemberListData.m_YYMMDD.second);
			this.mYYMMDD = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Date", false), new object[]
			{
				dateTime.Year,
				dateTime.Month,
				dateTime.Day
			});
			this.mLoginID = this.mHallOfFameMainMemberListData.m_strLoginID;
			this.mLevel = this.mHallOfFameMainMemberListData.m_nLevel;
		}
		else
		{
			Singleton<LogManager>.Instance.Log("### mHallOfFameMainMemberListDatais null. - m_nIndex : " + this.m_nIndex.ToString());
		}
		// The default photo is loaded on every member-mode call because Draw also uses it as a
		// frame behind the avatar.
		this.mTexAvatarDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
		// Without member data the default photo stands in for the avatar.
		this.mTexAvatar = (this.mHallOfFameMainMemberListData == null) ? this.mTexAvatarDefault : HUB2.GetUserInfoFromWWW(this.mHallOfFameMainMemberListData.m_nHubUniqueId);
	}

	public override void Draw(Material mat)
	{
		// Only LEFT_BOT and RIGHT_BOT draw a background sprite, anchored at the left or right
		// bottom corner; any other alignment draws the text only.
		if (this.m_Align == TextureMgr.AlignOPT.LEFT_BOT)
		{
			if (this.mHallOfFameMainMemberListData != null)
			{
				TextureMgr.Instance.DrawInfo((!this.mHallOfFameMainMemberListData.m_bSelected) ? this.mTrophyImg : this.mTrophyImg_on, new Vector2(this.mRect.x, this.mRect.yMax), new Vector2(1f, 1f), Color.white, this.m_Align);
			}
			else
			{
				TextureMgr.Instance.DrawInfo(this.mTrophyImg, new Vector2(this.mRect.x, this.mRect.yMax), new Vector2(1f, 1f), Color.white, this.m_Align);
			}
		}
		else if (this.m_Align == TextureMgr.AlignOPT.RIGHT_BOT)
		{
			if (this.mHallOfFameMainMemberListData != null)
			{
				TextureMgr.Instance.DrawInfo((!this.mHallOfFameMainMemberListData.m_bSelected) ? this.mTrophyImg : this.mTrophyImg_on, new Vector2(this.mRect.xMax, this.mRect.yMax), new Vector2(1f, 1f), Color.white, this.m_Align);
			}
			else
			{
				TextureMgr.Instance.DrawInfo(this.mTrophyImg, new Vector2(this.mRect.xMax, this.mRect.yMax), new Vector2(1f, 1f), Color.white, this.m_Align);
			}
		}
		// The offsets are unscaled units multiplied by GuiControl.SCALE, measured from the rect
		// center.
		float num = -2f * GuiControl.SCALE;
		float num2 = -44f * GuiControl.SCALE;
		if (this.m_bLastOne || this.m_bNextPageButton)
		{
			// Special tiles show a single caption on the same line the login ID uses.
			num2 = 78f * GuiControl.SCALE;
			string aText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2113", false);
			if (this.m_bNextPageButton)
			{
				aText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2144", false);
			}
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y + num2, aText, this.mConditionColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		}
		else
		{
			// The default photo is drawn at 0.9 scale under the avatar at 0.78, so its edge shows
			// as a border.
			TextureMgr.Instance.DrawInfo(this.mTexAvatarDefault, new Vector2(this.mRect.center.x + num, this.mRect.center.y + num2), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(this.mTexAvatar, new Vector2(this.mRect.center.x + num, this.mRect.center.y + num2), new Vector2(0.78f, 0.78f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			num = -1f * GuiControl.SCALE;
			num2 = 21f * GuiControl.SCALE;
			// No badge is drawn without member data or when no grade background is returned.
			TexInfo gradeRankingBG = (this.mHallOfFameMainMemberListData == null) ? null : TextureMgr.Instance.GetGradeRankingBG(this.mHallOfFameMainMemberListData.m_eGrade);
			if (gradeRankingBG != null)
			{
				TextureMgr.Instance.DrawInfo(gradeRankingBG, new Vector2(this.mRect.center.x + num, this.mRect.center.y + num2), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			}
			// The level is drawn twice, black offset by one scaled unit and then white on top,
			// which gives a drop shadow.
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num + 1f * GuiControl.SCALE, this.mRect.center.y + num2 + 1f * GuiControl.SCALE, this.mLevel.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y + num2, this.mLevel.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
			num2 = 78f * GuiControl.SCALE;
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y + num2, this.mLoginID, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
			num2 = 60f * GuiControl.SCALE;
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y + num2, this.mYYMMDD, this.mDateColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.76f, true, -1, true, false, NetMessage.eLANGUAGE_CODE._11);
		}
		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (this.m_bNextPageButton)
		{
			// More pages are requested only while the total exceeds the loaded count: a total of
			// 45 with 30 loaded sends a request, and 30 with 30 loaded does nothing.
			if (Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount > Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count)
			{
				HallOfFameManager hallOfFameManager = Singleton<HallOfFameManager>.Instance;
				// The shared sequence is incremented before the request, so the request carries
				// the new value.
				hallOfFameManager.m_HallOfFameMainReqSequence += 1;
				Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence);
				Singleton<LogManager>.Instance.LogWarning("############### HallOfFameManager.Instance.m_HallOfFameMainReqSequence : " + Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence);
			}
		}
		else if (this.m_bLastOne)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MY_DATA();
		}
		else if (this.mHallOfFameMainMemberListData != null && this.mHallOfFameMainMemberListData.m_nHubUniqueId != 0L)
		{
			// Every entry is cleared first, so exactly one entry stays highlighted.
			for (int i = 0; i < Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Count; i++)
			{
				Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata[i].m_bSelected = false;
			}
			Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata[this.m_nIndex].m_bSelected = true;
			Singleton<HallOfFameManager>.Instance.m_SelectedHallOfFameMain = this.mHallOfFameMainMemberListData;
			Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL(this.mHallOfFameMainMemberListData.m_nHubUniqueId);
		}
		// The base handler runs in every mode.
		return base.onTouchUp_1(position);
	}
}
