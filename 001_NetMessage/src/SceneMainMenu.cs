using UnityEngine;
using static ConstEHeader;
using gs;

/// <summary>
/// The lobby. Entering it builds the lobby screen; ReserveEvent, set by whoever sends the player
/// here, picks a sub-UI to open on arrival and is read once.
/// </summary>
public class SceneMainMenu : SceneBase
{
    // 0: the lobby itself, 2: the fashion collection
    public static int ReserveEvent = 0;

    // The game mode panel on the right, while it is open.
    public GuiControl mCurRightBorder = null;

    // Where the lobby goes once the server lets the player out of a multi room.
    private EHTYPE m_eMultiRoomLeaveType = EHTYPE.MAINMENU_MAIN;

    // While a window covers the whole lobby, the avatar and its bag are not drawn.
    private bool m_bUICaptureMode = false;

    public SceneMainMenu() { sceneName = "MainMenu"; }

    protected override void OnEnter(SceneBase oldScene)
    {
        base.OnEnter(oldScene);
        Singleton<LogManager>.Instance.LogUnity("SceneMainMenu : OnEnter");

        Singleton<LoginProcManager>.Instance.Destory();
        // the golfers of a round left behind
        CPlayerManager.DeleteInGamePlayerAll();
        // the saved options (the language) before the lobby is built
        Singleton<OptionManager>.Instance.Apply();
        ShowLobby();
        LobbyUIEvent.OnEnterLobby();
        // The custom competitions the player entered (their start alarms); the competition list checks them.
        Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_MY_ENTRY();
        // A member's friends and their weeks' rounds, for the lobby's friend ranking and the friend screen.
        if (!Singleton<LoginData>.Instance.IsGuestLogin())
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDS_INFO();

        int reserveEvent = ReserveEvent;
        ReserveEvent = 0;
        if (reserveEvent == 2)
        {
            CSceneMgr.Instance.UIEvent(EHTYPE.Event_GotoMyCollectionUI, "aaavvv");
        }
    }

    // The lobby's money and heart counters follow the player's balances, as in a round and its result.
    protected override void SceneUpdateTime(float deltatime)
    {
        base.SceneUpdateTime(deltatime);

        Singleton<MoneyActionMgr>.Instance.Update(deltatime);
    }

    protected override void OnExit(SceneBase newScene)
    {
        base.OnExit(newScene);
        Singleton<LogManager>.Instance.LogUnity("SceneMainMenu : OnExit");

        mCurRightBorder = null;
        GuiManager.Instance.Canvas.DestroyAll();
    }

    /// <summary>
    /// Clears the screen and builds the lobby with the player's avatar and club.
    /// </summary>
    public void ShowLobby()
    {
        CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_MAINMENU;

        GuiManager.Instance.Canvas.DestroyAll();
        Singleton<BGUIMgr>.Instance.SetBG(Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_b"), -4);
        // both GUIs take the input again (a screen of the old GUI, such as the shop, gave it to the old GUI alone)
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);

        new UI_MainMenu(GuiManager.Instance.Canvas);

        Singleton<OutGameEntityManager>.Instance.ShowAvatar();
        Singleton<OutGameEntityManager>.Instance.ShowClub();
    }

