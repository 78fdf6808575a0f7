/*
 * Shows the event-match reward popup as a full-screen overlay. UI_ReceiveRewardPopupBG dims the
 * screen and creates the popup and its close button as children. UI_ReceiveRewardPopup reads the
 * player's own rank in the current competition and finds the first matching reward entry the same
 * way the ranking rows do. It then draws the title, labels, rank text and up to three reward
 * icons. The close button destroys the overlay control it sits under.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 팡파레팝업
/// </summary>
public class UI_ReceiveRewardPopupBG : GuiControl
{
	public UI_ReceiveRewardPopupBG()
	{
		// Covers the whole screen on the GUI canvas, so the overlay spans the display.
		OriginalInfo temp_info = TextureMgr.AdjRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
		Init(GuiManager.Instance.Canvas, temp_info);

		new UI_ReceiveRewardPopup(this);
		new UI_ReceiveRewardPopupClose(this, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 150.0f);
	}

	public override void Draw(Material mat)
	{
		// Dims everything behind at 30% black before base.Draw paints the popup and close button.
		TextureMgr.Instance.DrawSolidRect(0f, 0f, (float)Screen.width, (float)Screen.height, new Color(0f, 0f, 0f, 0.3f));

		base.Draw(mat);
	}
}

public class UI_ReceiveRewardPopup : GuiControl
{
	TexInfo mTexSponsorInfoBgImg = null;
	TexInfo mTexRewardBox = null;

	/// <summary>
	/// The reward strip is placed 238 units right of the popup's left edge (this value plus 180)
	/// and 230 units below its top, scaled.
	/// </summary>
	float FontAlignX = 58f;
	float FontAlignY = 230f;

    public UI_ReceiveRewardPopup(GuiControl parent)
    {
		// Own rank entry; the reward search and Draw both read it.
		mMyInfo = Singleton<EventMatchManager>.Instance.CurrentCompetitionMyPlayerRank;

		// 보상 이미지 로드
		REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_hubjoin_star");
		REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_hubjoin_gp");
		REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_hubjoin_chip");
		REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_hubjoin_heart");

		// 보상 정보
		List<EventMatchRewardInfo> rewardInfo = Singleton<EventMatchManager>.Instance.m_lstReward;
		// Same search as a ranking row: only the current reward index, inclusive bounds, first
		// match wins. Unlike the player's own ranking row, mReward is never cleared here, so the
		// popup shows the rewards.
		foreach (EventMatchRewardInfo _info in rewardInfo)
		{
			if (_info.m_iRewardIndex != Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iRewardIndex)
			{
				continue;
			}

			if (_info.m_eRewardRankType == gs.EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_RANK &&
				mMyInfo.m_iRank >= _info.m_iStartRank && mMyInfo.m_iRank <= _info.m_iEndRank)
			{
				mReward = _info;
				break;
			}
			else if (_info.m_eRewardRankType == gs.EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_PERCENT &&
					 _info.m_fEndPercent >= mMyInfo.m_fRankRange && _info.m_fStartPercent <= mMyInfo.m_fRankRange)
			{
				mReward = _info;
				break;
			}
		}

		// Counts filled slots, 0 to 3, to choose the icon spacing in DrawReward.
		if (mReward != null)
		{
			if (mReward.m_eRewardType1 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;
			if (mReward.m_eRewardType2 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;
			if (mReward.m_eRewardType3 != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
				iRewardCount++;

		}

        mTexSponsorInfoBgImg = TaiManager.Instance.GetTexInfo("ios_img_popup_result_bg");

        mTexRewardBox = TaiManager.Instance.GetTexInfo("ios_eventmatch_reward_popup_bg");

        // The popup takes the size of the result background image and is centred on the parent.
        float width = mTexSponsorInfoBgImg.Width;
        float height = mTexSponsorInfoBgImg.Height;

        OriginalInfo temp_info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, width, height);

        Init(parent, temp_info);
    }

    public override void Draw(Material mat)
    {
        float fScale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawInfo(mTexSponsorInfoBgImg, mRect.center, TextureMgr.AlignOPT.CENTER_MID);

        // Reward box is centred 16 scaled units above the popup centre.
        TextureMgr.Instance.DrawInfo(mTexRewardBox, new Vector2(mRect.center.x + 0 * fScale,
															  mRect.center.y - 16 * fScale), new Vector2(1.0f, 1.0f), Color.white,
															  TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 53f * fScale,
			Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1523"), Color.white,
			TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);

		// 보상
		TextureMgr.Instance.DrawFont("font20", mRect.center.x - 123f * fScale,
			mRect.center.y - 56f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1243"),
			Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		// 점수
		TextureMgr.Instance.DrawFont("font20", mRect.center.x + 62f * fScale,
			mRect.center.y - 56f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1525"),
			Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		// 내 보상 순위 0위
		TextureMgr.Instance.DrawFont("font20", mRect.center.x - 123f * fScale,
					mRect.center.y + 4f * fScale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), mMyInfo.m_iRank),
					gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);

		// Layout depends only on iRewardCount and mReward; the rank is passed but not used for
		// placement.
		DrawReward(mMyInfo.m_iRank, new Vector2(mRect.x + (FontAlignX + 180f) * fScale, mRect.y + FontAlignY * fScale));

		base.Draw(mat);
    }

	public void DrawReward(int ranking, Vector2 Offset)
	{
		float scale = TextureMgr.Instance.SCALE;
		float IconWidth = 158f * scale;
		float IconCalcX = 0;
		float IconCalcY = 0;

		// Same spacing as a ranking row: centred at 79 for one reward, 54 and 117 for two, 24, 81
		// and 138 for three.
		if (iRewardCount == 1)
		{
			IconCalcX = IconWidth / 2.0f;
		}
		else if (iRewardCount == 2)
		{
			IconCalcX = 54f * scale;
			IconCalcY = 63f * scale;
		}
		else if (iRewardCount == 3)
		{
			IconCalcX = 24f * scale;
			IconCalcY = 57f * scale;
		}

		if (mReward == null)
			return;

		DrawReward((Offset.x + IconCalcX), Offset.y, mReward.m_eRewardType1, mReward.m_iRewardValue1, mReward.m_iRewardCount1);

		// Drawing ends at the first slot of type REWARD_TYPE_MAX, so later slots are skipped.
		if (mReward.m_eRewardType2 == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
			return;

		DrawReward((Offset.x + IconCalcX + IconCalcY), Offset.y, mReward.m_eRewardType2, mReward.m_iRewardValue2, mReward.m_iRewardCount2);

		if (mReward.m_eRewardType3 == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
			return;

		DrawReward((Offset.x + IconCalcX + IconCalcY + IconCalcY), Offset.y, mReward.m_eRewardType3, mReward.m_iRewardValue3, mReward.m_iRewardCount3);

	}

	private void DrawReward(float fX, float fY, gs.EVENTMATCH_REWARD_TYPE eType, int iValue, int iCount)
	{
		float scale = TextureMgr.Instance.SCALE;
		string value_str = string.Empty;
		// A count of zero or less shows no label; otherwise 3 becomes "x3".
		if (iCount <= 0)
		{
			value_str = string.Empty;
		}
		else
		{
			value_str = string.Format("x{0}", iCount);
		}

		if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_STAR || eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_HEART)
		{
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)(eType)], fX, fY + (-11f * scale), Vector2.one * (0.52f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
		}
		else if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_GP || eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_CHIP)
		{
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)(eType)], fX, fY + (-11f * scale), Vector2.one * (0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);

		}
		else if (eType == gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_TROPHY)
		{
			TextureMgr.Instance.DrawInfo(_texTrophy, fX, fY, Vector2.one * (0.81f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		else if (eType != gs.EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX)
		{
			// Item rewards look up the item by iValue; an unknown id draws nothing.
			ItemBase item_base = Singleton<ItemManager>.Instance.GetItem(iValue);
			if (item_base == null)
				return;

			TexInfo texture = TaiManager.Instance.GetTexInfo(item_base.m_strImageFile);

			TextureMgr.Instance.DrawInfo(texture, fX, fY + (-11 * scale), Vector2.one * (0.56f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", fX, fY + (18f * scale), value_str, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);


		}
	}
    /// <summary>
    /// Loaded per popup as a field initializer, before the constructor body runs.
    /// </summary>
    private TexInfo _texTrophy = TaiManager.Instance.GetInfo("ios_img_tour_ranking_trophy");

	private TexInfo[] REWARD_ICON = new TexInfo[9];
    EventMatchPlayerInfo mMyInfo;
	EventMatchRewardInfo mReward;
	int iRewardCount;
	
}

/// <summary>
/// The close button under the reward popup: closes the whole overlay.
/// </summary>
public class UI_ReceiveRewardPopupClose : Gui2ImgBtn
{
	public UI_ReceiveRewardPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.RESULT_ITEMGET)
	{
	}

	public override void ClickAction()
	{
		// Does nothing unless the parent is the overlay; destroying it closes the whole popup.
		UI_ReceiveRewardPopupBG bg = mParentControl as UI_ReceiveRewardPopupBG;
		if (bg != null)
		{
			bg.Destroy(false);
		}
	}
}
