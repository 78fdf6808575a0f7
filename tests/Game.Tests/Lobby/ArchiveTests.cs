// Job 37 (achievements): the counter kinds the factory makes, the hole-in-one counter's exact match and
// the shipped achievements.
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
            Assert.IsType<ArchiveType_HoleInOne>(factory.MakeType(ArchiveStruct.eArchiveType.eHoleInOne));
            Assert.IsType<ArchiveType_Chipin>(factory.MakeType(ArchiveStruct.eArchiveType.eChipin));
            Assert.IsType<ArchiveType>(factory.MakeType(ArchiveStruct.eArchiveType.eArchiveType_NONE));
        }

        [Fact]
        public void TheHoleInOneCounterCountsOnlyItsExactScore()
        {
            ArchiveType_HoleInOne counter = new ArchiveType_HoleInOne();
            counter.Parse(LobbyData.Element("<Count_Info CountIndex=\"9\" Type=\"HoleInOne\" Value1=\"1\"/>"));
            counter.CheckProgress(2f);
            Assert.Equal(0, counter.GetProgressCount());
            counter.CheckProgress(1f);
            Assert.Equal(1, counter.GetProgressCount());
            Assert.Equal(9, counter.m_nTypeIndex);
        }

        [Fact]
        public void TheShippedAchievementsFindTheirCounters()
        {
            LobbyData.UseGameData();
            ArchiveManager mgr = Singleton<ArchiveManager>.Instance;
            Assert.NotNull(mgr.GetCountData(1));
            ArchiveData data = mgr.GetArchiveData(2);
            Assert.NotNull(data);
            Assert.Equal(10, data.m_nClearCount);
        }
    }
}
