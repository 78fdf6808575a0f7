public partial class CNetwork : Singleton<CNetwork>
{
/// <summary>
/// Handles the tour, world career and world rank packets on the client: each GAME_REQ method fills
/// a request packet and writes it with MakeByteStream on m_CClient, and each answer handler parses
/// packet.data, checks err and passes the result to a singleton manager or opens a UI. Several
/// requests leave state on a manager that the matching answer later reads.
/// GAME_REQ_TOUR_FIRST_REWARD sets TourManager.ActSelectGameMode, which this handler branches on
/// and then resets. The world career quest request stores the mission and tournament indexes that
/// its answer reuses. The world career requests reserve a block id, which their answers release
/// with SetBlockReservation(false). A world rank info answer goes on to request round info and,
/// when needed, the player's own previous-week info.
/// </summary>
public void OnGameAnsTourInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_TOUR_INFO Packet = new NetMessage.sGAME_ANS_TOUR_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);
    Singleton<LogManager>.Instance.LogUnity("Receive ANS Tour Info!");

    // On any error the handler shows a message box and returns, so ActSelectGameMode keeps
    // whatever value it had before this answer.
    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    if (Singleton<TourManager>.Instance.ActSelectGameMode == gs.TOUR_PLAY_STATE.PLAY_STATE_JUST_DATA_UPDATE) //First Reward 나왔을 때 갱신한 정보(round/firstReward) 갱신.
    {
        // This branch rebuilds the rounds and checks first rewards, like the common path below,
        // but it returns before the world rank request, the select-mode UI event and the result
        // UI.
        Singleton<TourManager>.Instance.MakeTourRound(Packet);
        CheckReward();
        Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_NONE;
        return;
    }
    else if (Singleton<TourManager>.Instance.ActSelectGameMode == gs.TOUR_PLAY_STATE.PLAY_STATE_MAINMODE
        && Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<WorldRankManager>.Instance.m_NextStartTime)
    {
        // In main mode, once the current time has passed WorldRankManager.m_NextStartTime, a world
        // rank info request is sent before the tour data is applied. Its answer is handled in
        // OnGameAnsWorldrankInfo, and this method then carries on with the common path below.
        Singleton<LogManager>.Instance.LogUnity("Send REQ WorldRank Info!");
        Singleton<WorldRankManager>.Instance.ActSelectGameMode = gs.WORLDRANK_PLAY_STATE.PLAY_STATE_MAINMODE;

        Singleton<CNetwork>.Instance.SetBlockReservation(22371, true);
        Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_INFO();
    }

    // Common path: the rounds are rebuilt from the packet and CheckReward may open the first-round
    // reward popup. In select mode the parent-form UI event is also raised.
    Singleton<TourManager>.Instance.MakeTourRound(Packet);
    CheckReward();
    if(Singleton<TourManager>.Instance.ActSelectGameMode == gs.TOUR_PLAY_STATE.PLAY_STATE_SELECTMODE)
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.P_UISetParentForm, string.Empty);
    // The mode is copied before it is reset to NONE, so the branches below can still tell which
    // flow has just finished.
    var finishedMode = Singleton<TourManager>.Instance.ActSelectGameMode;
    Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_NONE;

    if (finishedMode == gs.TOUR_PLAY_STATE.PLAY_STATE_GAMEFINISH)
    {
        TourRound aKRound = new TourRound();
        aKRound = Singleton<TourManager>.Instance.CheckLastRound();
        // Returning here leaves no stale mode behind, because the mode was already set to NONE
        // above.
        if (aKRound == null) return;
        TourRoundPlayer RankingMyPosition = Singleton<TourManager>.Instance.CheckRankingMyPosition(aKRound);

        // The ranking-up UI opens only when CheckRankingMyPosition returns a position for the last
        // round.
        if (RankingMyPosition != null)
            new UI_TourRankingUpBG(GuiManager.Instance.Canvas, aKRound.m_kMyPlayer, RankingMyPosition);
    }
    else if (finishedMode == gs.TOUR_PLAY_STATE.PLAY_STATE_MAINMODE)
    {
        Singleton<LogManager>.Instance.LogUnity("ANS Tour Info - mGameModePanel Show");
    }

    Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_NONE;
}

