// The start of the program, in place of Unity's player: it builds the scenes' objects with the program's own
// MonoBehaviours (the boot scene "Title", then "GameTitle" when the program loads it) and runs the frame loop until
// the program quits or the given number of frames has run, printing each step of the start and the screen.
//
//   Host [--server HOST:PORT] [--data DIR] [--prefs FILE] [--frames N] [--fps N] [--input FILE] [--print WHEN]
//
//   --server  where every server the program connects to is reached (sets GAME_SERVER); default: $GAME_SERVER
//   --data    the folder Resources.Load reads from; default: $GAME_DATA or 001_NetMessage/Resources
//   --prefs   the file PlayerPrefs are kept in (the saved guest id lives there); default: $GAME_PREFS or
//             player-prefs.txt in the current folder; "none" keeps them in memory
//   --frames  how many frames to run at most (30 a second of game time); default: $GAME_FRAMES or 900
//   --fps     frames a second of real time, as a phone runs them; 0 runs them as fast as it can; default:
//             $GAME_FPS or 30
//   --input   an input script to replay (see stubs/UnityEngine/Input.cs); default: $GAME_INPUT or none. Beside the
//             input verbs the script takes two of the host's own, for a control that the blank placeholder art
//             puts off screen or that a blank placeholder prefab lacks:
//               FRAME event EHTYPE [ARGS]   raises the program's UI event EHTYPE (a ConstEHeader.EHTYPE name) with
//                                           ARGS, as the control would (CSceneMgr.Instance.UIEvent)
//               FRAME call SCREEN METHOD    calls METHOD of the top uGUI screen, which must be of class SCREEN (or of
//                                           the uppermost shown one of that class: a screen over it that leaves it
//                                           shown leaves its buttons free), as the button its prefab wires to it would
//               FRAME press CLASS [N]       touches the N-th (default 1st) shown control of class CLASS or a class
//                                           derived from it, as a tap at its centre would if the hit test found it
//                                           there: an old-GUI GuiControl (shown and on screen, with its parents, as
//                                           the drawing counts it, or drawn off screen with its touch area reaching
//                                           the screen, as a slider's) gets onTap_1 as the selected control, and
//                                           GuiManager.onTouchUp_1 at the next frame; a uGUI Selectable (Button,
//                                           Toggle, InputField...) of an active canvas, on an object holding a
//                                           component of that class or named CLASS (the top menu's buttons are
//                                           named after their type: BACK, SHOP...), gets the pointer's down, and
//                                           up and click at the next frame (EventSystem.Press). N counts in drawing
//                                           order: the old GUI's tree depth first, the uGUI canvases in scene
//                                           order, each depth first (the order the printed screen lists them). It
//                                           fails when there is no such control, or when that GUI takes no touch now,
//                                           or when GuiManager's hit test at an old-GUI control's centre finds
//                                           neither the control nor one of its children there
//             host/scripts/practice.txt plays a practice shot from the lobby with them (run it at --fps 30: its
//             frames wait for the game server's answers, which come in real time).
//   --print   when to print the screen: "scene" (after each scene of the program is entered, and at the end),
//             "end", "none", "every:N" (every N frames) or "frames:A,B,..."; default: $GAME_PRINT or scene
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using MODE = GameModeInfo.eGAME_MODE_INFO;

