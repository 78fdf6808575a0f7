// The holes of a round (job 8) and the hole the round builds from its data (job 6).
using UnityEngine;
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class HoleRulesTests
    {
        // Rule: a round that starts mid-course wraps past the course's last hole; before the
        // start hole comes the round's last hole, after the last the start hole.
        [Fact]
        public void ARoundStartingMidCourseWrapsPastTheLastHole()
        {
            GameHistoryManager history = new GameHistoryManager();
            // holes 8, 9, 1 of a 9-hole course
            history.Init(global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE, 8, 8, 3, 9);
            Assert.Equal(1, history.LastHoleIndex);
            Assert.Equal(9, history.GetNextHole(8));
            Assert.Equal(1, history.GetNextHole(9));
            Assert.Equal(8, history.GetNextHole(1));
            Assert.Equal(8, history.GetPrevHole(9));
            Assert.Equal(9, history.GetPrevHole(1));
            Assert.Equal(1, history.GetPrevHole(8));

            // the three holes of course 0 from hole 1
            history.Init(global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE, 1, 1, 3, 3);
            Assert.Equal(3, history.LastHoleIndex);
            Assert.Equal(2, history.GetNextHole(1));
            Assert.Equal(1, history.GetNextHole(3));
            Assert.Equal(3, history.GetPrevHole(1));
            Assert.Equal(1, history.GetPrevHole(2));
        }

        // The hole of course 0 as its HoleInfo and CourseDataScript give it: par, tees, the cup in
        // play (numbered from 1) and the lie at each place; off the bounds is out of bounds.
        [Fact]
        public void TheHoleIsBuiltFromItsData()
        {
            RoundCollection.ShippedData();
            CTerrain terrain = CTerrain.Instance();
            terrain.InitCourse(2559901);

            terrain.InitHole(1, 3, 90, 2, 2);
            Assert.Equal(1, terrain.GetHoleNumber());
            Assert.Equal(4, terrain.GetParNumber());
            Assert.Equal(2, terrain.GetTeeNumber());
            Assert.Equal(2, terrain.GetHoleCupNumber());
            Assert.Equal(new Vector3(3f, 0f, 355f), terrain.GetHoleCupPos());
            Assert.Equal(-10f, terrain.GetTShotPos(2).z);
            Assert.Equal(gs.TERRAINTYPE.TT_FAIRWAY, terrain.GetTerrainType(new Vector3(0f, 0f, 100f)));
            Assert.Equal(gs.TERRAINTYPE.TT_GREEN, terrain.GetTerrainType(new Vector3(0f, 0f, 345f)));
            Assert.Equal(gs.TERRAINTYPE.TT_BUNKER, terrain.GetTerrainType(new Vector3(10f, 0f, 330f)));
            Assert.Equal(gs.TERRAINTYPE.TT_WATER, terrain.GetTerrainType(new Vector3(-30f, 0f, 175f)));
            Assert.Equal(gs.TERRAINTYPE.TT_SEMIROUGH_OB, terrain.GetTerrainType(new Vector3(100f, 0f, 100f)));
            Assert.Equal(3f, terrain.m_fCurWindSpeed);

            terrain.InitHole(2, 0, 0, 1, 1);
            Assert.Equal(3, terrain.GetParNumber());
            Assert.Equal(new Vector3(0f, 0f, 150f), terrain.GetHoleCupPos());
            terrain.InitHole(3, 0, 0, 1, 1);
            Assert.Equal(5, terrain.GetParNumber());
        }

        // Rule: a single round whose guarded values were tampered with is flagged when its result
        // goes out: the tamper check reaches the engine, and the result page's data marks the
        // player a cheater; an untouched round is not flagged.
        [Fact]
        public void ATamperedRoundIsFlaggedOnTheResultPage()
        {
            RoundCollection.ShippedData();
            if (CEngine.Instance == null)
                new GameObject("Engine").AddComponent<CEngine>();
            ResultData.Instance.m_bCheatUser = false;
            MemoryEncryption.Instance.Reset();
            MemoryEncryption.Instance.CheckSingleGameHacking();
            Assert.False(ResultData.Instance.IsCheatUser());

            MemoryEncryption.Instance.SingleGameHackingFlag = true;
            MemoryEncryption.Instance.CheckSingleGameHacking();
            Assert.True(ResultData.Instance.IsCheatUser());
            Assert.False(MemoryEncryption.Instance.SingleGameHackingFlag);
        }
    }
}