    /// <summary>
    /// Opens the grand championship screen on the given page.
    /// </summary>
    public void OnGrandChampionShip(UI_GrandChampionShip.eGrandChampionShipUI eUI)
    {
        GuiManager.Instance.Canvas.DestroyAll();
        // Its top menu's schedule and ranking buttons open the main screen and the ranking.
        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK, UI_TopMenu.eTypeBtn.SCHEDULE, UI_TopMenu.eTypeBtn.GRAND_CHAMPIONSHIP_RANKING);
        string path = "GrandChampionShip/GrandChampionShip_" + eUI;
        if (eUI == UI_GrandChampionShip.eGrandChampionShipUI.MAIN)
            UIManager.Instance.Push<UI_GrandChampionShip_Main>(path, false, false);
        else if (eUI == UI_GrandChampionShip.eGrandChampionShipUI.START)
            UIManager.Instance.Push<UI_GrandChampionShip_Start>(path, false, false);
        else
            UIManager.Instance.Push<UI_GrandChampionShip_Rank>(path, false, false);
    }

    public void StartUICaptureMode()
    {
        m_bUICaptureMode = true;
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.HideGolfBag();
    }

    public void EndUICaptureMode()
    {
        if (m_bUICaptureMode == false)
            return;

        m_bUICaptureMode = false;
        Singleton<OutGameEntityManager>.Instance.ShowAvatar();
        Singleton<OutGameEntityManager>.Instance.ShowClub();
    }

    public void SetMultiRoomLeaveType(EHTYPE eType)
    {
        m_eMultiRoomLeaveType = eType;
    }

    /// <summary>
    /// The room-leave answer takes the lobby where SetMultiRoomLeaveType said; the reconnect answer shows the
    /// lobby again, or logs out.
    /// </summary>
    public override void onNetworkEvent(int iMessageID, NetMessage.CPacketWrapper packet)
    {
        if (iMessageID == NetMessage.PROTOCOL.GAME_ANS_ROOM_LEAVE)
        {
            NetMessage.sGAME_ANS_ROOM_LEAVE rev = new NetMessage.sGAME_ANS_ROOM_LEAVE(null);
            rev.ParseByteStream(ref packet.data);
            if (rev.err == 0)
            {
                EHTYPE eType = m_eMultiRoomLeaveType;
                m_eMultiRoomLeaveType = EHTYPE.MAINMENU_MAIN;
                CSceneMgr.Instance.UIEvent(eType, string.Empty);
            }
        }
        else if (iMessageID == NetMessage.PACKETID.ID_GAME_ANS_RECONNECT)
        {
            // The game server took the player back: the lobby the lost-connection box cleared is shown again; a
            // session the server no longer holds logs the player out.
            NetMessage.sGAME_ANS_RECONNECT rev = new NetMessage.sGAME_ANS_RECONNECT(null);
            rev.ParseByteStream(ref packet.data);
            if (rev.err == (ushort)NetMessage.eRESULT.eRESULT_SUCC_UGP_GAME_RECONNECT)
                ShowLobby();
            else
                CUtil.Instance.CreateMessageBoxOK(Singleton<CNetwork>.Instance.Make_PacketErrorMessage(rev, rev.err), EHTYPE.FORCE_DISCONNECT, null);
        }
    }

    public override bool onUIEvent(EHTYPE EventHeader, string args)
    {
        Singleton<LogManager>.Instance.LogUnity("SceneMainMenu " + EventHeader);

        // eUI_MAIM: the ranking screen's back (UI_MainRank); UI_MAIN: the grand championship board's back
        if (EventHeader == EHTYPE.MAINMENU_MAIN || EventHeader == EHTYPE.EXIT_BTN_MENUOPTION || EventHeader == EHTYPE.ESCAPE_WINDOW || EventHeader == EHTYPE.eUI_MAIM || EventHeader == EHTYPE.UI_MAIN)
        {
            // a friendly room under the board's top menu is left first (its answer shows the lobby)
            if (Singleton<RealRoomManager>.Instance.RoomInfo != null)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
                Singleton<RealRoomManager>.Instance.Reset();
            }
            else
                ShowLobby();
        }
        else if (EventHeader == EHTYPE.UI_BT_Back || EventHeader == EHTYPE.BACK || EventHeader == EHTYPE.UI_GO_TO_SELECT_GAME_MODE)
        {
            // The PvP tournament's and the skins match's lobby back, a room lobby's back key and "Game mode": the room
            // left first (its answer shows the lobby, or the mode board).
            EHTYPE eNext = EventHeader == EHTYPE.UI_GO_TO_SELECT_GAME_MODE ? EHTYPE.MAINMENU_MAIN_TO_GAMEMODE : EHTYPE.MAINMENU_MAIN;
            if (Singleton<RoomManager>.Instance.RoomInfo != null)
            {
                m_eMultiRoomLeaveType = eNext;
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_LEAVE();
                Singleton<RoomManager>.Instance.Reset();
            }
            else
                onUIEvent(eNext, args);
        }
        else if (EventHeader == EHTYPE.UI_GOTOMAIN)
        {
            // A uGUI screen's close (hall of fame, achievements): the lobby in its place.
            UIManager.Instance.Clear(false);
            ShowLobby();
        }
        else if (EventHeader == EHTYPE.MAINMENU_MAIN_TO_GAMEMODE)
        {
            CEngine.Instance.GAMESTATE = eGAMESTATE.GAMESTATE_MAINMENU;

            GuiManager.Instance.Canvas.DestroyAll();
            Singleton<BGUIMgr>.Instance.SetBG(Singleton<LobbyScriptMgr>.Instance.GetBGTexInfo("ui_main_back_a"), -4);

            UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
            UIManager.Instance.CreateBottomMenu(true, true);
            UIManager.Instance.Push<UI_GameMode_UGUI>("Gamemode/Gamemode", false, false);

            // The board's tour and world rank buttons open by the tour's rounds and the world rank's
            // schedule: the tour info answer asks for the world rank info.
            Singleton<TourManager>.Instance.ActSelectGameMode = TOUR_PLAY_STATE.PLAY_STATE_MAINMODE;
            Singleton<CNetwork>.Instance.GAME_REQ_TOUR_INFO();
            // The PvP cells open the PvP tournament the server names for the player (its info answer).
            Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_INFO();
        }
        else if (EventHeader == EHTYPE.EH_MOVE_FREEROUNDING || EventHeader == EHTYPE.EH_GROBYWIN_FREEROUNDING)
        {
            // Practice: the choice of its two versions, as the mode board's practice button opens it.
            UIManager.Instance.Push<UI_FreeRounding_UGUI>("FreeRounding/NewFreeRounding", false, false);
        }
        else if (EventHeader == EHTYPE.SCENE_FREEROUND_STAGECLEAR_RESULT)
        {
            // The old practice: the first practice course from its first tee, all its holes; each hole's stars
            // are kept (and sent) for the course and tee chosen here.
            FreeRoundingScriptData course = Singleton<FreeRounding>.Instance.m_FreeRoundingScript.GetFirstData();
            CEngine.Instance.StartCourse(course.m_nPresetID);
            Singleton<FreeRoundingActionMgr>.Instance.mSelectCourseEntity = CCourseData.Instance.GetCourseIndexData(course.m_nCourseIndex);
            Singleton<FreeRoundingActionMgr>.Instance.mSelectTeePos = course.m_nStartTeePos;
            Singleton<FreeRoundingMgr>.Instance.End();
            Singleton<RoomManager>.Instance.StartFreeRound(false, (byte)course.m_nCourseIndex, (byte)course.m_nStartTeePos,
                (byte)CEngine.Instance.m_CourseData.m_nHoleCount, 1, course.m_nPresetID, 1);
        }
        else if (EventHeader == EHTYPE.EH_MVOE_SELECTGAME || EventHeader == EHTYPE.PVE_WORLD_CAREER_LOBBY_ENTER)
        {
            // The career's stage map; the world career info answer fills it.
            UIManager.Instance.Push<UI_Career>("Career/Career", false, false);
        }
        else if (EventHeader == EHTYPE.PVE_LOBBY_ENTER)
        {
            // The career button's grand prix division (not the world career's): its game board, the tournament with its
            // quests, mail and level packages, from the tournament's first round.
            UIManager.Instance.Clear(true);
            GuiManager.Instance.Canvas.DestroyAll();
            // the board under the top menu's BACK to the lobby, as the mode board
            UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
            LobbyActionMgr.Instance.SelectRoundIndex = 0;
            // With none chosen yet, the division's first tournament, which the board shows and its quest area reads.
            if (LobbyActionMgr.Instance.SelectTournament == null)
                LobbyActionMgr.Instance.SelectTournament = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID).GetFirstTournament();
            new UI_SelectGameBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0f, 87f, 900f, 540f).MakeChild();
        }
        else if (EventHeader == EHTYPE.P_UISetParentForm || EventHeader == EHTYPE.EH_TYPE_WORLDRANKING)
        {
            // The tour's rounds or the world rank's map, in the old GUI.
            UIManager.Instance.Clear(true);
            GuiManager.Instance.Canvas.DestroyAll();
            UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
            if (EventHeader == EHTYPE.P_UISetParentForm)
            {
                // The round board on the round to play now (the first not over), with its course and rewards.
                Singleton<TourManager>.Instance.SlectRound();
                new UI_SelectTourRoundBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0f, 87f, 900f, 540f).MakeChild();
            }
            else
                new UI_WorldRankingMap(GuiManager.Instance.Canvas);
        }
        else if (EventHeader == EHTYPE.TOPMENU_TO_CUSTOMLOBBY)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
        }
        else if (EventHeader == EHTYPE.MAINMENU_CUSTOM_RANKING)
        {
            // The finished competitions; their answer opens the ranking lobby.
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_FINISH_LIST();
        }
        else if (EventHeader == EHTYPE.MAINMENU_GRANDCHAMPIONSHIP_SCHEDULE)
        {
            Singleton<GrandChampionShipManager>.Instance.OnGrandMain();
        }
        else if (EventHeader == EHTYPE.MAINMENU_GRANDCHAMPIONSHIP_RANKING)
        {
            Singleton<GrandChampionShipManager>.Instance.OnRanking();
        }
        else if (EventHeader == EHTYPE.EH_LOBBY_FRIENDLYMATCH_START)
        {
            // The waiting rooms' board; the room list's answer fills it.
            UIManager.Instance.Clear(true);
            GuiManager.Instance.Canvas.DestroyAll();
            UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
            new UI_FriendlyMatchRemake_WaitingRoomBoarder(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0f, 87f, 900f, 500f);
        }
        else if (EventHeader == EHTYPE.UI_MATCH_RESULT)
        {
            // A custom competition's anteroom (its create answer): its waiting room under the room's top menu.
            if (Singleton<CustomConpetitionRoomManager>.Instance.IsTeamPlaying())
                UIManager.Instance.Push<UI_CustomMatch_WaitingRoom_Team>("Custom_Match/Custom_Match_Team", false, false).Init();
            else
                UIManager.Instance.Push<UI_CustomMatch_WaitingRoom_Single>("Custom_Match/Custom_Match_Single", false, false).Init();
            UIManager.Instance.Push<UI_CustomMatch_WaitingRoom_TopMenu>("Custom_Match/Custom_Match_TopMenu", false, false).Init();
        }
        else if (EventHeader == EHTYPE.GAMBLE_CODE01_REQ)
        {
            // The skins match asks for its course and the clover box when it opens.
            UIManager.Instance.Push<UI_SkinsMatch>("SkinsMatch/SkinsMatch", false, false);
        }
        else if (EventHeader == EHTYPE.RANKMATCHRANKPOPUPBG)
        {
            // An event match's ranking over its lobby: the ranked players and the player's own row.
            if (UI_EventMatchRankingPage.Instance == null)
                new UI_EventMatchRankingPage(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 0f, 87f, 900f, 500f);
        }
        else if (EventHeader == EHTYPE.EVENTMATCHLOBY && UI_EventMatchEntryPopupBG.Instance == null && UI_EventMatchRankingPage.Instance == null)
        {
            // The event competitions open now, each with its entry (the entry and ranking buttons raise
            // this event too, after opening their popup: the lobby then stays).
            UIManager.Instance.Clear(true);
            GuiManager.Instance.Canvas.DestroyAll();
            UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
            foreach (EventMatchCompetitionInfo competition in Singleton<EventMatchManager>.Instance.CompetitionDic.Values)
                new UI_EventMatchScheduleInfoBase(GuiManager.Instance.Canvas, competition);
        }
        else if (EventHeader == EHTYPE.EH_LOGIN_EXIT_YES || EventHeader == EHTYPE.FORCE_DISCONNECT)
        {
            CEngine.Instance.Logout(true);
        }
        else if ((EventHeader == EHTYPE.EH_HUB_WINDOW_OPEN || EventHeader == EHTYPE.E_PrivateHubAd || EventHeader == EHTYPE.E_UserWithdrawal
            || EventHeader == EHTYPE.BTN_COMMON_CONFIRM) && Singleton<LoginData>.Instance.IsGuestLogin())
        {
            // A guest's hub buttons, the OK of a hub join box, or the guest's account button of the options (in
            // place of logout): the hub's member sign-in, which the next login signs in with.
            HUB2.GuestAcquire();
        }
        else if (EventHeader == EHTYPE.MSGBOX_ON_SOCKET_CLOSE)
        {
            // The lost-connection boxes (one a server, and the box keeps the last server's type): connect each
            // server the lobby lost again (the game server then asks GAME_REQ_RECONNECT).
            CUtil.Instance.RemoveMessageBox();
            foreach (int serverType in new int[] { CNetwork.SERVER_TYPE_AUTH, CNetwork.SERVER_TYPE_GAME })
            {
                if (!Singleton<CNetwork>.Instance.IsConnect(serverType))
                    Singleton<CNetwork>.Instance.ReconnectServer(serverType);
            }
        }
        else if (EventHeader == EHTYPE.EH_POSTBOX_OPEN || EventHeader == EHTYPE.UI_MAIL_OPEN || EventHeader == EHTYPE.OPEN_POPUP_POST)
        {
            Singleton<PostManager>.Instance.OpenUI();
        }
        else if (EventHeader == EHTYPE.EH_FRIEND_ADD)
        {
            UIManager.Instance.Push<UI_Friend_UGUI>("Friend/Friend", false, false);
        }
        else if (EventHeader == EHTYPE.EHType_ForeignShow || EventHeader == EHTYPE.EMSG_GLOBAL_CHAT)
        {
            // The chat box; the chat server is joined when it first opens.
            if (Singleton<CNetwork>.Instance.IsConnect(5000) == false)
                Singleton<CNetwork>.Instance.ConnectServer(Singleton<LoginData>.Instance.chatserverDNS, Singleton<LoginData>.Instance.chatserverPort, 5000);
            // The bottom menu's chat button opens the box at the button.
            if (EventHeader == EHTYPE.EHType_ForeignShow)
                UIManager.Instance.GetUIBase<UI_BottomMenu>().OnShowChatBox();
            else
                UIManager.Instance.CreateChatBox(null, Vector3.zero);
        }
        else
        {
            // The lobby's screens take their own events.
            return LobbyUIEvent.OnUIEvent(EventHeader, args) || UI_Locker2.OnUIEvent(EventHeader, args)
                || UI_GolfShopShop.OnUIEvent(EventHeader, args) || ChanceMgr2.OnUIEvent(EventHeader, args);
        }
        return true;
    }

    /// <summary>
    /// A dropped game connection offers to reconnect.
    /// </summary>
    public override void onNetworkClose(int iServerType)
    {
        CUtil.Instance.TryReconnect(iServerType);
    }

    public override void onNetworkConnected(int iServerType, bool bSuccess)
    {
        if (bSuccess == true)
        {
            if (iServerType == CNetwork.SERVER_TYPE_GAME)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_RECONNECT();
            }
            else if (iServerType == 5000)
            {
                Singleton<CNetwork>.Instance.CHAT_REQ_CONNECT(Singleton<LoginData>.Instance.GetLoginID(), 0, (NetMessage.eLANGUAGE_CODE)Singleton<LocalizedMgr>.Instance.LocalIndex);
            }
        }
        else
        {
            CUtil.Instance.TryReconnect(iServerType);
        }
    }
}
