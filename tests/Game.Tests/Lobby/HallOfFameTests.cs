// Job 36 (hall of fame and records): the shipped hall of fame data and the record month arithmetic.
using System;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class HallOfFameTests
    {
        [Fact]
        public void TheShippedScriptOpensTheMenuAndKnowsTheRecordKinds()
        {
            // The shipped data is loaded before the manager is made, so both menu checks and both
            // record lookups see the shipped scripts.
            TestData.UseGameData();
            HallOfFameManager mgr = new HallOfFameManager();
            Assert.True(mgr.IsAcitveHallOfFameMenu());
            Assert.True(mgr.IsAcitveHallOfRecordButton());
            Assert.NotNull(mgr.GetRecordStringData(global::NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX_CHIP_IN));
            Assert.True(mgr.IsGetRecordStringUnit(global::NetMessage.eHOLE_OF_RECORD.HOLE_OF_RECORD_MAX_DISTANCE));
        }

        [Fact]
        public void TheRecordMonthIsYearAndMonthAndDecemberTurnsIntoJanuary()
        {
            // Year times 100 plus month: 2016-12-31 gives 201612.
            Assert.Equal(201612, HallOfFameManager.GetRecordMonth(new DateTime(2016, 12, 31)));

            HallOfFameManager mgr = new HallOfFameManager();
            mgr.m_nNowRecordMonth = 201612;
            mgr.m_nSelectedRecordMonth = 201612;
            // From 201612 the next month is 201701, so December rolls the year over. The selected
            // month, equal to the now month, moves with it.
            mgr.SetNowRecordNextMonth();
            Assert.Equal(201701, mgr.m_nNowRecordMonth);
            Assert.Equal(201701, mgr.m_nSelectedRecordMonth);

            // With the selected month at 201611, apart from the now month, only the now month
            // moves (201701 to 201702).
            mgr.m_nSelectedRecordMonth = 201611;
            mgr.SetNowRecordNextMonth();
            Assert.Equal(201702, mgr.m_nNowRecordMonth);
            Assert.Equal(201611, mgr.m_nSelectedRecordMonth);
            // Splits the selected month 201611 into "2016" and "11".
            mgr.SetSelectedRecordYYYYDotMM();
            Assert.Equal("2016", mgr.m_YYYY);
            Assert.Equal("11", mgr.m_MM);
        }
    }
}
