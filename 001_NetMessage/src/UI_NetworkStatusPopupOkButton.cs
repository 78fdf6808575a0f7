/*
 * OK button for a network status popup that starts the game mode given at construction.
 * ClickAction runs the base click, picks one mode handler from the stored mode, then destroys the
 * parent popup. Most handlers write shared lobby state on LobbyActionMgr: the division, the main
 * mode type and a numeric last-played mode code. Some handlers then save that selection. Each
 * handler then either sends a network request or changes the engine state and raises a scene UI
 * event. Mode values with no case skip straight to closing the popup.
 */
using UnityEngine;
using gs;
using NetMessage;

public class UI_NetworkStatusPopupOkButton : Gui2ImgTextBtn
{
    /// <summary>
    /// Set once in the constructor; it is the only input ClickAction uses to choose a handler.
    /// </summary>
    private GameModeInfo.eGAME_MODE_INFO m_eGameModeInfo;
    private GuiControl m_Parent;

	public UI_NetworkStatusPopupOkButton(GuiControl parent, string args, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GameModeInfo.eGAME_MODE_INFO aGameModeInfo)
		: base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText(args), 
			"font30", Color.black, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.UI_NetworkStatus, 0.8f, false)
	{

        m_eGameModeInfo = aGameModeInfo;
        m_Parent = parent;
	}
    public override void ClickAction()
    {
        // The base click behaviour runs before any mode handler.
        base.ClickAction();
        switch (m_eGameModeInfo)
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
        }

        // The popup is destroyed after the handler returns, so any UI a handler opens, such as the
        // shop or a message box, is built while the popup still exists.
        m_Parent.Destroy();
    }
    //투어 모드 선택
    public void GameModeTour()
    {
        Singleton<LogManager>.Instance.Log("Enter tour");
        // ClickMode is recorded before the division lookup, so it happens even when no tour
        // division exists and nothing else runs.
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR);

        Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TOUR);
        if (division != null)
        {
            LobbyActionMgr.Instance.DivisionID = division.ID;

            LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TOUR;
            LobbyActionMgr.Instance.mLastPlayGameMode = 2;      //마지막 경기모드 투어
            LobbyActionMgr.Instance.SaveSelectData();


            // 이전 트라이얼 경기 결과 처리를 해야하는지 체크.
            if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult() == true)
            {
                // While a previous trial result is pending, only the result is requested; the
                // select-mode state and the tour info request belong to the other branch.
                Singleton<CNetwork>.Instance.GAME_REQ_TOUR_TOURNEY_RESULT();
            }
            else
            {
                Singleton<TourManager>.Instance.ActSelectGameMode = TOUR_PLAY_STATE.PLAY_STATE_SELECTMODE;
                Singleton<CNetwork>.Instance.GAME_REQ_TOUR_INFO();
            }
        }
    }
    //월드랭킹전 모드 선택
    public void GameModeWorldRanking()
    {
        Singleton<LogManager>.Instance.Log("Enter WorldRank");
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);

        Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_WORLDRANKING);
        if (division != null)
        {
            LobbyActionMgr.Instance.DivisionID = division.ID;

            LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_WORLDRANKING;
            LobbyActionMgr.Instance.mLastPlayGameMode = 3;      //마지막 경기모드 월드랭킹
            LobbyActionMgr.Instance.SaveSelectData();

            // Same pattern as the tour handler: a pending world rank result is requested in place
            // of the info request.
            if (Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult() == true)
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
    // 1vs1매칭
    public void GameModePvP()
    {

        // While the script reports the 1vs1 popup as active at the current time, only the info
        // message box opens, and the last-played code is left unchanged.
        if (CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime()))
        {
            UI_MessageBoxPVPInfo msg = new UI_MessageBoxPVPInfo();
        }
        else
        {
            // When the level check passes, the multi-play shop flag is cleared and the shop opens;
            // otherwise the match is entered directly. Both branches record 7.
            if (Singleton<PlayShopMgr>.Instance.IsLevelCheck())
            {
                LobbyActionMgr.Instance.mLastPlayGameMode = 7; //마지막 경기모드 1vs1

                Singleton<PlayShopMgr>.Instance.SetMultiPlayShopItem(false);
                new UI_PlayShop2();
            }
            else
            {
                LobbyActionMgr.Instance.mLastPlayGameMode = 7; //마지막 경기모드 1vs1
                CPlayerManager.EnterOneToOneMatch();
            }

        }
    }

    public void GameModePvPTournament()
    {
        // Same shape as the 1vs1 branch, recording 8 in both paths.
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

    public void GameModeGambleMatch()
    {
        // Same shape as GameModePvPTournament, recording 9 in both paths.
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

    // 커리어 모드 선택
    public void GameModeCareer()
    {
        Division xDivision = null;
        bool bVaild = false;
        // Level and grade are read once and reused for every join-condition check below, with
        // grade cast to eCHAR_GRADE.
        int iLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        int iGrade = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;


        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER);
        Singleton<LogManager>.Instance.Log("Enter career");

        xDivision = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
        // The DivisionID already stored is kept only if that division is active, not
        // auto-selecting, joinable at this level and grade, and of the normal career main mode.
        if (xDivision != null && xDivision.m_bActive == true && xDivision.m_bAutoTournamentSelect == false
            && xDivision.m_JoinCondition.IsEnable(iLevel, (eCHAR_GRADE)iGrade) == JoinCondition.eConditionError.eConditionError_NONE
            && xDivision.m_eMainModeType == gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER_NORMAL)
        {
            Tournament special = xDivision.GetSuitableTournament(iLevel, iGrade);
            // Its suitable tournament must also allow at most one joiner and be a career game in
            // speed mode; any failure falls back to the search below.
            if (special != null && special.m_byJoinMax <= 1
                && special.m_eGameType == gs.Tournament.GAME_TYPE.GTYPE_CAREER
                && special.m_eGameMode == eGAME_MODE_.GM_SPEED)
            {
                bVaild = true;
            }
        }

        if (bVaild == false)
        {
            // 모드 선택 화면에서 커리어 대회 리스트에 없는 대회가 선택될 수 있기 때문에 LobbyActionMgr.Instance 의 정보를 변경해준다.
            xDivision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER_NORMAL);
            // The loop never breaks, so each qualifying division overwrites DivisionID and the
            // last one in the walk wins. For example, if the first and third divisions qualify,
            // DivisionID ends as the third.
            while (xDivision != null)
            {
                if (xDivision.m_bActive == true && xDivision.m_bAutoTournamentSelect == false
                    && xDivision.m_JoinCondition.IsEnable(iLevel, (eCHAR_GRADE)iGrade) == JoinCondition.eConditionError.eConditionError_NONE)
                {
                    LobbyActionMgr.Instance.DivisionID = xDivision.ID;
                    bVaild = true;
                }
                // GetNextDivision takes no argument, so it continues the walk started by
                // GetFirstDivision.
                xDivision = Singleton<DivisionManager>.Instance.GetNextDivision();
            }
        }

        // If no division qualified, mode type, last-played code and engine state stay as they
        // were. The waiting room list request at the end of the method is still sent.
        if (bVaild == true)
        {
            LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER_NORMAL;
            LobbyActionMgr.Instance.mLastPlayGameMode = 0;      //마지막 경기모드 커리어
            LobbyActionMgr.Instance.SaveSelectData();

            // 아카데미 전용 체크.
            if (LobbyActionMgr.Instance.SelectTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(LobbyActionMgr.Instance.SelectTournament.ID))
            {
                // Tutorial tournaments return to the lobby state instead of game setting.
                CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.LOBBY;
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.LOBBY, string.Empty);
            }
            else
            {
                CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAME_SETTING;

                if(LobbyActionMgr.Instance.SelectTournament != null && LobbyActionMgr.Instance.SelectTournament.IsWorldCareer() == true)
                {
                    // World career tournaments reset the room manager before switching to the
                    // on-the-pitch scene.
                    Singleton<RoomManager>.Instance.Reset();
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.PLAYER_ONTHEPITCH, string.Empty);
                }
                else 
                {
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.LOBBY, string.Empty);
                }
            }
        }
        // 대기방 목록을 가져온다.
        Singleton<CNetwork>.Instance.GAME_REQ_WAIT_CONVENTION_ROOM_LIST();
    }
    // 직접대전 모드 선택
    public void GameModeFriendlyMatch()
    {
        // Unlike the division-based modes, this handler calls neither ClickMode nor
        // SaveSelectData; it records 4 and sends the lobby-enter request.
        LobbyActionMgr.Instance.mLastPlayGameMode = 4;      //마지막 경기모드 직접대전
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_LOBBY_ENTER();
    }
    // 커스텀룰 매치 선택
    public void GameModeCustomMatch()
    {
        // Records 10 and sends the lobby-enter request, with no ClickMode or SaveSelectData call.
        LobbyActionMgr.Instance.mLastPlayGameMode = 10;		//마지막 경기모드 커스텀레이스
        Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
    }
    // 프리라운딩
    public void GameModeFreeRound()
    {
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FREEROUND);

        Singleton<LogManager>.Instance.Log("Enter freerounding");
        // Virtual star info is reset, the avatar hidden and the club destroyed before the state
        // changes to PRE_FREE_ROUNDING.
        Singleton<FreeRounding>.Instance.SetVirtualStarInfoInit();
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();

        LobbyActionMgr.Instance.mLastPlayGameMode = 1;      //마지막 경기모드 프리라운딩
        LobbyActionMgr.Instance.SaveSelectData();

        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.PRE_FREE_ROUNDING;
        // The argument string is a fixed literal passed as-is to the free round UI event.
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_FREEROUND, "aaavvv");
    }
    //이벤트 매치 선택
    public void GameModeEventMatch()
    {
        Singleton<LogManager>.Instance.Log("Enter EventMatch");
        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_EVENTMATCH);

        // Same division pattern as the tour handler but with no pending-result branch; if no event
        // match division exists, only ClickMode has taken effect.
        Division division = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_EVENTMATCH);
        if (division != null)
        {
            LobbyActionMgr.Instance.DivisionID = division.ID;

            LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_EVENTMATCH;
            LobbyActionMgr.Instance.mLastPlayGameMode = 6;      //마지막 경기모드 이벤트매치
            LobbyActionMgr.Instance.SaveSelectData();

            Singleton<CNetwork>.Instance.GAME_REQ_EVENTMATCH_INFO();
        }
    }
}