public void OnGameAnsTourMonthRanking(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_TOUR_MONTH_RANKING Packet = new NetMessage.sGAME_ANS_TOUR_MONTH_RANKING(OnError);
    Packet.ParseByteStream(ref packet.data);

    // Only an Ok answer reaches TourManager.MakeTourMonthRank; any other code shows the packet
    // error message instead.
    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    Singleton<TourManager>.Instance.MakeTourMonthRank(Packet);
}

/// <summary>
/// The request carries no fields. Its answer is handled by OnGameAnsTourResult.
/// </summary>
public void GAME_REQ_TOUR_RESULT()
{
    NetMessage.sGAME_REQ_TOUR_RESULT Packet = new NetMessage.sGAME_REQ_TOUR_RESULT(OnError);

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsTourResult(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_TOUR_RESULT Packet = new NetMessage.sGAME_ANS_TOUR_RESULT(OnError);
    Packet.ParseByteStream(ref packet.data);

    // NOT_ENDED is dropped silently, with no message box and no UI, unlike the other error codes.
    if (Packet.err == (int)NetMessage.ANS_ERR.NOT_ENDED)
    {
        return;
    }

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    // The parsed result is stored on TourManager before UI_TourResultBase is constructed.
    Singleton<TourManager>.Instance.m_kTourResult = Packet;
    new UI_TourResultBase(GuiManager.Instance.Canvas);
}

public void GAME_REQ_TOUR_TOURNEY_RESULT()
{
    NetMessage.sGAME_REQ_TOUR_TOURNEY_RESULT Packet = new NetMessage.sGAME_REQ_TOUR_TOURNEY_RESULT(OnError);
    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsTourTourneyResult(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_TOUR_TOURNEY_RESULT Packet = new NetMessage.sGAME_ANS_TOUR_TOURNEY_RESULT(OnError);
    Packet.ParseByteStream(ref packet.data);
    // This overload only parses the packet and then hands it to the typed overload, which does the
    // actual work.
    OnGameAnsTourTourneyResult(Packet);
}

public void OnGameAnsTourTourneyResult(NetMessage.sGAME_ANS_TOUR_TOURNEY_RESULT msg)
{
    // NOT_EXIST_RESULT does the same bookkeeping as the success path: it sets the last trial
    // result time, saves local data and clears RecvReward. It opens no UI and updates no archive
    // progress.
    if (msg.err == (int)NetMessage.ANS_ERR.NOT_EXIST_RESULT)
    {
        Singleton<TourManager>.Instance.SetLastTrialResultTime();
        Singleton<TourManager>.Instance.SaveLocalData();
        Singleton<TourManager>.Instance.RecvReward = false;
        return;
    }
    if (msg.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    Singleton<TourManager>.Instance.m_kTrialResult = msg;

    // When the current GUI is IDLE, OLDGUI is enabled before UI_TourTrialResultBase is created.
    if(UIManager.Instance.CurrentGUI == UIManager.eGUIType.IDLE)
    {
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
    }

    new UI_TourTrialResultBase(GuiManager.Instance.Canvas);

    // Exactly four roundRankInfo entries are read, so the array must hold at least four. Entries
    // whose round is 0 or less are skipped. For example, rounds {2,3,0,0} give two eTourPoint
    // checks, each with that entry's tourPoint.
    for (int i = 0; i < 4; ++i)
    {
        if (msg.roundRankInfo[i].round > 0)
            Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eTourPoint, msg.roundRankInfo[i].tourPoint);
    }
    // The ranking check uses the overall tourneyRank. The completion check runs once for each
    // successful result.
    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eRankingTour, msg.tourneyRank);

    Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eTourComplete);

    Singleton<TourManager>.Instance.RecvReward = false;
    Singleton<TourManager>.Instance.SetLastTrialResultTime();
    Singleton<TourManager>.Instance.SaveLocalData();
}

