// Job 42 (my info): the driver distance the stat board shows from the power stats, the level and the
// stamina, with the shipped stat table.
using Xunit;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class MyInfoTests
    {
        // power hold, minimum, maximum, stamina (active)
        static float Distance(short hold, short active, int level)
        {
            return CStatData.Instance.GetAbilityDriverDistanceMeter(new short[] { hold, 0, 0, active }, level);
        }

        [Fact]
        public void PowerPastEachPenaltyStepGivesLessAndMissingStaminaWeakensIt()
        {
            TestData.UseGameData();
            // 180 m, 0.5 m a level, 1 m a power point up to 100, less past 100, 150, 200, 250 and 300
            Assert.Equal(185f, Distance(0, 0, 10), 3);
            Assert.Equal(180f + 5f + 90f, Distance(90, 45, 10), 3);
            Assert.Equal(180f + 5f + 120f - 20f / 2f, Distance(120, 60, 10), 3);
            Assert.Equal(180f + 5f + 400f - 300f / 2f - 250f / 6f - 200f / 12f - 150f / 20f - 100f / 30f, Distance(400, 200, 10), 3);

            // half the stamina 120 points need: 0.7 + 0.3 * 0.5 of the power counts
            Assert.Equal(180f + 5f + 102f - 2f / 2f, Distance(120, 30, 10), 3);
            // more stamina than needed counts as full
            Assert.Equal(Distance(120, 60, 10), Distance(120, 500, 10), 3);
        }
    }
}
