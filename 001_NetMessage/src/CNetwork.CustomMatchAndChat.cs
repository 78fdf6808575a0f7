/*
 * Handles request and response packets for patron boosters, the custom-match lobby and its waiting
 * room, chat server traffic and cheat notifications, all on the shared CNetwork singleton. Each
 * request builds a message struct, fills its fields and writes it to m_CClient with
 * MakeByteStream. Each On... handler parses the packet, usually shows a message box and returns
 * when err is nonzero, and otherwise pushes the parsed data into the matching manager singleton
 * and refreshes or builds UI. Several handlers send the next request themselves: entering the
 * lobby asks for the match list, the list answer asks for the user's entries, and a hosting answer
 * asks for the list again. RefreshHold and LoginData's chat room indexes are state shared between
 * a request and its answer.
 */
using System;
using System.Text;
using UnityEngine;
using DG.Tweening;
using Interface;
using NetMessage;
using static ConstEHeader;
using gs;
using UnityEngine.UI;

public partial class CNetwork : Singleton<CNetwork>
{
    // ========================================================
    //  patron
    // ========================================================
    private void OnGameAnsBoostPatron(object o, CPacketWrapper packet)
    {
        // Successful boost: close the confirm popup if it is open, then record the boost in
        // BoostManager under the patron hub id and boost id from the packet.
        sGAME_ANS_BOOST_PATRON p = new sGAME_ANS_BOOST_PATRON(OnError);
        p.ParseByteStream(ref packet.data);
        // On error the popup stays open and BoostManager is not changed.
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }
        UIBoostConfirmPopup popup = UIManager.Instance.GetUIBase<UIBoostConfirmPopup>();
        if (popup != null)
        {
            popup.Pop(true); 
        }

