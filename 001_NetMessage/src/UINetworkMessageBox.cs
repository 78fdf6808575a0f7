/*
 * Shows a network-condition warning before the player enters a game mode, and on confirmation
 * starts that mode. Initalize must run first: it stores the GameModeInfo and fills the ping, grade
 * icon and message texts. OnOK then sends control to one per-mode handler chosen from that stored
 * mode. Each handler records the selection in LobbyActionMgr, usually saving it with
 * SaveSelectData, and then either sends a CNetwork request or changes the game state and scene.
 */
using NetMessage;
using System;
using UnityEngine;
using UnityEngine.UI;
using gs;

public class UINetworkMessageBox : UIBase
{
    public override bool IsPopup
    {
        get
        {
            return true;
        }
    }
    public Button m_OkBtn;
    public Button m_CancelBtn;
    public UIText m_txtMessage;
    public UIText m_txtSubMessage;
    public Image m_imgCondition;
    public UIText m_txtConditionInfo;
    public GameObject m_ConditionInfo;

    /// <summary>
    /// Set only by Initalize; OnOK reads m_mode from it, so Initalize has to run before the OK
    /// button can be used.
    /// </summary>
    private GameModeInfo m_GameModeInfo;

    /// <summary>
    /// Picks the handler for the stored mode, then closes the popup whatever the mode was. A mode
    /// with no case here only closes the popup.
    /// </summary>
    public void OnOK()
    {
        switch (m_GameModeInfo.m_mode)
        {
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR:
                GameModeTour();
                break;
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING:
                GameModeWorldRanking();
                break;
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH:
                GameModePvP();
                break;
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER:
                GameModeCareer();
                break;
            case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH:
                GameModeFriendlyMatch();
                break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CUSTOM:
				GameModeCustomMatch();
				break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND:
                GameModeFreeRound();
                break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH:
                GameModeEventMatch();
                break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT:
				GameModePvPTournament();
				break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GAMBLEMATCH:
				GameModeGambleMatch();
				break;
			case GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION:
				GameModeGrandChampionShip();
				break;
		}

		Pop(false);
    }

    public void OnCancel()
    {
        Pop(false);
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// Fills the texts from the current ping and network grades. The grade value is used as an
    /// index into m_ListNetworkStatusData.
    /// </summary>
    public void Initalize(GameModeInfo gamemode)
    {
        m_GameModeInfo = gamemode;

        m_txtMessage.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Warning");
        // The first format argument is the current ping and the second is m_nMax of the top grade.
        m_txtSubMessage.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Status_Join"), Singleton<NetworkStatusManager>.Instance.GetPing(),
            Singleton<NetworkStatusManager>.Instance.GetTopGradeNetworkStatus().m_nMax);
        int _status = Singleton<NetworkStatusManager>.Instance.GetCurrentNetworkStatus().m_nGrade;
        string _imageName = System.String.Empty;
        // Only reads the list entry when the grade is below the list count. Otherwise _imageName
        // stays empty.
        if (Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData.Count > _status)
        {
            // Removes both the folder and the extension, so "a/b/icon.png" becomes "icon". The
            // result is then looked up under "Common/".
            _imageName = System.IO.Path.GetFileNameWithoutExtension(Singleton<NetworkStatusManager>.Instance.m_ListNetworkStatusData[_status].m_strImageFileName);
        }

        m_imgCondition.sprite = UIManager.GetSprite("Common/" + _imageName);
        m_ConditionInfo.SetActive(false);
        if (m_ConditionInfo.activeSelf)
            m_txtConditionInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Status"), Singleton<NetworkStatusManager>.Instance.GetPing());
    }

    /// <summary>
    /// Shows the detail panel and refreshes its text with the ping at the moment of the click.
    /// activeSelf is true right after SetActive(true), so the text is always written here.
    /// </summary>
    public void OnConditionInfo()
    {
        m_ConditionInfo.SetActive(true);
        if (m_ConditionInfo.activeSelf)
            m_txtConditionInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Network_Status"), Singleton<NetworkStatusManager>.Instance.GetPing());
    }

    public void OnConditionInfoClose()
    {
        m_ConditionInfo.SetActive(false);
    }
	
	/// <summary>
	/// If no tour-match division exists, nothing is stored or requested, and the popup just closes.
	/// </summary>
	public void GameModeTour()
	{
		Singleton<LogManager>.Instance.Log("Enter tour");
		
		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR);
		
