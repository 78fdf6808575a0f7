// Job 41 (sponsors and boost): the sponsor grade table's miss and the boost schedule of a weekday.
using System;
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class SponsorTests
    {
        [Fact]
        public void AGradeOutsideTheTableNeedsMinusOne()
        {
            SponsorManager mgr = new SponsorManager();
            // Grade 250 is outside the sponsor grade table, so the condition is -1.
            Assert.Equal(-1, mgr.GetNeedSponsorCondition(250));
        }

        [Fact]
        public void CreditCountCountsTheListedSponsorsAtOrAboveTheGrade()
        {
            SponsorManager mgr = new SponsorManager();
            // The three sponsors, keyed 0 to 2, have grades 1, 3 and 4. At or above grade 3 are
            // the sponsors of grades 3 and 4, giving a count of 2.
            byte[] grades = { 1, 3, 4 };
            for (int i = 0; i < grades.Length; i++)
            {
                global::NetMessage.SPONSOR2_LIST entry = new global::NetMessage.SPONSOR2_LIST();
                entry.grade = grades[i];
                mgr.mSponsorList.Add(i, entry);
            }
            Assert.Equal(2, mgr.GetAllSponsorConditionCreditCount(3));
        }

        [Fact]
        public void TheShippedBoostScheduleOpensOnItsWeekday()
        {
            // With the shipped game data, Saturday has the boost row with index 1 and Monday has
            // none. After SetBoostBase(1), CheckBoostMax is true.
            TestData.UseGameData();
            BoostManager mgr = new BoostManager();
            mgr.Init();
            Assert.Equal(1, mgr.GetBoostDatawithWeekDay(DayOfWeek.Saturday).m_iIndex);
            Assert.Null(mgr.GetBoostDatawithWeekDay(DayOfWeek.Monday));
            mgr.SetBoostBase(1);
            Assert.True(mgr.CheckBoostMax());
        }
    }
}
