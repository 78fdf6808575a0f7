/*
 * Handles the server's answers for the friendly match, the skins match and its clover box, the
 * grand championship, the event match and mode room creation. Each handler builds its answer
 * message with OnError, parses the packet's bytes into it, and on a nonzero err shows an OK box
 * with the error text and stops. Otherwise it updates the shared manager singletons and the open
 * screens. Friendly create, join and observer answers all go through EnterFriendlyMatchRoom, while
 * the skins and grand championship room answers share JoinModeRoom. Several answers send a
 * follow-up request: the lobby entry asks for the room list, the quick join asks to join, the
 * clover time reset asks for clover info, and the grand reward asks for state info.
 */
using UnityEngine;
using gs;
using NetMessage;
using Interface;
using System.Collections.Generic;

/// <summary>
/// The answers of the game modes whose requests the other parts send: the friendly match lobby and
/// rooms, the skins match and its clover box, the grand championship, the event match and the rooms
/// the modes create.
/// </summary>
public partial class CNetwork : Singleton<CNetwork>
{
    #region 친선전 (friendly match)

    public void OnGameAnsFriendlyMatchLobbyEnter(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER msg = new sGAME_ANS_FRIENDLY_MATCH_LOBBY_ENTER(OnError);
        msg.ParseByteStream(ref packet.data);

        // A nonzero err is the server's refusal: only the error box is shown, and no mode, page or
        // screen changes.
        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The lobby opens on the first page of the room list (pages count from 0; the custom lobby
        // shares the page and counts from 1).
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.FRIENDLY_MATCH;
        Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage = 0;
        // The room list is requested before the lobby UI event is raised. The list arrives later
        // as a separate answer.
        GAME_REQ_FRIENDLY_MATCH_ROOM_LIST();
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_LOBBY_FRIENDLYMATCH_START, string.Empty);
    }

    // Create and join answers put the player in the room the server made or found.
    private void EnterFriendlyMatchRoom(ROOM_INFO_V2 roomInfo, JOIN_INFO joinInfo)
    {
        // If no tournament is known for the room's id, the method returns before touching any
        // manager or screen, so the player sees no waiting room.
        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(roomInfo.tournamentId);
        if (tournament == null)
            return;

        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.FRIENDLY_MATCH;
        // SelectGameIndex takes the id of the looked-up tournament, which matches
        // roomInfo.tournamentId because the lookup used that id.
        LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
        LobbyActionMgr.Instance.SelectTournament = tournament;

        // Reset comes first so no player from an earlier room is left. AddPlayer below depends on
        // SetMyCharInfo having built MyPlayer from joinInfo, so these three calls must stay in
        // this order.
        Singleton<RealRoomManager>.Instance.Reset();
        Singleton<RealRoomManager>.Instance.SetGameType(tournament.m_eGameType);
        Singleton<RoomManager>.Instance.SetMyCharInfo(joinInfo);
        Singleton<RealRoomManager>.Instance.RoomInfo = roomInfo;
        Singleton<RealRoomManager>.Instance.AddPlayer(Singleton<RoomManager>.Instance.MyPlayer);

        // the rooms' board stays under the waiting room, hidden until the room is left
        if (UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance != null)
            UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.Hide();
        // gameMode is cast to FRIENDLY_MATCH_REMAKE_TYPE. Only the team value opens the team
        // waiting room; any other value, including unknown ones, opens the single waiting room.
        if ((gs.FRIENDLY_MATCH_REMAKE_TYPE)roomInfo.gameMode == gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM)
            UIManager.Instance.Push<UI_FriendMatch_WaitingRoom_Team>("Custom_Match/Friend_Match_Team", false, false);
        else
            UIManager.Instance.Push<UI_FriendMatch_WaitingRoom_Single>("Custom_Match/Friend_Match_Single", false, false);
        // The top menu is pushed after the waiting room, so it sits above it, and Init is called
        // on the pushed instance.
        UIManager.Instance.Push<UI_FriendlyMatch_WaitingRoom_TopMenu>("Custom_Match/Friend_Match_TopMenu", false, false).Init();
        // The room's emoticon board over its waiting room (the board's back key goes to the waiting room).
        UIManager.Instance.Push<UI_EmoticonBoard>("Common/Emoticon_Board", false, false).Init();
    }

