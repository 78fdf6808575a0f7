// The game modes run from the lobby, one test a job: the lobby's or the mode board's button (or the event it
// raises), the mode's requests to the game-server stand-in, their answers in the mode's manager and screen,
// and the start's request. The stand-in answers a single round's start with the tournament asked.
using System;
using Game.Tests.Lobby;
using NetMessage;
using UnityEngine;
using Xunit;
using MODE = GameModeInfo.eGAME_MODE_INFO;

namespace Game.Tests.Modes
{
    [Collection("Start")]
    public class ModesRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public ModesRunTests(LobbyRun run)
        {
            m_Run = run;
            // A round another test started goes back to the lobby.
            if (CSceneMgr.IsInstance() && !LobbyRun.InLobby())
                CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
            for (int i = 0; i < 300 && !LobbyRun.InLobby(); i++)
                LobbyRun.Frames(1);
            m_Run.ToLobby();
            // A player who has played a while: the level table's top level, the amateur grade, hearts and GP.
            Room.MyPlayer.m_MyInfo.level = (byte)gs.CConst.MAX_LEVEL;
            Room.MyPlayer.m_MyInfo.grade = (byte)eCHAR_GRADE.CHAR_AMATEUR;
            Room.MyPlayer.m_MyInfo.drink = 5;
            Room.MyPlayer.m_MyInfo.gpMoney = 10000;
        }

        static RoomManager Room { get { return Singleton<RoomManager>.Instance; } }

        // The board's button of a mode, as the board's prefab holds it: a cell of the mode's class with its data.
        static T Cell<T>(MODE mode) where T : UI_GameModeButtonCellBase
        {
            GameObject go = new GameObject(typeof(T).Name);
            PlayerLoop.MakePlaceholder(go);
            T cell = go.AddComponent<T>();
            cell.SetData(Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(mode));
            return cell;
        }

        static T Find<T>(Func<T, bool> which) where T : GuiControl
        {
            return Find(GuiManager.Instance.Canvas, which);
        }

        static T Find<T>(GuiControl c, Func<T, bool> which) where T : GuiControl
        {
            if (c is T && which((T)c))
                return (T)c;
            foreach (GuiControl child in c.GetAllChildren())
            {
                T found = Find(child, which);
                if (found != null)
                    return found;
            }
            return null;
        }

        // The career's start panel on the selected tournament's first round, as the stage map's cell opens
        // it; its join button is the start.
        static UI_CareerStart CareerStart(Tournament tournament)
        {
            LobbyActionMgr.Instance.SelectTournament = tournament;
            LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
            LobbyActionMgr.Instance.SelectRoundIndex = 0;
            UIManager.Instance.Push<UI_CareerStart>("Career/CareerStart", false, false);
            return UIManager.Instance.GetUIBase<UI_CareerStart>();
        }

        static void CareerButton()
        {
            new UI_SelectGameModeBtn(GuiManager.Instance.Canvas, "gamemode_career", "gamemode_career", string.Empty, Color.white, TextureMgr.AlignOPT.LEFT_TOP,
                Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(MODE.eGAME_MODE_CAREER)).ClickAction();
        }

        // The stand-in's answer to the single round's start starts the tournament's round: its scene loads.
        void StartsRound(Tournament tournament)
        {
            m_Run.Answered(21261, 22277, () => CSceneMgr.Instance.IsNextSceneMainGame());
            Assert.Equal(tournament, Room.CurTournament);
            Assert.Equal(ConstEHeader.eGAMESTATE.GAMESTATE_INGAME, CEngine.Instance.GAMESTATE);
        }

