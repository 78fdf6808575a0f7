// The round's jobs run from the lobby: the practice and a single round start, the course scene is
// built as the host builds it, and the shot button plays the shots.
using System;
using UnityEngine;
using Xunit;
using Game.Tests.Lobby;
using gs;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class RoundRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public RoundRunTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
            if (PlayerLoop.SceneBuilder.Method.Name != "BuildScene")
                return;
            Action<string> lobbyScenes = PlayerLoop.SceneBuilder;
            PlayerLoop.SceneBuilder = name => { lobbyScenes(name); RoundCollection.BuildCourseScene(name); };
        }

        static CPlayer Me()
        {
            return CSceneMgr.Instance.CurrentScene is SceneMainGame ? CPlayerManager.MyPlayerInstance() : null;
        }

        // Runs frames until the test says so; false when it never did.
        static bool Until(Func<bool> done, int frames = 6000)
        {
            for (int i = 0; i < frames && !done(); i++)
                LobbyRun.Frames(1);
            return done();
        }

        // The shot button pressed as a player watches the gauge: once to aim, once when the power
        // reaches the given percent, and for a full swing once more at the impact.
        static void Swing(CPlayer me, float power)
        {
            Assert.True(Until(() => me.GetState() == PLAYERSTATE.PS_AIM), "no aim: " + me.GetState());
            me.ShotButtonAction(true);
            Assert.Equal(PLAYERSTATE.PS_POWER, me.GetState());
            Assert.True(Until(() => CGauge.Instance.GetPowerPercent() >= power));
            me.ShotButtonAction(true);
            if (me.GetState() == PLAYERSTATE.PS_ACCURACY)
            {
                Assert.True(Until(() => RoundCollection.GetField<float>(me, "m_fSwingTime") >= CGauge.Instance.GetBarGaugeImpactTime()));
                me.ShotButtonAction(true);
            }
            Assert.True(me.GetState() >= PLAYERSTATE.PS_SHOT, "no shot: " + me.GetState());
        }

        // Job 9: the lobby's practice event opens the practice's choice; the new practice starts
        // on the practice course, and the golfer's tee shot flies down the range to the next shot.
        [Fact]
        public void PracticeFromTheLobbyPlaysATeeShot()
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_FREEROUNDING, "aaavvv");
            UI_FreeRounding_UGUI choice = UIManager.Instance.GetLastUIBase() as UI_FreeRounding_UGUI;
            Assert.NotNull(choice);
            choice.mNewBtn.isOn = true;
            choice.OnOK();
            Assert.True(Singleton<RoomManager>.Instance.IsFreeRounding());

            Assert.True(Until(() => Me() != null && Me().GetState() == PLAYERSTATE.PS_AIM));
            CPlayer me = Me();
            Vector3 tee = me.GetBallPos();
            Swing(me, 90f);
            Assert.True(Until(() => me.GetState() == PLAYERSTATE.PS_NEXTSHOT || me.GetState() == PLAYERSTATE.PS_AIM && me.GetBallPos() != tee));
            Assert.True(Vector3.Distance(tee, me.GetBallPos()) > 50f, "the ball stopped " + Vector3.Distance(tee, me.GetBallPos()) + " m out");
        }
    

        // Job 6: a career tournament started from the lobby asks the server to start the single
        // game; its answer loads the course, the golfer aims, the gauge's power and accuracy
        // presses swing, and the ball flies from the tee and stops for the next shot.
        [Fact]
        public void SingleRoundFromTheLobbyPlaysATeeShot()
        {
            Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(1001);
            LobbyActionMgr.Instance.SelectTournament = tour;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink = 5;   // the hearts the entry costs
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(tour.ID, 0);
            m_Run.Answered(21261, 22277, () => Me() != null);
            Assert.True(Singleton<RoomManager>.Instance.IsSingleGame());
            Assert.Same(tour, Singleton<RoomManager>.Instance.CurTournament);

            CPlayer me = Me();
            Assert.True(Until(() => me.GetState() == PLAYERSTATE.PS_AIM));
            Vector3 tee = me.GetBallPos();
            Assert.Equal(TERRAINTYPE.TT_TGREEN, CTerrain.Instance().GetTerrainType(tee));
            Swing(me, 90f);
            Assert.True(Until(() => me.GetState() == PLAYERSTATE.PS_AIM));
            Assert.Equal(2, me.GetShotCount());
            Assert.True(Vector3.Distance(tee, me.GetBallPos()) > 50f, "the ball stopped " + Vector3.Distance(tee, me.GetBallPos()) + " m out");
        }
    

        [Fact]
        public void ExperimentHoleOut()
        {
            Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(1001);
            LobbyActionMgr.Instance.SelectTournament = tour;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink = 5;
            tour.m_byHoleCount = 1;
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(tour.ID, 0);
            m_Run.Answered(21261, 22277, () => Me() != null);
            CPlayer me = Me();
            for (int shot = 0; shot < 8 && !me.IsHoleOut(); shot++)
            {
                Assert.True(Until(() => me.GetState() == PLAYERSTATE.PS_AIM || me.IsHoleOut()));
                if (me.IsHoleOut()) break;
                Vector3 cup = CTerrain.Instance().GetHoleCupPos();
                Console.WriteLine("shot " + me.GetShotCount() + " ball " + me.GetBallPos() + " cup " + cup + " dist " + Vector3.Distance(cup, me.GetBallPos()) + " putting " + me.IsPutting() + " target " + Target.Instance.GetFullDistPosition() + " club " + me.GetClubType());
                Swing(me, Mathf.Clamp(Target.Instance.GetPinRatio() * 100f, 1f, 100f));
                Until(() => me.GetState() == PLAYERSTATE.PS_AIM || me.IsHoleOut() || me.GetState() >= PLAYERSTATE.PS_NEXTSHOT && me.GetState() != PLAYERSTATE.PS_NEXTSHOT);
            }
            Console.WriteLine("holeout " + me.IsHoleOut() + " state " + me.GetState() + " scene " + CSceneMgr.Instance.CurrentScene);
            Assert.True(Until(() => UI_LeaderBoard.Instance != null));
            Console.WriteLine(PlayerLoop.FrameText());
            UI_LeaderBoard.Instance.onTouchUp_1(Vector2.zero);
            string last = "";
            for (int i = 0; i < 1500; i++)
            {
                LobbyRun.Frames(1);
                string st = CSceneMgr.Instance.CurrentScene + " " + me.GetState();
                if (st != last) Console.WriteLine("frame " + i + " " + st);
                last = st;
            }
            Console.WriteLine(PlayerLoop.FrameText());
        }
    }
}
