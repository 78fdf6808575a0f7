/*
 * Runs the full-screen end-of-round result board as a series of pages driven by event strings from
 * its child controls. The constructor shows the title bar and the score page. Depending on game
 * mode and player state, it also adds a PVP tournament board, a ranking-up board or a custom-match
 * reward popup, or sets an event flag. RunEvent then moves the board on: "Score" swaps in the
 * reward page, "Reward" reports the finish to the server and shows either the stat box or the
 * unlock page, "LevelUpNext" shows the unlock page, and "UnLock" leaves for the main menu.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_ResultBoardNew : GuiControl
{
    private UI_MyInfo_StatBoard mStatBoard;
    private UI_ResultTopNew mResultTop;
    private UI_ResultCenter mResultScore;
    private UI_ResultRewardNew mResultReward;
    private UI_ResultUnlockNew mResultUnLock;
    /// <summary>
    /// Set in the constructor and cleared in onDestroy, so it is null when no board has been built
    /// since the last destroy. A second board would overwrite it.
    /// </summary>
    public static UI_ResultBoardNew Instance;

    /// <summary>
    /// Exclusive upper level for the stat box: players from STAT_BOX_SHOWING_LEVEL up to level 109
    /// see it.
    /// </summary>
    private int MAX_LEVEL = 110;

    public UI_ResultBoardNew(GuiControl parent)
    {
        OriginalInfo li = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(parent, li);
        Instance = this;

        // The subtitle defaults to the division's two localized name parts joined by a space, and
        // stays empty when the division is not found.
        string strLocation = string.Empty;
        Division division = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
        if (division != null)
            strLocation = Singleton<LocalizedMgr>.Instance.GetLocalText(division.m_strName1) + " " + Singleton<LocalizedMgr>.Instance.GetLocalText(division.m_strName2);

        string strComplete = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_200");

        // A world conference round with a current competition replaces that subtitle with the
        // competition's localized tournament name. The tournament name is first copied into
        // m_strTitleName.
        if (Singleton<ResultData>.Instance.mGameType == gs.Tournament.GAME_TYPE.WORLD_CONFERENCE && Singleton<WorldRankManager>.Instance.CurrentConpetition != null)
        {
            CCourseDataEntity _course_data = CCourseData.Instance.GetCourseData(Singleton<WorldRankManager>.Instance.CurrentConpetition.m_Tournament.m_CoursePreset);
            CCourseIndexEntity index_data = CCourseData.Instance.GetCourseIndexData(_course_data.m_nCourseIndex);

            Singleton<WorldRankManager>.Instance.CurrentConpetition.m_strTitleName = Singleton<WorldRankManager>.Instance.CurrentConpetition.m_Tournament.m_strName;

            strLocation = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<WorldRankManager>.Instance.CurrentConpetition.m_strTitleName);
        }
        
        mResultTop = new UI_ResultTopNew(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_200"), strLocation);
        mResultScore = new UI_ResultCenter(this, TextureMgr.AlignOPT.CENTER_TOP, 60, 74 + 13, 120);

        if( Singleton<ResultViewData>.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.PVPTOURNAMENT )
        {
            new UI_PVPTournamentResultBG( this , (eHOLE_RESULT)Singleton<ResultData>.Instance.kResultData.result , Singleton<ResultData>.Instance.kResultData.data.pvpTournamentIndex ,CUtilPlugin.Instance.MakeString(Singleton<ResultData>.Instance.kResultData.data.loginId) );
        }

        Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId);
        // The friend ranking check runs only for a round that is not PVP, not a guest login and
        // not item experience, and that is outside world tour and world conference.
        if (Singleton<PvpMatchMgr>.Instance.IsPvpMatch() == false &&
            Singleton<LoginData>.Instance.IsGuestLogin() == false &&
            Singleton<ItemExperienceManager>.Instance.mIsItemExperience == false &&
            tour.m_eGameType != gs.Tournament.GAME_TYPE.WORLD_TOUR && tour.m_eGameType != gs.Tournament.GAME_TYPE.WORLD_CONFERENCE)
        {
            RANK_INFO my_ranking = new RANK_INFO();
            my_ranking.courseIndex = (byte)Singleton<ResultViewData>.Instance.CourseIndex;
            // The tee comes from the result data when no game type is current, and otherwise from
            // the viewed tournament.
            my_ranking.teePos = (Singleton<RoomManager>.Instance.CurGameType == null) ? Singleton<ResultData>.Instance.kResultData.teeIndex : Singleton<ResultViewData>.Instance.mTour.m_byTee;
            my_ranking.score = Singleton<ResultViewData>.Instance.TotalScore;
            my_ranking.point = (int)Singleton<ResultViewData>.Instance.PlayPoint;

            FriendData prevFriendData = null;
            // A non-null result means there is a new rank to show. The board gets the previous
            // entry from the out parameter and a clone of the new one.
            FriendData myFriendData = Singleton<FriendManager>.Instance.CheckMyNewRank(my_ranking, out prevFriendData);

            if (myFriendData != null)
            {
                new UI_RankingUpBG(this, prevFriendData, myFriendData.Clone());
            }
        }
        // Custom competitions push the round reward popup on top. Team mode passes whether the
        // team result is WINNER, and scale mode always passes true.
        if (Singleton<ResultViewData>.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.CUSTOMCONPETITION_SCALE
            || Singleton<ResultViewData>.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.CUSTOMCONPETITION_TEAM)
        {
            UI_CustomMatch_RoundRewardPopup _rewardPopup = UIManager.Instance.Push<UI_CustomMatch_RoundRewardPopup>("Custom_Match/Custom_Match_result_popup");
            if (Singleton<ResultViewData>.Instance.mTour.m_eGameMode == NetMessage.eGAME_MODE_.CUSTOMCONPETITION_TEAM)
                _rewardPopup.Init(Singleton<ResultViewData>.Instance.mTour.ID, string.Empty, (CUSTOMCONPETITION_SCALE)Singleton<ResultData>.Instance.kResultData.rewardId, Singleton<ResultViewData>.Instance.UserRank, Singleton<ResultViewData>.Instance.teamresult == eHOLE_RESULT.WINNER);
            else
                _rewardPopup.Init(Singleton<ResultViewData>.Instance.mTour.ID, string.Empty, (CUSTOMCONPETITION_SCALE)Singleton<ResultData>.Instance.kResultData.rewardId, Singleton<ResultViewData>.Instance.UserRank, true);
        }

        // In event mode, sets EventMatchManager's m_bIsAfterReward before any page event arrives.
        if (tour.m_eGameMode == NetMessage.eGAME_MODE_.EVENT)
            Singleton<EventMatchManager>.Instance.m_bIsAfterReward = true;
    }

    /// <summary>
    /// Creates the last page, the unlock page. IsUnlockOpened stays false until this has run.
    /// </summary>
    public void Make3Page()
    {
        mResultUnLock = new UI_ResultUnlockNew(this, TextureMgr.AlignOPT.CENTER_TOP, 60, 74 + 13, 120);
    }
    
    /// <summary>
    /// Events are handled in the order Score, Reward, then LevelUpNext or UnLock, and any other
    /// string is only logged. If Reward arrives before Score, it finds no reward page, and the null
    /// checks skip the archive step.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        // Score
        if (args.Equals("Score"))
        {
            Singleton<LogManager>.Instance.LogUnity("Score");
            // The score page is destroyed before the reward page is created at the same position,
            // so only one center page is on screen.
            mResultScore.Destroy(false);
            mResultReward = new UI_ResultRewardNew(this, TextureMgr.AlignOPT.CENTER_TOP, 60, 74 + 13, 120);
            mResultTop.SetTitleStr(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_201"));
            Singleton<CNetwork>.Instance.GAME_REQ_DRINK_INFO(false);
        }
        // Reward
        else if (args.Equals("Reward"))
        {
            // The special-rule hole scores are cleared on both Reward paths, before the finish
            // request is sent.
            Singleton<SpecialGameRule>.Instance.m_ListSpecialGameRuleHoleScore.Clear();
            // 박스 보상이 있을경우
            if (CStatData.Instance.m_bReserveRewardStatPopup)
            {
                Singleton<LogManager>.Instance.LogUnity("Reward");
                if (mResultReward != null)
                {
                    mResultReward.AddToArchive();
                    mResultReward.Destroy(false);
                }

                // 박스 통계시 레벨 이상만 보여준다
                if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level >= Singleton<CLevelData>.Instance.STAT_BOX_SHOWING_LEVEL && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < MAX_LEVEL)
                {
                    mStatBoard = new UI_MyInfo_StatBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 90, 74 + 13, 74, true);
                }

                // Single games and multi games report the finish with different requests, and each
                // Reward path sends exactly one of them.
                if (Singleton<ResultData>.Instance.IsSingleGame())
                    Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_FINISH();
                else
                    Singleton<CNetwork>.Instance.GAME_REQ_MULTI_GAME_FINISH();

                CStatData.Instance.m_bReserveRewardStatPopup = false;
            }
            else
            {
                Singleton<LogManager>.Instance.LogUnity("Reward");
                if (mResultReward != null)
                {
                    mResultReward.AddToArchive();
                    mResultReward.Destroy(false);
                }

                // Without a stat box, the title switches to the last page's text, the subtitle is
                // hidden, and the unlock page follows straight away.
                mResultTop.SetTitleStr(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_202"));
                mResultTop.SetSubTitleShow(false);

                // 라운드 리워드 푸시 준비(스케쥴 매니저)
                Singleton<ScheduleMgr>.Instance.ReleaseRoundRewardPush();

                if (Singleton<ResultData>.Instance.IsSingleGame())
                    Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_FINISH();
                else
                    Singleton<CNetwork>.Instance.GAME_REQ_MULTI_GAME_FINISH();

                Singleton<CNetwork>.Instance.GAME_REQ_CORVER_COUPON_CNT();
                Make3Page();
            }
        }
        // LevelUpNext
        else if (args.Equals("LevelUpNext"))
        {
            // Takes the same steps as the Reward path without a stat box, but sends no finish
            // request and tears down no reward page.
            mResultTop.SetTitleStr(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_202"));
            mResultTop.SetSubTitleShow(false);
            // 라운드 리워드 푸시 준비(스케쥴 매니저)
            Singleton<ScheduleMgr>.Instance.ReleaseRoundRewardPush();
            Singleton<CNetwork>.Instance.GAME_REQ_CORVER_COUPON_CNT();
            Make3Page();
        }
        // UnLock
        else if (args.Equals("UnLock"))
        {
            // On leaving, the last-week ranking is copied first. Then every canvas control is
            // released and the tournament exit flag is set before the main menu scene loads.
            Singleton<LogManager>.Instance.LogUnity("UnLock");
            UpdateLastWeekRanking();
            GuiManager.Instance.Canvas.ReleaseAll();
            LobbyActionMgr.Instance.mTournamentExit = true;
            // A room round ends its room and waiting room here, as its game type ends them.
            GameTypeBase gameType = Singleton<RoomManager>.Instance.CurGameType;
            // Only multi-player game types get OnRoomLeave followed by OnEndGame; other game types
            // skip both.
            if (gameType is GameTypeMultiBase)
            {
                gameType.OnRoomLeave();
                gameType.OnEndGame();
            }
            CSceneMgr.Instance.LoadScene("SceneMainMenu", "");
            SceneMainMenu.ReserveEvent = 0;
        }
        else
        {
            Singleton<LogManager>.Instance.LogUnity(args);
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // While the current tournament is DEV_70 or DEV_72, MakeTutorial_Start for the result
        // tutorial is called on every update, not just once.
        if (Singleton<RoomManager>.Instance.CurTournament != null)
        {
            if (Singleton<RoomManager>.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.DEV_70 ||
                Singleton<RoomManager>.Instance.CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.DEV_72)
            {
                Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_RESULT1, true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
            }
        }
    }

    public bool IsUnlockOpened()
    {
        // False until Make3Page has created the unlock page; after that, it returns whatever the
        // page reports.
        return mResultUnLock != null && mResultUnLock.IsOpened();
    }

    public void UpdateLastWeekRanking()
    {
        // Does nothing outside the last-week ranking window at the current time, or when either
        // rank record is missing. Otherwise it copies the recent rank into the friend manager's
        // own rank info and sets LastWeekRankingTimePassesInGame.
        if (Singleton<FriendRankingManager>.Instance.IsEnableLastWeekRankingWindow(Singleton<TimeManager>.Instance.GetCurrentTime()))
        {
            RANK_INFO rankInfo = Singleton<FriendRankingManager>.Instance.RecentMyRankData;

            if (Singleton<FriendManager>.Instance.m_kMyRankInfo != null && rankInfo != null)
            {
                Singleton<FriendManager>.Instance.m_kMyRankInfo.SetRankInfo(rankInfo);

                Singleton<FriendRankingManager>.Instance.LastWeekRankingTimePassesInGame = true;
            }
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        // Clears the static pointer after base teardown.
        Instance = null;
    }
}