    public void OnGameAnsFriendlyMatchRoomCreate(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE msg = new sGAME_ANS_FRIENDLY_MATCH_ROOM_CREATE(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // Create and join answers differ only in the name of the join info field: joinInfo here,
        // myJoinInfo in the join answer.
        EnterFriendlyMatchRoom(msg.roomInfo, msg.joinInfo);
    }

    public void OnGameAnsFriendlyMatchRoomJoin(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN msg = new sGAME_ANS_FRIENDLY_MATCH_ROOM_JOIN(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        EnterFriendlyMatchRoom(msg.roomInfo, msg.myJoinInfo);
    }

    /// <summary>
    /// The room found for a quick join is joined on this channel, or after a move to its channel.
    /// </summary>
    public void OnGameAnsFriendlyMatchRoomQuickJoin(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_ROOM_QUICK_JOIN msg = new sGAME_ANS_FRIENDLY_MATCH_ROOM_QUICK_JOIN(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // This answer only names the room and its channel. The player enters through the regular
        // join request, and nothing changes until that request's answer arrives.
        GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN(msg.roomId, msg.channelId, false);
    }

    /// <summary>
    /// A private room's knock reached its master: the player's enter request waits for the master's answer.
    /// </summary>
    public void OnGameAnsRoomKnock(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ROOM_KNOCK msg = new sGAME_ANS_ROOM_KNOCK(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The lock is set here and never cleared by this handler. It stays set until other code
        // releases it.
        Singleton<FriendlyMatchRemakeMgr>.Instance.EnterRequestLock = true;
    }

    /// <summary>
    /// The friendly lobby's waiting players, whom the waiting room's add-player popup lists.
    /// </summary>
    public void GAME_REQ_FRIENDLY_MATCH_LOBBY_USER()
    {
        sGAME_REQ_FRIENDLY_MATCH_LOBBY_USER msg = new sGAME_REQ_FRIENDLY_MATCH_LOBBY_USER(OnError);
        // The request carries no fields. MakeByteStream writes it to m_CClient, and the list comes
        // back in OnGameAnsFriendlyMatchLobbyUser.
        msg.MakeByteStream(m_CClient);
    }

    public void OnGameAnsFriendlyMatchLobbyUser(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER msg = new sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The manager keeps the waiting players even when no popup is open. The popup's list is
        // rebuilt only if an add-player popup is found.
        Singleton<FriendlyMatchRemakeMgr>.Instance.SetWaitingPlayer(msg);
        UI_FriendlyMatch_PlayerAdd_Popup popup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (popup != null)
            popup.MakeWaitingPlayerList();
    }

    /// <summary>
    /// A gallery room the player watches: its waiting room with the room's players, the player in its gallery.
    /// </summary>
    public void OnGameAnsRoomObserverJoinV2(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ROOM_OBSERVER_JOIN_V2 msg = new sGAME_ANS_ROOM_OBSERVER_JOIN_V2(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        RealRoomManager room = Singleton<RealRoomManager>.Instance;
        // The observer info is turned into join info so the shared entry path can set up the room
        // and push the waiting screens. If the tournament is unknown, that path returns early, but
        // the lines below still run.
        EnterFriendlyMatchRoom(msg.roomInfo, room.MakeJoinInfo(msg.myObserverInfo));
        // EnterFriendlyMatchRoom added the player as a normal player. The player is removed again
        // by UniqueID, cast to int, and re-added as a gallery player.
        room.DelPlayer((int)Singleton<RoomManager>.Instance.MyPlayer.UniqueID);
        room.AddGalleryPlayer(Singleton<RoomManager>.Instance.MyPlayer);
        // playerCount, not the array's length, bounds the loop, so joinInfo must hold at least
        // that many entries. For example, with a playerCount of 3, joinInfo[0] to joinInfo[2]
        // become room players.
        for (int i = 0; i < msg.playerCount; i++)
            room.AddPlayer(new NetPlayerBase(msg.joinInfo[i], 0));
    }

    public void OnGameAnsFriendlyMatchRoomSetting(object o, CPacketWrapper packet)
    {
        sGAME_ANS_FRIENDLY_MATCH_ROOM_SETTING msg = new sGAME_ANS_FRIENDLY_MATCH_ROOM_SETTING(OnError);
        msg.ParseByteStream(ref packet.data);

        // On success this answer changes nothing here. Only a refusal has a visible effect.
        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
    }
    #endregion

    #region 스킨스 매치 (skins match), 클로버 박스
    /// <summary>
    /// The course the skins match plays now; the skins match screen shows it.
    /// </summary>
    public void OnGameAnsSkinsMatchInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_SKINS_MATCH_INFO msg = new sGAME_ANS_SKINS_MATCH_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The course is stored in the manager even when no skins screen is open. A found screen is
        // reset with both the tournament index and the tee id.
        Singleton<GambleMatchManager>.Instance.SetSkinsCourseData(msg.tournamentIndex);
        UI_SkinsMatch skinsMatch = UIManager.Instance.GetLastUIBase<UI_SkinsMatch>();
        if (skinsMatch != null)
            skinsMatch.CourseReset(msg.tournamentIndex, msg.teeId);
    }

    /// <summary>
    /// As the PvP room info: an unknown channel creates or joins the room here, a known one moves
    /// to it first.
    /// </summary>
    public void OnGameAnsSkinsRoomInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_SKINS_ROOM_INFO msg = new sGAME_ANS_SKINS_ROOM_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The answer's tournament, channel and room indexes go straight to the shared join path.
        JoinModeRoom(msg.tournamentIndex, msg.channelIndex, msg.roomIndex);
    }

    private void JoinModeRoom(int tournamentIndex, int channelIndex, int roomIndex)
    {
        // SelectGameIndex is set before either branch, so the create, join or post-move steps all
        // see the mode's tournament.
        LobbyActionMgr.Instance.SelectGameIndex = tournamentIndex;
        // A channelIndex of -1 means the room is handled on the current channel. For example,
        // roomIndex -1 sends GAME_REQ_ROOM_CREATE(tournamentIndex, 1, 0, 0), and roomIndex 5 sends
        // GAME_REQ_ROOM_JOIN(5).
        if (channelIndex == -1)
        {
            if (roomIndex < 0)
                GAME_REQ_ROOM_CREATE(tournamentIndex, 1, 0, 0);
            else
                GAME_REQ_ROOM_JOIN((short)roomIndex);
        }
        else
        {
            // For any other channel, a fresh InviteLogIn replaces the previous one and is filled
            // in before the channel move is requested. The casts wrap out-of-range values: a
            // roomIndex of -1 is stored as 65535.
            Singleton<LoginProcManager>.Instance.m_sInviteLogin = new InviteLogIn();
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex = tournamentIndex;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_shRoomIndex = (ushort)roomIndex;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_byChannelIndex = (sbyte)channelIndex;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bAccept = true;
            GAME_REQ_CHANNEL_MOVE((byte)channelIndex);
        }
        // The UI is cleared in every branch, right after the request is sent and before any answer
        // arrives.
        UIManager.Instance.Clear(false);
    }

    /// <summary>
    /// The selected clover box, its state, its clovers and when it expires.
    /// </summary>
    public void OnGameAnsCloverInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CLOVER_INFO msg = new sGAME_ANS_CLOVER_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The expiry time is converted by TimeManager and stored whether or not the skins screen
        // is open.
        Singleton<GambleMatchManager>.Instance.mCloverBoxTime = Singleton<TimeManager>.Instance.SetTime(msg.boxExpireTime);
        UI_SkinsMatch skinsMatch = UIManager.Instance.GetLastUIBase<UI_SkinsMatch>();
        // With a skins screen open, the screen receives the box id, state and clover count.
        // Without one, the manager's current box, its selection and its state are set directly, so
        // mCurBoxId is not written here in the first case.
        if (skinsMatch != null)
            skinsMatch.CloverReset(msg.boxId, msg.state, msg.cloverCount);
        else
        {
            Singleton<GambleMatchManager>.Instance.mCurBoxId = msg.boxId;
            Singleton<GambleMatchManager>.Instance.SetCurCloverBox(msg.boxId);
            Singleton<GambleMatchManager>.Instance.mCloverBoxState = (GambleMatchManager.CloverBoxState)msg.state;
        }
    }

    /// <summary>
    /// A selected box starts to fill; it expires at the time given.
    /// </summary>
    public void OnGameAnsCloverBoxSelect(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CLOVER_BOX_SELECT msg = new sGAME_ANS_CLOVER_BOX_SELECT(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The selection answer's expiry is stored the same way as in the clover info answer.
        Singleton<GambleMatchManager>.Instance.mCloverBoxTime = Singleton<TimeManager>.Instance.SetTime(msg.boxExpireTime);
        UI_SkinsMatch skinsMatch = UIManager.Instance.GetLastUIBase<UI_SkinsMatch>();
        if (skinsMatch != null)
            skinsMatch.CloverReset(Singleton<GambleMatchManager>.Instance.mCurBoxId, (int)GambleMatchManager.CloverBoxState.Proceeding, 0);
    }

    // The box's time was reset; its state is asked for again.
    public void OnGameAnsCloverBoxTimeReset(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CLOVER_BOX_TIME_RESET msg = new sGAME_ANS_CLOVER_BOX_TIME_RESET(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The new state is not read from this answer; the clover info answer updates the box
        // instead.
        GAME_REQ_CLOVER_INFO();
    }
    #endregion

    #region 그랜드 챔피언십 (grand championship)
    public void OnGameAnsGrandChampionStateInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRAND_CHAMPION_STATE_INFO msg = new sGAME_ANS_GRAND_CHAMPION_STATE_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The game info is stored before OnGrandMain runs, so the main grand championship view
        // reads the new values.
        Singleton<GrandChampionShipManager>.Instance.SetGrandChampionGameInfo(msg.grandChampionGameInfo);
        Singleton<GrandChampionShipManager>.Instance.OnGrandMain();
    }

    public void OnGameAnsGrandChampionRoomInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRAND_CHAMPION_ROOM_INFO msg = new sGAME_ANS_GRAND_CHAMPION_ROOM_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The grand championship room follows the same create, join or channel-move path as the
        // skins room.
        JoinModeRoom(msg.grandChampRoomInfo.tournamentIndex, msg.grandChampRoomInfo.channelIndex, msg.grandChampRoomInfo.roomIndex);
    }

    public void OnGameAnsGrandChampionReserveRankInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO msg = new sGAME_ANS_GRAND_CHAMPION_RESERVE_RANK_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // The cut-off score is set before the reserve ranks, so both are in place when the screens
        // refresh.
        Singleton<GrandChampionShipManager>.Instance.ReserveCutOffScore = msg.cutOffScore;
        Singleton<GrandChampionShipManager>.Instance.SetGrandChampionReserveRank(msg.rankInfo);
        // the ranking screen shows the rows (again when the players' profiles come)
        UIManager.Instance.OnReflesh();
    }

    public void OnGameAnsGrandChampionFinalRankInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO msg = new sGAME_ANS_GRAND_CHAMPION_FINAL_RANK_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The final ranks replace the manager's data, and then every open screen is refreshed.
        Singleton<GrandChampionShipManager>.Instance.SetGrandChampionFinalRank(msg.rankInfo);
        UIManager.Instance.OnReflesh();
    }