		Division division = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_TOUR_MATCH);
		if(division != null)
		{
			LobbyActionMgr.Instance.DivisionID = division.ID;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_TOUR_MATCH;
			LobbyActionMgr.Instance.mLastPlayGameMode = 2;
			LobbyActionMgr.Instance.SaveSelectData();

            // When a trial result can be requested, that request goes out instead of the info
            // request. The select-mode state is set only on the info path, before the request is
            // sent.
            if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult())
			{
				Singleton<CNetwork>.Instance.GAME_REQ_TOUR_TOURNEY_RESULT();
			}
			else
			{
				Singleton<TourManager>.Instance.ActSelectGameMode = TOUR_PLAY_STATE.PLAY_STATE_SELECTMODE;
				Singleton<CNetwork>.Instance.GAME_REQ_TOUR_INFO();
			}
		}
	}
	
	public void GameModeWorldRanking()
	{
		Singleton<LogManager>.Instance.Log("Enter WorldRank");

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);

		Division division = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_WORLDRANK_MATCH);
		if(division != null)
		{
			LobbyActionMgr.Instance.DivisionID = division.ID;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_WORLDRANK_MATCH;
			LobbyActionMgr.Instance.mLastPlayGameMode = 3;
			LobbyActionMgr.Instance.SaveSelectData();

			if(Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult())
			{
				Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RESULT();
			}
			else
			{
				Singleton<WorldRankManager>.Instance.ActSelectGameMode = WORLDRANK_PLAY_STATE.PLAY_STATE_SELECTMODE;
				Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_INFO();
			}
		}
	}
	
	/// <summary>
	/// When the "1vs1_MATCH_Popup" function is active at the current time, a yes/no notice is shown
	/// and no match info is requested. Unlike the other handlers, this one does not store
	/// mLastPlayGameMode.
	/// </summary>
	public void GameModePvP()
	{
		// PVP Match
		if(CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime()) == true)
		{
			UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1271"), null, ConstEHeader.EHTYPE.EH_WIN_NOTICE, ConstEHeader.EHTYPE.EH_WIN_LOBBYMAIN);
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_PVP_MATCH_INFO();

			Singleton<PVPStreakInfoManager>.Instance.isEnterMainPage = true;
		}
	}

	/// <summary>
	/// Both branches store 8. The level check decides whether the play shop opens first, with the
	/// multi-item flag cleared, or whether the match is entered directly.
	/// </summary>
	public void GameModePvPTournament()
	{
        if (Singleton<PlayShopMgr>.Instance.IsLevelCheck())
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = 8;

            Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(false);
            new UI_PlayShop2();
        }
        else 
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = 8;
            CPlayerManager.EnterPVPTournamentMatch();
        }
	}

	/// <summary>
	/// Follows the same path as GameModePvPTournament. The only difference is the stored mode code,
	/// 9 here instead of 8.
	/// </summary>
	public void GameModeGambleMatch()
	{
        if (Singleton<PlayShopMgr>.Instance.IsLevelCheck())
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = 9;

            Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(false);
            new UI_PlayShop2();
        }
        else
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = 9;
            CPlayerManager.EnterPVPTournamentMatch();
        }
    }

	/// <summary>
	/// Finds a career division the player can join, preferring the one chosen last time. The
	/// player's level and grade are read once and reused for every eligibility check.
	/// </summary>
	public void GameModeCareer()
	{
		Division division = null;
		bool bFound = false;
		
		int iLevel = RoomManager.Instance.MyPlayer.m_MyInfo.level;
		int iGrade = RoomManager.Instance.MyPlayer.m_MyInfo.grade;

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);

		Singleton<LogManager>.Instance.Log("Enter career");

		// 1. 이전에 최후로 선택한 챔피언십이 존재하면 선택한다.
		division = DivisionManager.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
		// 챔피언십이 활성화 상태이고 랭킹 전용 챔피언십이 아니면...
		if (division!=null
			&& division.m_bActive 
			&& division.m_bAutoTournamentSelect == false 
			&& division.m_JoinCondition.IsEnable(iLevel, (eCHAR_GRADE)iGrade) == JoinCondition.eConditionError.eConditionError_NONE 
			&& division.m_eMainModeType == gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_CAREER_MATCH)
		{
			// The remembered division is kept only if it yields a single-player stroke tournament
			// with at most one participant.
			Tournament tm = division.GetSuitableTournament(iLevel, iGrade);

			// 싱글 챔피언십이면...
			if (tm != null && tm.m_byJoinMax <= 1 && tm.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_STROKE && tm.m_eGameMode == eGAME_MODE_.eGAME_MODE_SINGLE)
				bFound = true;
		}

		// 2. 선택 가능한 챔피언쉽을 찾는다.
		if (bFound == false)
		{
			// GetFirstDivision starts the manager's division walk and GetNextDivision continues
			// it, so these two calls must stay in this order. Nothing breaks out of the loop, so
			// the last eligible division wins. For example, if A and C qualify and B is inactive,
			// DivisionID ends as C.
			division = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_CAREER_MATCH);
			while (division != null)
			{
				// 챔피언십이 활성화 상태이고 랭킹 전용 챔피언십이 아니면...
				if (division.m_bActive && division.m_bAutoTournamentSelect == false && division.m_JoinCondition.IsEnable(iLevel, (eCHAR_GRADE)iGrade) == JoinCondition.eConditionError.eConditionError_NONE)
				{
					LobbyActionMgr.Instance.DivisionID = division.ID;
					bFound = true;
				}
				division = DivisionManager.Instance.GetNextDivision();
			}
		}

		// 3. 찾은 챔피언십이 있으면 다음으로 진행한다.
		if (bFound == true)
		{
			// Reached only when a division was found. In that case the selection is saved and the
			// tournament info screen opens.
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_CAREER_MATCH;
			LobbyActionMgr.Instance.mLastPlayGameMode = 0;
			LobbyActionMgr.Instance.SaveSelectData();

			CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.EG_SELECT_GAME4;
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_TOURNAMENT_INFO, string.Empty);
		}

		// Sent whether or not a division was found.
		Singleton<CNetwork>.Instance.GAME_REQ_WAIT_CONVENTION_ROOM_LIST();
	}
	
	/// <summary>
	/// Stores mode code 4 and asks the server to enter the friendly lobby. No division or mode type
	/// is stored.
	/// </summary>
	public void GameModeFriendlyMatch()
	{
		LobbyActionMgr.Instance.mLastPlayGameMode = 4;
		Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
	}
	
	public void GameModeCustomMatch()
	{
		LobbyActionMgr.Instance.mLastPlayGameMode = 10;
		Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
	}
	
	/// <summary>
	/// Clears the out-game avatar and club before switching to the free-round state. Only
	/// mLastPlayGameMode is updated before the save. DivisionID and mModeType keep their earlier
	/// values.
	/// </summary>
	public void GameModeFreeRound()
	{
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);
        Singleton<LogManager>.Instance.Log("Enter freerounding");

        Singleton<FreeRounding>.Instance.SetVirtualStarInfoInit();

        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        LobbyActionMgr.Instance.mLastPlayGameMode = 1;
        LobbyActionMgr.Instance.SaveSelectData();

        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_FREEROUND;
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_GROBYWIN_FREEROUNDING, "aaavvv");
    }
	
	/// <summary>
	/// Same pattern as the tour handler, without a result check. With no event-match division,
	/// nothing is requested.
	/// </summary>
	public void GameModeEventMatch()
	{
		Singleton<LogManager>.Instance.Log("Enter EventMatch");

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);

		Division division = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_EVENT_MATCH);
		if(division != null)
		{
			LobbyActionMgr.Instance.DivisionID = division.ID;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_EVENT_MATCH;
			LobbyActionMgr.Instance.mLastPlayGameMode = 6;
			LobbyActionMgr.Instance.SaveSelectData();

			Singleton<CNetwork>.Instance.GAME_REQ_EVENTMATCH_INFO();
		}
	}
	
	/// <summary>
	/// Stores code 11 and requests the championship state. This happens only when a
	/// grand-championship division exists.
	/// </summary>
	public void GameModeGrandChampionShip()
	{
		Singleton<LogManager>.Instance.Log("Enter tour");

		Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_GRANDCHAMPION);

		Division division = DivisionManager.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_GRANDCHAMPIONSHIP);
		if (division != null)
		{
			LobbyActionMgr.Instance.DivisionID = division.ID;
			LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_GRANDCHAMPIONSHIP;
			LobbyActionMgr.Instance.mLastPlayGameMode = 11;
			LobbyActionMgr.Instance.SaveSelectData();
			Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO();
		}
	}
}
