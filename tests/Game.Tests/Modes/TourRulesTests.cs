using Xunit;
using Grade = global::NetMessage.eCHAR_GRADE;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 12 (tour trial): a grade band takes its ranks inclusively, and the player's grade state
    /// is the first band of the trial of the grade that holds the rank (COUNT when none or no trial).
    /// </summary>
    [Collection("Modes")]
    public class TourRulesTests
    {
        [Fact]
        public void Grade_band_is_inclusive()
        {
            TourGradeResult band = new TourGradeResult(gs.TOUR_GRADE_RESULT.GRADE_RESULT_UP, 1, 3);
            Assert.True(band.Check(1));
            Assert.True(band.Check(3));
            Assert.False(band.Check(4));
        }

        [Fact]
        public void Grade_state_is_the_first_band_holding_the_rank()
        {
            TourManager mgr = new TourManager();
            TourTrial trial = new TourTrial();
            trial.m_lstGradeResult.Add(new TourGradeResult(gs.TOUR_GRADE_RESULT.GRADE_RESULT_UP, 1, 3));
            trial.m_lstGradeResult.Add(new TourGradeResult(gs.TOUR_GRADE_RESULT.GRADE_RESULT_STAY, 3, 15));
            trial.m_lstGradeResult.Add(new TourGradeResult(gs.TOUR_GRADE_RESULT.GRADE_RESULT_DOWN, 16, 20));
            mgr.m_dicTrial[Grade.CHAR_AMATEUR] = trial;

            Assert.Equal(gs.TOUR_GRADE_RESULT.GRADE_RESULT_UP, mgr.GetMyGradeState(Grade.CHAR_AMATEUR, 3));
            Assert.Equal(gs.TOUR_GRADE_RESULT.GRADE_RESULT_STAY, mgr.GetMyGradeState(Grade.CHAR_AMATEUR, 10));
            Assert.Equal(gs.TOUR_GRADE_RESULT.GRADE_RESULT_DOWN, mgr.GetMyGradeState(Grade.CHAR_AMATEUR, 20));
            Assert.Equal(gs.TOUR_GRADE_RESULT.GRADE_RESULT_COUNT, mgr.GetMyGradeState(Grade.CHAR_AMATEUR, 21));
            Assert.Equal(gs.TOUR_GRADE_RESULT.GRADE_RESULT_COUNT, mgr.GetMyGradeState(Grade.CHAR_PRO, 1));
        }
    }
}