public void GAME_REQ_TOUR_FIRST_REWARD(int aRound)
{
    NetMessage.sGAME_REQ_TOUR_FIRST_REWARD Packet =
        new NetMessage.sGAME_REQ_TOUR_FIRST_REWARD(OnError);

    // The mode is set before sending, so the next run of OnGameAnsTourInfo takes its short
    // data-update branch.
    Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_JUST_DATA_UPDATE;
    Packet.round = aRound;
    Packet.MakeByteStream(m_CClient);
}

/// <summary>
/// Walks CurTour.m_lstRound in list order and looks only at rounds whose m_kRound is set and whose
/// own player has played. It stops at the first such round whose firstReward is 0.
/// </summary>
public void CheckReward()
{
    if (Singleton<TourManager>.Instance.CurTour == null)
        return;

    if(Singleton<TourManager>.Instance.CurTour.m_lstRound == null)
        return;

    bool Check = false;
    int i = 0;
    int cr = 0;
    int Index = 0;
    for (i = 0; i < Singleton<TourManager>.Instance.CurTour.m_lstRound.Count; ++i)
    {
        if (Singleton<TourManager>.Instance.CurTour.m_lstRound[i] != null
            && Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound != null && Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kMyPlayer.m_bPlay)
        {
            // Index counts only the played rounds passed over before the match, not the list
            // position. For example, in [played with reward 1, not played, played with reward 0
            // and round 3] the popup gets Index 1 and round 3.
            if (Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound.firstReward == 0)
            {
                cr = Singleton<TourManager>.Instance.CurTour.m_lstRound[i].m_kRound.round;
                Check = true;
                break;
            }
            ++Index;
        }
    }

    // When no played round has a firstReward of 0, no popup is shown.
    if(Check)
        new UI_TourFirstRound(GuiManager.Instance.Canvas, Index, cr);
}

public void GAME_REQ_WORLD_CAREER_INFO()
{
    // The saved level is read, falling back to CheckMaxLevelCondition() when nothing is saved, and
    // then raised to at least 1. A saved value of 0 or -2 becomes 1.
    Singleton<WorldCareerManager>.Instance.m_nCurrentLevel = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_Level"), Singleton<WorldCareerManager>.Instance.CheckMaxLevelCondition());

    if (Singleton<WorldCareerManager>.Instance.m_nCurrentLevel <= 0)
    {
        Singleton<WorldCareerManager>.Instance.m_nCurrentLevel = (int)1;
    }

    NetMessage.sGAME_REQ_WORLD_CAREER_INFO Packet = new NetMessage.sGAME_REQ_WORLD_CAREER_INFO(OnError);
    Packet.MakeByteStream(m_CClient);
    // The block reservation 22455 is released at the start of OnGameAnsWorldCareerInfo.
    SetBlockReservation(22455, true);
}

public void OnGameAnsWorldCareerInfo(object o, NetMessage.CPacketWrapper packet)
{
    // The reservation is released before parsing, so it is also released when the answer carries
    // an error.
    SetBlockReservation(false);

    NetMessage.sGAME_ANS_WORLD_CAREER_INFO Packet = new NetMessage.sGAME_ANS_WORLD_CAREER_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    Singleton<WorldCareerManager>.Instance.m_nCurrentWorldCareerID = Packet.worldCareerInfo.worldCareerId;
    Singleton<WorldCareerManager>.Instance.m_nFamePoint = Packet.worldCareerInfo.worldPoint;

    // The loop covers five positions of three stages each, so stageClearInfo needs at least five
    // rows of three and m_ArrayWorldCareerClearInfo needs at least five entries.
    for (int pos = 0; pos < 5; ++pos)
    {
        for (int i = 0; i < 3; ++i)
        {
            int clearvalue = Packet.worldCareerInfo.stageClearInfo[pos][i];
            Singleton<WorldCareerManager>.Instance.m_ArrayWorldCareerClearInfo[pos].SetStageClear(i, clearvalue);
        }

        // Grade info is looked up by the 1-based pos + 1. The same randValue picks the group for
        // every position, by taking it modulo the number of groups. For example, randValue 7 with
        // 3 groups picks index 1. An empty group array would make the modulo throw.
        WorldCareerGradeInfo gradeInfo = Singleton<WorldCareerManager>.Instance.GetWorldCareerGradeInfo(pos + 1);
        int mod = Packet.randValue % gradeInfo.m_ArrayStageGroup.Length;
        Singleton<WorldCareerManager>.Instance.m_nCurrentGroups[pos] = gradeInfo.m_ArrayStageGroup[mod];
    }

    // With randValue 7 this gives 3. For a non-negative randValue the result is always between 0
    // and 3.
    Singleton<WorldCareerManager>.Instance.m_nSelectedTournamentNumber = Packet.randValue % 4;

    // The UI refresh and the fame popup only happen in the career game state. In any other state
    // m_nBeforeFamePoint is not updated.
    if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.GAMESTATE_CAREER)
    {
        UI_Career WCBase = UIManager.Instance.GetUIBase<UI_Career>();
        WCBase.DoSetWorldCareer();

        Singleton<WorldCareerManager>.Instance.m_nBeforeFamePoint = Packet.beforeworldPoint;

        if (Singleton<WorldCareerManager>.Instance.m_nBeforeFamePoint > 0)
        {
            UIManager.Instance.Push<WorldCareerRewardPopup>("Career/Worldcareer_popup_reward", false, false);
        }
    }
}

