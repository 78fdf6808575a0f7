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
            // A player who has played a while: the level table's top level and the amateur grade.
            Room.MyPlayer.m_MyInfo.level = (byte)gs.CConst.MAX_LEVEL;
            Room.MyPlayer.m_MyInfo.grade = (byte)eCHAR_GRADE.CHAR_AMATEUR;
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
            ToLobby();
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

        static void ToLobby()
        {
            if (!ModesLobby.InLobby())
                CSceneMgr.Instance.LoadScene("SceneMainMenu", string.Empty);
            for (int i = 0; i < 300 && !ModesLobby.InLobby(); i++)
                ModesLobby.Frames(1);
            Assert.True(ModesLobby.InLobby());
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN, string.Empty);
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
    }
}
