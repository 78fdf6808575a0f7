/*
 * Handles the game-server messages that CNetwork sends and receives for single games, boasts,
 * invites, multi-game continues and friends. Each GAME_REQ_ method fills a packet struct, gives it
 * OnError and hands it to m_CClient through MakeByteStream. Each OnGameAns or OnGameNot handler
 * parses packet.data into the matching struct and pushes the result into singleton managers. A
 * single game runs from the start request, through the result submission, to the finish or give-up
 * request. Some of these steps leave state for a later one: the quest list set at start, the
 * in-game world career ID, the continue count in SaveManager and
 * RoomManager.m_bSingleGameResuleSend.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Interface;
using NetMessage;
using gs;
using static ConstEHeader;

public partial class CNetwork : Singleton<CNetwork>
{
    //=====================================================================
	// 친구의 FASHION 정보 요청
    public void GAME_REQ_FRIEND_FASHION_INFO(long uniqueid)
	{
	    sGAME_REQ_FRIEND_FASHION_INFO req = new sGAME_REQ_FRIEND_FASHION_INFO(OnError);

        // Only the uid is logged; the request itself carries nothing but friendUId.
        Singleton<LogManager>.Instance.Log("GAME_REQ_FRIEND_FASHION_INFO : " + uniqueid);

        req.friendUId = uniqueid;
        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// Parses the fashion answer and always stores it in FriendManager. The winner ceremony plays
    /// with that data only while the engine is in game state, so an answer that arrives in the
    /// lobby just updates the stored fashion.
    /// </summary>
    void OnGameAnsFriendFashionInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_FASHION_INFO ans = new sGAME_ANS_FRIEND_FASHION_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        // The log line reads baseBody[0], so this line expects the parsed array to hold at least
        // one entry.
        Singleton<LogManager>.Instance.Log("OnGameAnsFriendFashionInfo : " + ans.friendUId + ", " + ans.charType + ", " + ans.baseBody[0] + ", " + ans.fashionSetId);

        Singleton<FriendManager>.Instance.SetFashionInfo(ans);

        if (CEngine.Instance.IsInGameState())
        {
            // The whole answer is passed, not just the stored fashion, so the ceremony sees the
            // same charType, baseBody and fashionSetId that were logged above.
            CPlayerManager.PlayCeremonyWinner(ans);
        }
    }

    //=====================================================================
	// 싱글게임 이어서 하기
    public void GAME_REQ_CONTINUE_SINGLE_GAME(sbyte[] sbGameKey)
    {
        sGAME_REQ_CONTINUE_SINGLE_GAME req = new sGAME_REQ_CONTINUE_SINGLE_GAME(OnError);

        SetBlockReservation(22283, true);   // 싱글게임 이어하기 요청시에 예외로 블럭으로 처리하도록 한다.

        // The key is sent exactly as the caller gives it; this method neither checks nor stores
        // it.
        req.singleGameKey = sbGameKey;
        req.MakeByteStream(m_CClient);

        // 이어하기 횟수 증가
        Singleton<SaveManager>.Instance.IncContinueCount();
        // The count goes up and is saved as soon as the request is sent, whatever the server
        // answers. OnGameAnsSingleGameStart sets it back to 0 and saves it again when a start
        // succeeds.
        Singleton<SaveManager>.Instance.SaveContinueCount();
    }

	//=====================================================================
	// 싱글게임 정보 요청
    public void GAME_REQ_CONTINUE_SINGLE_RESULT()
    {
        // This request has no fields to fill; it is built and serialized as is.
        sGAME_REQ_CONTINUE_SINGLE_RESULT req = new sGAME_REQ_CONTINUE_SINGLE_RESULT(OnError);
        req.MakeByteStream(m_CClient);
    }

	//=====================================================================
	// 싱글게임 시작
	public void GAME_REQ_SINGLE_GAME_START(int iTournament, int iRound)
	{
        // 참가비 체크
        int iNeedFee = Singleton<RoomManager>.Instance.GetNeedFeeClient(LobbyActionMgr.Instance.SelectTournament);
        // Any nonzero fee stops the start and opens the matching shop instead. A world career
        // stage with a fee other than GP, star or heart also stops here without opening a
        // shop.
        if (iNeedFee != 0)
        {
            // RoomManager is reset before any shop opens, so a start that was refused for its fee
            // leaves no room state behind.
            Singleton<RoomManager>.Instance.Reset();

            if (LobbyActionMgr.Instance.SelectTournament.IsWorldCareer())
            {
                if (Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.FEE_GP)
                {
                    // The world career stage's own fee type picks the shop tab: GP opens
                    // CATEGORY_GP, star opens CATEGORY_SP and heart opens CATEGORY_DRINK, each
                    // asked to cover iNeedFee.
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, iNeedFee, false);
                    return;
                }
                if (Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.FEE_STAR)
                {
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, iNeedFee, false);
                    return;
                }
                if (Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_FeeType == eFEE_TYPE.FEE_HEART)
                {
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, iNeedFee, false);
                    return;
                }
            }
            else
            {
                // Tournaments outside world career always open the drink tab for the missing fee.
                Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, iNeedFee, false);
                return;
            }
            return;
        }


        // The block is only reserved once the fee check has passed, so an early return into a shop
        // leaves no reservation pending.
        SetBlockReservation(22278, true);

		sGAME_REQ_SINGLE_GAME_START req = new sGAME_REQ_SINGLE_GAME_START(OnError);

        req.Tournament_Index = iTournament;
        // The round goes out one-based: an iRound of 0 is sent as 1. OnGameAnsSingleGameStart
        // subtracts one again when the answer comes back.
        req.RoundIdx = (byte)(iRound + 1);


        // The tournament is looked up by the iTournament argument. The fee check above read
        // LobbyActionMgr.SelectTournament instead, so both are expected to name the same
        // tournament.
        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(iTournament);
        if (tournament.IsWorldCareer())
        {
            // The career ID chosen now is copied into the in-game field and the in-game stage data
            // is cleared. Later changes to the current career ID therefore do not change which
            // career this game counts for.
            Singleton<WorldCareerManager>.Instance.m_nInGameCurrentWorldCareerID = Singleton<WorldCareerManager>.Instance.m_nCurrentWorldCareerID;
            Singleton<WorldCareerManager>.Instance.InGameCurrentStageDataClear();

            // For world career the stage info index goes out as questId; every other tournament
            // sends 0.
            req.questId = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_nStageInfoIndex;
        }
        else
        {
            req.questId = 0;
        }
        req.MakeByteStream(m_CClient);

        // The quest list for this tournament and round is set right after the send and before the
        // answer arrives. OnGameAnsSingleGameStart reads it back through GetCurQuestList to decide
        // on an intro movie.
        Singleton<QuestManager>.Instance.SetCurQuestList(iTournament, iRound, false);
	}

    /// <summary>
    /// Handles the answer to GAME_REQ_SINGLE_GAME_START. It checks the error code, converts the
    /// round back to zero-based, records the game key, may pick a movie from the quest list, resets
    /// the continue count, and then starts the single game in RoomManager.
    /// </summary>
    public void OnGameAnsSingleGameStart(object o, CPacketWrapper packet)
    {
        sGAME_ANS_SINGLE_GAME_START ans = new sGAME_ANS_SINGLE_GAME_START(OnError);
        ans.ParseByteStream(ref packet.data);

        // Error 306 does not show a message; it hands over to RoomManager.TryContinueSingle. Error
        // 316 shows a fixed localized text, and any other nonzero code shows the generic packet
        // error box.
        if (ans.err == 306)
        {
            Singleton<RoomManager>.Instance.TryContinueSingle();
            return;
        }
        else if (ans.err == 316)
        {
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_245", false), EHTYPE.EH_NULL, false);
            return;
        }
        else if (ans.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
            return;
        }

        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(ans.singleGameInfo.tournamentId);

        // An unknown tournament ends the handler silently, before any room or save state has
        // changed.
        if (tournament == null) return;

        // This undoes the +1 added in the request. A value that is still 4 or more after the
        // decrement falls back to round 0: a sent 2 becomes 1, while a 5 becomes 4 and then 0.
        --ans.singleGameInfo.roundIdx;
        if (ans.singleGameInfo.roundIdx >= 4)
        {
            ans.singleGameInfo.roundIdx = 0;
        }

        Singleton<RoomManager>.Instance.GameKey = ans.singleGameInfo.singleGameKey;
        // PlayMovie is cleared on every start, so a movie picked for an earlier game never carries
        // over. It is set again only by the quest check below.
        Singleton<RoomManager>.Instance.PlayMovie = null;

        // 레벨 테스트 클리어로 라운드 시작시 무비 시청여부 체크
        List<QuestData> questlist = Singleton<QuestManager>.Instance.GetCurQuestList();
        eCHAR_GRADE goalLebel = eCHAR_GRADE.NONE;

        if (questlist != null)
        {
            // Only the first quest whose reward type is a grade decides. The break after the
            // switch leaves the loop even when that grade is neither junior nor amateur, and in
            // that case no movie is set.
            foreach (QuestData data in questlist)
            {
                if (data._rewardType == eREWARD_TYPE.REWARD_GRADE)
                {
                    switch ((eCHAR_GRADE)data._rewardCount)
                    {
                        case eCHAR_GRADE.JUNIOR:     // (주니어 레벨에 도달하세요)
                            Singleton<RoomManager>.Instance.PlayMovie = "movie01_junior.mp4";
                            break;
                        case eCHAR_GRADE.AMATEUR:    // (아마추어 레벨에 도달하세요)
                            Singleton<RoomManager>.Instance.PlayMovie = "movie02_amateur.mp4";
                            break;
                    }

                    break;
                }
            }
        }

        // 이어하기 횟수 초기화
        Singleton<SaveManager>.Instance.TournamentContinueCount = 0;
        // A successful start resets the continue count and saves it, so the counting done in
        // GAME_REQ_CONTINUE_SINGLE_GAME begins again for each new game.
        Singleton<SaveManager>.Instance.SaveContinueCount();

        Singleton<RoomManager>.Instance.StartSingle(tournament, ans.singleGameInfo.roundIdx);
    }

	//=====================================================================
	// 싱글게임 스코어 전송
    public void GAME_REQ_SINGLE_GAME_RESULT(
        int iTour,
        byte byRound,
        sbyte[] singleGameKey,
        GameRecord kGameRecord,
        HoleRecord[] kHoleRecord)
    {
        // 결과를 보낼 때 연타로 보냈기 때문에 차단해 놓는다
        Singleton<RoomManager>.Instance.m_bSingleGameResuleSend = true;

        // Builds the result packet from three sources: the game record counters, the per-hole
        // records and the item-use history. The send-lock flag set just above stays true until
        // OnGameAnsSingleGameResult clears it.
        sGAME_REQ_SINGLE_GAME_RESULT req = new sGAME_REQ_SINGLE_GAME_RESULT(OnError);

        // The 1 set here is only a default. The hole loop below overwrites rank with each found
        // hole's holeResult, so it ends as the last found hole's value.
        req.rank = (byte)1; // 사용 안함

        // The shot-quality counters are copied one-to-one from GameRecord.
        req.powerShotCnt = kGameRecord.powerShotCnt;
        req.perfectShotCnt = kGameRecord.perfectShotCnt;
        req.niceShotCnt = kGameRecord.niceShotCnt;
        req.goodShotCnt = kGameRecord.goodShotCnt;
        req.obShotCnt = kGameRecord.obShotCnt;
        req.unplayableCnt = kGameRecord.unplayableCnt;

        req.fairwayCnt = kGameRecord.fairwayCnt;
        req.onGreenCnt = kGameRecord.onGreenCnt;
        // The approach and long-putting counters change names on the way: approach1Cnt goes to
        // approchCnt_1, longPutting12Cnt goes to longPuttingCnt_12, and so on.
        req.approchCnt_1 = kGameRecord.approach1Cnt;
        req.approchCnt_3 = kGameRecord.approach3Cnt;
        req.approchCnt_5 = kGameRecord.approach5Cnt;
        req.chipinCnt = kGameRecord.chipinCnt;
        req.longPuttingCnt_5 = kGameRecord.longPutting5Cnt;
        req.longPuttingCnt_12 = kGameRecord.longPutting12Cnt;

        req.passHoleCnt = kGameRecord.passholeCnt;

        req.perfectShotCnt_Double = kGameRecord.perfectShotDoubleCnt;
        req.niceShotCnt_Double = kGameRecord.niceShotDoubleCnt;
        req.goodShotCnt_Double = kGameRecord.goodShotDoubleCnt;

        // As with the start request, the round goes out one-based: a byRound of 2 is sent as 3.
        req.RoundIdx = (byte)(byRound + 1);
        req.singleGameKey = singleGameKey;
        req.Tournament_Index = iTour;

        // 홀별 사용한 아이템들
        req.expendRoundUseItem = Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.MakeHoleResult();

        // 게임에서 자신이 착용하고 있는 소모품 아이템 갯수
        InvenUseItem pEquipItem = Singleton<InvenManager>.Instance.GetEquipUse(eUSEITEM_TYPE.BALL);
        // With no ball equipped, restBall is 0. Otherwise it is the inventory count minus the
        // balls used in this single game, clamped at 0 before the ushort cast. For example, 10
        // owned and 3 used sends 7, while 10 owned and 12 used sends 0.
        if (pEquipItem == null)
        {
            req.restBall = 0;
        }
        else
        {
            int iRestCount = pEquipItem.m_Inven.itemCount - Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.GetUseItemReduceCountSingle(pEquipItem.m_iItemID);
            if (iRestCount <= 0)
                req.restBall = 0;
            else
                req.restBall = (ushort)iRestCount;
        }

        Tournament Tournament_ = Singleton<DivisionManager>.Instance.GetTournament(iTour);
        // The extra statistics are only filled for tournaments with m_bSaveRecord. The loop always
        // walks CConst.MAX_HOLE_COUNT entries, so kHoleRecord must be at least that long.
        if (Tournament_ != null && Tournament_.m_bSaveRecord)
        {
            int GIR = 0;
            int NearPin = 0;
            int PuttingGIR = 0;
            float NearPinDist = 0;
            for (int i = 0; i < CConst.MAX_HOLE_COUNT; i++)
            {
                GIR += kHoleRecord[i].m_bGreenOn ? 1 : 0;
                // NearPin counts the holes with a nonzero remaining distance on the green, and
                // NearPinDist sums those distances. Remaining distances of 0, 2.5 and 1.0 give
                // NearPin 2 and NearPinDist 3.5.
                NearPin += kHoleRecord[i].m_fOnGreenRemainDist == 0f ? 0 : 1;
                NearPinDist += kHoleRecord[i].m_fOnGreenRemainDist;
                // The putting count adds up the putts on every hole, not just the holes where the
                // green was hit.
                PuttingGIR += kHoleRecord[i].m_nPuttingCount;
            }

            req.GIR = GIR;
            req.nearPin = NearPin;
            req.nearPinDist = NearPinDist;
            req.puttingCount = PuttingGIR;
            req.maxDriveDist = kGameRecord.maxDistanceDriving;
            req.maxDistanceChipIn = kGameRecord.maxDistanceChipIn;
            req.maxDistancePutting = kGameRecord.maxDistancePutting;
        }

        if (Tournament_ != null)
        {
            // The loop stops at whichever is smaller, the tournament's hole count or the score
            // array length.
            for (int i = 0;
                (int)Tournament_.m_byHoleCount > i && req.score.Length > i;
                ++i)
            {
                // Hole numbers are offset by the start hole of this round. With
                // m_byStartHole[byRound] equal to 9, slot 0 reads hole 9.
                HoleResult hole = Singleton<GameHistoryManager>.Instance.GetHoleResult(i + (int)Tournament_.m_byStartHole[byRound]);
                if (hole != null)
                {
                    HoleResultData Data = hole.FindDataByloginID(Singleton<RoomManager>.Instance.MyPlayer.LoginID);

                    // A hole with no row for this player is skipped, leaving its score, holeInOne
                    // and the rank default as they were.
                    if (Data == null) { continue; }

                    if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
                    {
                        // Under the long-putting and near-pin rules, the best scores are backed up
                        // before reading, and this happens again on each hole.
                        // OnGameAnsSingleGameResult loads them back for those tournaments.
                        Singleton<SpecialGameRule>.Instance.BackUpBestScoreData();
                        SpecialGameRuleHoleScores hallResult = Singleton<SpecialGameRule>.Instance.GetHallResult(Singleton<RoomManager>.Instance.MyPlayer.LoginID);
                        if (hallResult != null)
                        {
                            if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
                            {
                                // Long putting sends the hole's time record as its score, and near
                                // pin sends the remaining-distance record. If no special-rule
                                // result exists for this player, the score slot stays unset.
                                req.score[i] =
                                    hallResult.GetHoleResultTimeRecord(i + (int)Tournament_.m_byStartHole[byRound]);
                            }
                            else if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
                            {
                                req.score[i] =
                                    hallResult.GetHoleResultRemainDistRecord(i + (int)Tournament_.m_byStartHole[byRound]);
                            }
                        }
                    }
                    else
                    {
                        // Every other rule sends the plain score taken from the player's hole row.
                        req.score[i] = Data.score;
                    }

                    // A hole counts as a hole-in-one when its shot count is exactly 1.
                    req.holeInOne[i] = Data.shot == 1;
                    req.rank = Data.holeResult;
                }
            }
        }

        // The block is reserved only after the whole packet has been built, right before it goes
        // out.
        SetBlockReservation(22279, true);

        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// Handles the answer to GAME_REQ_SINGLE_GAME_RESULT. It restores item counts, builds the
    /// result, runs the world career and quest checks, erases the saved game and ends the engine
    /// game.
    /// </summary>
    public void OnGameAnsSingleGameResult(object o, CPacketWrapper packet)
    {
        // The send-lock flag is cleared before the error check, so a failed answer also lets the
        // result be sent again.
        Singleton<RoomManager>.Instance.m_bSingleGameResuleSend = false;

        sGAME_ANS_SINGLE_GAME_RESULT ans = new sGAME_ANS_SINGLE_GAME_RESULT(OnError);
        ans.ParseByteStream(ref packet.data);
        if (ans.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
            return;
        }

        // The answer's 12 item slots are walked. Slots with itemId 0 are skipped, and only an
        // inventoryIndex in the range [0, GetUseMaxInventoryCount()) updates a use count; any
        // other index is dropped.
        for (int i = 0; 12 > i; i++)
        {
            EXPENDROUNDUSEITEM Temp = ans.restUseItem[i];
            if (Temp.itemId != 0)
            {
                if (0 <= Temp.inventoryIndex && Singleton<InvenManager>.Instance.GetUseMaxInventoryCount() > Temp.inventoryIndex)
                {
                    Singleton<InvenManager>.Instance.SetUseCount(Temp.inventoryIndex, Temp.itemcount);
                }
            }
        }

        // ResultData is cleared before MakeGameResult and SetGameResult fill it again.
        Singleton<ResultData>.Instance.Init();

        Tournament Tournament_ = Singleton<DivisionManager>.Instance.GetTournament(ans.tournamentId);
        // Game mode, local history and game type are set from the tournament before
        // MakeGameResult, in this order.
        Singleton<GameHistoryManager>.Instance.SetGameMode(Tournament_.m_eGameMode);
        Singleton<GameHistoryManager>.Instance.LoadLocalGameHistory(true);//무조건 셋팅이 필요한 게임이 특별한 기능은 없으나 나중을 위해서 이렇게...
        Singleton<RoomManager>.Instance.SetGameType(Tournament_.m_eGameType);

        sGAME_NOT_GAME_RESULT result = Singleton<RoomManager>.Instance.MakeGameResult(ans, ans.exp, ans.gp, ans.chip);

        if (Tournament_.IsNearPinGame() || Tournament_.IsLongputtingGame())
        {
            // This pairs with BackUpBestScoreData in the result request and restores the best
            // scores for near-pin and long-putting tournaments.
            Singleton<SpecialGameRule>.Instance.LoadBestScoreData();
        }

        if (Tournament_.IsWorldCareer())
        {
            // The mission check runs on the built result before the in-game career ID is read back
            // from its saved key. A missing key reads as 0.
            Singleton<WorldCareerManager>.Instance.MissionClearChecker(result);

            Singleton<WorldCareerManager>.Instance.m_nInGameCurrentWorldCareerID = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_ClearData_WorldCareerID"), 0);

            Singleton<GameHistoryManager>.Instance.LoadWorldCareerRewardData();

            // 서버 결과 전송후 결과창으로 이동중에 경험치가 늘어난 star경험치 팝업이 보여지고 난후 결과창으로 이동하도록 딜레이를 준다
            Singleton<ScheduleMgr>.Instance.AddFunc(Singleton<WorldCareerManager>.Instance.SendToServerWorldCareerClearData, 1500, false, result.tournamentId);

            // World career results carry the tournament's game type; all other results pass 0.
            Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(result.tournamentId);
            Singleton<ResultData>.Instance.SetGameResult(result, tournament.m_eGameType);
        }
        else
        {
            Singleton<ResultData>.Instance.SetGameResult(result, 0);
        }

        // Quests are only advanced when the answer grants some exp, gp or chip. The quest list is
        // reset to round 0 of the result's tournament first.
        if (ans.exp != 0 || ans.gp != 0 || ans.chip != 0)
        {
            Singleton<QuestManager>.Instance.SetCurQuestList(result.tournamentId, 0, false);
            Singleton<QuestManager>.Instance.CheckProgressQuestGameResult(result);
        }

        // This reads kResultData, which SetGameResult filled just above, so the two calls must
        // keep this order.
        Singleton<ArchiveManager>.Instance.CheckProgressGameResult(Singleton<ResultData>.Instance.kResultData);

        LobbyActionMgr.Instance.mTournamentExit = true;
        // The saved game is erased and the engine game ended before bSingleGameEnd is set, so the
        // flag goes up last.
        Singleton<SaveManager>.Instance.EraseGame();

        CEngine.Instance.EndGame();

        Singleton<GameHistoryManager>.Instance.bSingleGameEnd = true;
    }

    // 포기하기 패킷 따로 보낼 경우 외엔 하지 X . //OnGameAnsSingleGameFinish() OnGameNotPlayerReconnect()
    public void GAME_REQ_SINGLE_GAME_GIVEUP()//포기할때
    {
        // Giving up reuses the finish packet with giveUpGame true. Only this path resets
        // MemoryEncryption.
        sGAME_REQ_SINGLE_GAME_FINISH req = new sGAME_REQ_SINGLE_GAME_FINISH(OnError);
        req.giveUpGame = true;
        MemoryEncryption.Instance.Reset();
        Singleton<NpcTalkManager>.Instance._bSetNpcTalkPos = true; // 로비 복귀시 쇼핑몰 캐릭터 표정, 대사가 원상복귀 될 수 있도록 true로 합니다.
        req.MakeByteStream(m_CClient);
    }
    /// <summary>
    /// eGameResult_Single_continuegame  일 경우 주인공 플레이가 종료  포기 할 경우.
    /// eGameResult_gameover  결과를 보냈을경우 나머지 플레이어가 플레이가 종료
    /// </summary>
    public void GAME_REQ_SINGLE_GAME_FINISH()
    {
        // A normal finish sends the same packet with giveUpGame false, and MemoryEncryption is
        // left alone.
        sGAME_REQ_SINGLE_GAME_FINISH req = new sGAME_REQ_SINGLE_GAME_FINISH(OnError);        
        req.giveUpGame = false;
        Singleton<NpcTalkManager>.Instance._bSetNpcTalkPos = true; // 로비 복귀시 쇼핑몰 캐릭터 표정, 대사가 원상복귀 될 수 있도록 true로 합니다.
        req.MakeByteStream(m_CClient);
    }

    public void OnGameAnsSingleGameFinish(object o, CPacketWrapper packet)
    {
        // The item-use history is cleared before parsing, so it is gone on every answer, error or
        // not.
        Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.ClearHistory();

        sGAME_ANS_SINGLE_GAME_FINISH ans = new sGAME_ANS_SINGLE_GAME_FINISH(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != 0)
        {
            // 인트로 모드일경우에 %1에 forCutTournament 인트로 코스에 대한 정보가 들어가므로 에러가 발생한다.
            // 그래서 인트로모드일 경우에는 이어하기 실패 메세지는 보지 않고 다음으로 넘어간다.
            if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode())
            {
                // 인트로 모드일때 에러 표시하지 않는다.
                return;
            }


            // Error 307 stays silent while an invite login is pending; every other error outside
            // intro mode shows the generic error box.
            if (ans.err == 307 && Singleton<LoginProcManager>.Instance.m_sInviteLogin != null)
            {
                return; // 인비테이션 후 로그인 실행시에 더이상 현재 게임이 없는데 게임 진행 확인 후 에러가 떠서 수정
            }

            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
            return;
        }

        // An answer for a given-up game erases the saved game and calls RoomManager.Continue. It
        // also resets the career quest clear of each round-0 quest of the tournament, then skips
        // all the result handling below.
        if (ans.giveUpGame)
        {
            Singleton<SaveManager>.Instance.EraseGame();
            Singleton<RoomManager>.Instance.Continue();
            Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(ans.Tournament_Index);
            if (tournament != null)
            {
                List<QuestData> questList = Singleton<QuestManager>.Instance.GetQuestList((int)ans.Tournament_Index, (byte)0);
                for (int i = 0; i < questList.Count; i++)
                {
                    Singleton<QuestManager>.Instance.ResetCareerQuestClear(questList[i].mIndex);
                }
            }
            return;
        }


        Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(ans.Tournament_Index);

        // The player's level, exp, money, coin, star and drink count come straight from the
        // answer; the drink count is cast to ushort.
        Singleton<RoomManager>.Instance.MyPlayer.SetGameResult(ans.level, ans.exp, ans.gMoney, ans.coin, ans.star, (ushort)ans.drinkinfo.drinkCount);
        // 드링크 재충전 시간 셋팅
        Singleton<DrinkManager>.Instance.SetAddedTime(ans.drinkinfo.lastRecvTime);

        // 친구 랭킹 전용 정보 셋팅
        int courseIndex = Singleton<ResultViewData>.Instance.CourseIndex;
        // Course, tee and hole count come from ResultViewData and feed both the friend ranking and
        // the coupon checks below.
        int tee = Singleton<ResultViewData>.Instance.mTour.m_byTee;
        int holeCount = Singleton<ResultViewData>.Instance.HoleCount;
        FriendRankData friendrankdata = Singleton<FriendManager>.Instance.m_kMyRankInfo;
        if(friendrankdata != null)
        {
            int CompareScore = 0;
            int ComparePoint = 0;
            bool bLoad = false;
            // The course weights come back through the out parameters and then get the round's
            // total score and play point added.
            Singleton<FriendRankingManager>.Instance.GetCourseWeightValue(courseIndex, tee, holeCount, out CompareScore, out ComparePoint);
            CompareScore += Singleton<ResultViewData>.Instance.TotalScore;
            ComparePoint += (int)Singleton<ResultViewData>.Instance.PlayPoint;

            if(tour.m_eGameType != gs.Tournament.GAME_TYPE.PUTTING_GAME && tour.m_eGameType != gs.Tournament.GAME_TYPE.CHIP_IN_GAME)
            {
                // A lower weighted score beats the stored rank entry, and an equal score wins only
                // with a higher point. Against a stored score of 72 with point 100: 70 updates it,
                // 72 with point 120 updates it, and 72 with point 90 does not. Putting and chip-in
                // games never update it.
                if(CompareScore < friendrankdata.score)
                {
                    bLoad = true;
                }
                else if(CompareScore == friendrankdata.score && ComparePoint > friendrankdata.point)
                {
                    bLoad = true;
                }
            }

            if(bLoad)
            {
                // Course index and tee are narrowed to byte when they are stored.
                friendrankdata.courseIndex = (byte)courseIndex;
                friendrankdata.teePos = (byte)tee;
                friendrankdata.score = CompareScore;
                friendrankdata.point = ComparePoint;
            }
        }

        Singleton<RecordDataManager>.Instance.SettingRecordData(courseIndex);//최근 기록 갱신 (개인)
        Singleton<ResultData>.Instance.Init();

        // CheckCondition runs first. A coupon is then taken, and event info requested, only when
        // CheckCoupon passes; otherwise only the log line is written.
        if (Singleton<CouponManager>.Instance != null)
        {
            if (tour != null)
            {
                Singleton<CouponManager>.Instance.CheckCondition(holeCount, Singleton<GameModeInfoManager>.Instance.GetGameMode(tour.m_eGameType, tour.m_eGameMode));
            }
        }

        if (Singleton<CouponManager>.Instance != null && tour != null)
        {
            if (Singleton<CouponManager>.Instance.CheckCoupon(holeCount, Singleton<GameModeInfoManager>.Instance.GetGameMode(tour.m_eGameType, tour.m_eGameMode)))
            {
                Singleton<CouponManager>.Instance.TakeCoupon(Singleton<CouponManager>.Instance.GetCoupon);
                GAME_REQ_COUPON_EVENT_INFO();
            }
            else
            {
                Singleton<LogManager>.Instance.Log("devuser: Coupon Cheat");
            }
        }

        // Marks the tour as finished before the notification boast request is sent.
        Singleton<TourManager>.Instance.ActSelectGameMode = TOUR_PLAY_STATE.PLAY_STATE_GAMEFINISH;

        // 게임 노티피케이션 보드 리퀘스트
        GAME_REQ_BOAST(eBOAST_TYPE.eGAME_NOTIFICATION);
    }

    /// <summary>
    /// Guest logins never send boasts. The count comes from DrinkManager's pending list, except
    /// invites, which always send a count of 1.
    /// </summary>
    public void GAME_REQ_BOAST(eBOAST_TYPE type)
    {
        if (Singleton<LoginData>.Instance.IsGuestLogin()) { return; }

        int BoastCount = Singleton<DrinkManager>.Instance.GetBoastRequestList(type);
        if (type == eBOAST_TYPE.eGAME_INVITE)
            BoastCount = 1;
        Singleton<LogManager>.Instance.LogUnity("Request Boast : " + type + ", " + BoastCount);
        // The block is released before the send and before the zero-count branch, so every
        // non-guest call ends up with no block reserved.
        SetBlockReservation(false);
        if (BoastCount > 0)
        {
            sGAME_REQ_BOAST req = new sGAME_REQ_BOAST(OnError);
            req.boastType = (byte)type;
            req.boastCount = BoastCount;
            req.MakeByteStream(m_CClient);
        }
        else
        {
            // With nothing pending, a notification request moves straight on to a REST request. A
            // REST request with a count of 0 sends nothing and stops, because only the
            // notification type repeats.
            if (type == eBOAST_TYPE.eGAME_NOTIFICATION)
                GAME_REQ_BOAST(eBOAST_TYPE.eGAME_REST);
        }
    }

    /// <summary>
    /// The pending entry for the answered type is removed. An answer of type 1 then asks for REST
    /// as well, so one notification answer can lead to a second request.
    /// </summary>
    public void OnGameAnsBoast(object o, CPacketWrapper packet)
    {
        sGAME_ANS_BOAST ans = new sGAME_ANS_BOAST(OnError);
        ans.ParseByteStream(ref packet.data);

        Singleton<LogManager>.Instance.LogUnity("Receive Boast : " + ans.boastType + ", " + ans.boastCount);

        Singleton<DrinkManager>.Instance.RemoveBoastRequestList((eBOAST_TYPE)ans.boastType);
        if (ans.boastType == 1)
            GAME_REQ_BOAST(eBOAST_TYPE.eGAME_REST);
    }

    public void GAME_REQ_HIVE_INVITE(long hubUID)
    {
        SetBlockReservation(false);
        sGAME_REQ_HIVE_INVITE req = new sGAME_REQ_HIVE_INVITE(OnError);
        req.hubUid = hubUID;
        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// On success the pending invite boast is removed and the friend's re-invite time is set. A
    /// popup names the friend, with the heart reward shown when recvHeartCount is nonzero. If the
    /// friend is not among the hub friends, only the uid is logged. The UI refreshes on every
    /// successful answer.
    /// </summary>
    public void OnGameAnsHiveInvite(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HIVE_INVITE ans = new sGAME_ANS_HIVE_INVITE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
            return;
        }
        Singleton<DrinkManager>.Instance.RemoveBoastRequestList(eBOAST_TYPE.eGAME_INVITE);
        FriendHubData hubdata = Singleton<FriendManager>.Instance.GetHUBFriend(ans.hubUid);
        Singleton<FriendManager>.Instance.SetHubFrinedReInviteTime(hubdata);
        if(hubdata != null)
        {
            if (ans.recvHeartCount != 0)
            {
                UIManager.Instance.OnItemYes(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2322", true), hubdata.strUserNick), eREWARD_TYPE.REWARD_DRINK, 0, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2337", false), ans.recvHeartCount), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2336", true), EHTYPE.EH_NULL);
            }
            else
            {
                UIManager.Instance.OnYes(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2323", true), hubdata.strUserNick), null, EHTYPE.EH_NULL, null, null, false, null, EHTYPE.EH_NULL);
            }
        }
        else
        {
            Singleton<LogManager>.Instance.Log("hubdata null, checked uid : " + ans.hubUid);
        }
        UIManager.Instance.OnReflesh();
    }

    public void GAME_REQ_FACEBOOK_INVITE(long facebookUID)
    {
        SetBlockReservation(false);
        sGAME_REQ_FACEBOOK_INVITE req = new sGAME_REQ_FACEBOOK_INVITE(OnError);
        req.facebookUid = facebookUID;
        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The Facebook invite answer only writes a log line, a warning on error and a plain one on
    /// success; nothing is shown to the player.
    /// </summary>
    public void OnGameAnsFacebookInvite(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FACEBOOK_INVITE ans = new sGAME_ANS_FACEBOOK_INVITE(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != 0)
        {
            Singleton<LogManager>.Instance.LogWarning("FacebookInvite Error : " + Make_PacketErrorMessage(ans, ans.err));
        }
        else
        {
            Singleton<LogManager>.Instance.Log("FacebookInvite Success");
        }
    }

    public void GAME_REQ_FACEBOOK_INVITE_REGIST(long facebookUID)
    {
        SetBlockReservation(false);
        sGAME_REQ_FACEBOOK_INVITE_REGIST req = new sGAME_REQ_FACEBOOK_INVITE_REGIST(OnError);
        req.facebookUid = facebookUID;
        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The invite-registration answer is handled the same way: it is only logged, with no change to
    /// state or UI.
    /// </summary>
    public void OnGameAnsFacebookInviteRegist(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FACEBOOK_INVITE_REGIST ans = new sGAME_ANS_FACEBOOK_INVITE_REGIST(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != 0)
        {
            Singleton<LogManager>.Instance.LogWarning("FacebookInviteRegist Error : " + Make_PacketErrorMessage(ans, ans.err));
        }
        else
        {
            Singleton<LogManager>.Instance.Log("FacebookInviteRegist Success");
        }
    }
    public void GAME_REQ_FRIENDS_INVITE_INFO()
    {
        sGAME_REQ_FRIENDS_INVITE_INFO req = new sGAME_REQ_FRIENDS_INVITE_INFO(OnError);
        req.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The invite counts go into CommunityMgr and the UI refreshes; on error only the message box
    /// is shown.
    /// </summary>
    public void OnGameAnsFriendsInviteInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDS_INVITE_INFO ans = new sGAME_ANS_FRIENDS_INVITE_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
        }
        else
        {
            Singleton<CommunityMgr>.Instance.BasicInviteCnt = ans.friendsInviteInfo.hiveInviteCnt;
            Singleton<CommunityMgr>.Instance.FBInviteCnt = ans.friendsInviteInfo.facebookInviteCnt;
            Singleton<LogManager>.Instance.LogUnity("BasicInviteCnt : " + Singleton<CommunityMgr>.Instance.BasicInviteCnt);
            Singleton<LogManager>.Instance.LogUnity("FBInviteCnt : " + Singleton<CommunityMgr>.Instance.FBInviteCnt);
            UIManager.Instance.OnReflesh();
        }
    }

    public void GAME_REQ_CONTINUE_MULTI_GAME()
    {
        Singleton<LogMgrEX>.Instance.AddLog("GAME_REQ_CONTINUE_MULTI_GAME", "GAME_REQ_CONTINUE_MULTI_GAME");
        // A network status update is sent before the continue request, and any open continue box
        // is blocked until the answer arrives.
        GAME_REQ_NETWORK_STATUS_UPDATE();

        if (UI_MessageBoxMultiContinue.Instance != null)
            UI_MessageBoxMultiContinue.Instance.Block = true;
        sGAME_REQ_CONTINUE_MULTI_GAME req = new sGAME_REQ_CONTINUE_MULTI_GAME(OnError);
        req.MakeByteStream(m_CClient);
    }

    public void OnGameAnsContinueMultiGame(object o, CPacketWrapper packet)
    {
        // The continue box is unblocked before the answer is checked, so it is released whatever
        // the error code.
        if (UI_MessageBoxMultiContinue.Instance != null)
            UI_MessageBoxMultiContinue.Instance.Block = false;

        sGAME_ANS_CONTINUE_MULTI_GAME ans = new sGAME_ANS_CONTINUE_MULTI_GAME(OnError);
        ans.ParseByteStream(ref packet.data);
        // Error 395 opens a continue box only if none is open yet. Any other error closes the open
        // box and shows a message whose handler type is EH_GOTO_COUNTRY_GOLF_CONSTELLATION. A zero
        // error does nothing here.
        if (ans.err == 395)
        {
            if (UI_MessageBoxMultiContinue.Instance == null)
                new UI_MessageBoxMultiContinue(Make_PacketErrorMessage(ans, ans.err), 1);
        }
        else if (ans.err != 0)
        {
            if (UI_MessageBoxMultiContinue.Instance != null)
                UI_MessageBoxMultiContinue.Instance.Destroy(false);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_GOTO_COUNTRY_GOLF_CONSTELLATION);
            return;
        }
    }

    public void GAME_REQ_CONTINUE_MULTI_RESULT()
    {
        sGAME_REQ_CONTINUE_MULTI_RESULT req = new sGAME_REQ_CONTINUE_MULTI_RESULT(OnError);
        req.MakeByteStream(m_CClient);
    }

    public void OnGameAnsContinueMultiResult(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CONTINUE_MULTI_RESULT ans = new sGAME_ANS_CONTINUE_MULTI_RESULT(OnError);
        ans.ParseByteStream(ref packet.data);
        // Only errors are acted on here: a nonzero code shows the generic error box, and success
        // changes nothing.
        if (ans.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), EHTYPE.EH_NULL);
            return;
        }
    }

    #region 친구 목록
    /// <summary>
    /// Friend rows of the answer: each friend with the friend's best round of the week.
    /// </summary>
    private FriendData MakeFriendData(long uId, char[] loginId, byte level, byte grade, int iconId)
    {
        FriendData data = new FriendData();
        data.uid = uId;
        // The nickname is built from the char array, and the country is looked up by uid rather
        // than taken from the packet.
        data.strUserNick = CUtilPlugin.Instance.MakeString(loginId);
        data.strNatinalCode = Singleton<HubProfileTexMgr>.Instance.GetCountry(uId);
        data.nUserLevel = level;
        // The grade byte is cast to the NetMessage.eCHAR_GRADE enum.
        data.eGrade = (NetMessage.eCHAR_GRADE)grade;
        data.m_nIconId = iconId;
        return data;
    }

    /// <summary>
    /// The friend list replaces the one held; the received requests and the recommendations only
    /// when the answer says they changed.
    /// </summary>
    void OnGameAnsFriendInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_INFO ans = new sGAME_ANS_FRIEND_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        // Success here means ack equal to 1, not a zero err; any other ack shows the error text
        // built from err.
        if (ans.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        FriendManager manager = Singleton<FriendManager>.Instance;
        manager.ClearLists(FriendManager.eFriendState.FRIEND);
        // Each loop stops at whichever is smaller, the sent count or the array length: a
        // friendCount of 30 with 25 entries reads 25.
        for (int i = 0; i < ans.friendCount && i < ans.friendInfos.Length; i++)
        {
            FRIEND_ADDITIONAL_INFO info = ans.friendInfos[i];
            FriendData data = MakeFriendData(info.uId, info.loginId, info.level, info.grade, info.iconId);
            data.nRecvCongratulate = info.recvCongratulate;
            data.rankInfo = new FriendRankData(info.rankInfo);
            // The rank entry built from the packet gets its uId set from the friend's own uId.
            data.rankInfo.uId = info.uId;
            manager.SetFriendList(FriendManager.eFriendState.FRIEND, data);
        }

        // The received and recommended lists are only cleared and rebuilt when their update flag
        // is nonzero, while the friend list is always rebuilt.
        if (ans.friendRequestUpdate != 0)
        {
            manager.ClearLists(FriendManager.eFriendState.RECV);
            for (int i = 0; i < ans.friendRequestCount && i < ans.friendRequestInfos.Length; i++)
            {
                FRIEND_INFO info = ans.friendRequestInfos[i];
                manager.SetFriendList(FriendManager.eFriendState.RECV, MakeFriendData(info.uId, info.loginId, info.level, info.grade, info.iconId));
            }
        }

        if (ans.friendRecommendUpdate != 0)
        {
            manager.ClearLists(FriendManager.eFriendState.RECOMMEND);
            for (int i = 0; i < ans.friendRecommendCount && i < ans.friendRecommendInfos.Length; i++)
            {
                FRIEND_INFO info = ans.friendRecommendInfos[i];
                manager.SetFriendList(FriendManager.eFriendState.RECOMMEND, MakeFriendData(info.uId, info.loginId, info.level, info.grade, info.iconId));
            }
        }

        manager.SetMyRank(ans.myRankInfo);
        manager.RefreshData();
        UIManager.Instance.OnReflesh();
        // the friends' ranks of the week, for the friends just listed
        GAME_REQ_FRIEND_RANK_INFO();
    }
    #endregion

    #region 친구 추가
    /// <summary>
    /// The player asked for becomes a friend (a request the other side sent is accepted so); the
    /// player leaves the received and recommended lists.
    /// </summary>
    void OnGameAnsFriendAdd(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_ADD ans = new sGAME_ANS_FRIEND_ADD(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        FriendManager manager = Singleton<FriendManager>.Instance;
        FRIEND_ADDITIONAL_INFO info = ans.friendInfo;
        FriendData data = MakeFriendData(info.uId, info.loginId, info.level, info.grade, info.iconId);
        data.nRecvCongratulate = info.recvCongratulate;
        data.rankInfo = new FriendRankData(info.rankInfo);
        data.rankInfo.uId = info.uId;

        // The new friend is removed from the received and recommended lists before being added, so
        // one uid does not stay in more than one of those lists.
        manager.RemoveData(info.uId, FriendManager.eFriendState.RECV);
        manager.RemoveData(info.uId, FriendManager.eFriendState.RECOMMEND);
        manager.SetFriendList(FriendManager.eFriendState.FRIEND, data);
        manager.RefreshData();
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region 친구 선물
    /// <summary>
    /// The day's gift went to the friend it was sent to; the friend list shows it sent (and keeps
    /// its place, FriendListSortChange).
    /// </summary>
    void OnGameAnsFriendsDailyGift(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDS_DAILY_GIFT ans = new sGAME_ANS_FRIENDS_DAILY_GIFT(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.ack != 1)
        {
            // On failure the pending gift target is cleared. On success it is kept and only
            // stamped with the current time, if one is set.
            Singleton<FriendManager>.Instance.mSendingGiftFriendData = null;
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        if (Singleton<FriendManager>.Instance.mSendingGiftFriendData != null)
            Singleton<FriendManager>.Instance.mSendingGiftFriendData.sendGiftDate = Singleton<TimeManager>.Instance.GetCurrentTime();
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region 친구 삭제
    /// <summary>
    /// The player leaves the list the request named (friendType is the friend state).
    /// </summary>
    void OnGameAnsFriendDel(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_DEL ans = new sGAME_ANS_FRIEND_DEL(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        // The answer's friendType is cast straight to FriendManager.eFriendState to pick the list
        // to remove from.
        Singleton<FriendManager>.Instance.RemoveData(ans.uId, (FriendManager.eFriendState)ans.friendType);
        Singleton<FriendManager>.Instance.RefreshData();
        Singleton<DeletedFriendMgr>.Instance.RefreshUI();
        UIManager.Instance.OnReflesh();
    }
    #endregion

    #region friends' ranks of the week
    /// <summary>
    /// The friends' ranks of the week go to the friends held, after the player's own entry (SetMyRank clears
    /// the list SetRank adds to); the lobby's ranking and the ranking screen's friends' board are built again.
    /// </summary>
    void OnGameAnsFriendRankInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_RANK_INFO ans = new sGAME_ANS_FRIEND_RANK_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        FriendManager manager = Singleton<FriendManager>.Instance;
        // The player's own stored rank is set again before the friends' ranks are applied.
        manager.SetMyRank(manager.m_kMyRankInfo);
        manager.SetRank(ans.friendRankInfos);
        Singleton<DeletedFriendMgr>.Instance.RefreshUI();
    }
    #endregion

    #region 친구 상세 정보
    public void GAME_REQ_FRIEND_DETAIL_INFO(long uid)
    {
        sGAME_REQ_FRIEND_DETAIL_INFO req = new sGAME_REQ_FRIEND_DETAIL_INFO(OnError);
        req.uId = uid;
        req.MakeByteStream(m_CClient);
    }

    void OnGameAnsFriendDetailInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIEND_DETAIL_INFO ans = new sGAME_ANS_FRIEND_DETAIL_INFO(OnError);
        ans.ParseByteStream(ref packet.data);

        if (ans.ack != 1)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(ans, ans.err), ConstEHeader.EHTYPE.EH_NULL);
            return;
        }

        // The details are stored in FriendManager only for a current friend, while
        // FriendsInfoManager receives them for any uid.
        if (Singleton<FriendManager>.Instance.IsMyFriend(ans.friendDetailInfo.uId))
        {
            Singleton<FriendManager>.Instance.SetFriendDetailInfo(ans.friendDetailInfo);
        }
        Singleton<FriendsInfoManager>.Instance.OnFriendDetailInfo(ans.friendDetailInfo);
    }
    #endregion

    #region 친구 요청 알림
    void OnGameNotFriendRequest(object o, CPacketWrapper packet)
    {
        sGAME_NOT_FRIEND_REQUEST not = new sGAME_NOT_FRIEND_REQUEST(OnError);
        not.ParseByteStream(ref packet.data);

        FRIEND_INFO info = not.friendRequestInfo;
        // A pushed friend request is added to the received list and NewRequest is raised; this
        // handler calls no UI refresh.
        Singleton<FriendManager>.Instance.SetFriendList(FriendManager.eFriendState.RECV, MakeFriendData(info.uId, info.loginId, info.level, info.grade, info.iconId));
        Singleton<FriendManager>.Instance.NewRequest = true;
        Singleton<FriendManager>.Instance.RefreshData();
    }
    #endregion
}