public void GAME_REQ_WORLD_CAREER_COMPLETE_QUEST(int aMissionItorIndex, int aTournamentId)
{
    NetMessage.sGAME_REQ_WORLD_CAREER_COMPLETE_QUEST Packet =
        new NetMessage.sGAME_REQ_WORLD_CAREER_COMPLETE_QUEST(OnError);

    WorldCareerStageInfo aWorldCareerStageInfo = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo;
    // The mission index is recorded before the null check, so it changes even when no stage info
    // exists and nothing is sent.
    Singleton<WorldCareerManager>.Instance.m_nLastSendingMissionIndex = aMissionItorIndex;

    if (aWorldCareerStageInfo != null)
    {
        Packet.stageInfoIndex = aWorldCareerStageInfo.m_nStageInfoIndex;
        Packet.tournamentId = aTournamentId;
        // The tournament is remembered because the FAME_POINT_MAX answer continues from this
        // stored value rather than from the packet.
        Singleton<WorldCareerManager>.Instance.m_nLastSendingTournamentIndex = aTournamentId;
        Packet.worldCareerId = Singleton<WorldCareerManager>.Instance.m_nCurrentWorldCareerID;
        // aMissionItorIndex is a position in the stage's m_ArrayWorldMissionIndex, and the mission
        // index sent is the value stored at that position.
        Packet.missionIndex = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_ArrayWorldMissionIndex[aMissionItorIndex];
        Packet.MakeByteStream(m_CClient);
        SetBlockReservation(22457, true);
    }

}