        // Job 4: the lobby top menu's mode button (MAINMENU_MAIN_TO_GAMEMODE) opens the board with the normal
        // and the competition modes of the data; opening it asks the tour's rounds, and their answer the
        // world rank's season.
        [Fact]
        public void Job4_ModeBoard()
        {
            UIManager.Instance.GetUIBase<UI_TopMenu>().OnGameMode();
            UI_GameMode_UGUI board = UIManager.Instance.GetUIBase<UI_GameMode_UGUI>();
            Assert.Equal(new[] { MODE.eGAME_MODE_CAREER, MODE.eGAME_MODE_PVPMATCH, MODE.eGAME_MODE_FRIENDLYMATCH, MODE.eGAME_MODE_TOUR, MODE.eGAME_MODE_WORLDRANKING },
                board.m_TopScroll.Data.ConvertAll(m => m.m_mode));
            Assert.Contains(board.m_BottomScroll.Data, m => m.m_mode == MODE.eGAME_MODE_GRANDCHAMPION);

            m_Run.Answered(21331, 22347, () => Singleton<TourManager>.Instance.CurTour != null);
            m_Run.Answered(21355, 22371, () => Singleton<WorldRankManager>.Instance.m_TitleCloseTime > DateTime.MinValue);
            Assert.Equal(eCHAR_GRADE.CHAR_BEGINNER, Singleton<TourManager>.Instance.m_eCurGrade);
            Assert.NotEmpty(Singleton<TourManager>.Instance.CurTour.m_lstRound);
            DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            Assert.InRange(now, Singleton<WorldRankManager>.Instance.m_RealStartTime, Singleton<WorldRankManager>.Instance.m_TitleCloseTime);
        }

        // Job 10: the career button takes the player's career division and asks the waiting rooms; the
        // career's stage map opens; the start panel's join on the division's first tournament starts its round.
        [Fact]
        public void Job10_Career()
        {
            CareerButton();
            m_Run.Answered(21021, 22023, () => true);
            Assert.Equal(ConstEHeader.eGAMESTATE.GAMESTATE_CAREER, CEngine.Instance.GAMESTATE);
            Assert.NotNull(UIManager.Instance.GetUIBase<UI_Career>());
            Division division = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
            Assert.Equal(100, division.ID);

            Tournament first = Singleton<DivisionManager>.Instance.GetTournament(Singleton<DivisionManager>.Instance.m_kTournamentManager.GetTournamentOrder(division.ID)[0]);
            CareerStart(first).JoinGame();
            StartsRound(first);
        }

        // Job 11: in the career's stage map, the world career info (the event mode's button asks it with the
        // event matches) fills the map with the stages of the player's level; a stage's join starts its round.
        [Fact]
        public void Job11_WorldCareer()
        {
            CareerButton();
            CNetwork.Instance.GAME_REQ_WORLD_CAREER_INFO();
            CareerWorldMapScrollView map = UIManager.Instance.GetUIBase<UI_Career>().mWorldMapScrollView;
            m_Run.Answered(21441, 22456, () => map.StageMap.Count == WorldCareerManager.MAX_WORLD_STAGE_COUNT);

            Tournament stage = map.StageMap[0].Cell.Tour;
            Assert.True(stage.IsWorldCareer());
            CareerStart(stage).JoinGame();
            StartsRound(stage);
        }

