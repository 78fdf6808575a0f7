/*
 * Draws a world-rank result panel with two side-by-side boxes: one for the player's reward for the
 * round and one tallying hole-in-one, albatross and eagle bonus rewards. The constructor anchors
 * the control and, only when WorldRankManager has both a current title and a reward round, takes
 * that round's reward and bonus list and loads the reward icons. Draw resets OffsetX through
 * CalSize on every call, draws the first box, then shifts OffsetX one box width right for the
 * second. DrawRewardText renders one reward as an icon with a count or as a localized name, and
 * returns the right edge it reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_ResultWorldRank : GuiControl
{
	//월드랭킹 타이틀 배경
	TexInfo m_BG = TaiManager.Instance.GetInfo("worldresult_bg");

	//월드랭킹 보상 배경
	TexInfo m_RewardBG = TaiManager.Instance.GetInfo("worldresult_rewardbg");

	/// <summary>
	/// Nine slots, but the constructor fills only slots 0 to 3, and only when it gets past its
	/// early returns. DrawRewardText indexes this array by the reward type cast to int.
	/// </summary>
	TexInfo[] REWARD_ICON = new TexInfo[9];

	/// <summary>
	/// Horizontal center of the box being drawn. CalSize sets it and Draw then advances it.
	/// </summary>
	float OffsetX = 0f;

	/// <summary>
	/// Both start as empty defaults and stay that way if the constructor returns early, so Draw
	/// still has objects to read.
	/// </summary>
	private WorldRankRewardRound mRankReward = new WorldRankRewardRound();
	private List<WorldRankBonusRewardRound> mLstBonusReward = new List<WorldRankBonusRewardRound>();

	//=============================
	public UI_ResultWorldRank(GuiControl parent, float marginx, float marginy)
	{
		// Sizes the control to the background texture and aligns it center-bottom in the parent,
		// offset by the margins, before Init registers it.
		OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_BOT, marginx, marginy, m_BG.Width, m_BG.Height);
		Init(parent, info);

		// With no current title, the constructor stops here, before any reward data or icons are
		// loaded.
		if (null == Singleton<WorldRankManager>.Instance.CurrentTitle)
			return;


		if (null == Singleton<WorldRankManager>.Instance.CurrentRewardRound)
		{
			Singleton<LogManager>.Instance.LogError("Reward Round is null!!");
			return;
		}

		mRankReward = Singleton<WorldRankManager>.Instance.CurrentRewardRound;
		mLstBonusReward = Singleton<WorldRankManager>.Instance.CurrentListBonusReward;

		REWARD_ICON[0] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");		// 캐쉬골드
		REWARD_ICON[1] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");		// GolfPang 캐쉬
		REWARD_ICON[2] = TaiManager.Instance.GetInfo("ios_img_main_mileage");		// 마일리지
		REWARD_ICON[3] = TaiManager.Instance.GetInfo("ios_img_main_drink");			// 드링크
	}
	
	public void CalSize()
	{
		// Example: mRect.x of 400 at SCALE 2 gives 400 - 98 = 302.
		OffsetX = mRect.x + (-49f * TextureMgr.Instance.SCALE);
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);


		float fScale = TextureMgr.Instance.SCALE;
		float fPosY = mRect.y + -13f * fScale;

		float OffsetW = 307f * fScale;

		// Needed because the previous Draw left OffsetX advanced by 307 * scale. Without this
		// reset, the boxes would drift right on every call.
		CalSize();

		//랭킹 타이틀 속 배경
		TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.CENTER_MID);

		//전주 타이틀
		TextureMgr.Instance.DrawInfo(m_RewardBG, OffsetX, fPosY, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", OffsetX + 0f * fScale, fPosY + -37f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1311"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true);
		if (null != Singleton<ResultData>.Instance.kResultData)
			TextureMgr.Instance.DrawFont("font20", OffsetX + -63f * fScale, fPosY + +19 * fScale, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207"), Singleton<ResultData>.Instance.kResultData.data.rank), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.4f, true);

		// Shows only the first reward entry of the round.
		DrawRewardText(OffsetX + 15 * fScale, fPosY + 19 * fScale, mRankReward.m_sReward[0].m_etype, mRankReward.m_sReward[0].m_iValue, mRankReward.m_sReward[0].m_iAmount);

		// Moves to the center of the second box. At scale 2 that is 614 units to the right.
		OffsetX += OffsetW;

		//타 홀인원, 알바트로스, 이글  획득량 체크.
		int iHoleInOne = 0;
		int iAlbatross = 0;
		int iEagle = 0;
		int iReward = 0;
		// Each entry adds to the counter for its type and adds its first reward's amount to
		// iReward, whatever its type. Example: hole-in-ones worth 100 and 100 plus an eagle worth
		// 50 give counts 2, 0, 1 and iReward 250.
		foreach (WorldRankBonusRewardRound kData in mLstBonusReward)
		{
			if (kData.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLE)
				iHoleInOne++;
			if (kData.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS)
				iAlbatross++;
			if (kData.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE)
				iEagle++;

			//보상 카운트 총합도 구해봄.
			iReward = iReward + kData.m_sReward[0].m_iAmount;
		}

	//보상 배경(보너스 두 번째)
		TextureMgr.Instance.DrawInfo(m_RewardBG, OffsetX, fPosY, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", OffsetX + 0f * fScale, fPosY + -37f * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1310"), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true);


		string strText = string.Empty;
		strText = string.Format("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_HoleInOneCount"), iHoleInOne);
		TextureMgr.Instance.DrawFont("font20", OffsetX + -114f * fScale, fPosY + -1f * fScale, strText, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f, true);

		strText = string.Format("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_AlbatrossCount"), iAlbatross);
		TextureMgr.Instance.DrawFont("font20", OffsetX + -114f * fScale, fPosY + 17f * fScale, strText, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f, true);

		strText = string.Format("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("RecordName_EagleCount"), iEagle);
		TextureMgr.Instance.DrawFont("font20", OffsetX + -114f * fScale, fPosY + 36f * fScale, strText, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f, true);

		//달러(보상)
		if (0 < mLstBonusReward.Count)
			DrawRewardText(OffsetX + 11 * fScale, fPosY + 18 * fScale, mLstBonusReward[0].m_sReward[0].m_etype, mLstBonusReward[0].m_sReward[0].m_iValue, iReward);
		else
			DrawRewardText(OffsetX + 11 * fScale, fPosY + 18 * fScale, gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP, 0, 0);

		//"보상은 우편함으로 전달 됩니다"
		TextureMgr.Instance.DrawFont("font20", mRect.x + 102 * fScale, fPosY + 69 * fScale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1339"), (Color)new Color32(187, 187, 187, 255), TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true);


	}

	/// <summary>
	/// Returns the right edge of the last text drawn, or fX when nothing is drawn. Draw does not
	/// use the return value.
	/// </summary>
	float DrawRewardText(float fX, float fY, gs.WORLDRANK_REWARD_TYPE eType, int iValue, int iCount)
	{
		Vector2 kFlip = Vector2.one;
		Vector2 kScale = Vector2.one * 0.31f;

		// Gap between the icon and the count text, scaled with the GUI.
		float fOffsetX = 39f * GuiControl.SCALE;


		// Draw Drink, Mileage, GP, Cash
		if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_NONE || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP ||
			eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP || eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART)
		{
			// The icon comes from REWARD_ICON at the slot equal to the type's int value.
			TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], fX, fY, kFlip, Color.white, TextureMgr.AlignOPT.LEFT_MID);
			return TextureMgr.Instance.DrawFont("font20", fX + fOffsetX, fY, iCount.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.3f, true).right;
		}

		// A trophy shows a fixed localized label and no count.
		if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY)
			return TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1098"), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.3f, true).right;

		// Draw Item
		if (eType != gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX)
		{
			// Any remaining type below MAX is treated as an item, with iValue as its id. An
			// unknown id draws nothing.
			ItemBase kItemBase = Singleton<ItemManager>.Instance.GetItem(iValue);
			if (null == kItemBase)
				return fX;

			Rect kTextRec = TextureMgr.Instance.DrawFont("font20", fX, fY, Singleton<LocalizedMgr>.Instance.GetLocalText(kItemBase.m_strName) + " ", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true);
			// The count starts where the item name's text ended; the trailing space in the name
			// leaves the gap.
			kTextRec = TextureMgr.Instance.DrawFont("font20", kTextRec.right, fY, iCount.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1.3f, true);
			return kTextRec.right;
		}

		// REWARD_TYPE_MAX draws nothing.
		return fX;
	}
}