public void OnGameAnsWorldCareerCompleteQuest(object o, NetMessage.CPacketWrapper packet)
{
    SetBlockReservation(false);

    NetMessage.sGAME_ANS_WORLD_CAREER_COMPLETE_QUEST Packet = new NetMessage.sGAME_ANS_WORLD_CAREER_COMPLETE_QUEST(OnError);
    Packet.ParseByteStream(ref packet.data);

    // FAME_POINT_MAX and MAX_TRY_COUNT are handled like Ok: the reward is reserved and progress
    // continues. Any other error clears the pending mission index to -1.
    if (Packet.err != (int)NetMessage.ANS_ERR.Ok && Packet.err != (int)NetMessage.ANS_ERR.WORLD_CAREER_FAME_POINT_MAX_ERR
        && Packet.err != (int)NetMessage.ANS_ERR.WORLD_CAREER_MAX_TRY_COUNT_ERR)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        Singleton<WorldCareerManager>.Instance.m_nLastSendingMissionIndex = -1;
        return;
    }

    // The mission at the index recorded by the request is marked with 1 and then saved.
    Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nReserveReward[Singleton<WorldCareerManager>.Instance.m_nLastSendingMissionIndex] = 1;
    Singleton<GameHistoryManager>.Instance.SaveWorldCareerRewardData();

    if (Packet.err == (int)NetMessage.ANS_ERR.WORLD_CAREER_FAME_POINT_MAX_ERR)
    {
        // When fame points are at their maximum, no reward popup opens. Checking moves on to the
        // next mission, so a last index of 0 continues from 1.
        Singleton<WorldCareerManager>.Instance.ClearCheckingAndSend(Singleton<WorldCareerManager>.Instance.m_nLastSendingTournamentIndex, Singleton<WorldCareerManager>.Instance.m_nCurrentWorldCareerID, Singleton<WorldCareerManager>.Instance.m_nLastSendingMissionIndex + 1);
    }
    else
    {
        // The popup gets the stage level minus one, so level 3 gives selectID 2. Continuation then
        // uses the tournament and career ids echoed back in the answer.
        int selectID = Singleton<WorldCareerManager>.Instance.GetWorldCareerStageInfoUsingInfoIndex(Packet.stageInfoIndex).m_nStageLevel - 1;
        WorldCareerMissionInfo aMissionRewardData = Singleton<WorldCareerManager>.Instance.GetWorldCareerMissionInfo(Packet.missionIndex);
        Singleton<WorldCareerManager>.Instance.OpenTheWorldCareerMissionRewardPopup(aMissionRewardData, selectID);

        Singleton<WorldCareerManager>.Instance.ClearCheckingAndSend(Packet.tournamentId, Packet.worldCareerId, Singleton<WorldCareerManager>.Instance.m_nLastSendingMissionIndex + 1);
    }
}

public void GAME_REQ_WORLDRANK_INFO()
{
    NetMessage.sGAME_REQ_WORLDRANK_INFO Packet = new NetMessage.sGAME_REQ_WORLDRANK_INFO(OnError);
    // This request sends CurrentTitle.m_iID as the type. The rank, room and round requests send
    // CurrentTitle.m_iWeek as the id instead.
    Packet.worldRankType = Singleton<WorldRankManager>.Instance.CurrentTitle.m_iID;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldrankInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_INFO Packet = new NetMessage.sGAME_ANS_WORLDRANK_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        // If the season is not open, the competition is built without packet data and round info
        // is still requested. The handler then returns before the previous-week check.
        if (Packet.err == (int)NetMessage.ANS_ERR.WORLDRANK_SEASON_NOT_OPENED)
        {
            Singleton<WorldRankManager>.Instance.MakeConpetition();
            GAME_REQ_WORLDRANK_ROUND_INFO();
            return;
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
            return;
        }
    }
    else
    {
        Singleton<WorldRankManager>.Instance.MakeConpetition(Packet);
        GAME_REQ_WORLDRANK_ROUND_INFO();
    }

    // Previous-week info is requested when no last-week player is cached, or when the cached uid
    // differs from the current player's uId.
    if (Singleton<WorldRankManager>.Instance.LastWeekMyPlayer == null
        || Singleton<WorldRankManager>.Instance.LastWeekMyPlayer.m_UID != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId)
    {
        GAME_REQ_WORLDRANK_BEFORE_MY_INTO();
    }
}