public static class Program
{
    static int Main(string[] args)
    {
        Dictionary<string, string> opt = ParseArgs(args);
        if (opt == null)
        {
            Console.Error.WriteLine("usage: Host [--server HOST:PORT] [--data DIR] [--prefs FILE] [--frames N] [--fps N] [--input FILE] [--print WHEN]");
            return 2;
        }

        string server = Setting(opt, "server", "GAME_SERVER", null);
        string data = Setting(opt, "data", "GAME_DATA", FindData());
        string prefs = Setting(opt, "prefs", "GAME_PREFS", "player-prefs.txt");
        string input = Setting(opt, "input", "GAME_INPUT", null);
        string print = Setting(opt, "print", "GAME_PRINT", "scene");
        int frames;
        if (!int.TryParse(Setting(opt, "frames", "GAME_FRAMES", "900"), out frames) || frames <= 0)
        {
            Console.Error.WriteLine("--frames takes a positive number");
            return 2;
        }
        int fps;
        if (!int.TryParse(Setting(opt, "fps", "GAME_FPS", "30"), out fps) || fps < 0)
        {
            Console.Error.WriteLine("--fps takes a number, 0 or more");
            return 2;
        }
        if (prefs == "none") prefs = null;

        // The program connects where its code says; this setting sends every connection here instead.
        if (server != null) Environment.SetEnvironmentVariable("GAME_SERVER", server);

        Console.WriteLine("[host] data " + data + ", prefs " + (prefs ?? "(memory)") + ", server " + (server ?? "(none)"));

        PlayerLoop.SceneBuilder = BuildScene;
        PlayerLoop.PrefabScript = BuildPrefabScript;
        Input.HostVerb = ScriptVerb;
        PlayerLoop.Init(new[] { data }, prefs, input);
        // the guild war board's status art, which sizes the board (UI_GuildWarBase.cs:98-103): as wide as the 900 wide
        // scroll the board centres at its bottom (:254), so that both guilds' medals and stars are on it
        SizeArt("ios_guild_bg", 900, 0);
        // the lobby side panel's art, which sizes the panel and its touch area (UI_Menu.cs:333-335): as large as the game
        // mode panel it holds right of its icons (UI_GameModePanel, 484x556 at 62,0), so that its icons are on it
        SizeArt("ios_img_main_ranking_bg", 546, 556);
        // an event match's schedule art, each of its states', which sizes the schedule (UI_EventMatch_Schedule_Info.cs:91):
        // its title (500 wide from 236) with its enter and ranking buttons right of it, 37 below and above its middle
        foreach (string art in new[] { "ios_eventmatch_schedule_list", "ios_eventmatch_schedule_list2", "ios_eventmatch_schedule_list_play", "ios_eventmatch_schedule_list2_play" })
            SizeArt(art, 820, 150);
        // the event match entry popup's art, which sizes the popup (UI_EventMatchEntryPopup.cs:100): as large as its
        // close button (340 right of and 250 above its centre) and its entry button (232 below it) need
        SizeArt("ios_eventmatch_enter_popup_bg", 760, 580);
        // the options' game panel art, which sizes the panel and its touch area (UI_OptionGameOptionPanel.cs:44-46): the
        // smallest that holds its 64x64 controls (the 4th language column at 604, the logout row at 299) where it is
        // drawn, 30 above its area (:89)
        SizeArt("ios_img_setting_bg", 668, 393);
        // the popup art that sizes the quit box (UI_QuitOK.cs:15-16) and the coupon popup (UI_CouponPopupBase.cs:11): the
        // smallest that holds the coupon popup's 64x64 close button, centred 250 right and 170 up of its centre (:16)
        SizeArt("ios_img_popup_01", 564, 404);
        // the popup art that sizes the hub benefit box, 30 wider (UI_MainJoinHubBenefitMsgBox.cs:65), the world rank schedule
        // detail (UI_WorldRankScheduleDetail.cs:17) and the other popups drawn on it: the smallest that holds their 64x64
        // buttons, the detail's close 329 right and 230 up of its centre (:34); the trophy buy popup's close (320,-220,
        // UI_InappTrophyBuyPopup.cs:72), the reward table's close 206 below (UI_EventMatchRewardTable.cs:66) and the hub
        // box's close at 625 (:107) and buttons 195 below its centre (:105-106) fit too
        SizeArt("ios_img_popup_complete", 722, 524);
        // the sponsor rows' art, which sizes a row (UI_MainSponsor_Sponsor_Info_Base.cs:24, :44, :67): as wide as the list
        // (UI_SponsorListBoard.cs:36), so that the row's contract info button at 802 (:71) is on it
        SizeArt("sponsor_menu_bar_1", 936, 0);
        SizeArt("sponsor_menu_bar_2", 936, 0);
        // the popup art that sizes the trophy upgrade panel (UI_UpgradePoPUp.cs:24-25): its price button at its bottom (:58-59)
        // under the mileage row 70 below its centre (:83), the close 238 right of its centre (UI_TrophyPopup.cs:20); the
        // reward popups' close (260,-170) and OK (150 below) on it too (UI_RewardGp.cs:29-31)
        SizeArt("ios_img_popup_result_bg", 540, 400);
        // a guild row's art, which sizes the row (UI_GuildJoinMenu.cs:342-345): as wide as the 500 wide list of recommended
        // guilds, its emblem 55 from its left and its buttons 143 right of its centre (:365-372, :497), and as high as its
        // two buttons 12 and 65 below its top need (:405-409)
        SizeArt("ios_guild_join_bar", 500, 100);
        // a join request's row art, which sizes the row (UI_GuildMasterJoinRequestItem.cs:69-75): its title 377 left of
        // its centre and its buttons 185 and 359 right of it (:103-106, :133), as wide as the 902 wide list of requests
        SizeArt("ios_guild_choice_bar", 902, 0);
        string guest = PlayerPrefs.GetString("guestuid", string.Empty);
        Console.WriteLine("[host] saved guest id: " + (guest.Length > 0 ? guest : "(none)"));

        SceneManager.LoadScene("Title");

        Watcher watcher = new Watcher();
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        double due = 0;
        int frame;
        for (frame = 1; frame <= frames && !PlayerLoop.HasQuit; frame++)
        {
            if (fps > 0)
            {
                // a frame starts 1/fps after the one before at the soonest, as a phone's screen refresh starts them:
                // frames that fell behind (a slow frame, a loaded machine) are not hurried to catch up
                double now = clock.Elapsed.TotalMilliseconds;
                if (due > now) System.Threading.Thread.Sleep((int)(due - now));
                due = Math.Max(due, now) + 1000.0 / fps;
            }
            if (s_Release != null)
            {
                Action release = s_Release;
                s_Release = null;
                Touch(release);
            }
            PlayerLoop.Frame();
            bool sceneEntered = watcher.Check(frame);
            if (PrintNow(print, frame, sceneEntered)) PrintScreen();
        }

        if (PlayerLoop.HasQuit)
        {
            Console.WriteLine("[host] the program quit at frame " + (frame - 1));
        }
        else
        {
            Console.WriteLine("[host] stopped after " + frames + " frames");
            if (print != "none" && !print.StartsWith("every:") && !print.StartsWith("frames:")) PrintScreen();
            PlayerLoop.Shutdown();
        }
        return 0;
    }

    // The objects of each scene, as the scene files hold them (the tests build the program's scenes with it too).
    public static void BuildScene(string name)
    {
        Console.WriteLine("[host] scene " + name + " loaded");
        if (name == "Title")
        {
            // titleobject comes first: its log must be the first the program writes.
            new GameObject("titleobject").AddComponent<titleobject>();
            GameObject bgCamera = new GameObject("UIBGCamera");
            bgCamera.AddComponent<Camera>();
            bgCamera.AddComponent<UICamera_BG>();
            new GameObject("launch").AddComponent<launch>();
            new GameObject("Hub2").AddComponent<HUB2>();
            new GameObject("InAppScript").AddComponent<InAppScript>();
        }
        else if (name == "GameTitle" || name == "Lobby")
        {
            // the lobby's set: its camera and the camera's positions and look-at markers (MainMenuCamMgr);
            // the game title also holds the UI camera and the engine, which stay for the whole run
            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            foreach (string device in new[] { "iphone", "ipad" })
            {
                foreach (string at in new[] { "main", "body", "globe", "head", "shoe" })
                    new GameObject(device + "_cam_position_" + at);
                new GameObject(device + "_look_male_body");
                new GameObject(device + "_look_female_body");
            }
            if (name == "GameTitle")
            {
                GameObject uiCamera = new GameObject("UICamera");
                uiCamera.AddComponent<Camera>();
                uiCamera.AddComponent<UICamera>();
                new GameObject("Engine").AddComponent<CEngine>();
            }
        }
        else if (name.Length == 4 && name[0] == 'C' && char.IsDigit(name[1]))
        {
            BuildCourse();
        }
    }

