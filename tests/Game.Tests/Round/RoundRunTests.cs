// The round's jobs run from the lobby: the practice and a single round start, the course scene is
// built as the host builds it, and the shot button plays the shots; each test leaves the round for
// the lobby the way the round's own buttons do.
using System;
using UnityEngine;
using Xunit;
using Game.Tests.Lobby;
using gs;

namespace Game.Tests.Round
{
    /// <summary>
    /// The player at the course: the course scene's objects, and the shot button pressed as a
    /// player watching the gauge presses it.
    /// </summary>
    public static class RoundPlay
    {
        // The lobby (the host's scenes build the courses too, and the lobby's again after a round).
        public static void InLobby(LobbyRun run)
        {
            run.ToLobby();
        }

        // The round left for the lobby: the practice's pause popup goes to the lobby, a career
        // round is given up (its give-up confirm), the result screen's pages are gone through.
        public static void Leave(LobbyRun run)
        {
            if (CSceneMgr.Instance.CurrentScene is SceneMainGame)
            {
                if (Singleton<RoomManager>.Instance.IsFreeRounding())
                    CEngine.Instance.ExitRoom();
                else
                    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_REAL_GIVEUP_YES, string.Empty);
            }
            for (int i = 0; i < 20 && CSceneMgr.Instance.CurrentScene is SceneGameResult; i++)
            {
                UI_NextBtn next = LobbyRun.Find<UI_NextBtn>();
                if (next != null)
                    next.ClickAction();
                LobbyRun.Frames(30);
            }
            Assert.True(Until(LobbyRun.InLobby, 600), "not back in the lobby: " + CSceneMgr.Instance.CurrentScene);
            LobbyRun.Frames(10);
        }

        // The golfer aims at a hole that has started (a golfer of an earlier round is aiming
        // still until the new hole sets it up).
        public static bool Aiming(CPlayer me)
        {
            return CEngine.Instance.IsHoleStart() && me.GetState() == PLAYERSTATE.PS_AIM;
        }

        public static CPlayer Me()
        {
            return CSceneMgr.Instance.CurrentScene is SceneMainGame ? CPlayerManager.MyPlayerInstance() : null;
        }

        // Runs frames until the test's condition holds; false when it never did.
        public static bool Until(Func<bool> done, int frames = 6000)
        {
            for (int i = 0; i < frames && !done(); i++)
                LobbyRun.Frames(1);
            return done();
        }

        // A career round of the tournament, started as its start button starts it.
        public static CPlayer StartSingle(LobbyRun run, Tournament tour)
        {
            LobbyActionMgr.Instance.SelectTournament = tour;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink = 5;   // the hearts the entry costs
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_START(tour.ID, 0);
            run.Answered(21261, 22277, () => Me() != null);
            Assert.True(Singleton<RoomManager>.Instance.IsSingleGame());
            Assert.Same(tour, Singleton<RoomManager>.Instance.CurTournament);
            return Me();
        }