    // A reward taken changes the match's state; it is asked for again.
    public void OnGameAnsGrandChampionReward(object o, CPacketWrapper packet)
    {
        sGAME_ANS_GRAND_CHAMPION_REWARD msg = new sGAME_ANS_GRAND_CHAMPION_REWARD(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // This answer itself carries no new state; the follow-up state info answer updates the
        // grand championship.
        GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO();
    }
    #endregion

    #region 이벤트 매치 (event match)
    /// <summary>
    /// The server's dates of the event tournaments replace the script's; the event lobby opens.
    /// </summary>
    public void OnGameAnsEventMatchInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_EVENTMATCH_INFO msg = new sGAME_ANS_EVENTMATCH_INFO(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        // Every entry is matched against every competition. Null entries and entries with a
        // tournamentId of 0 are skipped.
        foreach (EVENTMATCH_INFO info in msg.eventMatchInfo)
        {
            if (info == null || info.tournamentId == 0)
                continue;

            foreach (EventMatchCompetitionInfo competition in Singleton<EventMatchManager>.Instance.CompetitionDic.Values)
            {
                // Only competitions whose tournament index equals the entry's id get its dates.
                // For example, an entry for tournament 7 updates every competition with index 7,
                // and an id with no match changes nothing.
                if (competition.m_iTournamentIndex != info.tournamentId)
                    continue;
                competition.m_StartTime = Singleton<TimeManager>.Instance.SetTime(info.startDate);
                competition.m_EndTime = Singleton<TimeManager>.Instance.SetTime(info.endDate);
            }
        }
        // The event lobby event is raised after the loop, even if no competition was updated.
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EVENTMATCHLOBY, string.Empty);
    }