public void GAME_REQ_WORLDRANK_RANK_INFO(int startRank)
{
    // A startRank above 100 sends nothing, while 100 itself is still sent.
    if (100 < startRank)
        return;

    NetMessage.sGAME_REQ_WORLDRANK_RANK_INFO Packet =
        new NetMessage.sGAME_REQ_WORLDRANK_RANK_INFO(OnError);
    Packet.startRank = startRank;
    Packet.worldRankId = Singleton<WorldRankManager>.Instance.CurrentTitle.m_iWeek;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldRankRankInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_RANK_INFO Packet = new NetMessage.sGAME_ANS_WORLDRANK_RANK_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    // Outside the main rank view and outside the room and room-select states, the list is always
    // cleared and rebuilt, and the ladder is not refreshed.
    if (Singleton<MainRankActionMgr>.Instance.IsMainRank == false && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_ROOM && CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAMESTATE_ROOMSELECT)
    {
        Singleton<WorldRankManager>.Instance.PlayerListClear();
        Singleton<WorldRankManager>.Instance.MakePlayer(Packet);
    }
    else
    {
        // A first page (startRank 1) with m_bMore false rebuilds the list. If the current week is
        // shown, it raises the ladder UI event; otherwise it switches the ladder to the current
        // week and refreshes it.
        if (Packet.startRank == (int)1 && Singleton<WorldRankLadderActionManager>.Instance.m_bMore == false)
        {
            Singleton<WorldRankManager>.Instance.PlayerListClear();
            Singleton<WorldRankManager>.Instance.MakePlayer(Packet);

            if (Singleton<WorldRankLadderActionManager>.Instance.m_eRankWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_CURRENT)
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.P_UIEventRankChangeLadder, "aavvv");
            }
            else
            {
                Singleton<WorldRankLadderActionManager>.Instance.m_eRankWeek = WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_CURRENT;
                Singleton<WorldRankLadderActionManager>.Instance.Refresh();
            }
        }
        else
        {
            // Paging case: only startRank 1 clears the list. Any later page is appended to the
            // existing players before the ladder refreshes.
            if (Packet.startRank == (int)1)
                Singleton<WorldRankManager>.Instance.PlayerListClear();
            Singleton<WorldRankManager>.Instance.MakePlayer(Packet);
            Singleton<WorldRankLadderActionManager>.Instance.Refresh();
        }
    }
}

public void GAME_REQ_WORLDRANK_BEFORE_RANK_INFO(int startRank)
{
    if (100 < startRank)
        return;

    NetMessage.sGAME_REQ_WORLDRANK_BEFORE_RANK_INFO Packet =
        new NetMessage.sGAME_REQ_WORLDRANK_BEFORE_RANK_INFO(OnError);
    // Unlike the current-week request, no worldRankId is sent here.
    Packet.startRank = startRank;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldRankBeforeRankInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_BEFORE_RANK_INFO Packet = new NetMessage.sGAME_ANS_WORLDRANK_BEFORE_RANK_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    // A first page without m_bMore rebuilds the last-week list and switches the ladder to the last
    // week. Other pages follow the same clear-or-append rule as the current-week handler.
    if (Packet.startRank == (int)1 && Singleton<WorldRankLadderActionManager>.Instance.m_bMore == false)
    {
        Singleton<WorldRankManager>.Instance.LastWeekPlayerListClear();
        Singleton<WorldRankManager>.Instance.MakeLastWeekPlayer(Packet);

        Singleton<WorldRankLadderActionManager>.Instance.m_eRankWeek = WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_LAST;
        Singleton<WorldRankLadderActionManager>.Instance.Refresh();
    }
    else
    {
        if (Packet.startRank == (int)1)
            Singleton<WorldRankManager>.Instance.LastWeekPlayerListClear();
        Singleton<WorldRankManager>.Instance.MakeLastWeekPlayer(Packet);
        Singleton<WorldRankLadderActionManager>.Instance.Refresh();
    }
}

public void GAME_REQ_WORLDRANK_BEFORE_MY_INTO()
{
    NetMessage.sGAME_REQ_WORLDRANK_BEFORE_MY_INTO Packet =
        new NetMessage.sGAME_REQ_WORLDRANK_BEFORE_MY_INTO(OnError);

    Packet.MakeByteStream(m_CClient);
}

public void GAME_ANS_WORLDRANK_BEFORE_MY_INTO(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_BEFORE_MY_INTO Packet = new NetMessage.sGAME_ANS_WORLDRANK_BEFORE_MY_INTO(OnError);
    Packet.ParseByteStream(ref packet.data);

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    // Only an Ok answer stores beforeRank as the player's last-week info.
    Singleton<WorldRankManager>.Instance.SetLastWeekMyPlayerInfo(Packet.beforeRank);
}