    // What only a prefab asset knows, as the asset holds it (the tests use it too): a list's row prefabs
    // (InfinityScrollView.m_Prefabs), each with the row script that the program hands the list's data to, casts the
    // row to or looks it up as. A list whose rows have no script of their own keeps the placeholder's blank cell.
    static readonly Type[][] s_ListRows =
    {
        new[] { typeof(ArchiveScrollViewController), typeof(ArchiveCell) },
        new[] { typeof(CareerArchiveScrollController), typeof(CareerArchiveCell) },
        new[] { typeof(ChampionShipRewardScrollViewController), typeof(ChampionShipRewardCell) },
        new[] { typeof(ChatScrollView), typeof(ChatCellView) },
        new[] { typeof(DailyScrollViewController), typeof(DailyCell) },
        new[] { typeof(FriendListScrollView), typeof(FriendListCellView) },
        new[] { typeof(GameInviteScrollViewController), typeof(GameInviteCellView) },
        new[] { typeof(LongPuttingDataScrollView), typeof(LongPuttingScoreBoardElement) },
        new[] { typeof(MailListScrollViewController), typeof(MailListCellview) },
        new[] { typeof(MemberShipScrollView), typeof(MemberShipCellView) },
        new[] { typeof(PackageComponentScrollView), typeof(PackageComponentCell) },
        new[] { typeof(PackageScrollViewController), typeof(PackageItemCell) },
        new[] { typeof(PackageShopAccountPopupScrollView), typeof(PackageShopAccountPopupCell) },
        new[] { typeof(PackageShopGroupPopupScrollView), typeof(PackageShopGroupPopupCell) },
        new[] { typeof(PackageShopItemPopupScrollView), typeof(PackageShopItemPopupCell), typeof(InfinityCell) },
        new[] { typeof(PackageShopLimitPopupScrollView), typeof(PackageShopLimitPopupCell), typeof(InfinityCell) },
        new[] { typeof(PackageShopMemberShipPopupScrollView), typeof(PackageShopMemberShipPopupCell) },
        new[] { typeof(PackageShopScrollView), typeof(PackageShopCell) },
        new[] { typeof(PackageShopStarPopupScrollView), typeof(PackageShopStarPopupCell) },
        new[] { typeof(PostBoxGiftScrollViewController), typeof(PostBoxGiftCellView) },
        new[] { typeof(PVPMatchItemScrollViewController), typeof(PVPMatchItemCell) },
        new[] { typeof(SkinsMatchScrollView), typeof(SkinsMatchCellView) },
        new[] { typeof(TeamEventRankScrollView), typeof(TeamEventRankCell) },
        new[] { typeof(UIHelpScrollViewController), typeof(HelpCellView) },
        new[] { typeof(UI_CustomConpetitionScrollView), typeof(UI_CustomConpetitionBaseCell), typeof(UI_CustomConpetitionBaseCell) },
        new[] { typeof(UI_CustomUserCreateConpetitionCourseScrollView), typeof(UI_CustomUserCreateConpetitionCourseCEll) },
        new[] { typeof(UI_EmoticonScrollView), typeof(UI_EmoticonIconCell) },
        new[] { typeof(UI_FriendlyMatchCreateGameCourseScrollView), typeof(UI_FriendlyMathCreateGameCourseCell) },
        new[] { typeof(UI_HallofFame_FameScrollView), typeof(UI_HallofFame_FameInfoCell) },
        new[] { typeof(LevelUpScrollController), typeof(LevelUpCell) },
    };