    public void OnGameAnsEventMatchRank(object o, CPacketWrapper packet)
    {
        sGAME_ANS_EVENTMATCH_RANK msg = new sGAME_ANS_EVENTMATCH_RANK(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }
        // The manager builds the ranking from the whole answer before the ranking popup's UI event
        // is raised.
        Singleton<EventMatchManager>.Instance.MakeCompetitionRanking(msg);
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.RANKMATCHRANKPOPUPBG, string.Empty);
    }
    #endregion

    #region 방 (the rooms the modes create)
    /// <summary>
    /// The room the server made for the mode's tournament: the player is its master and the room
    /// lobby opens. The event match chosen before the request stays the room's.
    /// </summary>
    public void OnGameAnsRoomCreate(object o, CPacketWrapper packet)
    {
        sGAME_ANS_ROOM_CREATE msg = new sGAME_ANS_ROOM_CREATE(OnError);
        msg.ParseByteStream(ref packet.data);

        if (msg.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(msg, msg.err), ConstEHeader.EHTYPE.MESSAGE_INFO, null);
            return;
        }

        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(msg.roomInfo.tournamentId);
        // If the tournament is unknown, the handler returns before resetting the room or changing
        // any screen.
        if (tournament == null)
            return;

        RoomManager room = Singleton<RoomManager>.Instance;
        // The event match is read before Reset and put back after it, so the room keeps it
        // whatever Reset clears.
        EventMatchCompetitionInfo eventMatch = room.CurrentEventMatch;
        room.Reset();
        // a room game of the tournament's own type, as the room's round plays it (RoomManager.StartRoom)
        room.CurGameType = new GameTypeMultiBase();
        room.CurGameType.m_eGameType = tournament.m_eGameType;
        room.CurTournament = tournament;
        room.CurrentEventMatch = eventMatch;
        // SetMyCharInfo must run before AddPlayer, because MyPlayer is built from the answer's
        // join info.
        room.SetMyCharInfo(msg.joinInfo);
        room.RoomInfo = msg.roomInfo;
        room.AddPlayer(room.MyPlayer);

        // The UI stack is cleared and every canvas object is destroyed before the room lobby is
        // built on the same canvas.
        UIManager.Instance.Clear(true);
        GuiManager.Instance.Canvas.DestroyAll();
        new UI_Lobby(GuiManager.Instance.Canvas);
    }
    #endregion
}
