// One test per job of the round, through the program's own classes and the shipped data: a practice
// round, a single round with its result, an AI opponent's shot.
using UnityEngine;
using Xunit;
using global::NetMessage;

namespace Game.Tests.Round
{
    /// <summary>
    /// The room of a round made the way StartSingle makes it, without loading the round's scene.
    /// </summary>
    public class TestRoom : RoomManager
    {
        public void Open(Tournament tournament, byte tee, byte startHole, byte holeCount, int presetId)
        {
            MakeSingleRoom(tournament, 0, 0, tee, startHole, holeCount, presetId);
            SetGameType(tournament == null ? gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE : tournament.m_eGameType);
        }
    }

    [Collection("Round")]
    public class RoundJobTests
    {
        static TestRoom Room(string myId)
        {
            RoundCollection.ShippedData();
            if (CEngine.Instance == null)
                new GameObject("Engine").AddComponent<CEngine>();
            CEngine.Instance.StartCourse(2559901);
            TestRoom room = new TestRoom();
            room.MyPlayer.SetNick(myId);
            RoundCollection.SetField(typeof(Singleton<RoomManager>), "mInstance", room);
            CTerrain.Instance().InitCourse(2559901);
            return room;
        }

        static GAMEHISTORY_INFO._DATA Hole(int hole, int par, int shots)
        {
            GAMEHISTORY_INFO._DATA d = new GAMEHISTORY_INFO._DATA();
            d.holeIDX = (byte)(hole - 1);
            d.holeResult = 1;
            d.shot = (byte)shots;
            d.score = (short)(shots - par);
            d.isHoleIn = 1;
            return d;
        }

        // Job 9: practice on course 0 from tee 1. The hole is built from its data (the cup in
        // the green), and holing out earns the stars of the shots against its par; the practice progress keeps the best.
        [Fact]
        public void PracticeRoundBuildsTheHoleAndRatesTheHoleOut()
        {
            Room("practice");
            FreeRounding practice = new FreeRounding();
            practice.Parse("GAMEDATA/FreeRoundingScript");
            practice.LoadData(string.Empty);
            CTerrain terrain = CTerrain.Instance();

            int[] shots = { 4, 2, 7 };
            int[] stars = { 2, 3, 0 };
            for (int hole = 1; hole <= 3; hole++)
            {
                terrain.InitHole(hole, 0, 0, 1, 1);
                Assert.Equal(gs.TERRAINTYPE.TT_TGREEN, terrain.GetTerrainType(terrain.GetTShotPos(1)));
                Vector3 cup = terrain.GetHoleCupPos();
                Assert.Equal(gs.TERRAINTYPE.TT_HOLE, terrain.GetTerrainType(cup));
                Assert.Equal(gs.TERRAINTYPE.TT_GREEN, terrain.GetTerrainType(cup + new Vector3(1f, 0f, 0f)));
                practice.SetStarInfo(0, 1, hole - 1, shots[hole - 1], terrain.GetParNumber());
                Assert.Equal(stars[hole - 1], practice.GetStarInfo(0, 1)[hole - 1]);
            }
            Assert.Equal(5, practice.GetCurCourseTotalStarCount(0));
        }

