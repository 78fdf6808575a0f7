/*
 * Sends guild war and Hall of Fame requests to the server and handles the answers: league round
 * results, past league rankings, the own guild's ranking, joining or leaving a guild war, the war
 * record history, own and opponent fight records, and Hall of Fame member lists, details, own data
 * and rewards. Request methods fill a packet and write it to m_CClient with MakeByteStream. Most
 * answer handlers parse the packet, branch on ack == 1, store the results in the GuildManager,
 * GuildWarMgr or HallOfFameManager singletons, and then rebuild or open the matching UI; on
 * failure they show an error message box. Some answers start the next request: the past-ranking
 * answer requests the own guild's row, and the own fight record answer requests the opponent's.
 * Hall of Fame list answers request hub profiles through a callback and schedule the main page to
 * reopen.
 */
using UnityEngine;
using System;
using Interface;
using NetMessage;
using System.Collections.Generic;
using System.Security.Cryptography;

public partial class CNetwork : Singleton<CNetwork>
{
    #region 길드전 리그 라운드 정보 받기
    /// <summary>
    /// Rebuilds GuildManager.m_ListGuildWarLeagueRoundResultData from the packet. There are three
    /// outcomes: ack 1 fills the list, the ERR_GUILD_NO_GUILDWAR_RESULT error replaces it with a
    /// single NOTHING entry, and any other error only shows a message box.
    /// </summary>
    public void OnGameAnsGuildWarLeagueRoundInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO kPacket = new sGAME_ANS_GUILD_WAR_LEAGUE_ROUND_INFO(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // The list is cleared before it is filled, so it holds only this answer's rounds;
            // without the clear, repeated answers would append duplicate rows.
            Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.Clear();

            // roundInfo is read up to listCount, not up to its own length, so the packet must
            // carry at least listCount entries.
            for (int i = 0; i < kPacket.listCount; i++)
            {
                GuildWarLeagueRoundResult RoundResultData = new GuildWarLeagueRoundResult();

                // Each emblem id is cast to int, mapped to an image name by GuildManager, and then
                // resolved to texture info by TaiManager.
                RoundResultData.m_LeftEmblem = TaiManager.Instance.GetTexInfo(Singleton<GuildManager>.Instance.GetEmblemImgName((int)kPacket.roundInfo[i].leftGuildEmblemId));
                RoundResultData.m_RightEmblem = TaiManager.Instance.GetTexInfo(Singleton<GuildManager>.Instance.GetEmblemImgName((int)kPacket.roundInfo[i].rightGuildEmblemId));

                RoundResultData.m_strLeftGuildName = CUtilPlugin.Instance.MakeString(kPacket.roundInfo[i].leftGuildName);
                RoundResultData.m_strRightGuildName = CUtilPlugin.Instance.MakeString(kPacket.roundInfo[i].rightGuildName);

                RoundResultData.m_nLeftMedal = kPacket.roundInfo[i].leftGuildGainStar;
                RoundResultData.m_nRightMedal = kPacket.roundInfo[i].rightGuildGainStar;

                // The round result is derived from the two star counts stored just above, so the
                // medal fields and the result always come from the same values.
                RoundResultData.m_eRoundResult = Singleton<GuildWarMgr>.Instance.GetGuildwarRoundResult(RoundResultData.m_nLeftMedal, RoundResultData.m_nRightMedal);

                Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.Add(RoundResultData);
            }

            MoveMyGuildLeagueRoundInfoFirstPos();


            // m_bCallFromLeagueInfoMathingRound selects the refresh path. When it is set, only an
            // open guild war UI is reset. Otherwise the answered round is remembered and the
            // history page is shown for that round.
            if (Singleton<GuildWarMgr>.Instance.m_bCallFromLeagueInfoMathingRound)
            {
                if (null != Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance)
                {
                    Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
                }
            }
            else
            {
                // This remembered round is what the no-result branch below passes to
                // RefleshLeagueHistory, so it must be set by an earlier successful answer.
                Singleton<GuildWarMgr>.Instance.m_nGuildWarInfoPageLastRequestRound = kPacket.guildWarRound;
                RefleshLeagueHistory(Singleton<GuildWarMgr>.Instance.m_nGuildWarInfoPageLastRequestRound);
            }

            // The just-data flag and the block reservation are cleared only on success. The error
            // branches leave both as they were.
            Singleton<GuildWarMgr>.Instance.m_bCallFromLeagueInfoJustDataRcv = false;
            SetBlockReservation(false);
        }
        else if (kPacket.err == (int)PROTOCOL.ERR_HUD_ID_LIST.ERR_GUILD_NO_GUILDWAR_RESULT)
        {
            // In the matching round with the guild war UI open, the handler returns without
            // touching the list. Otherwise the list gets the placeholder entry. In the matching
            // round, aJustReflesh is true, so the history page is redrawn only if it already
            // exists.
            if(Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_MATCHING_ROUND)
            {
                if (Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance != null)    { return; }

                NotThisTimeGuildWarRound();
                RefleshLeagueHistory(Singleton<GuildWarMgr>.Instance.m_nGuildWarInfoPageLastRequestRound, true);
            }
            else
            {
                NotThisTimeGuildWarRound();
                RefleshLeagueHistory(Singleton<GuildWarMgr>.Instance.m_nGuildWarInfoPageLastRequestRound);
            }
        }
        else
        {
            // The error text is built from the packet and its err code and shown in an OK box.
            // Stored data is not changed.
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }


