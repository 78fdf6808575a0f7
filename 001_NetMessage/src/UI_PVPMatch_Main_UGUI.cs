/*
 * Fills the 1-vs-1 match lobby screen with the player's grade, ladder points, play and win counts,
 * daily reward marks, the countdown and the entry fee, all read from PVPStreakInfoManager and
 * RoomManager on entry. OnUpdate only refreshes the countdown and may start the lobby tutorial.
 * OnGameStart checks the drink balance and a time-based function switch before pushing the match
 * screen. The nested reward panel turns a grade into a reward icon and amount, and three of them
 * show the grades below, at and above the player's.
 */
using NetMessage;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_PVPMatch_Main_UGUI : UIBase
{
	public Image imgMyGrade;

	public UIText txtMyGrade;

	public UIText txtLadderPoint;

	public UIText txtScore;

	public UIText txtLeftTime;

	/// <summary>
	/// When set, the grade is computed from myladderPoint instead of the player's real ladder
	/// points.
	/// </summary>
	public bool Cheat;

	public UIText textUsingHeart;

	public UI_PVPMatch_Main_UGUI.UI_PVPMatch_Reward RewardBefore;

	public UI_PVPMatch_Main_UGUI.UI_PVPMatch_Reward RewardCurr;

	public UI_PVPMatch_Main_UGUI.UI_PVPMatch_Reward RewardNext;

	public Toggle[] tgWinCount = new Toggle[10];

	public int myladderPoint = 1000;

	public override void OnEnter()
	{
		base.OnEnter();
		this.Initalize();
		Singleton<HelpManager>.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_1VS1MATCH;
	}

	public override void OnUpdate()
	{
		base.OnUpdate();
		TimeSpan leftTime = Singleton<PVPStreakInfoManager>.Instance.GetLeftTime();
		// TotalHours is cast to int so spans over a day keep counting hours: 1 day 3 h 5 m 9 s
		// prints 27, 5, 9, while Minutes and Seconds stay in 0 to 59.
		this.txtLeftTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2348", true), (int)leftTime.TotalHours, leftTime.Minutes, leftTime.Seconds);
		// The tutorial only starts when this screen is on top, no tutorial is already running and
		// no popup is waiting.
		if (UIManager.Instance.GetLastUIBase() == this && !Singleton<TutorialManager>.Instance.IsTutorialPlaying() && !UIManager.Instance.IsRemainPopupQueue())
		{
			Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_MATCH_MAIN, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
		}
	}

	public override void OnExit()
	{
		base.OnExit();
	}

	protected void Initalize()
	{
		VersusGrade gradeIndex = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(this.Cheat ? this.myladderPoint : Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().ladderPoint);
		this.imgMyGrade.sprite = UIManager.Instance.GetPVPGradeSprite(gradeIndex);
		this.txtMyGrade.text = Singleton<LocalizedMgr>.Instance.GetLocalText(gradeIndex.GradeName_Origin, true);
		// Shows the real ladder points even when Cheat picks the grade from myladderPoint.
		this.txtLadderPoint.text = Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().ladderPoint.ToString();
		this.txtScore.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2363", true), Singleton<PVPStreakInfoManager>.Instance.MyPlayCount, Singleton<PVPStreakInfoManager>.Instance.MyWinCount);
		// Shows DailyRewardRecvLimit marks and enables the first DailyRewardRecv of them; with
		// limit 5 and received 2, marks 0 to 4 are visible, 0 and 1 interactable, and 5 to 9
		// hidden.
		for (int i = 0; i < 10; i++)
		{
			if (i < Singleton<PVPStreakInfoManager>.Instance.DailyRewardRecvLimit)
			{
				this.tgWinCount[i].gameObject.SetActive(true);
			}
			else
			{
				this.tgWinCount[i].gameObject.SetActive(false);
			}
			// activeSelf was just set above, so this only touches the marks within the limit;
			// hidden marks keep their old interactable state.
			if (this.tgWinCount[i].gameObject.activeSelf)
			{
				if (i < Singleton<PVPStreakInfoManager>.Instance.DailyRewardRecv)
				{
					this.tgWinCount[i].interactable = true;
				}
				else
				{
					this.tgWinCount[i].interactable = false;
				}
			}
		}
		TimeSpan leftTime = Singleton<PVPStreakInfoManager>.Instance.GetLeftTime();
		this.txtLeftTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2348", true), (int)leftTime.TotalHours, leftTime.Minutes, leftTime.Seconds);
		// The panels show the grades one below, at and one above the player's; when a lookup
		// yields no grade, SetUIState hides that panel.
		this.RewardBefore.SetGrade(Singleton<PVPStreakInfoManager>.Instance.GetGradeIndexID(gradeIndex.Grade - 1));
		this.RewardBefore.SetUIState();
		this.RewardCurr.SetGrade(Singleton<PVPStreakInfoManager>.Instance.GetGradeIndexID(gradeIndex.Grade));
		this.RewardCurr.SetUIState();
		this.RewardNext.SetGrade(Singleton<PVPStreakInfoManager>.Instance.GetGradeIndexID(gradeIndex.Grade + 1));
		this.RewardNext.SetUIState();
		// A fee of zero shows the literal text "FREE" instead of "0".
		if (Singleton<PVPStreakInfoManager>.Instance.m_FeeCount == 0)
		{
			this.textUsingHeart.text = "FREE";
		}
		else
		{
			this.textUsingHeart.text = Singleton<PVPStreakInfoManager>.Instance.m_FeeCount.ToString();
		}
	}

	public override void OnReflesh()
	{
		base.OnReflesh();
	}

	public void OnChangeValue()
	{
	}

	public void OnGameStart()
	{
		// Entry is refused when the player's drink count is below the fee, and nothing else in the
		// method runs.
		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < Singleton<PVPStreakInfoManager>.Instance.m_FeeCount)
		{
			CUtil.Instance.CreateMessageBoxOkClose(Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NOT_ENOUGH_DRINK", false), "OK", ConstEHeader.EHTYPE.EACTION_UI_POPUP_OK, ConstEHeader.EHTYPE.EACTION_UI_POPUP_OK);
			return;
		}
		// While GetActive reports this function active at the current time, only a message box
		// appears and no match screen opens.
		if (CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime()))
		{
			CUtil.Instance.CreateMessageBoxOkClose(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1271", false), "OK", ConstEHeader.EHTYPE.EACTION_UI_POPUP_OK, ConstEHeader.EHTYPE.EACTION_UI_POPUP_OK);
		}
		else
		{
			LobbyActionMgr.Instance.mLastPlayGameMode = 7;
			Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(true);
			// The match screen is pushed only if one is not already open, so repeated taps do not
			// stack copies.
			if (UIManager.Instance.GetUIBase<UI_PVPMatch_UGUI>() == null)
			{
				UIManager.Instance.Push<UI_PVPMatch_UGUI>("Match/Match", false, false);
			}
		}
	}

	public void OnMatchInfoOpen()
	{
		UIManager.Instance.Push<UI_PVPMatch_Info_UGUI>("Match/Match_INFO_POPUP", false, false);
	}

	public void OnHelpOpen()
	{
		// Turns on the old GUI before building the help windows on its canvas; OnSubInvoke turns
		// UGUI back on.
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
		HelpStruct.HELP_BTN_INDEX currHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_1VS1MATCH;
		new UI_HelpImgMain(GuiManager.Instance.Canvas);
		new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, 960f, 640f, 960f, currHelpBtn);
	}

	public void OnRewardInfo()
	{
		// Push can return null, so the reward tab is selected only when the popup was created.
		UI_PVPMatch_Info_UGUI uI_PVPMatch_Info_UGUI = UIManager.Instance.Push<UI_PVPMatch_Info_UGUI>("Match/Match_INFO_POPUP", false, false);
		if (uI_PVPMatch_Info_UGUI != null)
		{
			uI_PVPMatch_Info_UGUI.OnToggleReward();
		}
	}

	public override void OnSubInvoke()
	{
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
	}

	public override bool OnBackButton()
	{
		// Raises the page-change event before the base back-button handling, whose result is
		// returned.
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EACTION_UI_GO_TO_PAGE, "aaavvv");
		return base.OnBackButton();
	}

	[Serializable]
	public class UI_PVPMatch_Reward
	{
		private VersusGrade mGrade;

		public Image imgRewardGrade;

		public Image imgRewardType;

		public UIText txtRewardAmount;

		/// <summary>
		/// Resolves ladder points to a grade through PVPStreakInfoManager; the other overload takes
		/// the grade directly.
		/// </summary>
		public void SetGrade(int ladderpoint)
		{
			this.mGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(ladderpoint);
		}

		public void SetGrade(VersusGrade grade)
		{
			this.mGrade = grade;
		}

		public void SetUIState()
		{
			// A null grade hides all three widgets instead of showing stale or empty values.
			if (this.mGrade == null)
			{
				this.imgRewardGrade.gameObject.SetActive(false);
				this.imgRewardType.gameObject.SetActive(false);
				this.txtRewardAmount.gameObject.SetActive(false);
			}
			else
			{
				this.imgRewardGrade.gameObject.SetActive(true);
				this.imgRewardType.gameObject.SetActive(true);
				this.txtRewardAmount.gameObject.SetActive(true);
				this.imgRewardGrade.sprite = UIManager.Instance.GetPVPGradeSprite(this.mGrade);
				this.imgRewardType.sprite = this.GetImgReward(this.mGrade.DailyReward.Type, this.mGrade.DailyReward.ItemID);
				this.txtRewardAmount.text = string.Format("x{0}", this.mGrade.DailyReward.RewardCount);
			}
		}

		/// <summary>
		/// The four currency types map to fixed sprites; any other type treats value as an item id,
		/// and an unknown id gives a null sprite.
		/// </summary>
		public Sprite GetImgReward(eATTACH_ITEM_TYPE type, int value)
		{
			string path = string.Empty;
			switch (type)
			{
			case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_CASH:
				path = "Main/ios_img_popup_result_cash";
				return UIManager.GetSprite(path);

			case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_GP:
				path = "Main/ios_img_popup_result_gp";
				return UIManager.GetSprite(path);

			case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_DRINK:
				path = "Main/ios_img_popup_result_drink";
				return UIManager.GetSprite(path);

			case eATTACH_ITEM_TYPE.ATTACH_ITEM_TYPE_GOLD:
				path = "Main/ios_img_popup_result_coin";
				return UIManager.GetSprite(path);
			}
			ItemBase item = Singleton<ItemManager>.Instance.GetItem(value);
			if (item != null)
			{
				return UIManager.GetItemSprite(item);
			}
			return null;
		}
	}
}