        // Job 15: the board's friendly button enters the friendly lobby: its answer asks the first page of
        // rooms and opens the lobby screen, which shows the page and its room; the create popup's create makes a
        // stroke room on the friendly tournament, and the room of the list is joined: each answer puts the
        // player in the room's waiting room.
        [Fact]
        public void Job15_FriendlyRooms()
        {
            Cell<UI_GameMode_Friendly>(MODE.eGAME_MODE_FRIENDLYMATCH).OnModeEnter();
            m_Run.Answered(21480, 22494, () => UIManager.Instance.GetUIBase<UI_FriendlyMatchLobby>() != null);
            UI_FriendlyMatchLobby lobby = UIManager.Instance.GetUIBase<UI_FriendlyMatchLobby>();
            m_Run.Answered(21483, 22497, () => lobby.m_txtRoomCount.text == "1");
            Assert.Equal("1", lobby.m_txtPage.text);

            // The create popup's create (its text rows are arrays of the prefab, one long on a placeholder).
            CPlayerManager.EnterFriendlyMatchNew();
            m_Run.Answered(21484, 22498, () => UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Single>() != null);
            Assert.Equal(3001, Singleton<RealRoomManager>.Instance.RoomInfo.tournamentId);
            Assert.Contains(Room.MyPlayer, Singleton<RealRoomManager>.Instance.m_dicRoomPlayer.Values);

            UIManager.Instance.Clear(false);
            Singleton<FriendlyMatchRemakeMgr>.Instance.RequestEnterRoom(1, 0);
            m_Run.Answered(21485, 22499, () => UIManager.Instance.GetUIBase<UI_FriendMatch_WaitingRoom_Single>() != null);
            Assert.Equal(3001, LobbyActionMgr.Instance.SelectGameIndex);
        }

        // Job 16: the board's skins button opens the skins match, which asks its course and the clover box;
        // the course's answer shows the course, the box's shows the boxes to choose; a chosen box fills.
        [Fact]
        public void Job16_SkinsMatch()
        {
            Singleton<GambleMatchManager>.Instance.mCurBoxId = 0;
            Cell<UI_GameMode_Gamble>(MODE.eGAME_MODE_GAMBLEMATCH).OnModeEnter();
            UI_SkinsMatch skins = UIManager.Instance.GetUIBase<UI_SkinsMatch>();
            Assert.True(skins.mSkinsOpen.activeSelf);
            skins.mHole.text = string.Empty;
            m_Run.Answered(21478, 22492, () => skins.mHole.text != string.Empty);
            Assert.Equal(9001, Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament.ID);
            m_Run.Answered(21474, 22488, () => skins.mCloverBoxStartObj.activeSelf);

            skins.OnSelectedBoxBtn(1);
            m_Run.Answered(21476, 22490, () => skins.mProceedingBoxObj.activeSelf);
            Assert.Equal(GambleMatchManager.CloverBoxState.Proceeding, Singleton<GambleMatchManager>.Instance.mCloverBoxState);

            // A match of the list (its cell, as the list makes it) asks the skins room: the answer (no room
            // open) has the room made on the course's tournament.
            GameObject go = new GameObject("SkinsMatchCell");
            PlayerLoop.MakePlaceholder(go);
            SkinsMatchCellView cell = go.AddComponent<SkinsMatchCellView>();
            cell.SetData(Singleton<GambleMatchManager>.Instance.GetCompetitionDatas()[0]);
            cell.OnBtn();
            Assert.Equal(ConstEHeader.eGAMESTATE.SKINMATCH, CEngine.Instance.GAMESTATE);
            m_Run.Answered(21479, 22493, () => LobbyActionMgr.Instance.SelectGameIndex == 9001);
            m_Run.Answered(21022, 22024, () => true);
        }

        // Job 18: the board's event button asks the event matches; their answer opens the event lobby with
        // a board for each event of the data; an event's ranking button asks its ranking.
        [Fact]
        public void Job18_EventMatch()
        {
            Cell<UI_GameMode_Event>(MODE.eGAME_MODE_EVENTMATCH).OnModeEnter();
            m_Run.Answered(21452, 22467, () => Find<UI_EventMatchScheduleInfoBase>(s => true) != null);
            UI_EventMatchScheduleInfoBase board = Find<UI_EventMatchScheduleInfoBase>(s => s.m_Competition.m_iTournamentIndex == 7001);
            Assert.NotNull(board);

            Singleton<EventMatchManager>.Instance.CurrentRankTournamentIndex = 0;
            Find<UI_EventMatchRankingBtn>(b => true).ClickAction();
            m_Run.Answered(21451, 22466, () => Singleton<EventMatchManager>.Instance.CurrentRankTournamentIndex == 7001);
            Assert.Same(board.m_Competition, Singleton<EventMatchManager>.Instance.CurrentCompetition);
        }

