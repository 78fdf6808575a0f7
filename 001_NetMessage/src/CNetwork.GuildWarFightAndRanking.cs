/*
 * Handles client-side guild war traffic for fight preparation and info, matching, rewards, fight
 * rooms, rankings and league rounds. Each request method builds a NetMessage packet and writes it
 * to m_CClient with MakeByteStream. Each On... handler parses the reply and checks ack == 1, then
 * either stores results in the GuildWarMgr, GuildManager or RoomManager singletons and refreshes
 * the UI, or shows an error box built by Make_PacketErrorMessage. Fight info loads as a chain: the
 * my-guild reply requests the opponent data, and the opponent reply computes medals and result
 * totals from both guilds' history. Ranking replies fill a shared rank list that an open list
 * board redraws, or they open the ranking screen when no board exists.
 */
using System;
using System.Timers;
using UnityEngine;

using Interface;
using NetMessage;

using Random = UnityEngine.Random;



public partial class CNetwork : Singleton<CNetwork> {
    /// <summary>
    /// Handles the prepare-info reply. It stores the opponent guild info and rebuilds both member
    /// lists from their arrays and counts. When the guild war UI is open, it resets the UI and
    /// switches to the my-guild tab.
    /// </summary>
    public void OnGameAnsGuildWarPrepareInfo(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_PREPARE_INFO recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_PREPARE_INFO(OnError);
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo = recvPacket.oppnentGuildInfo;
            // A throw in either conversion is logged and skipped, so the UI refresh below still
            // runs with the lists in whatever state the conversions left them.
            try
            {
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_MyGuildMemberListData(recvPacket.myGuildMemberInfo, recvPacket.memberCount);
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_OpponentGuildMemberListData(recvPacket.opponentMemberInfo, recvPacket.opponentCount);
            }
            catch(Exception e)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + e);
            }
            if(Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance != null)
            {
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.mGuildWarBase.TapToggle(GuildWarMgr.GuildWarPageInfo.MY_GUILD, true);
            }
        }
        else
        {
            // Any ack other than 1 shows an OK message box built from the packet and its error
            // code, and no manager state is touched.
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Entry point for loading fight info. It only starts the chain with the my-guild request,
    /// whose reply then asks for the opponent data.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_FIGHT()
	{
        GAME_REQ_GUILD_WAR_FIGHT_INFO_MYGUILD();
	}

    public void OnGameAnsGuildWarFightInfo(object o, NetMessage.CPacketWrapper packet)
    {
    }

    /// <summary>
    /// Asks the server for the guilds this guild can be matched against; the reply refills
    /// mGuildWarMatchingList.
    /// </summary>
    public void GAME_REQ_GUILDWAR_MATCHING_LIST()
    {
        NetMessage.sGAME_REQ_GUILDWAR_MATCHING_LIST sendPacket = new NetMessage.sGAME_REQ_GUILDWAR_MATCHING_LIST(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildwarMatchingList(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILDWAR_MATCHING_LIST recvPacket = new NetMessage.sGAME_ANS_GUILDWAR_MATCHING_LIST(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            try
            {
                // 조준한 길드 정보 
                Singleton<GuildWarMgr>.Instance.m_nSelectedGuildEmblemId = recvPacket.selectedGuildEmblemId;
                // MakeString turns the packet's name field into a string. An empty result means no
                // opponent has been chosen yet, and the next statement turns that into the
                // enemy-select phase flag.
                Singleton<GuildWarMgr>.Instance.m_strMatchingTimeSelectedGuildName = CUtilPlugin.Instance.MakeString(recvPacket.selectedGuildName);
                // The phase flag is true while the selected name is null or empty, so the
                // selection step stays active until a guild has been picked.
                Singleton<GuildWarMgr>.Instance.m_bNowEnemySelectPhase = string.IsNullOrEmpty(Singleton<GuildWarMgr>.Instance.m_strMatchingTimeSelectedGuildName);
                Singleton<GuildWarMgr>.Instance.m_nMatchingTimeMemberCount = recvPacket.memberCount;
                Singleton<GuildWarMgr>.Instance.m_nMatchingTimeMyGuildWarRank = recvPacket.guildWarRank;

                // 매칭 리스트 받기
                int rMatchingListCount = recvPacket.matchingListCount;

                // The list is cleared before refilling so a repeated reply replaces the entries
                // rather than appending to them. matchingListCount, not the array length, bounds
                // the loop.
                Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Clear();
                for (int i = 0; i < rMatchingListCount; ++i)
                {
                    GuildWarMatchingList tMatchingList = new GuildWarMatchingList();
                    if (tMatchingList != null)
                    {
                        tMatchingList.m_sEmblemId = recvPacket.guildWarMatchList[i].emblemId;
                        tMatchingList.m_nGuildUniqueId = recvPacket.guildWarMatchList[i].guildUniqueId;
                        tMatchingList.m_nLadderPoint = recvPacket.guildWarMatchList[i].ladderPoint;
                        tMatchingList.m_nGuildWarRank = recvPacket.guildWarMatchList[i].guildWarRank;
                        tMatchingList.m_strGuildName = CUtilPlugin.Instance.MakeString(recvPacket.guildWarMatchList[i].guildName);
                      
                        Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Add(tMatchingList);
                    }
                }

                // 데이터 정렬(사다리 점수로)
                if (Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Count > 0)
                    Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Sort((x, y) =>
                    {
                        // Sorts by ladder point, highest first. For 1500 against 1200 the comparer
                        // returns -1, so the 1500 guild comes first. Equal points return 0, and
                        // because List.Sort is not stable, tied guilds may come out in any order.
                        if (x.m_nLadderPoint > y.m_nLadderPoint)
                            return -1;
                        if (x.m_nLadderPoint < y.m_nLadderPoint)
                            return 1;
                        return 0;
                    });

                // Redraws the guild war UI from the freshly sorted list.
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
            }
            catch (Exception e)
            {
                Singleton<LogManager>.Instance.LogError("- ERROR : " + e);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Sends the chosen opponent's unique id, read from m_nMatchingTimeGuildWarUniqueID, which has
    /// to be set before this is called.
    /// </summary>
    public void GAME_REQ_GUILDWAR_MATCHING_SELECT()
    {
        NetMessage.sGAME_REQ_GUILDWAR_MATCHING_SELECT sendPacket = new NetMessage.sGAME_REQ_GUILDWAR_MATCHING_SELECT(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.opponentGuildUniqueId = Singleton<GuildWarMgr>.Instance.m_nMatchingTimeGuildWarUniqueID;
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildwarMatchingSelect(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILDWAR_MATCHING_SELECT recvPacket = new NetMessage.sGAME_ANS_GUILDWAR_MATCHING_SELECT(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            try
            {
                // The reply carries the opponent id the server accepted. The id is looked up in
                // the list stored by the matching list reply, so that list must already hold the
                // guild for its emblem and name to be copied.
                int tLastSelectUniqueID = recvPacket.opponentGuildUniqueId;
                GuildWarMatchingList tGuildMathing = Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Find(x => x.m_nGuildUniqueId == tLastSelectUniqueID);
                Singleton<GuildWarMgr>.Instance.m_nSelectedGuildEmblemId = tGuildMathing.m_sEmblemId;
                Singleton<GuildWarMgr>.Instance.m_strMatchingTimeSelectedGuildName = tGuildMathing.m_strGuildName;
                Singleton<GuildWarMgr>.Instance.m_bNowEnemySelectPhase = string.IsNullOrEmpty(Singleton<GuildWarMgr>.Instance.m_strMatchingTimeSelectedGuildName);
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
            }
            catch (Exception e)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + e);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// First request of the fight info chain; it carries no fields besides the packet type.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_FIGHT_INFO_MYGUILD()
	{

        NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_INFO_MYGUILD sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_INFO_MYGUILD(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }
    

    public void OnGameAnsGuildWarFightInfoMyguild(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_INFO_MYGUILD(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            try
            {
                // My guild's members and history are stored here, before the opponent request goes
                // out, because the opponent reply computes medals and totals from this history
                // list.
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_MyGuildMemberListData(recvPacket.myGuildMemberInfo, recvPacket.memberCount);
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_HistoryData(recvPacket.myGuildHistory, recvPacket.myGuildHistoryCount, ref Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList);
                // The opponent request is sent only after both conversions succeed. If either
                // throws, the chain stops here and only the error log remains.
                GAME_REQ_GUILD_WAR_FIGHT_INFO_OPPONENT();
            }
            catch (Exception e)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + e);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Second request of the chain; it is normally sent from the my-guild reply rather than called
    /// directly.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_FIGHT_INFO_OPPONENT()
	{
        NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_INFO_OPPONENT sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_INFO_OPPONENT(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }
    

    /// <summary>
    /// Final step of the fight info chain. It stores the opponent's info, members and history,
    /// derives medals and result totals for both sides, then shows the opponent tab.
    /// </summary>
    public void OnGameAnsGuildWarFightInfoOpponent(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_INFO_OPPONENT(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo = recvPacket.oppnentGuildInfo;

            try
            {
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_OpponentGuildMemberListData(recvPacket.opponentMemberInfo, recvPacket.opponentCount);
                Singleton<GuildWarMgr>.Instance.ConvertArryToList_HistoryData(recvPacket.oppnentHistory, recvPacket.opponentHistoryCount, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList);
            }
            catch (Exception e)
            {
                Singleton<LogManager>.Instance.LogError("ERROR : " + e);
            }

            // Medals are computed twice. Each pass takes one guild's history, with that guild's
            // members passed first and the other guild's second; the final flag is false for my
            // guild and true for the opponent. These calls sit outside the try, so they run even
            // when the conversions above threw.
            Singleton<GuildWarMgr>.Instance.GetMedalCalculate(Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList, ref Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList, false);
            Singleton<GuildWarMgr>.Instance.GetMedalCalculate(Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList, ref Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList, ref Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList, true);

            // Runs after both medal passes, so the result page reads the completed member and
            // history lists.
            MakeResultPageData();
               
            if(Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance != null)
            {
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.ResetUI();
                Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.mGuildWarBase.TapToggle(GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD, true);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Slot 0 holds tickets used, 1 PvP wins, 2 PvP losses and 3 tickets remaining, with flag false
    /// for my guild and true for the opponent. Index n of both arrays therefore holds the same
    /// statistic for the two sides.
    /// </summary>
    public void MakeResultPageData()
    {
        Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[0] = Singleton<GuildWarMgr>.Instance.GetUsingTicketCount(false);
        Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[0] = Singleton<GuildWarMgr>.Instance.GetUsingTicketCount(true);
        Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[3] = Singleton<GuildWarMgr>.Instance.GetRemainTicketCount(false);
        Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[3] = Singleton<GuildWarMgr>.Instance.GetRemainTicketCount(true);


        Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[1] = Singleton<GuildWarMgr>.Instance.GetPvPWinCount(Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList, false);
        Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[1] = Singleton<GuildWarMgr>.Instance.GetPvPWinCount(Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList, true);
        Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[2] = Singleton<GuildWarMgr>.Instance.GetPvPLoseCount(Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList, false);
        Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[2] = Singleton<GuildWarMgr>.Instance.GetPvPLoseCount(Singleton<GuildWarMgr>.Instance.m_OpponentGuildMemeberHistoryList, true);
    }

    public void GAME_REQ_GUILD_WAR_RECV_REWARD()
    {
        Singleton<LogManager>.Instance.Log("####### GAME_REQ_GUILD_WAR_RECV_REWARD");
        // Reserves a block with this id before sending; the reply handler releases it.
        SetBlockReservation(22463, true);
        NetMessage.sGAME_REQ_GUILD_WAR_RECV_REWARD sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_RECV_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarRecvReward(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_RECV_REWARD recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_RECV_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);
        // The wait state and the block are cleared before ack is checked, so both success and
        // error replies unblock the client.
        CUtil.Instance.RemoveWaitState();
        SetBlockReservation(false);

        if (recvPacket.ack == 1)
        {
            // A zero result opens no popup and shows no message; any other value opens the reward
            // popup with the whole packet.
            if (recvPacket.result != 0)
            {
                new UI_GuildWarRewardPopup(recvPacket);
            }
        }
        else
        {
            Singleton<LogManager>.Instance.Log(" #### " + recvPacket + " : " + recvPacket.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    public void GAME_REQ_GUILD_WAR_LEAGUE_REWARD()
    {
        // Uses the same blocking pattern as the round reward request, with its own reservation id.
        SetBlockReservation(22551, true);

        NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_REWARD sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarLeagueReward(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_LEAGUE_REWARD recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_LEAGUE_REWARD(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);
        CUtil.Instance.RemoveWaitState();
        SetBlockReservation(false);
        if (recvPacket.ack == 1)
        {
            // The popup receives the rank, league grade and win, lose and draw counts from the
            // reply.
            new UI_GuildWarLeagueRewardPopup(recvPacket.rank, recvPacket.leagueGrade, recvPacket.winCount, recvPacket.loseCount, recvPacket.drawCount);
        }
        else
        {
            Singleton<LogManager>.Instance.Log(" #### " + recvPacket + " : " + recvPacket.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }
    
    /// <summary>
    /// Clears any pending wait state first, then requests the round reward; the popup itself opens
    /// in the reply handler.
    /// </summary>
    public void OpenGuildWarRoundRewardPopup()
    {
        CUtil.Instance.RemoveWaitState();
        GAME_REQ_GUILD_WAR_RECV_REWARD();
    }

    /// <summary>
    /// Works like the round reward opener, but for the league reward.
    /// </summary>
    public void OpenGuildWarLeagueRewardPopup()
    {
        CUtil.Instance.RemoveWaitState();
        GAME_REQ_GUILD_WAR_LEAGUE_REWARD();
    }

    

    public void GAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE(Tournament aTour, long aEnemyHubID)
    {
        NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_FIGHT_ROOM_CREATE(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.opponentHubUniqueId = aEnemyHubID;
        // Tournament ID is narrowed to ushort, so only values from 0 to 65535 arrive unchanged;
        // 70000, for example, is sent as 4464.
        sendPacket.Tournament_index = (ushort)aTour.ID;
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarFightRoomCreate(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_ROOM_CREATE recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_FIGHT_ROOM_CREATE(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            // On success the room manager receives the joining character info and the room info;
            // no UI is opened here.
            Singleton<RoomManager>.Instance.SetMyCharInfo(recvPacket.joinInfo);
            Singleton<RoomManager>.Instance.RoomInfo = recvPacket.roomInfo;
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }
   
    public void GAME_REQ_GUILD_WAR_LEAGUE_RANK(eGUILDWAR_LEAGUE_GRADE aGrade)
    {
        NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_RANK sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        // The grade enum is sent as its int value; the reply replaces mGuildWarLeagueRankList with
        // that grade's ranking.
        sendPacket.leagueGrade = (int)aGrade;
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarLeagueRank(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_LEAGUE_RANK recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_LEAGUE_RANK(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            // The list is cleared before refilling so each grade reply replaces the previous list.
            // listCount bounds the loop, not the array length.
            Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Clear();
            for (int i = 0; i < recvPacket.listCount; ++i)
            {
                // 엠블럼이 적용가능한 데이터 일 때만 List에 추가함
                if (Singleton<GuildManager>.Instance.GetEmblemInfo((int)recvPacket.guildLeagueRank[i].emblemId) != null)
                {
                    GuildWarLeagueRankingData tData = new GuildWarLeagueRankingData();
                    tData.m_nEmblemId = recvPacket.guildLeagueRank[i].emblemId;
                    tData.m_nScore = recvPacket.guildLeagueRank[i].winPoint;
                    tData.m_strGuildName = CUtilPlugin.Instance.MakeString(recvPacket.guildLeagueRank[i].guildName);
                    tData.m_nWins = recvPacket.guildLeagueRank[i].winCount;
                    tData.m_nDraw = recvPacket.guildLeagueRank[i].drawCount;
                    tData.m_nLose = recvPacket.guildLeagueRank[i].loseCount;
                    tData.m_nRanking = recvPacket.guildLeagueRank[i].rank;
                    Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Add(tData);
                }
            }

            // With a list board open, the my-guild rank bar is removed and the list is redrawn
            // from row 0. Without a board, the ranking screen is built, and it reads the list just
            // filled.
            if (UI_GuildListBoard.Instance != null)
            {
                if (UI_GuildListBoard.Instance.mMyGuildWarRankList != null)
                    UI_GuildListBoard.Instance.mMyGuildWarRankList.Destroy(false);
                UI_GuildListBoard.Instance.ResetList(0);
            }
            else
            {
                OpenGuildWarRanking();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Opens the guild war ranking board in one of two places. From the main ranking screen, it
    /// either builds that screen from scratch after clearing the canvas, or swaps its right-side
    /// board for a new list board. Otherwise it adds the board to the guild main screen when guild
    /// info is present, and shows a localized message box when it is not.
    /// </summary>
    public void OpenGuildWarRanking()
    {
        if (Singleton<MainRankActionMgr>.Instance.IsMainRank)
        {
            if (Singleton<MainRankActionMgr>.Instance.m_UI_MainRank == null)
            {
                GuiManager.Instance.Canvas.DestroyAll();
                Singleton<MainRankActionMgr>.Instance.m_UI_MainRank = new UI_MainRank(GuiManager.Instance.Canvas, MainRankActionMgr.eState.MAIN_RANKING_GUILD_WAR);
            }
            else
            {
                // The old board is destroyed and its reference cleared before the replacement is
                // assigned.
                Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.Destroy(false);
                Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = null;
                Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_GuildListBoard(Singleton<MainRankActionMgr>.Instance.m_UI_MainRank, TextureMgr.AlignOPT.CENTER_TOP, 60f, CONST_OFFSET_LIST_Y, 120, true);
            }
        }
        else
        {
            if(Singleton<GuildManager>.Instance.guildInfo != null)
            {
                UI_GuildMain.Instance.mGuildBorder = new UI_GuildListBoard(UI_GuildMain.Instance, TextureMgr.AlignOPT.CENTER_TOP, 60f, CONST_OFFSET_LIST_Y, 120, true);
                return;
            }
            new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1604"), ConstEHeader.EHTYPE.EH_NULL, false, false);
        }
    }

    public void GAME_REQ_GUILD_WAR_RANKING(int sequence)
    {
        // Records the list size before the request, so the count from before this page stays
        // available while the reply appends to the list.
        Singleton<GuildManager>.Instance.mLastGuildWarRankListCount = Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Count;
        NetMessage.sGAME_REQ_GUILD_WAR_RANKING sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.reqSequence = sequence;
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarRanking(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_RANKING recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_RANKING(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            // Sequence 0 starts a fresh list; any other sequence appends to the rows earlier pages
            // loaded.
            if (recvPacket.reqSequence == 0)
            {
                Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Clear();
            }
            // Walks the whole guildList array and skips entries whose guildUniqueId is 0, so those
            // slots add no row.
            for (int i = 0; i < recvPacket.guildList.Length; ++i)
            {
                if (recvPacket.guildList[i].guildUniqueId != 0)
                {
                    GuildWarLeagueRankingData tData = new GuildWarLeagueRankingData();
                    tData.m_nEmblemId = recvPacket.guildList[i].emblemId;
                    tData.m_nGainStar = recvPacket.guildList[i].gainStar;
                    tData.m_strGuildName = CUtilPlugin.Instance.MakeString(recvPacket.guildList[i].guildName);
                    tData.m_nGuildUniqueID = recvPacket.guildList[i].guildUniqueId;
                    tData.m_nLadderPoint = recvPacket.guildList[i].ladderPoint;
                    tData.m_nRanking = recvPacket.guildList[i].rank;
                    Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Add(tData);
                }
            }

            if (UI_GuildListBoard.Instance != null)
            {
                // The board is reset to an offset of ten rows per sequence: sequence 0 starts at 0
                // and sequence 2 at 20.
                UI_GuildListBoard.Instance.ResetList(recvPacket.reqSequence * 10);

                if (Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType == eGUILDWAR_LEAGUE_GRADE.MY_GUILD) // 내길드일때만 우리길드 버튼 On
                {
                    if (Singleton<GuildManager>.Instance.guildInfo.leagueGrade == (int)eGUILDWAR_LEAGUE_GRADE.MY_GUILD)
                        Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_RANKING_MY_GUILD();
                }
                else
                {
                    // In the other ranking views, the my-guild bar is removed instead.
                    if (UI_GuildListBoard.Instance.mMyGuildWarRankList != null)
                        UI_GuildListBoard.Instance.mMyGuildWarRankList.Destroy(false);
                }
            }
            else
            {
                OpenGuildWarRanking();
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Requests this guild's own ranking row; the reply draws it as a separate bar on the open list
    /// board.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_RANKING_MY_GUILD()
    {
        NetMessage.sGAME_REQ_GUILD_WAR_RANKING_MY_GUILD sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_RANKING_MY_GUILD(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.MakeByteStream(m_CClient);
    }

    public void OnGameAnsGuildWarRankingMyGuild(object o, NetMessage.CPacketWrapper packet)
    {
        NetMessage.sGAME_ANS_GUILD_WAR_RANKING_MY_GUILD recvPacket = new NetMessage.sGAME_ANS_GUILD_WAR_RANKING_MY_GUILD(new Interface.AsyncSocketErrorEventHandler(OnError));
        recvPacket.ParseByteStream(ref packet.data);

        if (recvPacket.ack == 1)
        {
            // The row is built only while a list board is open; with no board, a successful reply
            // is dropped.
            if(UI_GuildListBoard.Instance != null)
            {
                GuildWarLeagueRankingData tRankData = new GuildWarLeagueRankingData();
                tRankData.m_nEmblemId = recvPacket.guildWarRank.emblemId;
                tRankData.m_nGainStar = recvPacket.guildWarRank.gainStar;
                tRankData.m_strGuildName = CUtilPlugin.Instance.MakeString(recvPacket.guildWarRank.guildName);
                tRankData.m_nGuildUniqueID = recvPacket.guildWarRank.guildUniqueId;
                tRankData.m_nLadderPoint = recvPacket.guildWarRank.ladderPoint;
                tRankData.m_nRanking = recvPacket.guildWarRank.rank;
                // The bar is placed at the fixed position 86, 462 on the board. It is kept in
                // mMyGuildWarRankList so later ranking replies can destroy it.
                UI_GuildListBoard.Instance.mMyGuildWarRankList = new UI_GuildWarRankingListBase(UI_GuildListBoard.Instance, TextureMgr.AlignOPT.LEFT_TOP, 86f, 462f, tRankData, "ios_guild_vs_ranking_bar_02");
            }
        }
        else
        {
            // error code [98]  Desc : Packet TProcess : no guild history
            // 길드 대항의 전적이 없을 때 메시지 막기
            if (recvPacket.err != 98)
                CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(recvPacket, recvPacket.err), ConstEHeader.EHTYPE.EH_NULL);
        }
    }

    /// <summary>
    /// Stores the matching flag and the requested round in GuildWarMgr before sending, so later
    /// code can tell which round and which call path the reply answers.
    /// </summary>
    public void GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(int aLeagueGrade, int aRoundId, bool aMatchingstate = false)
    {
        Singleton<GuildWarMgr>.Instance.m_bCallFromLeagueInfoMathingRound = aMatchingstate;

        SetBlockReservation(22549, true);
        NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO sendPacket = new NetMessage.sGAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(new Interface.AsyncSocketErrorEventHandler(OnError));
        sendPacket.leagueGrade = aLeagueGrade;
        // The chained assignment writes the round id both into the packet and into
        // m_nGuildWarInfoPageLastRequestRound.
        Singleton<GuildWarMgr>.Instance.m_nGuildWarInfoPageLastRequestRound = sendPacket.guildWarRound = aRoundId;
        sendPacket.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// Moves my guild's round result to the top. It searches the left guild names first, then the
    /// right ones, and swaps the found entry with entry 0.
    /// </summary>
    public void MoveMyGuildLeagueRoundInfoFirstPos()
    {
        int nIdx = Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.FindIndex(rx => rx.m_strLeftGuildName == Singleton<GuildManager>.Instance.GetMyGuildName());
        // If my guild's name appears on neither side, the list is left unchanged.
        if (nIdx == -1)
        {
            nIdx = Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData.FindIndex(rx => rx.m_strRightGuildName == Singleton<GuildManager>.Instance.GetMyGuildName());
            if (nIdx == -1)
                return;
        }

        if (nIdx == 0)
            return;                 // 이미 최상단이면 패쓰

        GuildWarLeagueRoundResult tData = Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[nIdx];

        // This is a swap, not a shift: for [A, B, C, D] with my guild at index 2, the list becomes
        // [C, B, A, D].
        Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[nIdx] = Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[0];
        Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[0] = tData;
    }
}