public void GAME_REQ_WORLDRANK_ROOM_RANK_INFO()
{
    NetMessage.sGAME_REQ_WORLDRANK_ROOM_RANK_INFO Packet =
        new NetMessage.sGAME_REQ_WORLDRANK_ROOM_RANK_INFO(OnError);
    Packet.worldRankId = Singleton<WorldRankManager>.Instance.CurrentTitle.m_iWeek;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldRankRoomRankInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_ROOM_RANK_INFO Packet = new NetMessage.sGAME_ANS_WORLDRANK_ROOM_RANK_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    // No err check is made here, so the round players are always rebuilt and UI_WorldRankRoundRank
    // is always opened.
    Singleton<WorldRankManager>.Instance.MakeRoundPlayer(Packet);

    new UI_WorldRankRoundRank(GuiManager.Instance.Canvas);
}
public void GAME_REQ_WORLDRANK_ROUND_INFO()
{
    NetMessage.sGAME_REQ_WORLDRANK_ROUND_INFO Packet =
        new NetMessage.sGAME_REQ_WORLDRANK_ROUND_INFO(OnError);
    Packet.worldRankId = Singleton<WorldRankManager>.Instance.CurrentTitle.m_iWeek;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldRankRoundInfo(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_ROUND_INFO Packet = new NetMessage.sGAME_ANS_WORLDRANK_ROUND_INFO(OnError);
    Packet.ParseByteStream(ref packet.data);

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    // Only an Ok answer reaches CallWorldRankSection.
    Singleton<WorldRankManager>.Instance.CallWorldRankSection(Packet);
}

public void GAME_REQ_WORLDRANK_RESULT()
{
    NetMessage.sGAME_REQ_WORLDRANK_RESULT Packet = new NetMessage.sGAME_REQ_WORLDRANK_RESULT(OnError);
    Packet.worldRankType = Singleton<WorldRankManager>.Instance.CurrentTitle.m_iID;

    Packet.MakeByteStream(m_CClient);
}

public void OnGameAnsWorldRankResult(object o, NetMessage.CPacketWrapper packet)
{
    NetMessage.sGAME_ANS_WORLDRANK_RESULT Packet = new NetMessage.sGAME_ANS_WORLDRANK_RESULT(OnError);
    Packet.ParseByteStream(ref packet.data);

    // NOT_EXIST_RESULT still records the result date, saves reward data under the title id and
    // clears RecvReward. It reports eWorldTop as rankRange * 0.01f, so 250 becomes 2.5f.
    if (Packet.err == (int)NetMessage.ANS_ERR.NOT_EXIST_RESULT)
    {
        Singleton<WorldRankManager>.Instance.SetLastWorldRankResultDate();
        Singleton<WorldRankManager>.Instance.SaveLocalRewardData(Singleton<WorldRankManager>.Instance.CurrentTitle.m_strTitleID);
        Singleton<WorldRankManager>.Instance.RecvReward = false;

        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWorldTop, (Packet.rankRange*0.01f));
        return;
    }

    if (Packet.err != (int)NetMessage.ANS_ERR.Ok)
    {
        CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(Packet, Packet.err), ConstEHeader.EHTYPE.P_UISwitchForm);
        return;
    }

    // All of the steps below run only when SetTitleReward accepts the packet. When it does not, no
    // date is saved and RecvReward is left as it was.
    if (Singleton<WorldRankManager>.Instance.SetTitleReward(Packet))
    {
        Singleton<EffectSoundManager>.Instance.PlayOneShot("License", 1);

        // From the IDLE GUI the license view is created; from any other GUI UI_WorldRankResultPage
        // opens instead.
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.IDLE)
        {
            UIManager.Instance.CreateWCLicense();
        }
        else
        {
            new UI_WorldRankResultPage(GuiManager.Instance.Canvas);
        }

        Singleton<WorldRankManager>.Instance.SetLastWorldRankResultDate();
        Singleton<WorldRankManager>.Instance.SaveLocalRewardData(Singleton<WorldRankManager>.Instance.CurrentTitle.m_strTitleID);
        Singleton<WorldRankManager>.Instance.RecvReward = false;

        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWorldTop, (Packet.rankRange * 0.01f));
        // The participation check runs only on this successful path, not for NOT_EXIST_RESULT.
        Singleton<ArchiveManager>.Instance.CheckProgressByType(ArchiveStruct.eArchiveType.eWorldChamJoin);
    }
}
}