        // Once to aim, once when the power reaches the pin (or the given percent), and for a full
        // swing once more at the impact.
        public static void Swing(CPlayer me, float power = -1f)
        {
            Assert.True(Until(() => Aiming(me)), "no aim: " + me.GetState());
            if (power < 0f)
                power = Mathf.Clamp(Target.Instance.GetPinRatio() * 100f, 1f, 100f);
            me.ShotButtonAction(true);
            Assert.True(PLAYERSTATE.PS_POWER == me.GetState(), "no swing from " + me.GetState() + ", camera " + CameraManager.Instance.CurrentCam + ", my player " + (me == CPlayerManager.MyPlayerInstance()) + ", current " + (me == CPlayerManager.CurPlayerInstance()));
            Assert.True(Until(() => CGauge.Instance.GetPowerPercent() >= power));
            me.ShotButtonAction(true);
            if (me.GetState() == PLAYERSTATE.PS_ACCURACY)
            {
                Assert.True(Until(() => RoundCollection.GetField<float>(me, "m_fSwingTime") >= CGauge.Instance.GetBarGaugeImpactTime()));
                me.ShotButtonAction(true);
            }
            Assert.True(me.GetState() >= PLAYERSTATE.PS_SHOT, "no shot: " + me.GetState());
        }
    }

    [Collection("Round")]
    public class RoundRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public RoundRunTests(LobbyRun run)
        {
            m_Run = run;
            RoundPlay.InLobby(run);
        }

        // Job 9: the lobby's practice event opens the practice's choice; the new practice starts
        // on the practice course, and the golfer's tee shot flies down the range to the next shot.
        [Fact]
        public void PracticeFromTheLobbyPlaysATeeShot()
        {
            try
            {
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_FREEROUNDING, "aaavvv");
                UI_FreeRounding_UGUI choice = UIManager.Instance.GetLastUIBase() as UI_FreeRounding_UGUI;
                Assert.NotNull(choice);
                choice.mNewBtn.isOn = true;
                choice.OnOK();
                Assert.True(Singleton<RoomManager>.Instance.IsFreeRounding());

                Assert.True(RoundPlay.Until(() => RoundPlay.Me() != null && RoundPlay.Aiming(RoundPlay.Me())));
                CPlayer me = RoundPlay.Me();
                Vector3 tee = me.GetBallPos();
                RoundPlay.Swing(me, 90f);
                Assert.True(RoundPlay.Until(() => me.GetState() == PLAYERSTATE.PS_AIM && me.GetBallPos() != tee));
                Assert.True(Vector3.Distance(tee, me.GetBallPos()) > 50f, "the ball stopped " + Vector3.Distance(tee, me.GetBallPos()) + " m out");
            }
            finally
            {
                RoundPlay.Leave(m_Run);
            }
        }

        // Job 6 and 7: a career round started from the lobby asks the server to start the single
        // game; its answer loads the course, the golfer aims at the pin, the gauge's power and
        // accuracy presses swing, and the ball flies up from the tee down the fairway and stops for
        // the next shot, aimed from where it lies.
        [Fact]
        public void SingleRoundFromTheLobbyPlaysATeeShot()
        {
            try
            {
                CPlayer me = RoundPlay.StartSingle(m_Run, Singleton<DivisionManager>.Instance.GetTournament(1001));
                Assert.True(RoundPlay.Until(() => RoundPlay.Aiming(me)), "no aim: " + me.GetState());
                Vector3 tee = me.GetBallPos();
                Vector3 cup = CTerrain.Instance().GetHoleCupPos();
                Assert.True(TERRAINTYPE.TT_TGREEN == CTerrain.Instance().GetTerrainType(tee), "ball " + tee + " hole " + CTerrain.Instance().GetHoleNumber() + " tee " + CTerrain.Instance().GetTShotPos(1) + " shots " + me.GetShotCount());
                RoundPlay.Swing(me, 90f);
                Assert.True(RoundPlay.Until(() => me.GetBallPos().y > 5f), "the ball never rose");
                Assert.True(RoundPlay.Until(() => me.GetState() == PLAYERSTATE.PS_AIM));
                Assert.Equal(2, me.GetShotCount());
                Vector3 lie = me.GetBallPos();
                Assert.True(Vector3.Distance(tee, lie) > 100f, "the ball stopped " + Vector3.Distance(tee, lie) + " m out");
                Assert.True(Vector3.Distance(lie, cup) < Vector3.Distance(tee, cup));
                Assert.True(Vector3.Distance(Target.Instance.GetFullDistPosition(), cup) < Vector3.Distance(lie, cup));
            }
            finally
            {
                RoundPlay.Leave(m_Run);
            }
        }

        // Job 8: a one-hole career round played to the cup: the hole's score shows on the leader
        // board, a touch sends the round's result to the server, and its answer opens the result
        // screen with the hole's strokes against par; its pages end the round for the lobby.
        [Fact]
        public void SingleRoundEndsOnTheResultScreen()
        {
            Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(1001);
            byte holes = tour.m_byHoleCount;
            tour.m_byHoleCount = 1;
            try
            {
                CPlayer me = RoundPlay.StartSingle(m_Run, tour);
                Assert.True(RoundPlay.Until(() => RoundPlay.Aiming(me)));
                while (!me.IsHoleOut())
                {
                    Assert.True(RoundPlay.Until(() => me.GetState() == PLAYERSTATE.PS_AIM || me.IsHoleOut()));
                    if (!me.IsHoleOut())
                        RoundPlay.Swing(me);
                    RoundPlay.Until(() => me.GetState() != PLAYERSTATE.PS_SHOT && me.GetState() != PLAYERSTATE.PS_SHOTCALCULATE);
                }
                int shots = me.GetShotCount(), par = CTerrain.Instance().GetParNumber();
                Assert.True(RoundPlay.Until(() => UI_LeaderBoard.Instance != null));
                Assert.Contains("\"" + (shots - par == 0 ? "E" : (shots - par).ToString("+0;-0")) + "\"", PlayerLoop.FrameText());

                UI_LeaderBoard.Instance.onTouchUp_1(Vector2.zero);
                m_Run.Answered(21262, 22278, () => CSceneMgr.Instance.CurrentScene is SceneGameResult);
                Assert.Equal(shots - par, ResultData.Instance.kResultData.data.holeScores[0].score);
                Assert.True(RoundPlay.Until(() => PlayerLoop.FrameText().Contains("ios_img_result_rank_1")));
            }
            finally
            {
                tour.m_byHoleCount = holes;
                RoundPlay.Leave(m_Run);
            }
        }

        // Job 5: a tour round with trial gear: the lobby's mode button asks the tour (its answer selects
        // the first round), the round's entry button asks the trial check, and its answer (no
        // trial granted) opens the play shop on the round's tournament; the shop's start starts it.
        [Fact]
        public void TourRoundGoesThroughThePlayShop()
        {
            var trials = TestData.Get<System.Collections.Generic.Dictionary<int, ItemExperience>>(Singleton<ItemExperienceManager>.Instance, "m_dicItemExperience");
            Tournament tour = null;
            NetMessage.CHAR_INFO_ me = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
            byte level = me.level, grade = me.grade;
            me.level = (byte)CConst.MAX_LEVEL;   // a player the tour is open to
            me.grade = (byte)NetMessage.eCHAR_GRADE.CHAR_AMATEUR;
            try
            {
                UIManager.Instance.GetUIBase<UI_TopMenu>().OnGameMode();
                m_Run.Answered(21331, 22347, () => Singleton<TourManager>.Instance.SelectRound != null);
                tour = Singleton<TourManager>.Instance.SelectRound.m_kTournament;
                trials[tour.ID] = new ItemExperience { mTournamentIndex = tour.ID };
                me.drink = 5;   // the hearts the entry costs

                new UI_TourInfoBnt(GuiManager.Instance.Canvas, 0f, 0f, null).ClickAction();
                m_Run.Answered(21348, 22364, () => Singleton<PlayShopMgr>.Instance.PlayShop2Root != null);
                Assert.False(Singleton<ItemExperienceManager>.Instance.mIsItemExperience);
                Assert.Equal(tour.ID, Singleton<PlayShopMgr>.Instance.PreTournamentIndex);
                Assert.Equal(PlayShopMgr.ePLAYSHOP_STATE.SINGLE, Singleton<PlayShopMgr>.Instance.PrePlayShopState);
                LobbyRun.Frames(2);
                Assert.Contains("ios_img_quickshop_bg", PlayerLoop.FrameText());

                LobbyRun.Find<UI_PlayShop2Start>().ClickAction();
                m_Run.Answered(21261, 22277, () => RoundPlay.Me() != null);
                Assert.Null(Singleton<PlayShopMgr>.Instance.PlayShop2Root);
                Assert.Same(tour, Singleton<RoomManager>.Instance.CurTournament);
            }
            finally
            {
                if (tour != null)
                    trials.Remove(tour.ID);
                me.level = level;
                me.grade = grade;
                RoundPlay.Leave(m_Run);
            }
        }

        // Job 21: a career round with a computer opponent of the NPC script: it joins the room,
        // takes its shots as the hole's time reaches the times of its pattern, and holes out with
        // its script's score for the hole.
        [Fact]
        public void AIOpponentPlaysTheHole()
        {
            Tournament tour = Singleton<DivisionManager>.Instance.GetTournament(1001);
            tour.m_lstAIPlayer.Add(2);
            try
            {
                RoundPlay.StartSingle(m_Run, tour);
                Assert.Equal(2, Singleton<RoomManager>.Instance.PlayerCount);
                CPlayer smith = CPlayerManager.GetRoomPlayerByloginId("Smith");
                Assert.NotNull(smith);
                Assert.True(RoundPlay.Until(() => RoundCollection.GetField<bool>(smith, "m_bInitialized") && smith.IsHoleOut(), 20000), "no AI hole out, hole time " + ((SceneMainGame)CSceneMgr.Instance.CurrentScene).GetHoleCurTime());
                // without a name card on screen it is not flown, and goes to its result: one under par on hole 1
                Assert.Equal(CTerrain.Instance().GetParNumber() - 1, smith.GetShotCount());
                Assert.True(((SceneMainGame)CSceneMgr.Instance.CurrentScene).GetHoleCurTime() >= 15f);
            }
            finally
            {
                tour.m_lstAIPlayer.Remove(2);
                RoundPlay.Leave(m_Run);
            }
        }
    }
}
