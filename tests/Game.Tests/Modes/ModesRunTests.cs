// The game modes run from the lobby, one test a job: the lobby's or the mode board's button (or the event it
// raises), the mode's info request to the game-server stand-in, its answer in the mode's manager and screen,
// and the start button's request. The stand-in answers a start with fixed bytes that name no tournament, so
// each test then hands the start's handler the answer a game server gives (the requested tournament), as
// the network would.
using System;
using NetMessage;
using UnityEngine;
using Xunit;
using MODE = GameModeInfo.eGAME_MODE_INFO;

namespace Game.Tests.Modes
{
    [Collection("Start")]
    public class ModesRunTests : IClassFixture<ModesLobby>
    {
        readonly ModesLobby m_Lobby;

        public ModesRunTests(ModesLobby lobby)
        {
            m_Lobby = lobby;
            Assert.True(ModesLobby.InLobby(), "the lobby was not reached");
            // A player who has played a while: the level table's top level, the amateur grade, hearts and GP.
            Room.MyPlayer.m_MyInfo.level = (byte)gs.CConst.MAX_LEVEL;
            Room.MyPlayer.m_MyInfo.grade = (byte)eCHAR_GRADE.CHAR_AMATEUR;
            Room.MyPlayer.m_MyInfo.drink = 5;
            Room.MyPlayer.m_MyInfo.gpMoney = 10000;
            m_Lobby.ClearRequests();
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

        void Asked(int requestId)
        {
            Assert.True(m_Lobby.Answered(requestId), "the stand-in did not answer " + requestId + ":\n" + m_Lobby.Requests());
        }

        // What a game server answers: ack, no error, then the fields given (the rest read as zero).
        static CPacketWrapper Answer(int id, params object[] fields)
        {
            byte[] data = new byte[4096];
            int pos = 0;
            data[pos++] = 1;
            pos += 2;
            foreach (object f in fields)
            {
                byte[] b = f is byte ? new[] { (byte)f } : f is ushort ? BitConverter.GetBytes((ushort)f) : BitConverter.GetBytes((int)f);
                b.CopyTo(data, pos);
                pos += b.Length;
            }
            return new CPacketWrapper((short)(data.Length + 4), (short)id, (short)data.Length, CNetwork.SERVER_TYPE_GAME, data);
        }

        // The single game's answer for the tournament and round asked: the round starts.
        void StartsRound(int tournamentId)
        {
            Asked(21261);
            CNetwork.Instance.OnGameAnsSingleGameStart(null, Answer(22277, tournamentId, (byte)1));
            Assert.Equal(tournamentId, Room.CurTournament.ID);
            // The round's scene loads; then back to the lobby for the next job.
            for (int i = 0; i < 300 && ModesLobby.InLobby(); i++)
                ModesLobby.Frames(1);
            Assert.False(ModesLobby.InLobby());
            CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
            for (int i = 0; i < 300 && !ModesLobby.InLobby(); i++)
                ModesLobby.Frames(1);
            Assert.True(ModesLobby.InLobby());
        }

        // The room the server made for the tournament asked: the player is in its room lobby.
        void EntersRoom(int tournamentId)
        {
            Asked(21022);
            CNetwork.Instance.OnGameAnsRoomCreate(null, Answer(22024, (ushort)tournamentId));
            Assert.Equal(tournamentId, Room.CurTournament.ID);
            Assert.Contains(Room.MyPlayer, Room.m_dicRoomPlayer.Values);
            Assert.NotNull(FindControl<UI_Lobby>());
        }

        static T FindControl<T>() where T : GuiControl
        {
            return Find<T>(GuiManager.Instance.Canvas);
        }

        static T Find<T>(GuiControl c) where T : GuiControl
        {
            if (c is T)
                return (T)c;
            foreach (GuiControl child in c.GetAllChildren())
            {
                T found = Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Job 4: the top menu's mode button opens the board with the normal and the competition modes of the
        // data; opening it asks the tour's rounds, and their answer the world rank's season.
        [Fact]
        public void Job4_ModeBoard()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, "aaavvv");
            UI_GameMode_UGUI board = UIManager.Instance.GetUIBase<UI_GameMode_UGUI>();
            Assert.Equal(new[] { MODE.eGAME_MODE_CAREER, MODE.eGAME_MODE_PVPMATCH, MODE.eGAME_MODE_FRIENDLYMATCH, MODE.eGAME_MODE_TOUR, MODE.eGAME_MODE_WORLDRANKING },
                board.m_TopScroll.Data.ConvertAll(m => m.m_mode));
            Assert.Contains(board.m_BottomScroll.Data, m => m.m_mode == MODE.eGAME_MODE_GRANDCHAMPION);

            Asked(21331);
            Asked(21355);
            Assert.Equal(eCHAR_GRADE.CHAR_BEGINNER, Singleton<TourManager>.Instance.m_eCurGrade);
            Assert.NotEmpty(Singleton<TourManager>.Instance.CurTour.m_lstRound);
            DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
            Assert.InRange(now, Singleton<WorldRankManager>.Instance.m_RealStartTime, Singleton<WorldRankManager>.Instance.m_TitleCloseTime);
        }

        // The career's start panel on the selected tournament; its join button is the start. (The panel's
        // equipment slots are plain classes of the prefab, which the engine stand-in does not make, so its
        // entry stops at them.)
        static UI_CareerStart CareerStart(Tournament tournament)
        {
            LobbyActionMgr.Instance.SelectTournament = tournament;
            LobbyActionMgr.Instance.SelectGameIndex = tournament.ID;
            try { UIManager.Instance.Push<UI_CareerStart>("Career/CareerStart", false, false); }
            catch (NullReferenceException e) { Console.Error.WriteLine("CAREERSTART " + e); }
            return UIManager.Instance.GetUIBase<UI_CareerStart>();
        }

        // Job 10: the career button finds the player's career division and asks the waiting rooms; the
        // career's stage map opens; the start panel's join starts the division's tournament.
        [Fact]
        public void Job10_Career()
        {
            UI_SelectGameModeBtn career = new UI_SelectGameModeBtn(GuiManager.Instance.Canvas, "gamemode_career", "gamemode_career", string.Empty, Color.white, TextureMgr.AlignOPT.LEFT_TOP,
                Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(MODE.eGAME_MODE_CAREER));
            career.ClickAction();
            Asked(21021);
            Assert.Equal(ConstEHeader.eGAMESTATE.GAMESTATE_CAREER, CEngine.Instance.GAMESTATE);
            Assert.NotNull(UIManager.Instance.GetUIBase<UI_Career>());
            Division division = Singleton<DivisionManager>.Instance.GetDivision(LobbyActionMgr.Instance.DivisionID);
            Assert.Equal(gs.Tournament.MAINMODE_TYPE.MAINMODE_CAREER, division.m_eMainModeType);

            Tournament first = Singleton<DivisionManager>.Instance.GetTournament(Singleton<DivisionManager>.Instance.m_kTournamentManager.GetTournamentOrder(division.ID)[0]);
            CareerStart(first).JoinGame();
            StartsRound(first.ID);
        }

        // Job 11: in the career's stage map, the world career info (as the event mode's button asks it with
        // the event matches) fills the map with the world career's stages of the answer's groups; a stage's
        // join starts it.
        [Fact]
        public void Job11_WorldCareer()
        {
            new UI_SelectGameModeBtn(GuiManager.Instance.Canvas, "gamemode_career", "gamemode_career", string.Empty, Color.white, TextureMgr.AlignOPT.LEFT_TOP,
                Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(MODE.eGAME_MODE_CAREER)).ClickAction();
            CNetwork.Instance.GAME_REQ_WORLD_CAREER_INFO();
            Asked(21441);
            CareerWorldMapScrollView map = UIManager.Instance.GetUIBase<UI_Career>().mWorldMapScrollView;
            Assert.Equal(WorldCareerManager.MAX_WORLD_STAGE_COUNT, map.StageMap.Count);

            Tournament stage = map.StageMap[0].Cell.Tour;
            Assert.True(stage.IsWorldCareer());
            CareerStart(stage).JoinGame();
            StartsRound(stage.ID);
        }
    }
}
