/*
 * Drives the client side of custom (friendly) matches. Request methods build a packet struct, set
 * its fields and serialize it onto m_CClient, and most of them first register a block reservation
 * under their own id. Answer and notify handlers parse packet.data, branch on err or on the
 * routing indexes, and then update singleton managers, the lobby state and the UI.
 * CustomConpetitionRoomManager holds the anteroom where players wait, and RealRoomManager holds
 * the game room. The matching-complete path copies players from the anteroom into the game room,
 * and RoomState moves between WAITING and MATCHING. The list, ranking and entry calls feed
 * CustomConpetitionMgr.
 */
using NetMessage;
using gs;
using UnityEngine;

public partial class CNetwork : Singleton<CNetwork>
{
    /// <summary>
    /// Handles the lobby-user answer. On a nonzero err it only shows a message box. Otherwise it
    /// stores the waiting players on CustomConpetitionMgr and rebuilds the waiting list in the
    /// player-add popup and in the invite scroll. Each UI is null-checked on its own, so both,
    /// either or neither may be open.
    /// </summary>
    public void OnGameAnsCustomMatchLobbyUser(object o, CPacketWrapper packet)
    {
        // Every handler in this class follows the same pattern. OnError is passed as the socket
        // error handler, and ParseByteStream then reads the raw packet bytes by reference.
        sGAME_ANS_CUSTOM_MATCH_LOBBY_USER sGAME_ANS_CUSTOM_MATCH_LOBBY_USER = new sGAME_ANS_CUSTOM_MATCH_LOBBY_USER(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_LOBBY_USER.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_LOBBY_USER.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_LOBBY_USER, sGAME_ANS_CUSTOM_MATCH_LOBBY_USER.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        // The manager receives the parsed answer before either open list is told to rebuild.
        Singleton<CustomConpetitionMgr>.Instance.SetWaitingPlayer(sGAME_ANS_CUSTOM_MATCH_LOBBY_USER);
        UI_FriendlyMatch_PlayerAdd_Popup uibase = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (uibase != null)
        {
            uibase.MakeWaitingPlayerList();
        }
        if (UI_FriendlyMatchInviteScroll.Instance != null)
        {
            UI_FriendlyMatchInviteScroll.Instance.MakeWaitingPlayerList();
        }
    }
    
    /// <summary>
    /// Asks to join a custom match anteroom as a player. roomidx is truncated to short, so it must
    /// lie in −32768..32767; for example, 40000 would wrap to −25536.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN(int roomidx, int channel)
    {
        // The block reservation is registered with this request's own id before the packet is
        // built and sent.
        this.SetBlockReservation(22558, true);
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN = new sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN.roomIndex = (short)roomidx;
        // Here the network status update is requested before the join packet is serialized.
        // GAME_REQ_CUSTOM_MATCH_ROOM_JOIN does it the other way round.
        this.GAME_REQ_NETWORK_STATUS_UPDATE();
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_JOIN.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// Error codes are checked in a fixed order. Code 306 resets the channel move info and calls
    /// TryContinueSingle. Code 293 returns to the lobby with a localized popup text. Any other
    /// nonzero code returns to the lobby with the packet's error message. Every branch, success
    /// included, resets the channel move info first.
    /// </summary>
    public void OnGameAnsCustomMatchAnteroomJoin(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN = new sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.err == 306)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            Singleton<RoomManager>.Instance.TryContinueSingle();
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.err == 293)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            // No popup is opened here. The flag and the text are left on FriendlyMatchRemakeMgr
            // after the lobby scene event has been raised.
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333", false);
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.err != 0)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.err);
            return;
        }
        // On success the tournament is looked up from the room info. If it is unknown, the handler
        // returns after the reset, without touching the room managers or changing the scene.
        Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.roomInfo.tournamentId);
        if (tournament == null)
        {
            return;
        }
        // Puts the lobby into friendly mode and selects this tournament. The same four assignments
        // appear in every successful join path in this class.
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TYPE_FRIENDLY;
        LobbyActionMgr.Instance.mLastPlayGameMode = 10;
        LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
        LobbyActionMgr.Instance.SelectTournament = tournament;
        // Reset(false) runs before the anteroom is filled. After it come the game type, own join
        // data, the WAITING state, room info, the match info including the host login id, and
        // finally the local player.
        Singleton<CustomConpetitionRoomManager>.Instance.Reset(false);
        Singleton<CustomConpetitionRoomManager>.Instance.SetGameType(tournament.m_eGameType);
        Singleton<CustomConpetitionRoomManager>.Instance.SetMyCharInfo(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.joinInfo);
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
        Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo = sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.roomInfo;
        Singleton<CustomConpetitionRoomManager>.Instance.SetCustomMatchInfo(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.matchingStartId, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.gameCreateTime, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.matchScale, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.hostLoginId);
        // As a player, the local player enters the player list. joinInfo here is the local
        // player's own join data.
        Singleton<CustomConpetitionRoomManager>.Instance.AddPlayer(Singleton<RoomManager>.Instance.MyPlayer);
        // Quest setup uses the tournament id and the tournament with the arguments 1 and false,
        // the same values the other join paths in this class pass.
        Singleton<QuestManager>.Instance.SetCurQuestList(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.roomInfo.tournamentId, 1, false);
        Singleton<QuestManager>.Instance.SetRandomQuestHole(tournament, 1, false);
        Singleton<LobbyScriptMgr>.Instance.EndEffect();
        // This path passes the room's blindCourse flag to the background. The room-join and
        // matching-complete paths pass false.
        Singleton<BGUIMgr>.Instance.SetRoomBG(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.roomInfo.courseId, false, false, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_JOIN.roomInfo.blindCourse);
        // Every successful join path in this class ends by raising fn_roomList.
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_roomList, string.Empty);
    }
    
    /// <summary>
    /// Asks to join an anteroom as an observer. The field set is roomId rather than roomIndex, and
    /// no network status update is requested.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN(int roomidx, int channel)
    {
        this.SetBlockReservation(22559, true);
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN = new sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.roomId = (short)roomidx;
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// Uses the same error cascade as the player anteroom join. On success it differs in three
    /// ways. Own join data is built from myObserverInfo through RealRoomManager.MakeJoinInfo, the
    /// local player goes into the gallery, and the players already in the room are added from the
    /// answer. Unlike the player anteroom join, it does not set up the quest list or the random
    /// quest hole.
    /// </summary>
    public void OnGameAnsCustomMatchAnteroomObserverJoin(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN = new sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.err == 306)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            Singleton<RoomManager>.Instance.TryContinueSingle();
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.err == 293)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333", false);
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.err != 0)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.err);
            return;
        }
        Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.roomInfo.tournamentId);
        if (tournament == null)
        {
            return;
        }
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TYPE_FRIENDLY;
        LobbyActionMgr.Instance.mLastPlayGameMode = 10;
        LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
        LobbyActionMgr.Instance.SelectTournament = tournament;
        Singleton<CustomConpetitionRoomManager>.Instance.Reset(false);
        Singleton<CustomConpetitionRoomManager>.Instance.SetGameType(tournament.m_eGameType);
        Singleton<CustomConpetitionRoomManager>.Instance.SetMyCharInfo(Singleton<RealRoomManager>.Instance.MakeJoinInfo(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.myObserverInfo));
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
        Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo = sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.roomInfo;
        Singleton<CustomConpetitionRoomManager>.Instance.SetCustomMatchInfo(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.matchingStartId, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.gameCreateTime, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.matchScale, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.hostLoginId);
        Singleton<CustomConpetitionRoomManager>.Instance.AddGalleryPlayer(Singleton<RoomManager>.Instance.MyPlayer);
        // Adds playerCount entries of joinInfo, each wrapped in a NetPlayerBase with 0 as its
        // second argument, and requests each hub profile at "user/" plus hubUniqueId with the
        // callback HUBRoomProfCallback. For example, playerCount 3 adds joinInfo[0] to joinInfo[2]
        // and sends three HUB2 requests. joinInfo must hold at least playerCount entries.
        for (int i = 0; i < sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.playerCount; i++)
        {
            Singleton<CustomConpetitionRoomManager>.Instance.AddPlayer(new NetPlayerBase(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.joinInfo[i], 0));
            HUB2.Request("user/" + sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.joinInfo[i].hubUniqueId, "HUBRoomProfCallback", ConstEHeader.EHTYPE.fn_listDestroy);
        }
        Singleton<LobbyScriptMgr>.Instance.EndEffect();
        Singleton<BGUIMgr>.Instance.SetRoomBG(sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.roomInfo.courseId, false, false, sGAME_ANS_CUSTOM_MATCH_ANTEROOM_OBSERVER_JOIN.roomInfo.blindCourse);
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_roomList, string.Empty);
    }
    
    /// <summary>
    /// Starts matching without waiting for the answer. After sending, it sets RoomState to MATCHING
    /// and pushes the countdown popup at once. OnGameAnsCustomMatchStartMatching undoes both only
    /// if the server returns an error.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_START_MATCHING()
    {
        this.SetBlockReservation(22560, true);
        sGAME_REQ_CUSTOM_MATCH_START_MATCHING sGAME_REQ_CUSTOM_MATCH_START_MATCHING = new sGAME_REQ_CUSTOM_MATCH_START_MATCHING(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_START_MATCHING.MakeByteStream(this.m_CClient);
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
        UI_CountingMatching uI_CountingMatching = UIManager.Instance.Push<UI_CountingMatching>("Custom_Match/Friend_Match_number_count", false, false);
        if (uI_CountingMatching != null)
        {
            // The countdown is started with Init(0, 90, true). The start-matching notify path
            // passes 99 as this value instead.
            int num = 90;
            uI_CountingMatching.Init(0, num, true);
        }
    }
    
    /// <summary>
    /// Only the error path acts. It pops the countdown, returns RoomState to WAITING and shows the
    /// error. With err 0 nothing changes, and the MATCHING state and countdown set by the request
    /// remain.
    /// </summary>
    public void OnGameAnsCustomMatchStartMatching(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_START_MATCHING sGAME_ANS_CUSTOM_MATCH_START_MATCHING = new sGAME_ANS_CUSTOM_MATCH_START_MATCHING(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_START_MATCHING.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_START_MATCHING.err != 0)
        {
            UI_CountingMatching uibase = UIManager.Instance.GetUIBase<UI_CountingMatching>();
            if (uibase != null)
            {
                uibase.Pop(true);
            }
            Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_START_MATCHING, sGAME_ANS_CUSTOM_MATCH_START_MATCHING.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
    }
    
    /// <summary>
    /// None of the parsed fields are read. If a countdown popup already exists, for instance
    /// because this client sent the start request, the notify does nothing. Otherwise it pushes its
    /// own popup.
    /// </summary>
    public void OnGameNotCustomMatchStartMatching(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CUSTOM_MATCH_START_MATCHING sGAME_NOT_CUSTOM_MATCH_START_MATCHING = new sGAME_NOT_CUSTOM_MATCH_START_MATCHING(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_NOT_CUSTOM_MATCH_START_MATCHING.ParseByteStream(ref packet.data);
        UI_CountingMatching uI_CountingMatching = UIManager.Instance.GetUIBase<UI_CountingMatching>();
        if (uI_CountingMatching != null)
        {
            return;
        }
        uI_CountingMatching = UIManager.Instance.Push<UI_CountingMatching>("Custom_Match/Friend_Match_number_count", false, false);
        if (uI_CountingMatching != null)
        {
            int currentCount = 99;
            uI_CountingMatching.Init(0, currentCount, true);
        }
    }
    
    /// <summary>
    /// The countdown is popped before any branch. The handler then routes on channelIndex. A value
    /// of −2 shows a localized error and returns to WAITING. A value of −1 is handled without a
    /// channel move. Any other value starts a channel move.
    /// </summary>
    public void OnGameNotCustomMatchMatchingComplete(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE = new sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.ParseByteStream(ref packet.data);
        UI_CountingMatching uibase = UIManager.Instance.GetUIBase<UI_CountingMatching>();
        if (uibase != null)
        {
            uibase.Pop(true);
        }
        if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.channelIndex == -2)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Error03", true), ConstEHeader.EHTYPE.fn_listDestroy, null);
            Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
            return;
        }
        if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.channelIndex == -1)
        {
            // Within the −1 branch, the roomIndex −1 case overwrites this selection with
            // tournament.ID a few lines below.
            LobbyActionMgr.Instance.SelectGameIndex = sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.Tournament_Index;
            if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.roomIndex == -1)
            {
                Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
                // With roomIndex −1 the game room is built locally, and the tournament comes from
                // the anteroom's RoomInfo, not from the packet. If it is not found, the handler
                // returns with the countdown already popped and RoomState unchanged.
                Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo.tournamentId);
                if (tournament == null)
                {
                    return;
                }
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TYPE_FRIENDLY;
                LobbyActionMgr.Instance.mLastPlayGameMode = 10;
                LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
                LobbyActionMgr.Instance.SelectTournament = tournament;
                // The game room is reset before it is filled. It receives the game type, own join
                // data from MyPlayer, the anteroom's room info and team data (2, 5).
                Singleton<RealRoomManager>.Instance.Reset();
                Singleton<RealRoomManager>.Instance.SetGameType(tournament.m_eGameType);
                Singleton<RealRoomManager>.Instance.SetMyCharInfo(Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo());
                Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
                Singleton<RealRoomManager>.Instance.RoomInfo = Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo;
                Singleton<RealRoomManager>.Instance.SetTeamData(2, 5);
                // observerType decides whether the local player takes a gallery slot or a player
                // slot.
                if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.observerType)
                {
                    Singleton<RealRoomManager>.Instance.AddGalleryPlayer(Singleton<RoomManager>.Instance.MyPlayer);
                }
                else
                {
                    Singleton<RealRoomManager>.Instance.AddPlayer(Singleton<RoomManager>.Instance.MyPlayer);
                }
                // Walks the anteroom players with the GetFirstPlayer/GetNextPlayer cursor until it
                // returns null. Login ids already present in the game room are skipped, so the
                // local player added above is not added twice. For example, with A, B and the
                // local player in the anteroom, only A and B are added here.
                for (NetPlayerBase netPlayerBase = Singleton<CustomConpetitionRoomManager>.Instance.GetFirstPlayer(); netPlayerBase != null; netPlayerBase = Singleton<CustomConpetitionRoomManager>.Instance.GetNextPlayer())
                {
                    if (Singleton<RealRoomManager>.Instance.GetPlayerByLoginId(netPlayerBase.LoginID) == null)
                    {
                        Singleton<RealRoomManager>.Instance.AddPlayer(netPlayerBase);
                    }
                }
                // Gallery members are copied the same way, checked by login id against the game
                // room's gallery.
                for (NetPlayerBase netPlayerBase2 = Singleton<CustomConpetitionRoomManager>.Instance.GetFirstGallery(); netPlayerBase2 != null; netPlayerBase2 = Singleton<CustomConpetitionRoomManager>.Instance.GetNextGallery())
                {
                    if (Singleton<RealRoomManager>.Instance.GetGalleryByLoginId(netPlayerBase2.LoginID) == null)
                    {
                        Singleton<RealRoomManager>.Instance.AddGalleryPlayer(netPlayerBase2);
                    }
                }
                // The quest setup and the background read the anteroom's RoomInfo, and these reads
                // come before the anteroom is reset below.
                Singleton<QuestManager>.Instance.SetCurQuestList(Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo.tournamentId, 1, false);
                Singleton<QuestManager>.Instance.SetRandomQuestHole(tournament, 1, false);
                Singleton<LobbyScriptMgr>.Instance.EndEffect();
                Singleton<BGUIMgr>.Instance.SetRoomBG(Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo.courseId, false, false, false);
                // The anteroom is reset only after all its players and room data have been copied.
                // RoomState is then assigned MATCHING again after the reset.
                Singleton<CustomConpetitionRoomManager>.Instance.Reset(false);
                Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_roomList, string.Empty);
            }
            else
            {
                // Any negative roomIndex other than −1 is treated as a failure. For example, −5
                // returns to WAITING and shows a box built from the literal text with code 0.
                if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.roomIndex < 0)
                {
                    Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;
                    CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage("Room number X", 0), ConstEHeader.EHTYPE.fn_listDestroy, null);
                    return;
                }
                Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
                // For roomIndex 0 or above, the state is set to MATCHING and the matching join
                // request is sent with channel −1. Observers use GAME_REQ_ROOM_OBSERVER_JOIN_V2,
                // and players use GAME_REQ_CUSTOM_MATCH_ROOM_JOIN.
                if (sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.observerType)
                {
                    this.GAME_REQ_ROOM_OBSERVER_JOIN_V2(sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.roomIndex, -1);
                }
                else
                {
                    this.GAME_REQ_CUSTOM_MATCH_ROOM_JOIN((short)sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.roomIndex, -1);
                }
            }
        }
        else
        {
            // Any other channel needs a channel move. The target tournament, room, channel and
            // gallery flag are recorded on a fresh InviteLogIn marked as accepted, and then the
            // move is requested.
            Singleton<LoginProcManager>.Instance.m_sInviteLogin = new InviteLogIn();
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_nTournamentIndex = sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.Tournament_Index;
            // The casts wrap rather than fail. A roomIndex of −1 would be stored as 65535, and a
            // channelIndex of 3 is stored as sbyte 3 and sent as byte 3.
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_shRoomIndex = (ushort)sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.roomIndex;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_byChannelIndex = (sbyte)sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.channelIndex;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bGallery = sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.observerType;
            Singleton<LoginProcManager>.Instance.m_sInviteLogin.m_bAccept = true;
            // The ChannelMove flag, the MATCHING state and the MATCHING channel-move state are all
            // set before GAME_REQ_CHANNEL_MOVE is sent.
            Singleton<CustomConpetitionRoomManager>.Instance.ChannelMove = true;
            Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
            LobbyActionMgr.Instance.SelectGameIndex = sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.Tournament_Index;
            Singleton<CustomConpetitionRoomManager>.Instance.mChannelMoveState = gs.CUSTOMMATCH_CHANNEL_MOVE.CUSTOMMATCH_CHANNEL_MOVE_MATCHING;
            this.GAME_REQ_CHANNEL_MOVE((byte)sGAME_NOT_CUSTOM_MATCH_MATCHING_COMPLETE.channelIndex);
        }
    }
    
    /// <summary>
    /// Asks to join the actual match room as a player. Here the packet is sent before the network
    /// status update is requested.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_ROOM_JOIN(int roomidx, int channel)
    {
        this.SetBlockReservation(22563, true);
        sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN = new sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN.roomIndex = (short)roomidx;
        sGAME_REQ_CUSTOM_MATCH_ROOM_JOIN.MakeByteStream(this.m_CClient);
        this.GAME_REQ_NETWORK_STATUS_UPDATE();
    }
    
    /// <summary>
    /// Codes 306 and 293 are handled as in the anteroom joins. Codes 50, 49, 53 and 55 only reset
    /// the channel move info and return, with no scene change and no popup. Any other nonzero code
    /// returns to the lobby with the packet's error message.
    /// </summary>
    public void OnGameAnsCustomMatchRoomJoin(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN = new sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 306)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            Singleton<RoomManager>.Instance.TryContinueSingle();
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 293)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333", false);
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 50 || sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 49 || sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 53 || sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err == 55)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            return;
        }
        if (sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err != 0)
        {
            Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_lobby, string.Empty);
            Singleton<FriendlyMatchRemakeMgr>.Instance.bIsShowErrorPopup = true;
            Singleton<FriendlyMatchRemakeMgr>.Instance.StrErrorPopup = this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN, sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.err);
            return;
        }
        // On success both room managers are reset. The game room receives the game type, own join
        // data, room info, team data (2, 5) and the local player. The anteroom manager keeps only
        // the MATCHING state and the match info, with a null host login id.
        Singleton<LoginProcManager>.Instance.ResetChannelMoveInfo();
        Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.roomInfo.tournamentId);
        if (tournament == null)
        {
            return;
        }
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.TYPE_FRIENDLY;
        LobbyActionMgr.Instance.mLastPlayGameMode = 10;
        LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
        LobbyActionMgr.Instance.SelectTournament = tournament;
        Singleton<RealRoomManager>.Instance.Reset();
        // The anteroom reset comes before its RoomState and match info are assigned, so those two
        // values survive the reset.
        Singleton<CustomConpetitionRoomManager>.Instance.Reset(false);
        Singleton<RealRoomManager>.Instance.SetGameType(tournament.m_eGameType);
        Singleton<RealRoomManager>.Instance.SetMyCharInfo(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.joinInfo);
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = gs.CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_MATCHING;
        Singleton<RealRoomManager>.Instance.RoomInfo = sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.roomInfo;
        Singleton<CustomConpetitionRoomManager>.Instance.SetCustomMatchInfo(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.matchingStartId, sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.gameCreateTime, sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.matchScale, null);
        Singleton<RealRoomManager>.Instance.SetTeamData(2, 5);
        Singleton<RealRoomManager>.Instance.AddPlayer(Singleton<RoomManager>.Instance.MyPlayer);
        Singleton<QuestManager>.Instance.SetCurQuestList(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.roomInfo.tournamentId, 1, false);
        Singleton<QuestManager>.Instance.SetRandomQuestHole(tournament, 1, false);
        Singleton<LobbyScriptMgr>.Instance.EndEffect();
        // This path passes false for the blind-course argument of the background.
        Singleton<BGUIMgr>.Instance.SetRoomBG(sGAME_ANS_CUSTOM_MATCH_ROOM_JOIN.roomInfo.courseId, false, false, false);
        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.fn_roomList, string.Empty);
    }
    
    /// <summary>
    /// Requests the list of finished custom matches. It takes no arguments and sets no packet
    /// fields.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_FINISH_LIST()
    {
        this.SetBlockReservation(22564, true);
        sGAME_REQ_CUSTOM_MATCH_FINISH_LIST sGAME_REQ_CUSTOM_MATCH_FINISH_LIST = new sGAME_REQ_CUSTOM_MATCH_FINISH_LIST(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_FINISH_LIST.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// On success the list is stored first. If the ranking lobby is not open, all canvas UI is
    /// destroyed, a top menu with only the back-to-custom-lobby button is created, and the ranking
    /// lobby is pushed and initialised with the ALL filter. If it is already open, only its list is
    /// refreshed.
    /// </summary>
    public void OnGameAnsCustomMatchFinishList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_FINISH_LIST sGAME_ANS_CUSTOM_MATCH_FINISH_LIST = new sGAME_ANS_CUSTOM_MATCH_FINISH_LIST(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_FINISH_LIST.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_FINISH_LIST.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_FINISH_LIST, sGAME_ANS_CUSTOM_MATCH_FINISH_LIST.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        Singleton<CustomConpetitionMgr>.Instance.RefreshCustomMathToList(sGAME_ANS_CUSTOM_MATCH_FINISH_LIST);
        UI_CustomRankingLobby uibase = UIManager.Instance.GetUIBase<UI_CustomRankingLobby>();
        if (uibase == null)
        {
            GuiManager.Instance.Canvas.DestroyAll();
            UIManager.Instance.CreateTopMenu(true, new UI_TopMenu.eTypeBtn[]
            {
                UI_TopMenu.eTypeBtn.BACK_TO_CUSTOMLOBBY
            });
            uibase = UIManager.Instance.Push<UI_CustomRankingLobby>("Custom_Match/Custom_Match_Ranking", false, false);
            uibase.Init(gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL);
        }
        else
        {
            uibase.SetConpetitionList();
        }
        // RefreshHold is cleared only on success. An error answer returns earlier and leaves it as
        // it was.
        this.RefreshHold = false;
    }
    
    /// <summary>
    /// The competition id is recorded on CustomConpetitionMgr as CurrRankConpetition when the
    /// request is sent, and is also sent as matchUniqueId.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_RANKING(int conpetitionID)
    {
        this.SetBlockReservation(22561, true);
        sGAME_REQ_CUSTOM_MATCH_RANKING sGAME_REQ_CUSTOM_MATCH_RANKING = new sGAME_REQ_CUSTOM_MATCH_RANKING(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        Singleton<CustomConpetitionMgr>.Instance.CurrRankConpetition = conpetitionID;
        sGAME_REQ_CUSTOM_MATCH_RANKING.matchUniqueId = conpetitionID;
        sGAME_REQ_CUSTOM_MATCH_RANKING.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// On success the whole parsed answer is handed to SetRanking. On error only a message box is
    /// shown.
    /// </summary>
    public void OnGameAnsCustomMatchRanking(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_RANKING sGAME_ANS_CUSTOM_MATCH_RANKING = new sGAME_ANS_CUSTOM_MATCH_RANKING(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_RANKING.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_RANKING.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_RANKING, sGAME_ANS_CUSTOM_MATCH_RANKING.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        Singleton<CustomConpetitionMgr>.Instance.SetRanking(sGAME_ANS_CUSTOM_MATCH_RANKING);
    }
    
    /// <summary>
    /// Writes the same CurrRankConpetition field as the personal ranking request, so whichever
    /// ranking request was sent last decides its value.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_RANKING_GUILD(int conpetitionID)
    {
        this.SetBlockReservation(22562, true);
        sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD = new sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        Singleton<CustomConpetitionMgr>.Instance.CurrRankConpetition = conpetitionID;
        sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD.matchUniqueId = conpetitionID;
        sGAME_REQ_CUSTOM_MATCH_RANKING_GUILD.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// Mirrors the personal ranking answer but stores the result through SetGuildRanking.
    /// </summary>
    public void OnGameAnsCustomMatchRankingGuild(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD = new sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD, sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        Singleton<CustomConpetitionMgr>.Instance.SetGuildRanking(sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD);
    }
    
    /// <summary>
    /// Requests this player's custom match entry state. It takes no arguments and sets no packet
    /// fields.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_MY_ENTRY()
    {
        this.SetBlockReservation(22565, true);
        sGAME_REQ_CUSTOM_MATCH_MY_ENTRY sGAME_REQ_CUSTOM_MATCH_MY_ENTRY = new sGAME_REQ_CUSTOM_MATCH_MY_ENTRY(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_MY_ENTRY.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// On success, myEntry is passed to SetAlarmServer and isNewReward becomes RecvReward.
    /// </summary>
    public void OnGameAnsCustomMatchMyEntry(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_MY_ENTRY sGAME_ANS_CUSTOM_MATCH_MY_ENTRY = new sGAME_ANS_CUSTOM_MATCH_MY_ENTRY(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_MY_ENTRY, sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        Singleton<CustomConpetitionMgr>.Instance.SetAlarmServer(sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.myEntry);
        Singleton<CustomConpetitionMgr>.Instance.RecvReward = sGAME_ANS_CUSTOM_MATCH_MY_ENTRY.isNewReward;
    }
    
    /// <summary>
    /// Asks to enter the competition with the given id, which is sent as matchUniqueId.
    /// </summary>
    public void GAME_REQ_CUSTOM_MATCH_JOIN_ENTRY(int conpetitionID)
    {
        this.SetBlockReservation(22556, true);
        sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY = new sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY.matchUniqueId = conpetitionID;
        sGAME_REQ_CUSTOM_MATCH_JOIN_ENTRY.MakeByteStream(this.m_CClient);
    }
    
    /// <summary>
    /// On success, participation is recorded for matchUniqueId cast to int, and the custom match
    /// list is requested again.
    /// </summary>
    public void OnGameAnsCustomMatchJoinEntry(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY = new sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY.ParseByteStream(ref packet.data);
        if (sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(this.Make_PacketErrorMessage(sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY, sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY.err), ConstEHeader.EHTYPE.fn_listDestroy, null);
            return;
        }
        Singleton<CustomConpetitionMgr>.Instance.SetParticipateFromServer((int)sGAME_ANS_CUSTOM_MATCH_JOIN_ENTRY.matchUniqueId);
        this.GAME_REQ_CUSTOM_MATCH_LIST();
    }
    
    /// <summary>
    /// Unlike the other requests in this class, this one registers no block reservation and sets no
    /// packet fields before sending.
    /// </summary>
    public void GAME_REQ_EVENTMATCH_INFO()
    {
        sGAME_REQ_EVENTMATCH_INFO sGAME_REQ_EVENTMATCH_INFO = new sGAME_REQ_EVENTMATCH_INFO(new Interface.AsyncSocketErrorEventHandler(this.OnError));
        sGAME_REQ_EVENTMATCH_INFO.MakeByteStream(this.m_CClient);
    }
}