        Singleton<BoostManager>.Instance.SetBoosterBoosted(p.patronHubUniqueId, p.boostId);
    }

    //-------------------------------------------------------------------------
    /// <summary>
    /// 허브 부스터 정보 보기 요청
    /// </summary>    
    public void GAME_REQ_BOOST_RANK_INFO(int boostID)
    {
        // Every request in this file that reserves a block passes a numeric id and true before
        // sending; the anteroom-create answer is the only handler shown that clears it, with
        // SetBlockReservation(false).
        SetBlockReservation(22584, true);
        sGAME_REQ_BOOST_RANK_INFO p = new sGAME_REQ_BOOST_RANK_INFO(OnError);
        p.boostId = boostID;
        p.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// 허브 부스터 정보 보기 응답
    /// </summary>
    private void OnGameAnsBoostRankInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_BOOST_RANK_INFO p = new sGAME_ANS_BOOST_RANK_INFO(OnError);
        p.ParseByteStream(ref packet.data);
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }

        // BoostManager takes the parsed packet as a whole; OnReflesh then lets open UI redraw from
        // the new data.
        Singleton<BoostManager>.Instance.SetBoosterInfo(p);

        UIManager.Instance.OnReflesh();
    }

    //-------------------------------------------------------------------------
    /// <summary>
    /// 부스터 리스트 및 레벨 정보 요청
    /// </summary>
    public void GAME_REQ_BOOST_MY_PATRON_INFO()
    {
        SetBlockReservation(22585, true);
        sGAME_REQ_BOOST_MY_PATRON_INFO p = new sGAME_REQ_BOOST_MY_PATRON_INFO(OnError);
        p.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// 부스터 리스트 및 레벨 정보 응답
    /// </summary>
    private void OnGameAnsBoostMyPatronInfo(object o, CPacketWrapper packet)
    {
        sGAME_ANS_BOOST_MY_PATRON_INFO p = new sGAME_ANS_BOOST_MY_PATRON_INFO(OnError);
        p.ParseByteStream(ref packet.data);
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }
        
        // Same flow as the rank-info answer: store the parsed list and level data, then refresh
        // the UI.
        Singleton<BoostManager>.Instance.SetMyPatronInfo(p);

        UIManager.Instance.OnReflesh();
    }
    

    //-------------------------------------------------------------------------
    /// <summary>
    /// 부스터 선물 받기 요청
    /// </summary>
    public void GAME_REQ_BOOST_RECV_PATRON_REWARD(int boostID)
    {
        SetBlockReservation(22586, true);
        sGAME_REQ_BOOST_RECV_PATRON_REWARD p = new sGAME_REQ_BOOST_RECV_PATRON_REWARD(OnError);
        p.boostId = boostID;
        p.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// 부스터 선물 받기 응답
    /// </summary>
    private void OnGameAnsBoostRecvPatronReward(object o, CPacketWrapper packet)
    {
        sGAME_ANS_BOOST_RECV_PATRON_REWARD p = new sGAME_ANS_BOOST_RECV_PATRON_REWARD(OnError);
        p.ParseByteStream(ref packet.data);

        // This handler reads BoostManager.SendPatronRewardInfo, so that value must be set before
        // the request is sent; it is cleared on both the error and the success path so a later
        // reward claim starts from null.
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            Singleton<BoostManager>.Instance.SendPatronRewardInfo = null;
            return;
        }

        // The reward table is looked up by the boost id from the server and the boost count held
        // in SendPatronRewardInfo; a null SendPatronRewardInfo here would throw before any popup
        // is shown.
        PatronRewardData patronRewardData = Singleton<BoostManager>.Instance.GetPatronRewardData(p.boostId, 
            Singleton<BoostManager>.Instance.SendPatronRewardInfo.m_iBoostCnt);

        for (int i = 0; i < patronRewardData.m_lstRewardData.Count; ++i)
        {
            // Null entries in the reward list are skipped, so one popup appears per non-null
            // reward.
            if (patronRewardData.m_lstRewardData[i] == null)
            {
                continue;
            }

            // The amount shown is RewardAmount divided by Daily_Divide, e.g. an amount of 300 with
            // a divider of 3 shows "x 100".
            UIManager.Instance.OnItemYes(
                Singleton<LocalizedMgr>.Instance.GetLocalText("Grade_Reward_Get", true),
                    patronRewardData.m_lstRewardData[i].RewardType, 
                    patronRewardData.m_lstRewardData[i].RewardValue, 
                    "x " + (patronRewardData.m_lstRewardData[i].RewardAmount / patronRewardData.Daily_Divide).ToString(), 
                    null,
                    EHTYPE.UI_BOOST,
                    null,
                    null,
                    false,
                    null,
                    EHTYPE.UI_BOOST);
        }

        // The server's receive date is turned into a time value by TimeManager.SetTime before it
        // is stored as the claim time for this boost.
        Singleton<BoostManager>.Instance.TakePatronReward(p.boostId,
            Singleton<TimeManager>.Instance.SetTime(p.recvRewardDate));

        Singleton<BoostManager>.Instance.SendPatronRewardInfo = null;
    }
    
    // ========================================================
    public void GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER()
    {
        SetBlockReservation(22566, true);

        sGAME_REQ_CUSTOM_MATCH_LOBBY_ENTER p = new sGAME_REQ_CUSTOM_MATCH_LOBBY_ENTER(OnError);
        p.MakeByteStream(m_CClient);

        // RefreshHold is cleared here and set again by GAME_REQ_CUSTOM_MATCH_LIST, which the enter
        // answer sends.
        RefreshHold = false;
    }

    public void OnGameAnsCustomMatchLobbyEnter(object o, CPacketWrapper packet)
    {

        sGAME_ANS_CUSTOM_MATCH_LOBBY_ENTER p = new sGAME_ANS_CUSTOM_MATCH_LOBBY_ENTER(OnError);
        p.ParseByteStream(ref packet.data);

        if (p.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }

        // Entering the lobby always starts at page 1 with the ALL filter and turns InviteSwitch
        // on, before the list is requested and the screen is rebuilt.
        Singleton<FriendlyMatchRemakeMgr>.Instance.CurrPage = 1;
        Singleton<FriendlyMatchRemakeMgr>.Instance.FilterGameType = FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL;
        Singleton<CustomConpetitionMgr>.Instance.InviteSwitch = true;

        GAME_REQ_CUSTOM_MATCH_LIST();

        // The canvas is cleared before the top menu and the lobby screen are created, so the lobby
        // is not stacked on old UI.
        GuiManager.Instance.Canvas.DestroyAll();
        UIManager.Instance.CreateTopMenu(true,
            UI_TopMenu.eTypeBtn.BACK, UI_TopMenu.eTypeBtn.GAME_MODE, UI_TopMenu.eTypeBtn.CUSTOM_RANKING, UI_TopMenu.eTypeBtn.MODE_HELP);

        UI_CustomLobby customLobby = UIManager.Instance.Push<UI_CustomLobby>(
            "Custom_Match/Custom_Match", false, false);

        customLobby.Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL);
    }


    public void GAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE()
    {
        sGAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE p = new sGAME_REQ_CUSTOM_MATCH_LOBBY_LEAVE(OnError);
        p.MakeByteStream(m_CClient);
    }

    /// <summary>
    /// The leave answer clears RefreshHold even on error, since it shows the message box without
    /// returning.
    /// </summary>
    public void OnGameAnsCustomMatchLobbyLeave(object o, CPacketWrapper packet)
    {

        sGAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE p = new sGAME_ANS_CUSTOM_MATCH_LOBBY_LEAVE(OnError);
        p.ParseByteStream(ref packet.data);


        if (p.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
        }

        RefreshHold = false;
    }

    public void GAME_REQ_CUSTOM_MATCH_LIST()
    {
        SetBlockReservation(22554, true);

        sGAME_REQ_CUSTOM_MATCH_LIST p = new sGAME_REQ_CUSTOM_MATCH_LIST(OnError);
        p.MakeByteStream(m_CClient);

        // RefreshHold stays true from this request until its answer arrives.
        RefreshHold = true;
    }

    public void OnGameAnsCustomMatchList(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_LIST p = new sGAME_ANS_CUSTOM_MATCH_LIST(OnError);
        p.ParseByteStream(ref packet.data);

        if (p.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_LOGIN_START, null);
            return;
        }

        // The manager's list is refreshed first, so both the new screen and SetConpetitionList
        // read the updated data.
        Singleton<CustomConpetitionMgr>.Instance.RefreshCustomMathToList(p);

        UI_CustomLobby customLobby = UIManager.Instance.GetUIBase<UI_CustomLobby>();
        // If the lobby screen is not open, it is built the same way as on lobby enter; otherwise
        // only its list is redrawn.
        if (customLobby == null)
        {
            GuiManager.Instance.Canvas.DestroyAll();
            UIManager.Instance.CreateTopMenu(true,
                UI_TopMenu.eTypeBtn.BACK, UI_TopMenu.eTypeBtn.GAME_MODE, UI_TopMenu.eTypeBtn.CUSTOM_RANKING, UI_TopMenu.eTypeBtn.MODE_HELP);
            customLobby = UIManager.Instance.Push<UI_CustomLobby>("Custom_Match/Custom_Match", false, false);
            customLobby.Init(FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL);
        }
        else
        {
            customLobby.SetConpetitionList();
        }
        
        
        RefreshHold = false;
        // Each list answer also requests the user's own entries.
        GAME_REQ_CUSTOM_MATCH_MY_ENTRY();
    }

    //-------------------------------------------------------------------------
    public void GAME_REQ_CUSTOM_MATCH_HOSTING()
    {
        // Builds the hosting request from the tournament being made (MadeTournament) and the
        // selected grade in CustomConpetitionMgr.
        SetBlockReservation(22555, true);

        sGAME_REQ_CUSTOM_MATCH_HOSTING p = new sGAME_REQ_CUSTOM_MATCH_HOSTING(OnError);
        p.tournamentId = (ushort)Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_tournamentID;

        // serverMode starts at MAX and is passed by ref; if the conversion leaves it unchanged,
        // MAX is what is sent as gameMode.
        var serverMode = CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
        Singleton<CustomConpetitionMgr>.Instance.ConvertTypeClientToServer(
            (gs.FRIENDLY_MATCH_REMAKE_TYPE)Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_eGameMode,
            Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_ePlayType,
            ref serverMode);

        // The (byte) casts keep only the low 8 bits, so values above 255 would wrap.
        p.gameMode = (byte)serverMode;
        p.courseIndex = (byte)Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_CoursePreset;
        p.matchScale = (byte)Singleton<CustomConpetitionMgr>.Instance.SelectedGrade.GradeID;
        p.holeCount = Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byHoleCount;
        p.teeId = Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_byTee;
        // The tournament stores "no item" and "no skill" flags, so they are negated to get use
        // flags.
        p.useItem = !Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoItem;
        p.useSkill = !Singleton<CustomConpetitionMgr>.Instance.MadeTournament.m_bEventNoSkill;
        // Seeds a new Random with the current millisecond (0 to 999) and takes Next(0, 3), so
        // matchingStartId is 0, 1 or 2.
        p.matchingStartId = (byte)new System.Random(Singleton<TimeManager>.Instance.GetCurrentTime().Millisecond).Next(0, 3);
        p.costIndex = (byte)Singleton<CustomConpetitionMgr>.Instance.UserOpenFeeIndex;
        p.MakeByteStream(m_CClient);
    }

    public void OnGameAnsCustomMatchHosting(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CUSTOM_MATCH_HOSTING p = new sGAME_ANS_CUSTOM_MATCH_HOSTING(OnError);
        p.ParseByteStream(ref packet.data);

        if (p.err != 0)
        {
            // On error the create popup, if open, is closed through OnErrorClose before the error
            // box is shown.
            if (Singleton<CustomConpetitionMgr>.Instance.m_UI_CustomUserCreateConpetitionPopup != null)
            {
                Singleton<CustomConpetitionMgr>.Instance.m_UI_CustomUserCreateConpetitionPopup.OnErrorClose();
            }

            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_QUEST, null);
            return;
        }

        // Successful hosting re-requests the list so the new match appears.
        GAME_REQ_CUSTOM_MATCH_LIST();
    }

    //-------------------------------------------------------------------------
    public void GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE(int conpeititionID)
    {
        SetBlockReservation(22557, true);
        sGAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE p = new sGAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE(OnError);
        p.gameUniqueId = conpeititionID;
        p.MakeByteStream(m_CClient);
    }

    public void OnGameAnsCustomMatchAnteroomCreate(object o, CPacketWrapper packet)
    {
        // The block is cleared before parsing, so it is lifted on every path, including all error
        // returns.
        SetBlockReservation(false);
        sGAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE p = new sGAME_ANS_CUSTOM_MATCH_ANTEROOM_CREATE(OnError);
        p.ParseByteStream(ref packet.data);

        // The two named error codes are checked before the generic case: the first hands off to
        // RoomManager.TryContinueSingle, the second shows a fixed localized text instead of the
        // packet error message.
        if (p.err == 306) // RESERR_DAMAGED_TOURNAMENT_USER
        {
            Singleton<RoomManager>.Instance.TryContinueSingle();
            return;
        }
        else if (p.err == 293) // RESERR_CONTINUE_PLAY_TIMEOUT
        {
            CUtil.Instance.CreateMessageBoxOK(
                Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_333", false),
                EHTYPE.UI_BOOST, null);
            return;
        }
        else if (p.err != 0)
        {
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }

        string loginId = Singleton<CUtilPlugin>.Instance.MakeString(p.joinInfo.loginId);

        // The room's tournament id is resolved through DivisionManager; if no tournament is found
        // the handler logs it and returns before any lobby or room state is changed.
        var mode = Singleton<DivisionManager>.Instance.GetTournament(p.roomInfo.tournamentId);
        Singleton<LogManager>.Instance.Log("Room Create Ans1 : " + loginId + ", tourid : " + p.roomInfo.tournamentId + ", tour : " + mode);

        if (mode == null)
            return;

        // Lobby state is switched to the custom main mode and the resolved tournament before the
        // room is set up.
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MT_CUSTOM;
        LobbyActionMgr.Instance.mLastPlayGameMode = (int)gs.Tournament.MAINMODE_TYPE.MT_CUSTOM;
        LobbyActionMgr.Instance.SelectGameIndex = mode.ID;
        LobbyActionMgr.Instance.SelectTournament = mode;

        // The room manager is reset first, then given the game type, the joining character, the
        // room info, the match info and the waiting state, and only then is the local player
        // added.
        Singleton<CustomConpetitionRoomManager>.Instance.Reset(true);
        Singleton<CustomConpetitionRoomManager>.Instance.SetGameType(mode.m_eGameType);
        Singleton<CustomConpetitionRoomManager>.Instance.SetMyCharInfo(p.joinInfo);

        Singleton<CustomConpetitionRoomManager>.Instance.RoomInfo = p.roomInfo;
        Singleton<CustomConpetitionRoomManager>.Instance.SetCustomMatchInfo(p.matchingStartId, p.gameCreateTime, p.matchScale, p.hostLoginId);
        Singleton<CustomConpetitionRoomManager>.Instance.RoomState = CUSTOMMATCH_ROOM_STATE.CUSTOMMATCH_ROOM_STATE_WAITING;

        Singleton<CustomConpetitionRoomManager>.Instance.AddPlayer(Singleton<RoomManager>.Instance.MyPlayer);

        // CustomConpetitionMgr also keeps its own copy of the room info.
        Singleton<CustomConpetitionMgr>.Instance.SetRoomInfo(p.roomInfo);

        CSceneMgr.Instance.UIEvent(EHTYPE.UI_MATCH_RESULT, string.Empty);

        Singleton<LogManager>.Instance.Log("Room Create Ans2 : " + p.joinInfo.uniqueId + ", " + p.joinInfo.ability[0] + ", " + p.joinInfo.ballItemId + ", " + loginId + ", " + p.joinInfo.roomMaster);

        Singleton<LobbyScriptMgr>.Instance.EndEffect();
        Singleton<BGUIMgr>.Instance.SetRoomBG(p.roomInfo.courseId, false, false, p.roomInfo.blindCourse);

        // The course id divided by ten is formatted to two digits, e.g. course 57 gives
        // "room_C05_"; the result is only logged.
        string roomBgImg = string.Format("room_C{0:00}_", p.roomInfo.courseId / 10);
        Singleton<LogManager>.Instance.LogUnity("=========================================");
        Singleton<LogManager>.Instance.LogUnity("roomBgImg : " + roomBgImg);
        Singleton<LogManager>.Instance.LogUnity("=========================================");

        // Random quest holes are set for the resolved tournament before the network status update
        // is sent.
        Singleton<QuestManager>.Instance.SetRandomQuestHole(mode, 1, false);
        GAME_REQ_NETWORK_STATUS_UPDATE();
    }

    public void GAME_REQ_CUSTOM_MATCH_LOBBY_USER()
    {
        sGAME_REQ_CUSTOM_MATCH_LOBBY_USER p = new sGAME_REQ_CUSTOM_MATCH_LOBBY_USER(OnError);
        p.MakeByteStream(m_CClient);
    }
}