    /// <summary>
    /// Replaces the round result list with exactly one entry whose result is NOTHING, so readers of
    /// the list see one marked entry instead of an empty list.
    /// </summary>
    public void NotThisTimeGuildWarRound()
    {
        Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.Clear();

        GuildWarLeagueRoundResult NoDataResult = new GuildWarLeagueRoundResult();
        NoDataResult.m_eRoundResult = eGUILD_WAR_LEAGUE_ROUND_RESULT.NOTHING;
        Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.Add(NoDataResult);    
    }


    /// <summary>
    /// UI 재활성화 함수.
    /// </summary>
    public void RefleshLeagueHistory(int aRound, bool aJustReflesh = false)
    {
        // An existing history page is switched to ROUND_INFO and rebuilt for aRound. When no page
        // exists, one is created unless aJustReflesh is true, in which case nothing happens.
        if (null != UI_GuildWarLeagueHistoryPage.Instance)
        {
            UI_GuildWarLeagueHistoryPage.Instance.m_PageState = UI_GuildWarLeagueHistoryPage.GUILDWAR_LEAGUE_HISTORY_PAGE.ROUND_INFO;
            UI_GuildWarLeagueHistoryPage.Instance.CreateUI(aRound);
        }
        else
        {   
            if (aJustReflesh)
            {
                return;
            }

            // The next line reads UI_GuildWarLeagueHistoryPage.Instance right after construction,
            // so it relies on the new page becoming Instance. Here the state is set after the page
            // is built, while an existing page gets its state before CreateUI.
            new UI_GuildWarLeagueHistoryPage(GuiManager.Instance.Canvas, Singleton<GuildManager>.Instance.guildInfo, aRound);
            UI_GuildWarLeagueHistoryPage.Instance.m_PageState = UI_GuildWarLeagueHistoryPage.GUILDWAR_LEAGUE_HISTORY_PAGE.ROUND_INFO;
        }

        return;
    }
    #endregion