        // Job 12: the board's tour button asks the tour's info; its answer opens the tour's round board.
        [Fact]
        public void Job12_Tour()
        {
            Cell<UI_GameMode_Tour>(MODE.eGAME_MODE_TOUR).OnModeEnter();
            m_Run.Answered(21331, 22347, () => Find<UI_SelectTourRoundBoard>(b => true) != null);
            Assert.Equal(gs.TOUR_PLAY_STATE.PLAY_STATE_NONE, Singleton<TourManager>.Instance.ActSelectGameMode);
        }

        // Job 13: the board's world championship button asks the world rank's info; its answer opens the
        // world rank map.
        [Fact]
        public void Job13_WorldRank()
        {
            Cell<UI_GameMode_WorldChamp>(MODE.eGAME_MODE_WORLDRANKING).OnModeEnter();
            m_Run.Answered(21355, 22371, () => Find<GuiControl>(c => c.GetType().Name == "UI_WorldRankingMap") != null);
        }

        // Job 14: the board's PvP button asks the player's PvP match info; its answer opens the match board.
        // The match's start takes the PvP division's tournament and asks the PvP room: the answer (no room
        // open) has the room made on that tournament.
        [Fact]
        public void Job14_PvP()
        {
            // outside the weekly ranking's rest after its reset, whatever the hour the test runs at
            Singleton<PVPStreakInfoManager>.Instance.RankingDelay = 0;
            Cell<UI_GameMode_PVP>(MODE.eGAME_MODE_PVPMATCH).OnModeEnter();
            m_Run.Answered(21590, 22604, () => UIManager.Instance.GetUIBase<UI_PVPMatch_Main_UGUI>() != null);
            // The match panel's start (the panel's entry stops at its equipment slots, as the career's).
            CPlayerManager.EnterOneToOneMatch();
            Assert.Equal(ConstEHeader.eGAMESTATE.GAMESTATE_ROOM, CEngine.Instance.GAMESTATE);
            m_Run.Answered(21461, 22476, () => LobbyActionMgr.Instance.SelectGameIndex == 2001);
            m_Run.Answered(21022, 22024, () => true);
        }

        // Job 17: the top menu's custom competitions button enters their lobby, which opens on the answer.
        [Fact]
        public void Job17_CustomCompetitions()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.TOPMENU_TO_CUSTOMLOBBY, string.Empty);
            m_Run.Answered(21552, 22566, () => UIManager.Instance.GetUIBase<UI_CustomLobby>() != null);
        }

        // Job 19: the board's grand championship button asks the championship's state; its answer opens
        // the championship's main screen.
        [Fact]
        public void Job19_GrandChampionship()
        {
            Cell<UI_GameMode_GrandChampionShip>(MODE.eGAME_MODE_GRANDCHAMPION).OnModeEnter();
            m_Run.Answered(21469, 22483, () => UIManager.Instance.GetUIBase<UI_GrandChampionShip>() != null);
        }

        // Job 20: the lobby's team event button asks the team event's info; its answer opens the team event.
        [Fact]
        public void Job20_TeamEvent()
        {
            TeamEventSet teamEvent = Singleton<TeamEventManager>.Instance.CurTeamEvent();
            Singleton<TeamEventManager>.Instance.mTeamEventPopup = null;
            new UI_TeamMissionEventBtn(GuiManager.Instance.Canvas, teamEvent, "team_event_btn", "team_event_btn", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f).ClickAction();
            m_Run.Answered(21561, 22575, () => UIManager.Instance.GetUIBase<TeamEvent>() != null);
            Assert.Same(Singleton<TeamEventManager>.Instance.mTeamEventPopup, UIManager.Instance.GetUIBase<TeamEvent>());
        }
    }
}