public partial class CNetwork : Singleton<CNetwork>
{
    #region Chat

    public bool CHAT_REQ_CONNECT(string loginID, int guildID, NetMessage.eLANGUAGE_CODE languageCode)
    {
        Singleton<LogManager>.Instance.LogUnity("CHAT_REQ_CONNECT");
        Singleton<LogManager>.Instance.LogUnity("(int)eSERVER_CHAT_REQ.CHAT_REQ_CONNECT : " + (int)eSERVER_CHAT_REQ.CHAT_REQ_CONNECT);
        Singleton<LogManager>.Instance.LogUnity("(int)eSERVER_CHAT_ANS.CHAT_ANS_CONNECT : " + (int)eSERVER_CHAT_ANS.CHAT_ANS_CONNECT);
        Singleton<LogManager>.Instance.LogUnity("(int)eSERVER_CHAT_NOT.CHAT_NOT_NORMAL_MESSAGE : " + (int)eSERVER_CHAT_NOT.CHAT_NOT_NORMAL_MESSAGE);

        sCHAT_REQ_CONNECT p = new sCHAT_REQ_CONNECT(OnError);

        // An empty login id is rejected before anything is sent, and the caller gets false.
        if (string.IsNullOrEmpty(loginID) == true)
        {
            Singleton<LogManager>.Instance.LogUnityError("loginID IsNullOrEmpty.");
            return false;
        }

        // The login id goes out as a char array; languageCode is narrowed to a byte.
        p.loginId = loginID.ToCharArray();
        p.guildId = 0; // 길드 미지원
        p.languageCode = (byte)languageCode;
        p.MakeByteStream(m_CClient);

        return true;
    }

