/*
 * A button for one game mode that shows whether the mode is open, any running event buff, and a
 * sliding animation, and starts the mode when clicked. Refresh first runs SettingEventBuff, which
 * builds or refreshes a buff timer and picks the buff icon and percentage. It then runs
 * SettingGameMode, which checks the date and level conditions and picks images and a countdown.
 * Update ticks both timers, calls Refresh when they expire, and slides mRect.x after SetBtnAction.
 * The control registers with EventManager on creation and unregisters in onDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SelectGameModeBtn : Gui2ImgTextBtn
{
	/// <summary>
	/// The screen scale is read once, when the control is created, and used for layout offsets in
	/// Draw and DrawText.
	/// </summary>
	float m_scale = TextureMgr.Instance.SCALE;
	/// <summary>
	/// Per-millisecond progress for the first slide phase: 0.0055 reaches 1 after about 182 ms.
	/// </summary>
	float m_timeValue = 0.0055f;
	/// <summary>
	/// Per-millisecond progress for the second slide phase: 0.01 reaches 1 after 100 ms.
	/// </summary>
	float m_timeValue2 = 0.01f;
	
	/// <summary>
	/// The countdown is set by SettingGameMode and reduced each Update for modes limited by day or
	/// time.
	/// </summary>
	public System.TimeSpan m_reaminNextGameTime = new System.TimeSpan(0);
	
	public GameModeInfo m_pGameModeInfo;
	public GameModeInfo.eGAME_MODE_INFO m_eGameMode;

	public List<EventBuff> m_listActiveEventBuff = new List<EventBuff>();
	/// <summary>
	/// Built or refreshed in SettingEventBuff. Modes without buff values get a timer from the
	/// parameterless constructor.
	/// </summary>
	public EventBuffTimer m_buffTimer;

	TexInfo m_texGameModeLock = TaiManager.Instance.GetInfo("ios_btn_main_ranking_gamemode_select_lock");
	TexInfo m_texEventBtnCase = TaiManager.Instance.GetInfo("ios_btn_main_ranking_gamemode_select_event_normal");
	TexInfo m_texEventTypeIcon;
	TexInfo m_texHeartEvent = TaiManager.Instance.GetInfo("ios_img_main_ranking_gamemode_hearteventbg");
	TexInfo m_texPVPChallenge = TaiManager.Instance.GetInfo("ios_img_main_ranking_gamemode_vseventbg");
	
	string m_strSubText;

	float m_aniTime;
	float m_startX;
	float m_startX2;
	float m_endX;
	float m_endX2;
	
	/// <summary>
	/// Chooses which slide phase Update runs. SetBtnAction sets it, and the end of the first phase
	/// clears it.
	/// </summary>
	bool m_bFirstAni = true;
	/// <summary>
	/// True when the date condition failed, so DrawLockText shows the countdown.
	/// </summary>
	bool m_bCheckDateCondition;
	bool m_bOkLevelCondition = true;
	bool m_bOkDateCondition = true;
	/// <summary>
	/// Enables the slide code in Update and is cleared when a phase reaches progress 1.
	/// </summary>
	bool m_bBtnAction;
	/// <summary>
	/// The easing index for ActionType.ActionFunc in the first phase; the second phase uses index
	/// 0.
	/// </summary>
	int m_aniType = 29;
	/// <summary>
	/// The percentage drawn on the event case, worked out in SettingEventBuff.
	/// </summary>
	int m_eventValue;

	public UI_SelectGameModeBtn(GuiControl parent, string imgName, string downImage, string btnText, Color color, TextureMgr.AlignOPT alignOpt, GameModeInfo pGameModeInfo)
				:base(parent, imgName, downImage, btnText, "font30", color, alignOpt, 180f, 100f, ConstEHeader.EHTYPE.EH_UNKNOWN, 0.8f)
	{
		m_pGameModeInfo = pGameModeInfo;
		// m_pGameModeInfo must be assigned before Refresh, because SettingGameMode reads it.
		m_eGameMode = m_pGameModeInfo.m_mode;

		Refresh();

		// Registration lets EventManager refresh this control. onDestroy removes it again.
		Singleton<EventManager>.Instance.AddRefreshControl(this);

		// Only the free round mode gets the animated new mark, placed at the button's top-left
		// corner.
		if (m_eGameMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND)
		{
			mDrawNewMark = true;
			InitDrawNewMark(Gui2ImgBtn.eNEW_MARK_STATE.NEW_MARK_ANI, new Vector2(mRect.x, mRect.y));
		}
	}

	public override void onDestroy()
	{
		base.onDestroy();

		Singleton<EventManager>.Instance.RemoveRefreshControl(this);
	}

	public override void Refresh()
	{
		base.Refresh();

		// Buff state is set before the mode conditions and images.
		SettingEventBuff();
		SettingGameMode();
	}

	public void SettingEventBuff()
	{
		int num = 0;
		int num2 = 0;
		// Each mode supplies the two values passed to EventBuffTimer along with the current time
		// and the player's level.
		switch (m_eGameMode)
		{
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER):
			{
				num = 1;
				num2 = 1;
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP):
			{
				num = 3;
				num2 = 4;
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_10P):
			{
				num = 1;
				num2 = 4;
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND):
			{
				num = 0;
				num2 = 2;
				break;
			}
			// Modes without an entry return early, so m_texEventTypeIcon and m_eventValue keep
			// their earlier values.
			default:
			{
				m_buffTimer = new EventBuffTimer();
				return;
			}
		}

		// The first Refresh creates the timer, and later ones refresh it in place with the same
		// arguments.
		if (m_buffTimer == null)
		{
			m_buffTimer = new EventBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, num, num2, 1, -1);
		}
		else
		{
			m_buffTimer.RefreshBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level, num, num2, 1, -1);
		}

		// With no active event, the icon and value are left unchanged.
		if (m_buffTimer.IsOnEvent() == false)
		{
			return;
		}

		int value = m_buffTimer.GetBuffValue(15);
		int value2 = m_buffTimer.GetBuffValue(11);
		
		// The icon depends on which values are positive: both, only value2, only value, or
		// neither.
		if (value2 > 0 && value > 0)
		{
			m_texEventTypeIcon = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_gamemode_event_gpexp");
		}
		else if (value2 > 0)
		{
			m_texEventTypeIcon = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_gamemode_event_gp");
		}
		else if (value > 0)
		{
			m_texEventTypeIcon = TaiManager.Instance.GetTexInfo("ios_btn_main_ranking_gamemode_event_exp");
		}
		else
		{
			m_texEventTypeIcon = null;
		}

		// The smaller positive value is shown: value2 20 and value 10 give 10. If only one is
		// positive, that one is shown; if neither is, 0 is shown.
		if (value2 > 0 && value > 0)
		{
			if (value2 > value)
			{
				m_eventValue = value;
			}
			else
			{
				m_eventValue = value2;
			}
		}
		else if (value2 > 0)
		{
			m_eventValue = value2;
		}
		else if (value > 0)
		{
			m_eventValue = value;
		}
		else
		{
			m_eventValue = 0;
		}
	}

	public void SettingGameMode()
	{
		// Both results are kept because ModeConditionOK combines them and DrawLockText reports
		// which one failed.
		m_bOkDateCondition = m_pGameModeInfo.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime());
		m_bOkLevelCondition = m_pGameModeInfo.CheckLevelCondition(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);

		string normalImgKey = "ios_btn_main_ranking_gamemode_select_normal";
		string downImgKey = "ios_btn_main_ranking_gamemode_select_click";
		string selectImgKey = "ios_btn_main_ranking_gamemode_select_select";
		string nonClickImgKey = "ios_btn_main_ranking_gamemode_select_non";

		string imgPath;
		string downPath;

		// A locked mode uses the non-clickable image for both states. An open mode shows the
		// select image if it was the last one played.
		if (ModeConditionOK == false)
		{
			imgPath = nonClickImgKey;
			downPath = nonClickImgKey;
		}
		else
		{
			if (LobbyActionMgr.Instance.mLastPlayGameMode == (int)m_eGameMode)
			{
				imgPath = selectImgKey;
			}
			else
			{
				imgPath = normalImgKey;
			}

			downPath = downImgKey;
		}

		mImageName = TaiManager.Instance.GetInfo(imgPath);
		mDownImageName = TaiManager.Instance.GetInfo(downPath);

		// A failed date condition shows the time until the mode opens and flags the countdown for
		// DrawLockText. Otherwise GetRemainNextTime supplies the value.
		if (m_bOkDateCondition == false && m_pGameModeInfo != null)
		{
			m_reaminNextGameTime = m_pGameModeInfo.GetRemainTime(Singleton<TimeManager>.Instance.GetCurrentTime());
			m_bCheckDateCondition = true;
		}
		else
		{
			m_reaminNextGameTime = m_pGameModeInfo.GetRemainNextTime(Singleton<TimeManager>.Instance.GetCurrentTime());
			m_bCheckDateCondition = false;
		}
	}

	public override void Update(int timeElapsed)
	{
		// timeElapsed is in milliseconds, so 16 gives 0.016 seconds.
		double elapsedSec = timeElapsed * 0.001;
		
		// The buff timer only advances during an event. If the event ends in this update, Refresh
		// re-reads the buff and mode state.
		if (m_buffTimer != null && m_buffTimer.IsOnEvent())
		{
			m_buffTimer.Update(timeElapsed);
			if (m_buffTimer.IsOnEvent() == false)
			{
				Refresh();
			}
		}

		if (m_pGameModeInfo != null)
		{
			if (m_pGameModeInfo.m_bPartDay || m_pGameModeInfo.m_bPartTime)
			{
				// Once the countdown is at or below zero, Refresh runs on each Update until it
				// recomputes a positive value.
				if (m_reaminNextGameTime.Ticks > 0)
				{
					m_reaminNextGameTime = m_reaminNextGameTime.Subtract(System.TimeSpan.FromSeconds(elapsedSec));
				}
				else
				{
					Refresh();
				}
			}
		}

		// The base update runs before the slide code, which returns early when no animation is
		// active.
		base.Update(timeElapsed);

		//Action 전용 Update
		if (m_bBtnAction == false)
		{
			return;
		}

		// Phase one eases x from m_startX to m_endX. After 100 ms the progress is 0.55. At 1 the
		// action stops and x is placed at the phase-two start value.
		if (m_bFirstAni == true)
		{
			m_aniTime += m_timeValue * timeElapsed;
			
			mRect.x = ActionType.Instance.ActionFunc(m_aniType)(m_startX, m_endX, m_aniTime);
			
			if (m_aniTime >= 1f)
			{
				m_bBtnAction = false;
				m_bFirstAni = false;
				m_aniTime = 0f;
				
				mRect.x = ActionType.Instance.ActionFunc(m_aniType)(m_startX2, m_endX2, 0f);
			}
		}
		else
		{
			// Phase two uses easing index 0 and ends by snapping x exactly to m_endX2.
			m_aniTime += m_timeValue2 * timeElapsed;
			
			mRect.x = ActionType.Instance.ActionFunc(0)(m_startX2, m_endX2, m_aniTime);
			
			if (m_aniTime >= 1f)
			{
				m_bBtnAction = false;
				mRect.x = m_endX2;
				m_aniTime = 0f;
			}
		}

		// The new mark follows the sliding button at an offset of 28 and 16 scaled units.
		if (mDrawNewMark == true)
		{
			SetDrawNewMarkPos(new Vector2(mRect.x + (28f * GuiControl.SCALE), mRect.y + (16f * GuiControl.SCALE)));
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;

		// The lock overlay takes priority, so the event case is drawn only for an open mode with a
		// running event.
		if (ModeConditionOK == false)
		{
			TextureMgr.Instance.DrawInfo(m_texGameModeLock, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);
			DrawLockText();
		}
		else if (m_buffTimer != null)
		{
			if (m_buffTimer.IsOnEvent())
			{
				TextureMgr.Instance.DrawInfo(m_texEventBtnCase, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);
				TextureMgr.Instance.DrawInfo(m_texEventTypeIcon, new Vector2(mRect.x + 283 * TextureMgr.Instance.SCALE, mRect.y + 15 * TextureMgr.Instance.SCALE), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_MID);
				
				DrawEventBuffText();
			}
		}
		
		// The heart banner is never drawn for PvP, which has its own challenge banner at the same
		// spot.
		if (ModeConditionOK && m_pGameModeInfo.m_bHeartEvent == true && m_eGameMode != GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP)
		{
			TextureMgr.Instance.DrawInfo(m_texHeartEvent, new Vector2(mRect.x + 38f * m_scale, mRect.y + mRect.height * 0.6f - 4f * scale), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);

			string text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_663");
			TextureMgr.Instance.DrawFont("font20", mRect.x + 80f * m_scale, mRect.y + mRect.height * 0.6f, text, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1f, true);
		}

		if (ModeConditionOK && m_eGameMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP)
		{
			TextureMgr.Instance.DrawInfo(m_texPVPChallenge, new Vector2(mRect.x + 38f * m_scale, mRect.y + mRect.height * 0.6f - 4f * scale), new Vector2(1f, 1f), new Color(1f, 1f, 1f, 1f), TextureMgr.AlignOPT.LEFT_TOP);

			// Shows the next streak number, so a current winning streak of 2 displays 3.
			string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_743"), Singleton<RoomManager>.Instance.MyPlayer.m_PvPInfo.currentWinningStreak + 1);
			TextureMgr.Instance.DrawFont("font20", mRect.x + 60f * m_scale, mRect.y + mRect.height * 0.6f, text, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1f, true);
		}
	}

	public void DrawEventBuffText()
	{
		float scale = TextureMgr.Instance.SCALE;
		// Whole days are folded into hours, so 1 day 2 h 5 m 9 s prints 26:05:09.
		string strTime = string.Format("{0:00}:{1:00}:{2:00}", m_buffTimer.m_reaminEventBuffTime.Hours + (m_buffTimer.m_reaminEventBuffTime.Days * 24), m_buffTimer.m_reaminEventBuffTime.Minutes, m_buffTimer.m_reaminEventBuffTime.Seconds);
		string eventText = m_eventValue.ToString() + "%";

		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 333 * scale, mRect.y + 57 * scale, strTime, Color.white, TextureMgr.AlignOPT.CENTER_MID, 1, 0.95f, true);
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 372 * scale, mRect.y + 25 * scale, eventText, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 1, 0.8f, true);
	}

	public void DrawLockText()
	{
		float scale = TextureMgr.Instance.SCALE;
		string strTimer;
		
		// A level failure takes precedence. Otherwise the countdown appears only when the date
		// condition failed.
		if (m_bOkLevelCondition == false)
		{
			strTimer = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615"), m_pGameModeInfo.m_minLevel);
			TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width * 0.5f) + (10f * scale), mRect.y + (mRect.height * 0.5f) + (10f * scale), strTimer, Color.red, TextureMgr.AlignOPT.CENTER_TOP, 1, 0.8f, true);
		}
		else if (m_bCheckDateCondition == true)
		{
			strTimer = string.Format("{0:00}:{1:00}:{2:00}", m_reaminNextGameTime.Hours + (m_reaminNextGameTime.Days * 24), m_reaminNextGameTime.Minutes, m_reaminNextGameTime.Seconds);
			TextureMgr.Instance.DrawFont("font20", mRect.x + (mRect.width * 0.5f) + (10f * scale), mRect.y + (mRect.height * 0.5f) + (10f * scale), strTimer, Color.red, TextureMgr.AlignOPT.CENTER_TOP, 1, 0.8f, true);
		}
	}

	protected override void DrawText()
	{
		float scale = TextureMgr.Instance.SCALE;

		// The title and subtitle keys are chosen per mode. The friend invite mode reuses the
		// friend title and the 10P subtitle, and unlisted modes keep their previous text.
		switch (m_eGameMode)
		{
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER):
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_566");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_706");
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP):
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_567");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_707");
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_10P):
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_568");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_708");
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND):
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_569");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_709");
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND):	//프리라운딩
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_570");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_710");
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE):	//친구 초대.
			{
				mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_569");
				m_strSubText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_708");
				break;
			}
		}

		TextureMgr.Instance.DrawFont("font30", mRect.x + 48f * m_scale, mRect.y + mRect.height * 0.2f - 2f * scale, mBtnText, Color.white, TextureMgr.AlignOPT.LEFT_TOP, 1, 1f, true);

		// The subtitle is hidden when the mode is locked or has a heart event, whose banner Draw
		// places at the same height.
		if (ModeConditionOK && m_pGameModeInfo.m_bHeartEvent == false)
		{
			TextureMgr.Instance.DrawFont("font20", mRect.x + 46f * m_scale, mRect.y + mRect.height * 0.6f - 2f * scale, m_strSubText, Color.black, TextureMgr.AlignOPT.LEFT_TOP, 1, 0.95f, true);			
		}
	}

	/// <summary>
	/// Starts phase one from progress 0 and places x at the easing result for 0 right away, before
	/// the next Update.
	/// </summary>
	public void SetBtnAction(float startX, float endX)
	{
		m_startX = startX;
		m_endX = endX;

		m_startX2 = m_endX;
		m_endX2 = endX;

		m_bBtnAction = true;
		m_aniTime = 0f;

		m_bFirstAni = true;

		mRect.x = ActionType.Instance.ActionFunc(m_aniType)(startX, endX, 0f);
	}

	public override void ClickAction()
	{
		// A locked button returns before base.ClickAction, so a click has no effect at all.
		if (ModeConditionOK == false)
		{
			return;
		}

		base.ClickAction();

		// CareerHelper receives the mode for every branch, before the mode-specific entry runs.
		CareerHelper.Set(m_eGameMode);

		switch (m_eGameMode)
		{
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER):
			{
				EnterCareer();
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVP):
			{
				// Both branches record mode 1; the level check decides between opening the play
				// shop and entering the match directly.
				if (Singleton<PlayShopMgr>.Instance.IsLevelCheck() == true)
				{
					LobbyActionMgr.Instance.mLastPlayGameMode = 1;
					Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem();
					new UI_PlayShop2();
				}
				else
				{
					LobbyActionMgr.Instance.mLastPlayGameMode = 1;
					CPlayerManager.EnterOneToOneMatch();
				}
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_10P):
			{
				if (Singleton<PlayShopMgr>.Instance.IsLevelCheck() == true)
				{
					LobbyActionMgr.Instance.mLastPlayGameMode = 2;
					Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem();
					new UI_PlayShop2();
				}
				else
				{
					LobbyActionMgr.Instance.mLastPlayGameMode = 2;
					CPlayerManager.EnterMultiMatch();
				}
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND):
			{
				EnterRoundingWithFriend();
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND):	//프리라운딩
			{
				EnterFreeRounding();
				break;
			}
			case (GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDSINVITE):	//친구 초대.
			{
				// Records mode 5, requests the invite play count, and opens the invite window.
				LobbyActionMgr.Instance.mLastPlayGameMode = 5;
				Singleton<CNetwork>.Instance.GAME_REQ_FRIEND_INVITE_MODE_PLAY_CNT();
				new UI_FriendsInviteWindow();
				break;
			}
		}
	}

	/// <summary>
	/// First tries the saved division. It is accepted only if it is active, not auto-selected,
	/// joinable at the player's level and grade, and a career division, and its suitable tournament
	/// is a basic stroke game for at most one player. Otherwise every career division is scanned.
	/// </summary>
	public static void EnterCareer()
	{
		Division aiDivision = null;
		bool bEnterOK = false;
		int m_iPlayLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		int m_iPlayGrade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);
		Singleton<LogManager>.Instance.Log("Enter career");

		aiDivision = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);

		if (aiDivision != null)
		{
			//※ 초보대회를 입장시킨다는 기획자님의 의도.
			if (aiDivision.m_bActive && 
				aiDivision.m_bAutoTournamentSelect == false && 
				aiDivision.m_JoinCondition.IsEnable(m_iPlayLevel, (NetMessage.eCHAR_GRADE)m_iPlayGrade) == JoinCondition.eConditionError.eConditionError_NONE && 
				aiDivision.m_eMainModeType == gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER)
			{
				Tournament tournament = aiDivision.GetSuitableTournament(m_iPlayLevel, m_iPlayGrade);
				
				//초보의 경우는 일단 최대 인원이 1이나. 그보다 같거나 작은 조건으로 설정했다.
				if (tournament != null && tournament.m_byJoinMax <= 1 && tournament.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_BASIC && tournament.m_eGameMode == NetMessage.eGAME_MODE_.GAME_MODE_STROKE)
				{
					bEnterOK = true;
				}
			}
		}

		if (bEnterOK == false)
		{
			aiDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER);
			// The scan does not stop at a match: each qualifying division overwrites DivisionID,
			// so the last one found is kept.
			while (aiDivision != null)
			{
				if (aiDivision.m_bActive && 
					aiDivision.m_bAutoTournamentSelect == false && 
					aiDivision.m_JoinCondition.IsEnable(m_iPlayLevel, (NetMessage.eCHAR_GRADE)m_iPlayGrade) == JoinCondition.eConditionError.eConditionError_NONE)
				{
					LobbyActionMgr.Instance.DivisionID = aiDivision.ID;
					bEnterOK = true;
				}

				aiDivision = Singleton<DivisionManager>.Instance.GetNextDivision();
			}
		}

		// Mode, last mode and selection are saved, and the scene switched, only when a division
		// was accepted.
		if (bEnterOK)
		{
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER;
			LobbyActionMgr.Instance.mLastPlayGameMode = (int)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER;
			LobbyActionMgr.Instance.SaveSelectData();

			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_CAREER;
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MVOE_SELECTGAME);
		}

		// The convention room list is requested whether or not entry succeeded.
		Singleton<CNetwork>.Instance.GAME_REQ_WAIT_CONVENTION_ROOM_LIST();
	}
	
	/// <summary>
	/// Scans challenge divisions for the first joinable one whose tournament is a friend-type
	/// stroke game for exactly one player. It saves that selection and switches the scene. If none
	/// qualifies, only ClickMode and the log take effect.
	/// </summary>
	public void EnterRoundingWithFriend()
	{
		int m_iPlayLevel;
		int m_iPlayGrade;
		
		m_iPlayLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		m_iPlayGrade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIEND);
		Singleton<LogManager>.Instance.Log("Enter rounding with friend");

		gs.Tournament.MAINMODE_TYPE teMAINMODE = gs.Tournament.MAINMODE_TYPE.MAINMODE_CHALLENGE;

		Division aiDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(teMAINMODE);

		while (aiDivision != null)
		{
			if (aiDivision.m_bActive && 
				aiDivision.m_JoinCondition.IsEnable(m_iPlayLevel, (NetMessage.eCHAR_GRADE)m_iPlayGrade) == JoinCondition.eConditionError.eConditionError_NONE && 
				aiDivision.m_bAutoTournamentSelect == false)
			{
				Tournament tournament = aiDivision.GetSuitableTournament(m_iPlayLevel, m_iPlayGrade);
				
				//friend
				
				if (tournament != null && tournament.m_byJoinMax == 1 && tournament.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND && tournament.m_eGameMode == NetMessage.eGAME_MODE_.GAME_MODE_STROKE)
				{
					LobbyActionMgr.Instance.mLastPlayGameMode = (int)m_eGameMode;
					
					LobbyActionMgr.Instance.DivisionID = aiDivision.ID;
					LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_CHALLENGE;
					LobbyActionMgr.Instance.SaveSelectData();
					
					CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_CHALLENGE;
					CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MVOE_SELECTGAME);

					//무료 플레이 횟수를 가져온다.
					if(FriendRewardInfo.Instance.bFriendGroupResetTimeRecv)
					{
						Singleton<CNetwork>.Instance.GAME_REQ_FRINED_AI_PLAY_TIME();
					}
					
					// Stops at the first matching division, so later divisions are never
					// considered.
					break;
				}
			}
			aiDivision = Singleton<DivisionManager>.Instance.GetNextDivision();
		}
	}
	
	public void EnterFreeRounding()
	{
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);
		Singleton<LogManager>.Instance.Log("Enter freerounding");
		
		//프리라운딩에 들어가는 조건은 가상의 스타 정보가있어도 무조건 처리해준다.
		Singleton<FreeRounding>.Instance.SetVirtualStarInfoInit();

		//로비아바타, 캐디, 클럽을 더이상 보여줄 필요 없다.
		Singleton<OutGameEntityManager>.Instance.HideAvatar();
		Singleton<OutGameEntityManager>.Instance.DestroyClub();
		
		// The last mode is recorded before SaveSelectData so that the saved selection includes it.
		LobbyActionMgr.Instance.mLastPlayGameMode = (int)m_eGameMode;	
		LobbyActionMgr.Instance.SaveSelectData();
		CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_FREEROUND;
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_FREEROUNDING, "aaavvv");
	}

	/// <summary>
	/// True only when both the date and the level conditions passed in the last SettingGameMode.
	/// </summary>
	public bool ModeConditionOK
	{
		get
		{
			return m_bOkDateCondition && m_bOkLevelCondition;
		}
	}
	
	/// <summary>
	/// True only for an open mode whose buff timer exists and has a running event.
	/// </summary>
	public bool IsOnEvent()
	{
		if (m_buffTimer != null && m_buffTimer.IsOnEvent() && ModeConditionOK)
		{
			return true;
		}

		return false;
	}
}