    #region 길드전 서버 라운드 만큼 지난 랭킹 가져오기
    /// <summary>
    /// The current rank list size is saved in mLastGuildWarRankListCount before the request, so the
    /// size before the answer appends its entries stays known. sequence is sent as reqSequence and
    /// comes back in the answer.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_BEFORE_RANKING(int sequence)
    {
        Singleton<GuildManager>.Instance.mLastGuildWarRankListCount = Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Count;

        sGAME_REQ_GUILD_WAR_BEFORE_RANKING kPacket = new sGAME_REQ_GUILD_WAR_BEFORE_RANKING(OnError);
        kPacket.reqSequence = sequence;
        kPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// Fills or extends mGuildWarLeagueRankList from the answered page. It then either opens the
    /// join popup or refreshes the open list board and requests the own guild's row.
    /// </summary>
    public void OnGameAnsGuildWarBeforeRanking(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_BEFORE_RANKING kPacket = new sGAME_ANS_GUILD_WAR_BEFORE_RANKING(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // Sequence 0 starts a new list by clearing it. Any other sequence appends to what
            // earlier answers stored.
            if (kPacket.reqSequence == 0)
                Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Clear();

            for (int i = 0; i < kPacket.guildList.Length; i++)
            {
                // Entries with guildUniqueId 0 are skipped, and so are entries whose emblem id has
                // no emblem info. The list can therefore grow by fewer than guildList.Length rows.
                if (kPacket.guildList[i].guildUniqueId != 0)
                {
                    if (Singleton<GuildManager>.Instance.GetEmblemInfo((int)kPacket.guildList[i].emblemId) != null)
                    {
                        GuildWarLeagueRankingData kRankData = new GuildWarLeagueRankingData();
                        kRankData.m_nEmblemId = kPacket.guildList[i].emblemId;
                        kRankData.m_nGainStar = kPacket.guildList[i].gainStar;
                        kRankData.m_strGuildName = CUtilPlugin.Instance.MakeString(kPacket.guildList[i].guildName);
                        kRankData.m_nGuildUniqueID = kPacket.guildList[i].guildUniqueId;
                        kRankData.m_nLadderPoint = kPacket.guildList[i].ladderPoint;
						kRankData.m_nRanking = kPacket.guildList[i].rank;

                        Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Add(kRankData);
                    }
                }
            }

            // Without an open UI_GuildListBoard, a UI event opens the guild war info join popup,
            // and the own guild's ranking is not requested.
            if (null == UI_GuildListBoard.Instance)
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UIDLG_GUILD_WAR_INFO_JOIN_POPUP, "aavvv");
            }
            else
            {
                // The board is reset with reqSequence * 10, for example 20 for sequence 2. The own
                // guild's ranking is requested only after that reset, and its answer adds a row to
                // this board.
                UI_GuildListBoard.Instance.ResetList(kPacket.reqSequence * 10);    
                Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }

    }

    #endregion