    private void OnChatAnsConnect(object o, CPacketWrapper packet)
    {
        Singleton<LogManager>.Instance.LogUnity("OnChatAnsConnect");

        sCHAT_ANS_CONNECT p = new sCHAT_ANS_CONNECT(OnError);
        p.ParseByteStream(ref packet.data);

        // The room index is stored before the error check, so it is updated even when err is
        // nonzero.
        Singleton<LoginData>.Instance.chatRoomIndex = p.chatRoomIndex;

        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }

        // On success a local notice with the joined room index is added to the chat.
        Singleton<ChatManager>.Instance.AddMessage(
            Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice", false),
            string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Notice_Join", false), Singleton<LoginData>.Instance.chatRoomIndex),
            ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE,
            eCHAT_TYPE.MSG_NOTICE);
    }


    public bool CHAT_REQ_CHAT_MESSAGE(string chatMsg, string loginId, eCHAT_TYPE chatType)
    {
        Singleton<LogManager>.Instance.LogUnity("CHAT_REQ_CHAT_MESSAGE");

        sCHAT_REQ_CHAT_MESSAGE p = new sCHAT_REQ_CHAT_MESSAGE(OnError);

        // An empty message or an empty login id returns false without sending.
        if (string.IsNullOrEmpty(chatMsg) == true || string.IsNullOrEmpty(loginId) == true)
        {
            Singleton<LogManager>.Instance.LogUnityError("chatMsg or loginId IsNullOrEmpty.");
            return false;
        }

        // After ChatManager reworks the text, line feeds become spaces so the message is sent as a
        // single line; carriage returns are left as they are.
        chatMsg = Singleton<ChatManager>.Instance.GetRenewalTextForChat(chatMsg);
        chatMsg = chatMsg.Replace("\n", " ");
        p.chatMessage = chatMsg.ToCharArray();
        // loginId fills recvLoginId, the receiver field of the packet.
        p.recvLoginId = loginId.ToCharArray();
        p.chatType = (byte)chatType;
        p.MakeByteStream(m_CClient);

        return true;
    }

    private void OnChatAnsChatMessage(object o, CPacketWrapper packet)
    {
        Singleton<LogManager>.Instance.LogUnity("OnChatAnsChatMessage");

        sCHAT_ANS_CHAT_MESSAGE p = new sCHAT_ANS_CHAT_MESSAGE(OnError);
        p.ParseByteStream(ref packet.data);

        // A successful chat answer does nothing more here; messages are shown only when they come
        // back through OnChatNotNormalMessage.
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);
            return;
        }
    }

    private void OnChatNotNormalMessage(object o, CPacketWrapper packet)
    {
        sCHAT_NOT_CHAT_MESSAGE p = new sCHAT_NOT_CHAT_MESSAGE(OnError);
        p.ParseByteStream(ref packet.data);

        string chatMsg = Singleton<CUtilPlugin>.Instance.MakeString(p.chatMessage);
        eCHAT_TYPE chatType = (eCHAT_TYPE)p.chatType;


        string loginId = Singleton<CUtilPlugin>.Instance.MakeString(p.sendLoginId);
        string name = string.Empty;
        ChatManager.eCHAT_MSG_TYPE chatWho = ChatManager.eCHAT_MSG_TYPE.MAX;

        // Private, party and guild messages are labeled with the sender's login id and marked as
        // the user's own when it matches the local login; notices use "[All]". Any other type is
        // logged and dropped.
        switch (p.chatType)
        {
            case 1://PRIVATE
            case 2://PARTY
            case 3://GUILD
                name = loginId;
                if (loginId == Singleton<LoginData>.Instance.GetLoginID())
                {
                    chatWho = ChatManager.eCHAT_MSG_TYPE.MSG_USER;
                }
                else
                {
                    chatWho = ChatManager.eCHAT_MSG_TYPE.MSG_OTHER_USER;
                }
                break;
            case 4://NOTICE
                name = "[All]";
                chatWho = ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE;
                break;
            default:
                Singleton<LogManager>.Instance.LogError("OnChatNotChat_Message >> msg.chatType : " + p.chatType);
                return;

        }

        Singleton<ChatManager>.Instance.AddMessage(name, chatMsg, chatWho, chatType);
    }


    public bool CHAT_REQ_CHATROOM_MOVE(int chatRoomIndex)
    {
        Singleton<LogManager>.Instance.LogUnity("CHAT_REQ_CHAT_MESSAGE");

        // The target index is held in tempChatRoomIndex until the answer arrives.
        Singleton<LoginData>.Instance.tempChatRoomIndex = chatRoomIndex;
        sCHAT_REQ_CHATROOM_MOVE p = new sCHAT_REQ_CHATROOM_MOVE(OnError);
        p.chatRoomIndex = chatRoomIndex;
        p.MakeByteStream(m_CClient);

        return true;
    }

    private void OnChatAnsChatroomMove(object o, CPacketWrapper packet)
    {
        Singleton<LogManager>.Instance.LogUnity("OnChatAnsChatroomMove");

        sCHAT_ANS_CHATROOM_MOVE p = new sCHAT_ANS_CHATROOM_MOVE(OnError);
        p.ParseByteStream(ref packet.data);

        // A failed move shows the error, disconnects from the server with 5000 as the argument and
        // starts the loading flow.
        if (p.err != 0)
        {
            Singleton<LogManager>.Instance.LogUnity("NetMsg Error : " + p.err);
            CUtil.Instance.CreateMessageBoxOK(Make_PacketErrorMessage(p, p.err), EHTYPE.UI_BOOST, null);

            Singleton<CNetwork>.Instance.DisconnetServer(5000);
            CSceneMgr.Instance.UIEvent(EHTYPE.UI_LOADING_START, string.Empty);

            return;
        }

        // When the server moves the client, the new chat server address is decoded as ASCII and
        // stored with the port, then loading starts so the client can connect there.
        if (p.isMove != 0)//isMove:0이면 채널 이동진행 안함
        {
            Singleton<LoginData>.Instance.chatserverDNS = Encoding.ASCII.GetString(p.domainName);
            Singleton<LoginData>.Instance.chatserverPort = p.port;

            CSceneMgr.Instance.UIEvent(EHTYPE.UI_LOADING_START, string.Empty);
        }

        // The pending index becomes the current room whether or not the move changed servers, and
        // a join notice is shown with the list scrolled to the bottom.
        Singleton<LoginData>.Instance.chatRoomIndex = Singleton<LoginData>.Instance.tempChatRoomIndex;

        Singleton<ChatManager>.Instance.AddMessage(
            Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Category_Notice", false),
            string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Chat_Notice_Join", false), Singleton<LoginData>.Instance.chatRoomIndex),
            ChatManager.eCHAT_MSG_TYPE.MSG_NOTICE,
            eCHAT_TYPE.MSG_NOTICE);
        ChatPrinter.MoveScrollPositionToBottom();
    }

    #endregion Chat

    #region CheatCode
    
    private void OnGameNotCheatMoney(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CHEAT_MONEY msg = new sGAME_NOT_CHEAT_MONEY(OnError);
        msg.ParseByteStream(ref packet.data);

        // The server's cheat result overwrites the local player's currency fields directly.
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = msg.star;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = msg.gpMoney;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink = msg.drink;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin = msg.coin;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar = msg.paidStar;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney = msg.paidGpMoney;
    }

    private void OnGameNotCheatLevelUp(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CHEAT_LEVELUP msg = new sGAME_NOT_CHEAT_LEVELUP(OnError);
        msg.ParseByteStream(ref packet.data);

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = msg.level;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint = msg.abtPoint;
        // The level is also saved to PlayerPrefs under "PlayerLevel".
        PlayerPrefs.SetInt("PlayerLevel", msg.level);
    }

    private void OnGameNotCheatGrade(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CHEAT_GRADE msg = new sGAME_NOT_CHEAT_GRADE(OnError);
        msg.ParseByteStream(ref packet.data);

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade = msg.grade;
        PlayerPrefs.SetInt("PlayerGrade", msg.grade);
    }

    private void OnGameNotCheatInitLevel(object o, CPacketWrapper packet)
    {
        sGAME_NOT_CHEAT_INITLEVEL msg = new sGAME_NOT_CHEAT_INITLEVEL(OnError);
        msg.ParseByteStream(ref packet.data);

        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = msg.level;
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.abtPoint = msg.abtPoint;
        // Four ability slots are copied, so both arrays must hold at least four values.
        for (int i = 0; i < 4; i++)
        {
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.ability[i] = msg.abt[i];
        }
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp = msg.exp;
        PlayerPrefs.SetInt("PlayerLevel", msg.level);
    }

    public void GAME_REQ_CHEAT_STATE(string strCheat)
    {
        sGAME_REQ_CHEAT_STATE p = new sGAME_REQ_CHEAT_STATE(OnError);
        // The cheat text is encoded with Encoding.Default, which depends on the platform, and the
        // answer is decoded with the same encoding.
        p.text = Encoding.Default.GetBytes(strCheat);
        p.MakeByteStream(m_CClient);

        Singleton<LogManager>.Instance.Log("GAME_REQ_CHEAT_STATE Msg : " + strCheat);
    }

    private void OnGameAnsCheatState(object o, CPacketWrapper packet)
    {
        sGAME_ANS_CHEAT_STATE p = new sGAME_ANS_CHEAT_STATE(OnError);
        p.ParseByteStream(ref packet.data);

        string text = Encoding.Default.GetString(p.text);
    }

    #endregion CheatCode
}
