using static ConstEHeader;

/// <summary>
/// The lobby's events of the lobby screens (my info and its records, achievements, options, help,
/// the sponsor contract and its answers, the friends' ranking, the guild war's pick): the screen each
/// opens. SceneMainMenu.onUIEvent hands the events it does not handle itself to OnUIEvent, which says
/// whether it took the event; its OnEnter calls OnEnterLobby.
/// </summary>
public static class LobbyUIEvent
{
	public static bool OnUIEvent(EHTYPE eEvent, string args)
	{
		switch (eEvent)
		{
			case EHTYPE.MAINMENU_MAIN_TO_MYINFO:
			case EHTYPE.EH_MOVE_MYINFO:
			case EHTYPE.EH_MOVE_MYINFO_PROFILE:
				ShowOldGui();
				new UI_Status(GuiManager.Instance.Canvas);
				return true;

			case EHTYPE.EH_MOVE_MYINFO_STAT:
				ShowOldGui();
				new UI_MyInfoMenuTop(GuiManager.Instance.Canvas, MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_STAT);
				new UI_MyInfo_StatBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 90, 87, 74);
				return true;

			case EHTYPE.EH_MOVE_MYINFO_PERSONAL_RECORD:
			case EHTYPE.EH_MOVE_MYINFO_COURSE_RECORD:
			case EHTYPE.EH_MOVE_RECORD:
				ShowOldGui();
				new UI_MyInfoMenuTop(GuiManager.Instance.Canvas, eEvent == EHTYPE.EH_MOVE_MYINFO_COURSE_RECORD ? MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_COURSE_RECORD : MyInfoActionMgr.MYINFO_MENU.eMYINFO_MENU_PERSONAL_RECORD);
				new UI_Record_TotalBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 90, 87, 74);
				return true;

			case EHTYPE.MAINMENU_MAIN_TO_ACHIEVE:
			case EHTYPE.EH_MOVE_ARCHIVE:
			case EHTYPE.EH_MOVE_ARCHIVE_PROGRESS:
			case EHTYPE.EH_MOVE_ARCHIVE_CLEAR:
			{
				UI_Archive archive = UIManager.Instance.Push<UI_Archive>("Archive/Archive", false, false);
				if (archive != null)
					archive.Init(eEvent == EHTYPE.EH_MOVE_ARCHIVE_CLEAR ? ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_CLEAR : ArchiveActionMgr.ARCHIVE_MENU.eARCHIVE_MENU_PROGRESS);
				return true;
			}

			case EHTYPE.EH_MOVE_OPTION:
				// The account and logout buttons only hide the screen: a hidden one gives way to a new one.
				if (Singleton<OptionManager>.Instance.mOptionMain != null && !Singleton<OptionManager>.Instance.mOptionMain.IsShow())
					Singleton<OptionManager>.Instance.mOptionMain.Destroy(false);
				if (Singleton<OptionManager>.Instance.mOptionMain == null || !Singleton<OptionManager>.Instance.mOptionMain.IsShow())
					Singleton<OptionManager>.Instance.mOptionMain = new UI_OptionBG(GuiManager.Instance.Canvas);
				return true;

			case EHTYPE.EH_MOVE_HELP:
				new UI_HelpBG();
				return true;

			case EHTYPE.UI_EVENT_SPONSOR1:
				ShowOldGui();
				// laid out as the ranking ladder boards (UI_MainRank), whose list and scroll bar it shares
				new UI_SponsorListBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 60, 87, 130);
				return true;

			case EHTYPE.UI_SPONSOR_LIST:
				// the sponsor list's back key (and a contract result closed) leaves the list for the lobby
				CSceneMgr.Instance.UIEvent(EHTYPE.MAINMENU_MAIN, args);
				return true;

			case EHTYPE.UI_EVENT_SPONSOR2:
				if (args == "contract_success")
					new UI_SponsorPopupBG(Singleton<SponsorManager>.Instance.mCurContractInfo, SponsorPopupType.SPONSOR_POPUP_CONTRACT_SUCCESS);
				else
					new UI_SponsorContractBG(Singleton<SponsorManager>.Instance.mCurContractInfo);
				return true;

			case EHTYPE.UI_EVENT_SPONSOR3:
				new UI_SponsorCancelResultBG(Singleton<SponsorManager>.Instance.mCurContractInfo);
				return true;

			case EHTYPE.UI_EVENT_SPONSOR4:
				new UI_SponsorResultBG(Singleton<SponsorManager>.Instance.mCurContractInfo);
				return true;

			// the top menu's ranking button: the ranking screen's friends' board, and the friends' ranks of the week
			case EHTYPE.MAINMENU_MAIN_TO_ACTION_RANK_F:
				ShowOldGui();
				new UI_MainRank(GuiManager.Instance.Canvas, MainRankActionMgr.eState.MAIN_RANKING_FRIEND);
				Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_RANK_INFO();
				return true;

			// the guild war's pick box's OK: the guild its button stored
			case EHTYPE.UI_GUILD_WAR_ENEMY_MATCHING_OK:
				Singleton<CNetwork>.Instance.GAME_REQ_GUILDWAR_MATCHING_SELECT();
				return true;
		}
		return false;
	}

	/// <summary>
	/// On entering the lobby: the player's tutorial progress and play time are put in force,
	/// the main menu notice opens once a login, and the event bonuses, the level rewards and the
	/// attendance bonus are asked for (their answers update the lobby).
	/// </summary>
	public static void OnEnterLobby()
	{
		Singleton<TutorialManager>.Instance.Load();
		Singleton<PlayBonusManager>.Instance.LoadPlayTime();

		NoticeManager notice = Singleton<NoticeManager>.Instance;
		if (!notice.m_bOnceCheck && notice.NoticeOpenable)
		{
			notice.m_bOnceCheck = true;
			notice.OpenNotice(NoticeStruct.NOTICE_CATEGORY.eNOTICE_CATEGORY_MAINMENU);
		}
		Singleton<CNetwork>.Instance.GAME_REQ_EVENT_BUFF_INFO();
		Singleton<CNetwork>.Instance.GAME_REQ_LEVEL_REWARD_INFO();
		Singleton<CNetwork>.Instance.GAME_REQ_DAILY_BONUS_INFO();
	}

	// a screen of the old GUI takes the whole lobby
	private static void ShowOldGui()
	{
		GuiManager.Instance.Canvas.DestroyAll();
	}
}