    #region 내 길드 지난 주 랭킹 정보 가져오기
    /// <summary>
    /// Carries no fields; the server answers with the own guild's past ranking.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD()
    {
        sGAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD kPacket = new sGAME_REQ_GUILD_WAR_BEFORE_RANKING_MY_GUILD(OnError);
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarBeforeRankingMyGuild(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_BEFORE_RANKING_MY_GUILD kPacket = new sGAME_ANS_GUILD_WAR_BEFORE_RANKING_MY_GUILD(OnError);
        kPacket.ParseByteStream(ref packet.data);

        if (kPacket.ack == 1)
        {
            // The own guild's row is shown only while the list board is open.
            if (null != UI_GuildListBoard.Instance)
            {
                // The same fields are copied as for list entries, but no zero-id or emblem check
                // is made here. Each answer replaces mMyGuildWarRankList with a new row object.
                GuildWarLeagueRankingData kRankData = new GuildWarLeagueRankingData();
                kRankData.m_nEmblemId = kPacket.guildWarRank.emblemId;
                kRankData.m_nGainStar = kPacket.guildWarRank.gainStar;
                kRankData.m_strGuildName = CUtilPlugin.Instance.MakeString(kPacket.guildWarRank.guildName);
                kRankData.m_nGuildUniqueID = kPacket.guildWarRank.guildUniqueId;
                kRankData.m_nLadderPoint = kPacket.guildWarRank.ladderPoint;
                kRankData.m_nRanking = kPacket.guildWarRank.rank;
                UI_GuildListBoard.Instance.mMyGuildWarRankList = new UI_GuildWarRankingListBase(UI_GuildListBoard.Instance, TextureMgr.AlignOPT.LEFT_TOP, 86f, 462f, kRankData, "ios_guild_vs_ranking_bar_02");
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion




    #region 길드전 참여 신청하기

    /// <summary>
    /// aUid is sent as reqHubUniqueId. The answer does not carry it back.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_MEMBER_IN(long aUid)
    {
        sGAME_REQ_GUILD_WAR_MEMBER_IN kPacket = new sGAME_REQ_GUILD_WAR_MEMBER_IN(OnError);
        kPacket.reqHubUniqueId = aUid;
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarMemberIn(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_MEMBER_IN kPacket = new sGAME_ANS_GUILD_WAR_MEMBER_IN(OnError);
        kPacket.ParseByteStream(ref packet.data);



        if (kPacket.ack == 1)
        {
            // On success, the join flag is set on the member whose hub id equals the logged-in uid
            // from LoginData, not on aUid. If no member matches, the member list is left
            // unchanged.
            GuildMemberListData kGuildmemberList =
            Singleton<GuildManager>.Instance.mGuildMemberList.Find(delegate(GuildMemberListData rx) { return rx.m_nHubUniqueId == Singleton<LoginData>.Instance.uid; });

            if (kGuildmemberList != null)
            {
                kGuildmemberList.m_bIsJoinGuildWar = true;
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }

    #endregion


    #region 길드전 참여 취소하기
    /// <summary>
    /// Mirrors the join request but sends no id.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_MEMBER_OUT()
    {
        sGAME_REQ_GUILD_WAR_MEMBER_OUT kPacket = new sGAME_REQ_GUILD_WAR_MEMBER_OUT(OnError);
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarMemberOut(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_MEMBER_OUT kPacket = new sGAME_ANS_GUILD_WAR_MEMBER_OUT(OnError);
        kPacket.ParseByteStream(ref packet.data);


        if (kPacket.ack == 1)
        {
            // The same lookup by the logged-in uid clears m_bIsJoinGuildWar. A missing member is
            // ignored.
            GuildMemberListData kGuildmemberList =
            Singleton<GuildManager>.Instance.mGuildMemberList.Find(delegate(GuildMemberListData rx) { return rx.m_nHubUniqueId == Singleton<LoginData>.Instance.uid; });

            if (kGuildmemberList != null)
            {
                kGuildmemberList.m_bIsJoinGuildWar = false;
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

    #region 길드전 전적 리스트 받아오기
    /// <summary>
    /// Carries no fields; the answer rebuilds the guild war record history.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_RECORD()
    {
        sGAME_REQ_GUILD_WAR_RECORD kPacket = new sGAME_REQ_GUILD_WAR_RECORD(OnError);
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarRecord(object o, CPacketWrapper packet)
    {
        // Rebuilds mListGuildWarResultHistory with one entry per round, fills the entries from the
        // records through SetupRecordData, and shows the history page in RECORD state.
        sGAME_ANS_GUILD_WAR_RECORD kPacket = new sGAME_ANS_GUILD_WAR_RECORD(OnError);
        kPacket.ParseByteStream(ref packet.data);


        if (kPacket.ack == 1)
        {
            Singleton<GuildWarMgr>.Instance.mListGuildWarResultHistory.Clear();

            int RecordCount = kPacket.recordCount;
            // In a high-rank league, a nonzero even record count is raised by one. For example, 4
            // becomes 5, while 3 stays 3 and 0 stays 0. Other leagues keep recordCount.
            if(Singleton<GuildWarMgr>.Instance.GetIsHighRankLeague() && kPacket.recordCount != 0 && kPacket.recordCount % 2 == 0)
            {
                RecordCount = kPacket.recordCount + 1;
            }
    
            // SetupRecordData iterates over this stored count, so it must be set before the loop
            // below.
            Singleton<GuildWarMgr>.Instance.m_nGuildWarRecordCount = RecordCount;

            int nLoopCount = 0;

            // A high-rank league gets one entry per (adjusted) record. Other leagues get one entry
            // per round up to m_nGuildWarFinalRound, including rounds without a record yet.
            if(Singleton<GuildWarMgr>.Instance.GetIsHighRankLeague())
            {
                nLoopCount = RecordCount;
            }
            else
            {
                nLoopCount = Singleton<GuildWarMgr>.Instance.m_nGuildWarFinalRound;
            }

            for (int i = 0; i < nLoopCount; i++)
           {
               GuildWarResultHistory HistoryData = new GuildWarResultHistory();
               HistoryData.m_nRoundID = i + 1;

               // WAIT is the default result and remains unless SetupRecordData finds a matching
               // record for this round.
               HistoryData.m_eGuildWarHistoryResult = eGUILDWAR_RESULT.WAIT;

               SetupRecordData(kPacket.guildWarRecord, ref HistoryData);

               Singleton<GuildWarMgr>.Instance.mListGuildWarResultHistory.Add(HistoryData);
           }

            // An existing page is switched to RECORD and rebuilt for the current round. A newly
            // created page gets no state set here.
            if (null != UI_GuildWarLeagueHistoryPage.Instance)
            {
                UI_GuildWarLeagueHistoryPage.Instance.m_PageState = UI_GuildWarLeagueHistoryPage.GUILDWAR_LEAGUE_HISTORY_PAGE.RECORD;
                UI_GuildWarLeagueHistoryPage.Instance.CreateUI(Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound);
            }
            else
            {
                new UI_GuildWarLeagueHistoryPage(GuiManager.Instance.Canvas, Singleton<GuildManager>.Instance.guildInfo, Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }


    /// <summary>
    /// Scans the first m_nGuildWarRecordCount records for one whose round equals the entry's
    /// m_nRoundID and whose war id equals mGuildWarCurrentID, so the array must hold at least that
    /// many entries. When several records match, the last one wins. The left side is always the own
    /// guild and the right side the opponent.
    /// </summary>
    public void SetupRecordData(GUILDWAR_RECORD[] aGuildWarRecord, ref GuildWarResultHistory aGuildWarResultHistory)
    {
        for (int i = 0; i < Singleton<GuildWarMgr>.Instance.m_nGuildWarRecordCount; i++)
        {
            if (aGuildWarResultHistory.m_nRoundID == aGuildWarRecord[i].guildWarRound)
            {
                if(Singleton<GuildWarMgr>.Instance.mGuildWarCurrentID == aGuildWarRecord[i].guildWarId)
                {
                    aGuildWarResultHistory.m_nGuildWarID = aGuildWarRecord[i].guildWarId;
                    aGuildWarResultHistory.m_nLeftGuildMedalCount = aGuildWarRecord[i].gainStar;
                    aGuildWarResultHistory.m_nRightGuildMedalCount = aGuildWarRecord[i].opponentGainStar;
                    aGuildWarResultHistory.m_strLeftGuildName = Singleton<GuildManager>.Instance.GetMyGuildName();
                    aGuildWarResultHistory.m_strRightGuildName = CUtilPlugin.Instance.MakeString(aGuildWarRecord[i].opponentGuildName);
                    aGuildWarResultHistory.m_nOpponentEmblemID = aGuildWarRecord[i].opponentEmblemId;

                    // The result compares the own gainStar with the opponent's gainStar, in that
                    // order.
                    aGuildWarResultHistory.m_eGuildWarHistoryResult = Singleton<GuildWarMgr>.Instance.GetGuildwarResult(aGuildWarRecord[i].gainStar, aGuildWarRecord[i].opponentGainStar);
                }
            }
        }
    }

    #endregion


    #region 나의 길드 전투 데이터 받아오기
    public void GAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD(int aGuildWarID, int aGuildWarRound)
    {
        sGAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD kPacket = new sGAME_REQ_GUILD_WAR_FIGHT_RECORD_MYGUILD(OnError);
        // The id and round are stored in GuildWarMgr before sending, because the answer handler
        // reuses them to request the opponent's record for the same war and round.
        Singleton<GuildWarMgr>.Instance.mSelectedHistoryGuildWarID = aGuildWarID;
        Singleton<GuildWarMgr>.Instance.mSelectedHistoryGuildWarRound = aGuildWarRound;
        kPacket.guildWarId = aGuildWarID;
        kPacket.guildWarRound = aGuildWarRound;
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarFightRecordMyguild(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD kPacket = new sGAME_ANS_GUILD_WAR_FIGHT_RECORD_MYGUILD(OnError);
        kPacket.ParseByteStream(ref packet.data);


        if (kPacket.ack == 1)
        {
            try
            {
                // Own members and history are converted first. If either conversion throws, the
                // exception is logged and the opponent request below is skipped, so the history
                // page never opens.
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_MyGuildMemberListData(kPacket.myGuildMemberInfo, kPacket.memberCount);
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_HistoryData(kPacket.myGuildHistory, kPacket.myGuildHistoryCount, ref Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList);

                // Chains the opponent request only after own data is in place, because the
                // opponent answer computes medals from both sides.
                GAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT(Singleton<GuildWarMgr>.Instance.mSelectedHistoryGuildWarID, Singleton<GuildWarMgr>.Instance.mSelectedHistoryGuildWarRound);
            }
            catch (Exception exception)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + exception.ToString());
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion






    #region 상대방 길드 전투 데이터 받아오기
    public void GAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT(int aGuildWarID, int aGuildWarRound)
    {
        sGAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT kPacket = new sGAME_REQ_GUILD_WAR_FIGHT_RECORD_OPPONENT(OnError);
        kPacket.guildWarId = aGuildWarID;
        kPacket.guildWarRound = aGuildWarRound;
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarFightRecordOpponent(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT kPacket = new sGAME_ANS_GUILD_WAR_FIGHT_RECORD_OPPONENT(OnError);
        kPacket.ParseByteStream(ref packet.data);


        if (kPacket.ack == 1)
        {
            // The opponent guild info is stored before the try block, so it is kept even if the
            // list conversion throws.
            Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo = kPacket.oppnentGuildInfo;
            try
            {
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_OpponentGuildMemberListData(kPacket.opponentMemberInfo, kPacket.opponentCount);
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_HistoryData(kPacket.oppnentHistory, kPacket.opponentHistoryCount, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList);
            }
            catch (Exception exception)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + exception.ToString());
            }

            // Medals are computed after a caught exception too, using whatever the lists hold. The
            // first call passes the own history with the own list first and the flag false. The
            // second reverses both lists and passes true. Both calls need both histories, so they
            // run only here.
            Singleton<GuildWarMgr>.Instance.GetMedalCalculate(Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList, ref Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList, false);
            Singleton<GuildWarMgr>.Instance.GetMedalCalculate(Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList, ref Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList, true);

            // The result page data is prepared before UI_GuildWarHistoryPage is constructed.
            MakeResultPageData();
            new UI_GuildWarHistoryPage(GuiManager.Instance.Canvas);
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion

}

public partial class CNetwork : Singleton<CNetwork>
{
    /// <summary>
    /// The wait state and the block reservation are cleared first, in any scene. The record UI is
    /// reset only in GAME_SCENE while the Hall of Fame is in RECORD state.
    /// </summary>
    public void OpenHallOfFameRecord()
    {
        CUtil.Instance.RemoveWaitState();
        Singleton<CNetwork>.Instance.SetBlockReservation(false);

        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAME_SCENE)
            return;

        if (Singleton<HallOfFameManager>.Instance.m_HallOfFameState == HallOfFameState.RECORD)
        {
            Singleton<HallOfFameManager>.Instance.ResetHallOfFameRecordUI(eActiveType.RECORD);
        }
    }
    /// <summary>
    /// OnGameAnsHoleOfFameMemberList schedules this after opening a wait box. It clears that box
    /// and the reservation, then resets the main UI only in GAME_SCENE while the state is FAME.
    /// </summary>
    public void OpenHallOfFameMain()
    {
        CUtil.Instance.RemoveWaitState();
        Singleton<CNetwork>.Instance.SetBlockReservation(false);

        if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAME_SCENE)
            return;

        if (Singleton<HallOfFameManager>.Instance.m_HallOfFameState == HallOfFameState.FAME)
        {
            Singleton<HallOfFameManager>.Instance.ResetHallOfFameMainUI(eActiveType.FAME);
        }
    }

    /// <summary>
    /// An empty list subscribes nothing and sends no request. Otherwise the matching handler is
    /// added to mHubCallback before the request, so the profile reply reaches it. Both handlers
    /// remove themselves on their first call.
    /// </summary>
    public void GetProfile(List<long> lstUID, bool aFameMain = false)
    {
        if (lstUID.Count > 0)
        {
            if (aFameMain)
            {
                Singleton<HubProfileTexMgr>.Instance.mHubCallback += RcvHubProfileMainMemeber;
            }
            else
            {
                Singleton<HubProfileTexMgr>.Instance.mHubCallback += RcvHubProfileRecordMemeber;
            }
            HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
        }
    }

    /// <summary>
    /// Unsubscribes before doing any work, then stores each uid's country from HubProfileTexMgr as
    /// its record member nation code and refreshes the UI.
    /// </summary>
    public void RcvHubProfileRecordMemeber(List<long> uids)
    {
        Singleton<HubProfileTexMgr>.Instance.mHubCallback -= RcvHubProfileRecordMemeber;
        foreach (long uid in uids)
        {
            Singleton<HallOfFameManager>.Instance.SetNationRecordMemberCode(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
        }

        UIManager.Instance.OnReflesh();

    }
    /// <summary>
    /// Same as the record variant, but writes the nation codes of main-list members.
    /// </summary>
    public void RcvHubProfileMainMemeber(List<long> uids)
    {
        Singleton<HubProfileTexMgr>.Instance.mHubCallback -= RcvHubProfileMainMemeber;
        foreach (long uid in uids)
        {
            Singleton<HallOfFameManager>.Instance.SetNationMainMemberCode(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
        }

        UIManager.Instance.OnReflesh();
    }

    #region GAME_REQ_HOLE_OF_FAME_MEMBER_LIST
    /// <summary>
    /// The chained assignment stores aReqSequence in HallOfFameManager and in the packet at once.
    /// </summary>
    public void GAME_REQ_HOLE_OF_FAME_MEMBER_LIST(int aReqSequence)
    {
        sGAME_REQ_HOLE_OF_FAME_MEMBER_LIST kPacket = new sGAME_REQ_HOLE_OF_FAME_MEMBER_LIST(OnError);
        kPacket.reqSequence = Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence = aReqSequence;
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsHoleOfFameMemberList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_FAME_MEMBER_LIST kPacket = new sGAME_ANS_HOLE_OF_FAME_MEMBER_LIST(OnError);
        kPacket.ParseByteStream(ref packet.data);

        List<long> lstUID = new List<long>();
        if (kPacket.ack == 1)
        {
            // Sequence 0 clears the main member list and later sequences append. The stored
            // sequence is then overwritten with the answered one.
            if (kPacket.reqSequence == 0)
            {
                Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Clear();
            }

            Singleton<HallOfFameManager>.Instance.m_HallOfFameMainReqSequence = kPacket.reqSequence;
            for (int i = 0; i < kPacket.memberCount; i++)
            {
                // Members with hub id 0 are skipped. listTotalCount is stored inside the loop, so
                // it updates only when at least one member is valid.
                if (kPacket.holeOfFameMembers[i].hubUniqueid != 0)
                {
                    HallOfFameMainMemberListData kHallOfFameDate = new HallOfFameMainMemberListData();

                    kHallOfFameDate.m_nLevel = kPacket.holeOfFameMembers[i].level;
                    kHallOfFameDate.m_strLoginID = CUtilPlugin.Instance.MakeString(kPacket.holeOfFameMembers[i].loginId);
                    kHallOfFameDate.m_YYMMDD = kPacket.holeOfFameMembers[i].registDate;
                    kHallOfFameDate.m_nHubUniqueId = kPacket.holeOfFameMembers[i].hubUniqueid;
                    kHallOfFameDate.m_eGrade = (eCHAR_GRADE)kPacket.holeOfFameMembers[i].grade;
                    kHallOfFameDate.m_nIconID = kPacket.holeOfFameMembers[i].iconId;

                    Singleton<HallOfFameManager>.Instance.m_HallOfFameMainTotalCount = kPacket.listTotalCount;

                    // Uids are collected so that all profiles of this page are requested in one
                    // GetProfile call after the loop.
                    lstUID.Add(kHallOfFameDate.m_nHubUniqueId);
                    Singleton<HallOfFameManager>.Instance.m_ListHallOfFameMainMemberListdata.Add(kHallOfFameDate);
                }
            }

            GetProfile(lstUID, true);

            // A wait box is shown and OpenHallOfFameMain is scheduled through ScheduleMgr; that
            // method removes the wait box. The profile reply refreshes the UI on its own.
            CUtil.Instance.CreateMessageBoxWait("NOT_MSG");
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(OpenHallOfFameMain), 1000, false);
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion
    #region GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL
    /// <summary>
    /// The detail request is sent first. Then the currently open player info panel is closed, but
    /// only when every link of the UI chain is non-null.
    /// </summary>
    public void GAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL(long uid)
    {
        sGAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL kPacket = new sGAME_REQ_HOLE_OF_FAME_MEMBER_DETAIL(OnError);
        kPacket.hubUniqueId = uid;
        kPacket.MakeByteStream(m_CClient);

        UI_HallofFameMain UI = UIManager.Instance.GetUIBase<UI_HallofFameMain>();
        if (UI != null && UI.m_UI_HallofFame_FameMain != null && UI.m_UI_HallofFame_FameMain.m_UI_HallofFame_FamePlayerInfo != null)
        {
            UI.m_UI_HallofFame_FameMain.m_UI_HallofFame_FamePlayerInfo.OnClose();
        }
    }

    public void OnGameAnsHoleOfFameMemberDetail(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL kPacket = new sGAME_ANS_HOLE_OF_FAME_MEMBER_DETAIL(OnError);
        kPacket.ParseByteStream(ref packet.data);
        if (kPacket.ack == 1)
        {
            // Outside GAME_SCENE the answer is dropped without an error. Inside it, the data goes
            // into the player info panel only when UI_HallofFame_FameMain exists and the state is
            // FAME.
            if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.GAME_SCENE)
                return;

            UI_HallofFameMain UI = UIManager.Instance.GetUIBase<UI_HallofFameMain>();
            if (UI != null && Singleton<HallOfFameManager>.Instance.m_HallOfFameState == HallOfFameState.FAME)
            {
                UI.m_UI_HallofFame_FameMain.m_UI_HallofFame_FamePlayerInfo.SetDate(kPacket.holeOfFameData, kPacket.holeOfFameMemberDetail);
				UI.m_UI_HallofFame_FameMain.m_UI_HallofFame_FamePlayerInfo.OnReflesh();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion
    #region GAME_REQ_HOLE_OF_FAME_MY_DATA
    /// <summary>
    /// Carries no fields; the answer holds the player's own Hall of Fame records.
    /// </summary>
    public void GAME_REQ_HOLE_OF_FAME_MY_DATA()
    {
        sGAME_REQ_HOLE_OF_FAME_MY_DATA kPacket = new sGAME_REQ_HOLE_OF_FAME_MY_DATA(OnError);

        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsHoleOfFameMyData(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_FAME_MY_DATA kPacket = new sGAME_ANS_HOLE_OF_FAME_MY_DATA(OnError);
        kPacket.ParseByteStream(ref packet.data);
        if (kPacket.ack == 1)
        {
            // Copies fameRecord into m_HallOfFameClearData index by index, so the target must hold
            // at least fameRecord.Length slots. The braced block after the single-statement loop
            // is not its body and runs once, pushing the title info popup.
            for (int nCount = 0; nCount < kPacket.holoOfFameData.fameRecord.Length; nCount++)
                Singleton<HallOfFameManager>.Instance.m_HallOfFameClearData[nCount] = kPacket.holoOfFameData.fameRecord[nCount];
            {
                UI_HallofFame_FameTitleInfo UI = UIManager.Instance.Push<UI_HallofFame_FameTitleInfo>("Halloffame/Halloffame_popup");
                UI.Init();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
    }
    #endregion
    #region GAME_NOT_HOLE_OF_FAME_REWARD
    /// <summary>
    /// This notification has no ack check. The UI is refreshed, and then either the old reward
    /// window or the new reward popup is shown, depending on CurrentGUI.
    /// </summary>
    public void OnGameNotHoleOfFameReward(object o, CPacketWrapper packet)
    {
        sGAME_NOT_HOLE_OF_FAME_REWARD kPacket = new sGAME_NOT_HOLE_OF_FAME_REWARD(OnError);
        kPacket.ParseByteStream(ref packet.data);

        UIManager.Instance.OnReflesh();
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_HallOfFameMainReward(GuiManager.Instance.Canvas);
        }
        else
        {
            UI_HallofFame_FameRewardPopup UI = UIManager.Instance.Push<UI_HallofFame_FameRewardPopup>("Halloffame/Halloffame_popup_rewrd_Fame");
            UI.Init();
        }
    }
    #endregion
    #region GAME_REQ_HOLE_OF_FAME_REWARD
    /// <summary>
    /// Carries no fields.
    /// </summary>
    public void GAME_REQ_HOLE_OF_FAME_REWARD()
    {
        sGAME_REQ_HOLE_OF_FAME_REWARD kPacket = new sGAME_REQ_HOLE_OF_FAME_REWARD(OnError);
        kPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsHoleOfFameReward(object o, CPacketWrapper packet)
    {
        sGAME_ANS_HOLE_OF_FAME_REWARD kPacket = new sGAME_ANS_HOLE_OF_FAME_REWARD(OnError);
        kPacket.ParseByteStream(ref packet.data);

        // On ack 1 this handler does nothing further; only a failure produces a message box.
        if (kPacket.ack == 1)
        {

        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(kPacket, kPacket.err), ConstEHeader.EHTYPE.Acceptable, null);
        }
        
    }
    #endregion
}