        // Job 8: a single round of the three holes. Each hole's score goes into the history, and
        // the round's result adds them up with the round's exp and GP for the result screens.
        [Fact]
        public void SingleRoundEndsWithItsResult()
        {
            TestRoom room = Room("player1");
            Tournament tour = new Tournament();
            tour.ID = 7;
            tour.m_CoursePreset = 2559901;
            tour.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
            room.Open(tour, 1, 1, 3, 2559901);
            Assert.True(room.IsSingleGame());
            Assert.Equal(1, room.PlayerCount);

            GameHistoryManager history = Singleton<GameHistoryManager>.Instance;
            history.Init(eGAME_MODE_.GAME_MODE_STROKE, 1, 1, 3, 3);
            int[] pars = { 4, 3, 5 };
            int[] shots = { 5, 3, 4 };
            int total = 0;
            for (int hole = 1; hole <= 3; hole++)
            {
                history.AddHoleResult(total, 1, Hole(hole, pars[hole - 1], shots[hole - 1]), "player1", 0f);
                total += shots[hole - 1] - pars[hole - 1];
            }
            Assert.Equal(3, history.GetHoleCount());

            sGAME_ANS_SINGLE_GAME_RESULT ans = new sGAME_ANS_SINGLE_GAME_RESULT(null);
            ans.tournamentId = 7;
            sGAME_NOT_GAME_RESULT result = room.MakeGameResult(ans, 120, 300, 0);
            Assert.Equal(7, result.tournamentId);
            Assert.Equal(0, result.data.totalScore);
            Assert.Equal(1, result.data.holeScores[0].score);
            Assert.Equal(0, result.data.holeScores[1].score);
            Assert.Equal(-1, result.data.holeScores[2].score);
            Assert.Equal(1, result.data.rank);
            Assert.Equal(300, result.data.baseGpCompensation);

            ResultData data = Singleton<ResultData>.Instance;
            data.SetGameResult(result, tour.m_eGameType);
            Assert.Same(result, data.kResultData);
            Assert.True(data.IsSingleGame());
            Assert.Equal(300, data.mGPList[0]);
            Assert.Equal(120, data.mExpList[0]);
        }

        // Job 21: an AI opponent of the tournament takes its tee shot along a recorded path of its
        // result, flown over the replay points to where the path stopped; its hole score is its
        // script's.
        [Fact]
        public void AIOpponentTakesItsShotAndScores()
        {
            TestRoom room = Room("player1");
            Tournament tour = new Tournament();
            tour.ID = 8;
            tour.m_CoursePreset = 2559901;
            tour.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
            tour.m_lstAIPlayer.Add(2);
            room.Open(tour, 1, 1, 3, 2559901);
            Assert.Equal(2, room.PlayerCount);
            NetAIPlayer smith = room.GetPlayerByLoginId("Smith") as NetAIPlayer;
            Assert.NotNull(smith);

            CTerrain terrain = CTerrain.Instance();
            terrain.InitHole(1, 0, 0, 1, 1);
            CShotDataScript.Instance.InitHole(0, 1, 1);
            int result = terrain.GetParNumber() + smith.m_iHoleScore[0];
            int caseIndex = CShotDataScript.Instance.GetRandomCase(terrain.GetTeeNumber(), result);
            Assert.NotEqual(-1, caseIndex);

            CShotInfo shot = new CShotInfo();
            Vector3 tee = terrain.GetTShotPos(1);
            Assert.True(shot.MakeAIShotInfo(tee, terrain.GetTeeNumber(), result, caseIndex, 1, smith));
            Assert.Equal(gs.TERRAINTYPE.TT_TGREEN, shot.m_eShotStartTerrainType);
            Assert.True(shot.m_sShotStopPos.z > 100f);
            for (int i = 1; i < gs.CConst.SHOT_BEZIERPOINT_COUNT; i++)
                Assert.True(shot.m_nShotBezierTime[i] > shot.m_nShotBezierTime[i - 1]);

            CBall ball = new GameObject("AIBall").AddComponent<CBall>();
            ball.SetBezierPoints(shot.m_fShotBezierPos, shot.m_nShotBezierTime);
            Assert.False(ball.SetBezierPosition(0.001f));
            Assert.True(ball.SetBezierPosition(shot.m_nShotBezierTime[gs.CConst.SHOT_BEZIERPOINT_COUNT - 1] * 0.001f + 1f));
            Assert.Equal(shot.m_sShotStopPos.x, ball.m_sPosition.x, 3);
            Assert.Equal(shot.m_sShotStopPos.z, ball.m_sPosition.z, 3);

            // the hole's score of the AI is its script's: one under par on hole 1
            CEngine.Instance.m_nHoleNumber = 1;
            sGAME_NOT_GAME_HOLE_RESULT holeResult = room.MakeAIHoleResult();
            Assert.Equal(1, holeResult.count);
            Assert.Equal(-1, holeResult.data[0].score);
            Assert.Equal(3, holeResult.data[0].shot);
            Assert.Equal(1, holeResult.data[0].iAiPlay);
        }
    }
}
