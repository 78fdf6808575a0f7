// Practice (job 9): the stars a played hole earns.
using Xunit;

namespace Game.Tests.Round
{
    [Collection("Round")]
    public class PracticeRulesTests
    {
        static FreeRounding Practice()
        {
            RoundCollection.ShippedData();
            // the old practice, as before any practice was chosen (the new one rates no holes)
            RoundCollection.SetField(typeof(Singleton<FreeRoundingMgr>), "mInstance", null);
            FreeRounding practice = new FreeRounding();
            practice.Parse("GAMEDATA/FreeRoundingScript");
            // no saved progress: every hole of each tee of the course at 0 stars
            practice.LoadData(string.Empty);
            return practice;
        }

        // Rule: on par 3 and 4, one under or better is 3 stars, par 2, one over 1; on other pars
        // two under is 3, one under 2, par 1; a hole in one is 3; worse is 0. Stars never go down.
        [Fact]
        public void StarsFollowTheShotsAgainstParAndNeverGoDown()
        {
            FreeRounding practice = Practice();
            Assert.Equal(new int[18], practice.GetStarInfo(0, 1).ToArray());
            Assert.Equal(18, practice.GetStarInfo(0, 2).Count);

            Assert.True(practice.SetStarInfo(0, 1, 0, 4, 4));
            Assert.Equal(2, practice.GetStarInfo(0, 1)[0]);
            Assert.False(practice.SetStarInfo(0, 1, 0, 6, 4));
            Assert.Equal(2, practice.GetStarInfo(0, 1)[0]);
            Assert.Equal(2, practice.m_nPreStar);
            Assert.True(practice.SetStarInfo(0, 1, 0, 3, 4));
            Assert.Equal(3, practice.GetStarInfo(0, 1)[0]);

            // par 5: one under is 2 stars, par 1, one over none
            Assert.True(practice.SetStarInfo(0, 1, 2, 4, 5));
            Assert.Equal(2, practice.GetStarInfo(0, 1)[2]);
            Assert.False(practice.SetStarInfo(0, 2, 2, 6, 5));
            Assert.Equal(0, practice.GetStarInfo(0, 2)[2]);
            Assert.True(practice.SetStarInfo(0, 2, 1, 1, 3));
            Assert.Equal(3, practice.GetStarInfo(0, 2)[1]);

            // a hole, tee or course the progress has not
            Assert.False(practice.SetStarInfo(0, 1, 18, 1, 3));
            Assert.False(practice.SetStarInfo(0, 5, 0, 1, 3));
            Assert.False(practice.SetStarInfo(4, 1, 0, 1, 3));

            Assert.Equal(3 + 2 + 3, practice.GetCurCourseTotalStarCount(0));
            Assert.Equal(2 * 18 * 3, practice.GetCourseTotalStarCount(0));
        }

        // Rule: the live shot's power ratio takes the first range holding it, both ends in; with
        // none, 1.
        [Fact]
        public void TheLiveShotRatioIsTheFirstRangeHoldingThePower()
        {
            FreeRounding practice = new FreeRounding();
            practice.m_ListFreeRoundingLiveShotData.Add(new FreeRoundingLiveShotData { m_fMin = 0f, m_fMax = 50f, m_fRatio = 0.5f });
            practice.m_ListFreeRoundingLiveShotData.Add(new FreeRoundingLiveShotData { m_fMin = 50f, m_fMax = 100f, m_fRatio = 0.8f });
            Assert.Equal(0.5f, practice.GetFreeRoundDataRatio(50f));
            Assert.Equal(0.8f, practice.GetFreeRoundDataRatio(75f));
            Assert.Equal(1f, practice.GetFreeRoundDataRatio(120f));
        }
    }
}
