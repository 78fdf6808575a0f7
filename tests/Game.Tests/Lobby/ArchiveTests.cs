// Job 37 (achievements): the counter kinds the factory makes, the hole-in-one counter's exact match, the
// rank counter's finishes in a row and the shipped achievements.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class ArchiveTests
    {
        [Fact]
        public void TheFactoryMakesTheCounterOfTheKindAndTheBaseForNone()
        {
            ArchiveTypeFactory factory = new ArchiveTypeFactory();
            // Each counter kind gets its own subclass, and NONE falls back to the plain base
            // counter.
            Assert.IsType<ArchiveType_HoleInOne>(factory.MakeType(ArchiveStruct.eArchiveType.eHoleInOne));
            Assert.IsType<ArchiveType_Chipin>(factory.MakeType(ArchiveStruct.eArchiveType.eChipin));
            Assert.IsType<ArchiveType>(factory.MakeType(ArchiveStruct.eArchiveType.eArchiveType_NONE));
        }

        [Fact]
        public void TheHoleInOneCounterCountsOnlyItsExactScore()
        {
            ArchiveType_HoleInOne counter = new ArchiveType_HoleInOne();
            // Value1 is the exact score to match: a score of 2 does not count, a score of 1 does,
            // and CountIndex becomes the counter's type index.
            counter.Parse(TestData.Element("<Count_Info CountIndex=\"9\" Type=\"HoleInOne\" Value1=\"1\"/>"));
            counter.CheckProgress(2f);
            Assert.Equal(0, counter.GetProgressCount());
            counter.CheckProgress(1f);
            Assert.Equal(1, counter.GetProgressCount());
            Assert.Equal(9, counter.m_nTypeIndex);
        }

        [Fact]
        public void TheRankCounterCountsTopFinishesInARowOfMultiplayerMatchesOnly()
        {
            TestData.UseGameData();
            ArchiveType_Rank counter = new ArchiveType_Rank();
            // Value1 3 is the worst rank that counts, and progress needs the current tournament to
            // be a multiplayer match.
            counter.Parse(TestData.Element("<Count_Info CountIndex=\"9\" Type=\"Rank\" Value1=\"3\" Value2=\"All\"/>"));
            Tournament match = new Tournament();
            match.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_MP;
            match.m_eGameMode = global::NetMessage.eGAME_MODE_.GAME_MATCH;
            Singleton<RoomManager>.Instance.CurTournament = match;
            try
            {
                // Ranks 1 and 3 are both within 3, so the run is 2; rank 4 breaks it back to 0.
                counter.CheckProgress(1f);
                counter.CheckProgress(3f);
                Assert.Equal(2, counter.GetProgressCount());
                counter.CheckProgress(4f);   // below the rank: the run starts again
                Assert.Equal(0, counter.GetProgressCount());

                // Stroke mode on a multiplayer game and world championship on a single game both
                // leave the count at 0; world championship on a multiplayer game counts 1.
                match.m_eGameMode = global::NetMessage.eGAME_MODE_.GAME_MODE_STROKE;
                counter.CheckProgress(1f);
                match.m_eGameMode = global::NetMessage.eGAME_MODE_.GAME_WORLDCHAMP;
                match.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE;
                counter.CheckProgress(1f);
                Assert.Equal(0, counter.GetProgressCount());
                match.m_eGameType = gs.Tournament.GAME_TYPE.GAME_TYPE_MP;
                counter.CheckProgress(1f);
                Assert.Equal(1, counter.GetProgressCount());
            }
            finally
            {
                // Clears the shared tournament so later tests do not see this match.
                Singleton<RoomManager>.Instance.CurTournament = null;
            }
        }

        [Fact]
        public void TheShippedAchievementsFindTheirCounters()
        {
            TestData.UseGameData();
            // a manager that reads the game's script, whatever data folder an earlier test first used it with
            TestData.Forget<ArchiveManager>();
            ArchiveManager mgr = Singleton<ArchiveManager>.Instance;
            // In the shipped script, count entry 1 exists and achievement 2 needs 10 clears.
            Assert.NotNull(mgr.GetCountData(1));
            ArchiveData data = mgr.GetArchiveData(2);
            Assert.NotNull(data);
            Assert.Equal(10, data.m_nClearCount);
        }
    }
}
