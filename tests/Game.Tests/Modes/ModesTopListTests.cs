// The tour and the world rank in-process, until a script can reach their buttons: the board's placeholder lists
// show three buttons each and lie on one another, so the normal list's fourth and fifth (the tour, the world
// rank) cannot be dragged in. The button is made as the board's prefab holds it and tapped.
using Game.Tests.Lobby;
using UnityEngine;
using Xunit;
using MODE = GameModeInfo.eGAME_MODE_INFO;

namespace Game.Tests.Modes
{
    [Collection("Start")]
    public class ModesTopListTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public ModesTopListTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level = 10;
        }

        static void Tap<T>(MODE mode) where T : UI_GameModeButtonCellBase
        {
            GameObject go = new GameObject(typeof(T).Name);
            PlayerLoop.MakePlaceholder(go);
            T cell = go.AddComponent<T>();
            cell.SetData(Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(mode));
            cell.OnModeEnter();
        }

        // Job 12: the tour's button asks the tour's info; its answer opens the round board on the open round, whose
        // tap opens the round's entry with a fee button a try count; the free one starts the round.
        [Fact]
        public void Job12_Tour()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, string.Empty);
            m_Run.Answered(21331, 22347, () => Singleton<TourManager>.Instance.Initialized);
            Tap<UI_GameMode_Tour>(MODE.eGAME_MODE_TOUR);
            UI_SelectTourRoundBoard board = null;
            m_Run.Answered(21331, 22347, () => (board = Find<UI_SelectTourRoundBoard>(GuiManager.Instance.Canvas)) != null);
            board.onTouchUp_1(board.ControlRt.center);
            UI_TourInfoBnt fee = Find<UI_TourInfoBnt>(GuiManager.Instance.Canvas);
            Assert.NotNull(fee);
            fee.ClickAction();
            m_Run.Answered(21261, 22277, () => CSceneMgr.Instance.IsNextSceneMainGame());
        }

        // Job 13: the world rank's button asks the world rank's info and its round; the answer opens the world rank
        // map, which takes the blank placeholder's size for its background.
        [Fact]
        public void Job13_WorldRank()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_GAMEMODE, string.Empty);
            m_Run.Answered(21355, 22371, () => Singleton<WorldRankManager>.Instance.CurrentTitle != null);
            Tap<UI_GameMode_WorldChamp>(MODE.eGAME_MODE_WORLDRANKING);
            m_Run.Answered(21356, 22372, () => Find<UI_WorldRankMapBoard>(GuiManager.Instance.Canvas) != null);
            LobbyRun.Frames(150);
            Assert.Equal(ConstEHeader.eGAMESTATE.GameState_Worldranking, CEngine.Instance.GAMESTATE);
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
    }
}