    // The mode board's buttons, one prefab per mode class with the mode it is set to (its own SetData sets the same);
    // the first, which a mode without a class of its own gets, is the plain button.
    static readonly KeyValuePair<Type, MODE>[] s_ModeButtons =
    {
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_PVP), MODE.eGAME_MODE_PVPMATCH),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_Friendly), MODE.eGAME_MODE_FRIENDLYMATCH),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_Tour), MODE.eGAME_MODE_TOUR),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_WorldChamp), MODE.eGAME_MODE_WORLDRANKING),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_Practice), MODE.eGAME_MODE_FREEROUND),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_Event), MODE.eGAME_MODE_EVENTMATCH),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_Gamble), MODE.eGAME_MODE_GAMBLEMATCH),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_PVPTournament), MODE.eGAME_MODE_PVPTOURNAMENT),
        new KeyValuePair<Type, MODE>(typeof(UI_GameMode_GrandChampionShip), MODE.eGAME_MODE_GRANDCHAMPION),
    };

    // The top menu's buttons (UI_TopMenu.m_List), one per type the screens show, each named after its type, and the
    // UI_TopMenu handler its click calls.
    static readonly string[,] s_TopMenuBtns =
    {
        { "MENU", "OnMenu" }, { "MYINFO", "OnMyInfo" }, { "SHOP", "OnShop" }, { "LOCKER", "OnLocker" }, { "ACHIEVE", "OnAchieve" },
        { "SKILL", "OnSkill" }, { "BACK", "OnBackMainMenu" }, { "BACKMAINGAME", "OnBackMainGame" }, { "GUILD_INFO", "OnGuildInfo" },
        { "GUILD_SHOP", "OnGuildShop" }, { "GUILD_MEMBER", "OnGuildMember" }, { "GUILD_BOARD", "OnGuildBoard" },
        { "GUILD_MISSION", "OnGuildMission" }, { "GUILD_RANKING", "OnGuildRank" }, { "GUILD_WAR", "OnGuildWar" },
        { "GUILD_WAR_RANKING", "OnGuildWarRanking" }, { "GAME_MODE", "OnGameMode" }, { "SCHEDULE", "OnSchedule" },
        { "GRAND_CHAMPIONSHIP_RANKING", "OnChampionShipRank" }, { "CUSTOM_RANKING", "OnCustomRankingLobby" },
        { "BACK_TO_CUSTOMLOBBY", "OnCustomLobby" }, { "MODE_HELP", "OnModeHelp" }, { "FRIEND_RANK", "OnFriendRank" }, { "GUILD", "OnGuild" },
    };

    public static void BuildPrefabScript(Component script)
    {
        UI_TopMenu top = script as UI_TopMenu;
        if (top != null)
        {
            top.m_List.Clear();
            for (int i = 0; i < s_TopMenuBtns.GetLength(0); i++)
            {
                GameObject btn = new GameObject(s_TopMenuBtns[i, 0]);
                btn.transform.SetParent(top.m_TopButtons.transform, false);
                btn.AddComponent<UnityEngine.UI.Toggle>();
                Click(btn, (UnityEngine.Events.UnityAction)Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), top, s_TopMenuBtns[i, 1]));
                top.m_List.Add(new UI_TopMenu.TopMenuBtn { mBtnType = (UI_TopMenu.eTypeBtn)Enum.Parse(typeof(UI_TopMenu.eTypeBtn), s_TopMenuBtns[i, 0]), m_BtnObj = btn });
            }
        }
        // the match screen's equip popup, which its OnEnter finds by name (a placeholder makes the child looked up)
        if (script is UI_PVPMatch_UGUI) script.transform.Find("EquipPopup");
        // the lobby's banner strip turns three banner views
        UI_LobbyBanner banner = script as UI_LobbyBanner;
        if (banner != null)
            for (int i = banner.m_CellView.Count; i < 3; i++)
                banner.m_CellView.Add(banner.transform.Find("m_CellView" + i).gameObject.GetComponent<LobbyBannerCellView>());
        // the server alarm's celebrate button; an alarm kind that fills its own text (m_txtInfo) has one text line, where
        // the base's raw format text goes first
        UI_AlarmBase_UGUI alarm = script as UI_AlarmBase_UGUI;
        if (alarm != null) Click(alarm.m_btnMyBtn.gameObject, alarm.OnClick);
        System.Reflection.FieldInfo alarmText = alarm != null ? alarm.GetType().GetField("m_txtInfo") : null;
        if (alarmText != null) alarm.m_txtTextInfo = (UIText)alarmText.GetValue(alarm);
        // the grand championship's match slots, each entering its match, and the match info's start button
        GrandChampionShip grandMatch = script as GrandChampionShip;
        if (grandMatch != null) Click(grandMatch.gameObject, grandMatch.OnGrandMatchInfo);
        ChampionShipInfoUIBase grandInfo = script as ChampionShipInfoUIBase;
        if (grandInfo != null) Click(grandInfo.m_StartBtn.gameObject, grandInfo.OnGrandMatchStart);
        // the grand championship's main screen: a slot for each of its matches (the qualifiers and the final)
        UI_GrandChampionShip_Main grandMain = script as UI_GrandChampionShip_Main;
        if (grandMain != null)
        {
            List<GrandChampionShip> slots = new List<GrandChampionShip>(grandMain.m_GrandChampion);
            for (int i = slots.Count; i < Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Count; i++)
                slots.Add(grandMain.transform.Find("m_GrandChampion" + i).gameObject.GetComponent<GrandChampionShip>());
            grandMain.m_GrandChampion = slots.ToArray();
        }
        // its ranking: the normal and the final list (in eMatchType order), each with its rows and its tab, which shows it
        UI_GrandChampionShip_Rank grandRank = script as UI_GrandChampionShip_Rank;
        if (grandRank != null)
        {
            grandRank.m_ChampionShipRank = new ChampionShipRankingUIBase[] { RankList<ChampionShipRankingUI_Normal>(grandRank, typeof(GrandChampionShipRankCell_Normal)),
                RankList<ChampionShipRankingUI_Final>(grandRank, typeof(GrandChampionShipRankCell_Final)) };
            grandRank.m_Tab = new[] { grandRank.transform.Find("m_TabNormal").gameObject.GetComponent<UnityEngine.UI.Toggle>(),
                grandRank.transform.Find("m_TabFinal").gameObject.GetComponent<UnityEngine.UI.Toggle>() };
            Click(grandRank.m_Tab[0].gameObject, grandRank.OnRankNormal);
            Click(grandRank.m_Tab[1].gameObject, grandRank.OnRankFinal);
        }
        // the boost popup's tabs and pages, one of each a BOOST_TAP
        UI_BoostMain boost = script as UI_BoostMain;
        if (boost != null)
        {
            boost.m_Tabs = new UnityEngine.UI.Toggle[(int)gs.BOOST_TAP.BOOST_TAP_MAX];
            boost.m_Pages = new GameObject[boost.m_Tabs.Length];
            for (int i = 0; i < boost.m_Tabs.Length; i++)
            {
                boost.m_Tabs[i] = boost.transform.Find("m_Tab" + i).gameObject.GetComponent<UnityEngine.UI.Toggle>();
                boost.m_Pages[i] = boost.transform.Find("m_Page" + i).gameObject;
            }
        }
        // the level packages' tabs: a toggle, a title and a reward badge for each package of the data, each toggle showing its package
        UI_LevelPackage levelPackage = script as UI_LevelPackage;
        if (levelPackage != null)
        {
            int packages = Singleton<LevelPackageMgr>.Instance.GetLevelPackageDataList(int.MaxValue).Count;
            levelPackage.m_Toggle = new UnityEngine.UI.Toggle[packages];
            levelPackage.m_TabTitle = new UIText[packages];
            levelPackage.m_RecvRewardObj = new UnityEngine.UI.Image[packages];
            for (int i = 0; i < packages; i++)
            {
                levelPackage.m_Toggle[i] = levelPackage.transform.Find("m_Toggle" + i).gameObject.GetComponent<UnityEngine.UI.Toggle>();
                levelPackage.m_TabTitle[i] = levelPackage.transform.Find("m_TabTitle" + i).gameObject.GetComponent<UIText>();
                levelPackage.m_RecvRewardObj[i] = levelPackage.transform.Find("m_RecvRewardObj" + i).gameObject.GetComponent<UnityEngine.UI.Image>();
                UnityEditor.Events.UnityEventTools.AddIntPersistentListener(levelPackage.m_Toggle[i].onValueChanged, levelPackage.InitTab, i + 1);
            }
        }
        // the custom competition's waiting room: its start button starts the matching
        UI_CustomMatch_WaitingRoom_Single customRoom = script as UI_CustomMatch_WaitingRoom_Single;
        if (customRoom != null) Click(customRoom.m_btnStartBtn.gameObject, customRoom.OnRoomMatching);
        // the friendly waiting room's top bar: its add-player button opens the invite popup
        UI_FriendlyMatch_WaitingRoom_TopMenu roomTop = script as UI_FriendlyMatch_WaitingRoom_TopMenu;
        if (roomTop != null) Click(roomTop.m_objCallFriendBtn, roomTop.OnAddPlayer);
        // a custom competition's row: its enter button is on its enter object, shown once the player takes part
        UI_CustomConpetitionBaseCell customRow = script as UI_CustomConpetitionBaseCell;
        if (customRow != null) customRow.m_btnEnter.transform.SetParent(customRow.m_objEnterBtn.transform, false);
        // the skins match's clover boxes, whose buttons choose box 1 to 3, and the chosen box's open button, on its box-in-progress panel
        UI_SkinsMatch skins = script as UI_SkinsMatch;
        if (skins != null)
        {
            for (int i = 0; i < skins.mCloverBoxs.Length; i++)
                UnityEditor.Events.UnityEventTools.AddIntPersistentListener(skins.mCloverBoxs[i].mBoxImg.gameObject.AddComponent<UnityEngine.UI.Button>().onClick, skins.OnSelectedBoxBtn, i + 1);
            Click(skins.mBoxOpenBtn.gameObject, skins.OnBoxOpenBtn);
            skins.mBoxOpenBtn.transform.SetParent(skins.mProceedingBoxObj.transform, false);
        }
        // the friendly room's create popup: its game type toggles choose stroke or team play
        UI_FriendlyMatchCreateGamePopup create = script as UI_FriendlyMatchCreateGamePopup;
        if (create != null)
            for (int i = 0; i < create.m_GameTypeToggle.Length; i++)
            {
                int type = i;
                create.m_GameTypeToggle[i].onValueChanged.AddListener(on => create.OnToggleGameType(type));
            }
        // and its public and gallery toggles set the room's public and gallery flags
        if (create != null) create.m_tglPublic.onValueChanged.AddListener(on => create.OnTogglePublic());
        if (create != null) create.m_tglGallary.onValueChanged.AddListener(on => create.OnToggleGallay());
        // the language popup: each language's toggle chooses its language, the confirm button asks for the chosen one
        UI_SelectLanguagePopup language = script as UI_SelectLanguagePopup;
        if (language != null)
        {
            for (int i = 0; i < language.m_tglLanguage.Length; i++)
                UnityEditor.Events.UnityEventTools.AddIntPersistentListener(language.m_tglLanguage[i].onValueChanged, language.OnSelect, i);
            Click(language.transform.Find("ConfirmBtn").gameObject, language.OnConfirm);
        }
        // the practice's choice: its OK button, below its toggles, opens the practice they chose
        UI_FreeRounding_UGUI practice = script as UI_FreeRounding_UGUI;
        if (practice != null)
        {
            GameObject ok = practice.transform.Find("OkBtn").gameObject;
            ((RectTransform)ok.transform).anchoredPosition = new Vector2(0f, -150f);
            Click(ok, practice.OnOK);
        }
        // the compose and transcend result boxes: their close button (CloseBtn) closes the box
        UIComposeSuccessResultMessageBox composed = script as UIComposeSuccessResultMessageBox;
        if (composed != null) Click(composed.transform.Find("CloseBtn").gameObject, composed.OnClose);
        UIOverflowSuccessResultMessageBox transcended = script as UIOverflowSuccessResultMessageBox;
        if (transcended != null) Click(transcended.transform.Find("CloseBtn").gameObject, transcended.OnClose);
        // the custom competition's create popup: its play type toggles choose stroke, near-pin or long-putting play
        UI_CustomUserCreateConpetitionPopup customCreate = script as UI_CustomUserCreateConpetitionPopup;
        if (customCreate != null)
            for (int i = 0; i < customCreate.m_PlayTypeToggle.Length; i++)
                UnityEditor.Events.UnityEventTools.AddIntPersistentListener(customCreate.m_PlayTypeToggle[i].onValueChanged, customCreate.OnTogglePlayType, i);
        // the special rule's intro plays its clip when shown, whose end calls the intro's AnimationEndEvent
        if (script is SpecialGameRuleIntro) script.gameObject.AddComponent<ClipEndEvent>();
        // a lobby banner's button runs its touch action
        LobbyBannerCellView bannerCell = script as LobbyBannerCellView;
        if (bannerCell != null) Click(bannerCell.m_Btn.gameObject, bannerCell.BtnClick);
        // a play-time bonus's receive button asks for its reward
        PlayTimeBonusNode playTime = script as PlayTimeBonusNode;
        if (playTime != null) Click(playTime.transform.Find("ReceiveButton").gameObject, playTime.OnRewardReceive);
        // the world career start panel's caption: the stage's three missions and their clear marks
        WorldCareerCenterCaptionUI caption = script as WorldCareerCenterCaptionUI;
        if (caption != null)
        {
            caption.m_Quests = new UIText[3];
            caption.m_CheckMark = new UnityEngine.UI.Image[3];
            for (int i = 0; i < 3; i++)
            {
                caption.m_Quests[i] = caption.transform.Find("m_Quests" + i).gameObject.GetComponent<UIText>();
                caption.m_CheckMark[i] = caption.transform.Find("m_CheckMark" + i).gameObject.GetComponent<UnityEngine.UI.Image>();
            }
        }
        // the chat box's list runs down, the newest line at its bottom (the box scrolls there), and a chat row sizes its
        // own rect to its text, which the list reads as the row's size
        if (script is ChatScrollView) script.GetComponent<InfinityScrollView>().m_ScrollDirection = InfinityScrollView.ScrollDirection.Vertical;
        ChatCellView chatRow = script as ChatCellView;
        if (chatRow != null) chatRow.m_Rect = (RectTransform)chatRow.transform;
        // its text, as wide as the row (960) from its left, has the row's height, so that the row shows its text
        RectTransform chatText = chatRow != null ? chatRow.m_Msg.rectTransform : null;
        if (chatText != null)
        {
            chatText.anchorMin = Vector2.zero;
            chatText.anchorMax = chatText.pivot = new Vector2(0f, 1f);
            chatText.sizeDelta = new Vector2(960f, 0f);
            chatText.anchoredPosition = Vector2.zero;
        }
        // the guild mission path: a node for each mission of the day's answer (seven), the end point the last, each
        // with its info (the reward button and its texts) before the node that leads to it
        GuildMissionBase missionPath = script as GuildMissionBase;
        if (missionPath != null)
        {
            GuildMissionNode node = missionPath.m_EndMissionPoint;
            for (int i = 7; i > 0; i--)
            {
                node.m_nGroupIndex = i;
                node.transform.Find("GuildMissionInfo").gameObject.GetComponent<GuildMissionInfo>();
                if (i > 1)
                    node = (node.m_ArrayChildGuildMissionNode = new[] { node.transform.Find("Node" + (i - 1)).gameObject.GetComponent<GuildMissionNode>() })[0];
            }
        }
        // the money fly-in's icons, as many as the old GUI's burst (MoneyActionMgr: ten)
        UIMoneyAction money = script as UIMoneyAction;
        if (money != null) money.mCreateNum = 10;
        // the message box's default labels: OK and Cancel, as the old GUI's OK and OK/Cancel boxes name theirs
        UIMessageBox box = script as UIMessageBox;
        if (box != null)
        {
            box.m_BaseYesBtnSourceCode = "SOURCECODE_72";
            box.m_BaseNoBtnSourceCode = "SOURCECODE_129";
        }
        // the mailbox's friend and gift choosers start hidden
        UI_PostBox_UGUI post = script as UI_PostBox_UGUI;
        if (post != null)
        {
            post.mFriendSelectPopup.SetActive(false);
            post.mGiftSelectPopup.SetActive(false);
        }
        // a team event goal is a button: its claim, or its reward's bubble
        TeamEventIndividualRewardBtn goal = script as TeamEventIndividualRewardBtn;
        if (goal != null) Click(goal.gameObject, goal.BtnClick);
        // a team event's mission tab is a toggle showing its round's mission when turned on; a locked one's touch its bubble
        TeamEventRoundBtn round = script as TeamEventRoundBtn;
        if (round != null)
        {
            round.mToggle = round.gameObject.AddComponent<UnityEngine.UI.Toggle>();
            UnityEditor.Events.UnityEventTools.AddVoidPersistentListener(round.mToggle.onValueChanged, round.RoundBtn);
            Click(round.gameObject, round.OnLockBtn);
        }
        // the career start panel's quest rows, three as the old quest area's
        UI_CareerStart career = script as UI_CareerStart;
        if (career != null)
        {
            career.QuestList = new UI_CareerStart.QuestUI[3];
            for (int i = 0; i < 3; i++)
                career.QuestList[i] = (UI_CareerStart.QuestUI)FillPart(new UI_CareerStart.QuestUI(), career.transform.Find("QuestList" + i));
        }
        InfinityScrollViewController list = script as InfinityScrollViewController;
        if (list == null) return;
        List<InfinityCell> rows = new List<InfinityCell>();
        if (list is UI_GameModeTopScroll || list is UI_GameModeBottomScroll)
        {
            // the board's two lists, screen-wide, the normal modes' above the competitions'
            RectTransform rt = (RectTransform)list.transform;
            rt.sizeDelta = new Vector2(Screen.width, 100f);
            rt.anchoredPosition = new Vector2(0f, list is UI_GameModeTopScroll ? 80f : -80f);
            rows.Add(ModeButton(typeof(UI_GameModeButtonCellBase), MODE.eGAME_MODE_CAREER));
            foreach (KeyValuePair<Type, MODE> button in s_ModeButtons)
                rows.Add(ModeButton(button.Key, button.Value));
        }
        foreach (Type[] entry in s_ListRows)
        {
            if (!entry[0].IsInstanceOfType(list)) continue;
            for (int i = 1; i < entry.Length; i++) rows.Add(Row(entry[i], entry[0].Name + "Row" + i));
        }
        if (rows.Count == 0) return;
        foreach (InfinityCell row in rows) RowButtons(row);
        InfinityScrollView view = list.GetComponent<InfinityScrollView>();
        view.m_Prefabs = rows.ToArray();
        view.m_Prefab = rows[0];
    }

    // A ranking list of the grand championship's ranking screen, with the row its list shows.
    static T RankList<T>(Component screen, Type cell) where T : ChampionShipRankingUIBase
    {
        T list = screen.transform.Find(typeof(T).Name).gameObject.GetComponent<T>();
        InfinityScrollView view = list.m_RankingScrollView.GetComponent<InfinityScrollView>();
        view.m_Prefabs = new[] { Row(cell, cell.Name) };
        view.m_Prefab = view.m_Prefabs[0];
        return list;
    }

    // A mode board's button: its mode, and its button's click entering the mode.
    static InfinityCell ModeButton(Type script, MODE mode)
    {
        UI_GameModeButtonCellBase row = (UI_GameModeButtonCellBase)Row(script, script.Name);
        row.m_eGameMode = mode;
        UnityEngine.UI.Button button = row.GetComponent<UnityEngine.UI.Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(row.OnModeEnter);
        return row;
    }

    // A row prefab's buttons and the row's methods they call: a mail's row reads the mail when tapped, its Receive and
    // Delete buttons take its attachment and delete it; a custom competition's row asks to take part and enters it; a
    // skins match's row enters its match (mBtn); a friend's row sends the day's gift (m_btnGift) and deletes the
    // friend (Delete); an invitable friend's row invites the friend (m_btnInvite); an emoticon board's cell sends its
    // emoticon (m_btnEmoticon); a post box gift's row chooses the gift; a level package's and an achievement's row
    // asks for its reward, a mission's row its reward button (its complete state's object); a hall of fame member's
    // toggle selects the member; a play shop item's row equips or buys its item.
    static void RowButtons(InfinityCell row)
    {
        MailListCellview mail = row as MailListCellview;
        if (mail != null)
        {
            Click(row.gameObject, mail.OnReadBtn);
            Click(RowChild(row, "Receive"), mail.OnReceiveBtn);
            Click(RowChild(row, "Delete"), mail.OnDeleteBtn);
        }
        UI_CustomConpetitionBaseCell custom = row as UI_CustomConpetitionBaseCell;
        if (custom != null)
        {
            Click(custom.m_objParticipateBtn, custom.OnParticipatePopup);
            Click(custom.m_btnEnter.gameObject, custom.OnEnter);
        }
        SkinsMatchCellView skins = row as SkinsMatchCellView;
        if (skins != null) Click(skins.mBtn.gameObject, skins.OnBtn);
        FriendListCellView friend = row as FriendListCellView;
        if (friend != null)
        {
            Click(friend.m_btnGift.gameObject, friend.OnGiftBtn);
            Click(RowChild(row, "Delete"), friend.OnDeleteBtn);
        }
        GameInviteCellView invite = row as GameInviteCellView;
        if (invite != null) Click(invite.m_btnInvite.gameObject, invite.OnInviteBtn);
        UI_EmoticonIconCell emoticon = row as UI_EmoticonIconCell;
        if (emoticon != null)
            Click(emoticon.m_btnEmoticon.gameObject, emoticon.OnClick);
        // a level package's and an achievement's row asks for its reward when tapped (its call checks the row's state)
        LevelUpCell level = row as LevelUpCell;
        if (level != null) Click(row.gameObject, level.OnReward);
        ArchiveCell archive = row as ArchiveCell;
        if (archive != null) Click(row.gameObject, archive.OnRecvItem);
        PVPMatchItemCell item = row as PVPMatchItemCell;
        if (item != null) Click(row.gameObject, item.OnClick);
        PostBoxGiftCellView gift = row as PostBoxGiftCellView;
        if (gift != null) Click(row.gameObject, gift.OnSelectBtn);
        // a mission's reward button, which its row shows while the mission is complete (its call checks no state)
        DailyCell daily = row as DailyCell;
        if (daily != null) Click(daily.m_StateObj[(int)eRecvRewardState.Complete], daily.OnReward);
        // a hall of fame member's toggle: each change calls the row's OnToggle, which reads the toggle
        UI_HallofFame_FameInfoCell fame = row as UI_HallofFame_FameInfoCell;
        if (fame != null) UnityEditor.Events.UnityEventTools.AddVoidPersistentListener(fame.m_tglSelf.onValueChanged, fame.OnToggle);
    }

    // A [Serializable] part of a script filled as the placeholder fills a script: each object or component field
    // from the child named after it (an array: that one child), each part of its own likewise.
    static object FillPart(object part, Transform from)
    {
        foreach (System.Reflection.FieldInfo f in part.GetType().GetFields())
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(part, from.Find(f.Name).gameObject);
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(part, new[] { from.Find(f.Name).gameObject });
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(part, from.Find(f.Name).gameObject.GetComponent(f.FieldType));
            else if (f.FieldType.IsSerializable && f.FieldType.IsClass) f.SetValue(part, FillPart(Activator.CreateInstance(f.FieldType), from.Find(f.Name)));
        }
        return part;
    }

    static GameObject RowChild(InfinityCell row, string name)
    {
        Transform child = row.transform.Find(name);
        if (child != null) return child.gameObject;
        GameObject go = new GameObject(name);
        go.transform.SetParent(row.transform, false);
        return go;
    }

    static void Click(GameObject go, UnityEngine.Events.UnityAction call)
    {
        UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>() ?? go.AddComponent<UnityEngine.UI.Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(call);
    }

    // A row prefab: a placeholder asset, made once, with its script.
    static InfinityCell Row(Type script, string name)
    {
        return (InfinityCell)Resources.Load<GameObject>(name).GetComponent(script);
    }

    // A course scene (C000 ...): its camera, lights and sound box, and the round's objects that the code finds by
    // name or type in the scene or under a prefab.
    static void BuildCourse()
    {
        GameObject camera = new GameObject("Main Camera Prefab");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        foreach (string light in new[] { "Light_main", "Light_back", "UILight" })
            new GameObject(light).AddComponent<Light>();
        new GameObject("Sound_box").AddComponent<AudioSource>();
        // the aim target and its parts, and the parts of the ball and the golfer's shadow
        GameObject target = new GameObject("Target");
        foreach (string part in new[] { "TargetRenderPlane", "TargetRenderPlaneNormalState", "TargetRenderPlaneClickState", "TargetMax", "TargetPin", "TargetPinShadow" })
            new GameObject(part).AddComponent<MeshRenderer>().transform.SetParent(target.transform, false);
        target.AddComponent<Target>();
        foreach (string part in new[] { "BallObject", "BallShadow", "BallGlow", "PlayerShadowPlainObject" })
            new GameObject(part).AddComponent<MeshRenderer>();
        // the club models hold the club groups (PG, PI, PJ, PK) and the club head that the golfer shows
        for (int club = 0; club < 100; club++)
            foreach (string model in new[] { "prefabs/CLUB/CLUB ", "prefabs/CLUB/SCLUB " })
                foreach (string group in new[] { "PG", "PI", "PJ", "PK", gs.CConst.CLUBHEADOBJECTNAME })
                    Resources.Load<GameObject>(model + club.ToString("00")).transform.Find(group);
        // the practice range's two grounds (fairway, bunker), each with its hole cover, and their collisions
        foreach (string hole in new[] { "C255H01", "C255H02" })
        {
            GameObject ground = new GameObject(hole);
            new GameObject(hole + "_terrain").transform.SetParent(ground.transform, false);
            new GameObject("holecover1").transform.SetParent(ground.transform, false);
            new GameObject(hole + "_collision");
        }
        // the round's effects, parts of one prefab
        foreach (string effect in (string[])typeof(CEffectManager).GetField("INGAMEEFFECTNAME", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))
            Resources.Load<GameObject>("prefabs/InGameEffect Prefab").transform.Find(effect);
        // the ball-angle view's grounds and ball
        foreach (string part in new[] { "ball_angle_tee1", "ball_angle_green1", "ball_angle_fairway1", "ball_angle_semirough1", "ball_angle_heavyrough1", "ball_angle_bunker1", "ball_angle_bunker_egg1", "ball_angle_road1", "ball_angle_ball1" })
            Resources.Load<GameObject>("prefabs/UIBallInfo/UI_InfoBall3DUGI Prefab").transform.Find(part);
        // the green's slope meshes and the practice's start places
        foreach (string part in new[] { "green_angle_short", "green_angle_middle", "green_angle_long", "A1", "A2", "A3", "A4" })
        {
            GameObject mesh = new GameObject(part);
            mesh.AddComponent<MeshFilter>();
            mesh.AddComponent<MeshRenderer>();
        }
        // the round's gauge, guide lines, preview ball and swing trail, each with its mesh
        foreach (System.Type kind in new[] { typeof(CGauge), typeof(CPuttingGridLine), typeof(CBasicShotGuide), typeof(CMuligunLine), typeof(CSimBall), typeof(CSimBallGuide), typeof(CSimBallGuideItem), typeof(CSwingTrail) })
        {
            GameObject part = new GameObject(kind.Name);
            part.AddComponent<MeshFilter>();
            part.AddComponent<MeshRenderer>();
            if (kind == typeof(CPuttingGridLine))
                part.AddComponent<ParticleSystem>();   // the green's slope dots
            part.AddComponent(kind);
        }
    }

    // The script's own verbs of the host: "event EHTYPE [ARGS]", the program's UI event as its control raises it,
    // "call SCREEN METHOD", the top uGUI screen's method as the button its prefab wires to it calls it, and
    // "press CLASS [N]", a touch on a control that the program created.
    static bool ScriptVerb(string verb, string[] args)
    {
        if (verb == "press")
        {
            Press(args[0], args.Length > 1 ? int.Parse(args[1]) : 1);
            return true;
        }
        if (verb == "call")
        {
            UIBase screen = UIManager.Instance.GetLastUIBase();
            // a screen over it that leaves it shown (the emoticon board over a friendly waiting room) leaves its buttons free
            if (screen != null && screen.GetType().Name != args[0])
            {
                List<UIBase> stack = (List<UIBase>)typeof(UIManager).GetField("m_UIList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(UIManager.Instance);
                screen = stack.FindLast(ui => ui != null && ui.GetType().Name == args[0] && ui.gameObject.activeInHierarchy) ?? screen;
            }
            if (screen == null || screen.GetType().Name != args[0]) throw new InvalidOperationException("the top screen is " + (screen != null ? screen.GetType().Name : "none"));
            Console.WriteLine("[host] frame " + Time.frameCount + ": call " + args[0] + "." + args[1]);
            screen.GetType().GetMethod(args[1], Type.EmptyTypes).Invoke(screen, null);
            return true;
        }
        if (verb != "event") return false;
        if (!CSceneMgr.IsInstance()) throw new InvalidOperationException("no scene of the program yet");
        ConstEHeader.EHTYPE type = (ConstEHeader.EHTYPE)Enum.Parse(typeof(ConstEHeader.EHTYPE), args[0]);
        string rest = string.Join(" ", args, 1, args.Length - 1);
        Console.WriteLine("[host] frame " + Time.frameCount + ": event " + type + (rest.Length > 0 ? " " + rest : string.Empty));
        CSceneMgr.Instance.UIEvent(type, rest);
        return true;
    }

    // Sizes an art of TexturesGUI as its layout needs (a height of 0 keeps the placeholder's), and its Korean one
    // alike, which TaiManager.GetTexInfo asks for first in Korean.
    static void SizeArt(string name, int width, int height)
    {
        foreach (string art in new[] { name, name + "_KOR" })
        {
            Texture t = Resources.Load<Texture>("TexturesGUI/" + art);
            t.width = width;
            if (height > 0) t.height = height;
        }
    }

    // The old GUI's touch-up of a press, for the next frame.
    static Action s_Release;

    static void Press(string name, int n)
    {
        Type type = null;
        foreach (Type t in typeof(GuiControl).Assembly.GetTypes()) if (t.Name == name || t.FullName == name) type = t;
        if (type != null && typeof(GuiControl).IsAssignableFrom(type))
        {
            if (!CSceneMgr.IsInstance() || !(CSceneMgr.Instance.GetState() is SceneBase) || !((SceneBase)CSceneMgr.Instance.GetState()).IsLoadCompleted || !GestureMgr.Instance.Enable)
                throw new InvalidOperationException("the old GUI takes no touch now");
            List<GuiControl> shown = new List<GuiControl>();
            ShownControls(GuiManager.Instance.Canvas, type, shown);
            if (n < 1 || n > shown.Count) throw new InvalidOperationException("the program shows " + shown.Count + " " + name);
            GuiControl c = shown[n - 1];
            Vector2 pos = c.ControlRt.center;
            // a touch: GuiManager's hit test at the centre (the screen's point nearest it) must find the control or one of
            // its children, not a control over it, nor a panel between it and its screen that does not hold the point
            GuiControl root = GuiManager.Instance.Canvas, hit = root.FindControl(new Vector2(Mathf.Clamp(pos.x, 0f, Screen.width), Mathf.Clamp(pos.y, 0f, Screen.height)));
            Func<GuiControl, GuiControl> screen = x => { while (x.Parent != null && x.Parent != root) x = x.Parent; return x; };
            GuiControl under = hit;
            while (under != null && under != c) under = under.Parent;
            if (under == null)
                throw new InvalidOperationException("the touch at " + pos.x + "," + pos.y + " reaches " + (hit == null || hit == root ? "nothing" : hit.GetType().Name + " of " + screen(hit).GetType().Name) + ", not " + name + " " + n);
            Console.WriteLine("[host] frame " + Time.frameCount + ": press " + name + " " + n + " at " + pos.x + "," + pos.y);
            // what GuiManager's tap does once its hit test has found the control, and its touch-up
            GuiManager gui = GuiManager.Instance;
            Touch(() =>
            {
                gui.mTimeOutCheck = 0;
                gui.SelectedControl = c;
                c.onTap_1(pos);
                if (gui.mSpeechBubble != null)
                {
                    gui.mSpeechBubble.Destroy(false);
                    gui.mSpeechBubble = null;
                }
            });
            s_Release = () => gui.onTouchUp_1(pos);
            return;
        }
        List<UnityEngine.UI.Selectable> selectables = UnityEngine.UI.Selectable.Shown(name);
        if (n < 1 || n > selectables.Count) throw new InvalidOperationException("the program shows " + selectables.Count + " " + name + " with a Selectable");
        Console.WriteLine("[host] frame " + Time.frameCount + ": press " + name + " " + n + " (" + selectables[n - 1].name + ")");
        UnityEngine.EventSystems.EventSystem.Press(selectables[n - 1].gameObject);
    }

    // The shown controls of a type, in drawing order: a control shown, with its parents, and not wholly off screen, or
    // drawn off screen with its touch area reaching the screen (a slider's margin: its hit test at the screen's point
    // nearest its centre).
    static void ShownControls(GuiControl c, Type type, List<GuiControl> list)
    {
        Rect r = c.ControlRt;
        if (!c.IsShow()) return;
        bool onScreen = c.Parent == null || !(r.x > Screen.width || r.xMax < 0f || r.y > Screen.height || r.yMax < 0f);
        if (type.IsInstanceOfType(c) && (onScreen || c.IsContains(new Vector2(Mathf.Clamp(r.center.x, 0f, Screen.width), Mathf.Clamp(r.center.y, 0f, Screen.height)))))
            list.Add(c);
        if (onScreen) foreach (GuiControl child in c.GetAllChildren()) ShownControls(child, type, list);
    }

    // The program's fault in a touch is logged as the engine logs it from the frame's update.
    static void Touch(Action touch)
    {
        try { touch(); }
        catch (Exception e) { Debug.LogException(e); }
    }

    // Prints a line for each step of the start as the program's state shows it.
    class Watcher
    {
        bool mDownLoadOK;
        int mDataLoaded = -1;
        string mScene = string.Empty;
        string mGuest = PlayerPrefs.GetString("guestuid", string.Empty);

        // True when a scene of the program was entered this frame.
        public bool Check(int frame)
        {
            CDNChecker checker = UnityEngine.Object.FindObjectOfType<CDNChecker>();
            if (!mDownLoadOK && checker != null && checker.DownLoadOK)
            {
                mDownLoadOK = true;
                Step(frame, "version check done");
            }

            CEngine engine = CEngine.Instance;
            if (engine != null && engine.m_LoadingProgress > engine.MAX_DATA_CNT && mDataLoaded < 0)
            {
                mDataLoaded = engine.MAX_DATA_CNT;
                Step(frame, "data loaded (" + mDataLoaded + " scripts)");
            }

            string guest = PlayerPrefs.GetString("guestuid", string.Empty);
            if (guest != mGuest)
            {
                mGuest = guest;
                Step(frame, "guest id saved: " + guest);
            }

            if (!CSceneMgr.IsInstance() || CSceneMgr.Instance.CurrentScene == null) return false;
            string scene = CSceneMgr.Instance.CurrentScene.ToString();
            if (scene == mScene) return false;
            mScene = scene;
            Step(frame, "entered " + scene);
            return true;
        }

        static void Step(int frame, string what)
        {
            Console.WriteLine("[host] frame " + frame + ": " + what);
        }
    }

    static bool PrintNow(string print, int frame, bool sceneEntered)
    {
        if (print == "scene") return sceneEntered;
        if (print.StartsWith("every:"))
        {
            int n;
            return int.TryParse(print.Substring(6), out n) && n > 0 && frame % n == 0;
        }
        if (print.StartsWith("frames:"))
        {
            foreach (string f in print.Substring(7).Split(','))
            {
                int n;
                if (int.TryParse(f.Trim(), out n) && n == frame) return true;
            }
        }
        return false;
    }

    static void PrintScreen()
    {
        Console.WriteLine("[host] screen: " + PlayerLoop.FrameText().TrimEnd('\n').Replace("\n", "\n[host]   "));
    }

    static string Setting(Dictionary<string, string> opt, string name, string env, string fallback)
    {
        string value;
        if (opt.TryGetValue(name, out value)) return value;
        value = Environment.GetEnvironmentVariable(env);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    static Dictionary<string, string> ParseArgs(string[] args)
    {
        Dictionary<string, string> opt = new Dictionary<string, string>();
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i];
            if (!a.StartsWith("--")) return null;
            string name = a.Substring(2), value;
            int eq = name.IndexOf('=');
            if (eq >= 0)
            {
                value = name.Substring(eq + 1);
                name = name.Substring(0, eq);
            }
            else
            {
                if (i + 1 >= args.Length) return null;
                value = args[++i];
            }
            opt[name] = value;
        }
        return opt;
    }

    // 001_NetMessage/Resources of the checkout the host runs from.
    static string FindData()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null)
        {
            string data = Path.Combine(dir, "001_NetMessage", "Resources");
            if (Directory.Exists(data)) return data;
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return Path.Combine("001_NetMessage", "Resources");
    }
}

// A prefab's clip played when its object is shown (the clip is a blank one of the stand-in's length), whose end
// event calls AnimationEndEvent on the object's scripts, as Unity calls a clip's animation event.
public class ClipEndEvent : MonoBehaviour
{
    void OnEnable() { StartCoroutine(Play()); }

    System.Collections.IEnumerator Play()
    {
        yield return new WaitForSeconds(new AnimationClip().length);
        SendMessage("AnimationEndEvent");
    }
}
