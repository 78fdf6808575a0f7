// Job 25 (transcend / overflow): the success and bonus rates of a transcend row by material grade;
// a grade the row lacks gives 0.
using NetMessage;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class OverflowRateTests
    {
        /// <summary>
        /// Builds a rare row where each material grade from normal to legend has a success rate of
        /// ten times its step (10 to 50) and a bonus equal to the step (1 to 5). The ultimate pair
        /// (60 and 6) is included only when asked for.
        /// </summary>
        static OverflowRateInfo Row(bool withUltimate)
        {
            string grades = "NORMAL_Rate=\"10\" NORMAL_Bonus_Rate=\"1\" ADVANCED_Rate=\"20\" ADVANCED_Bonus_Rate=\"2\" RARE_Rate=\"30\" RARE_Bonus_Rate=\"3\" "
                + "UNIQUE_Rate=\"40\" UNIQUE_Bonus_Rate=\"4\" LEGEND_Rate=\"50\" LEGEND_Bonus_Rate=\"5\" "
                + (withUltimate ? "ULTIMATE_Rate=\"60\" ULTIMATE_Bonus_Rate=\"6\"" : "");
            OverflowRateInfo info = new OverflowRateInfo();
            info.ParseData(TestData.Element("<Transcend_Rate_Info Item_Grade=\"rare\" " + grades + "/>"));
            return info;
        }

        [Fact]
        public void RatesAreReadPerMaterialGrade()
        {
            OverflowRateInfo info = Row(true);
            Assert.Equal(eITEM_RANK.RARE_RANK, info.ItemGrade);
            Assert.Equal(10f, info.GetSuccessRate(eITEM_RANK.NORMAL_RANK));
            Assert.Equal(40f, info.GetSuccessRate(eITEM_RANK.UNIQUE_RANK));
            Assert.Equal(5f, info.GetBonusRate(eITEM_RANK.LEGEND_RANK));
            // Ultimate reads 60 only because this row was built with the ultimate columns.
            Assert.Equal(60f, info.GetSuccessRate(eITEM_RANK.ULTIMATE_RANK));
        }

        [Fact]
        public void ARowWithoutEveryGradeIsRefused()
        {
            OverflowRateInfo info = new OverflowRateInfo();
            // A row holding only the normal columns is refused.
            Assert.False(info.ParseData(TestData.Element("<Transcend_Rate_Info Item_Grade=\"rare\" NORMAL_Rate=\"10\" NORMAL_Bonus_Rate=\"1\"/>")));
            // After the refusal, a grade the row lacks reads as 0 for both success and bonus,
            // rather than failing.
            Assert.Equal(0f, info.GetSuccessRate(eITEM_RANK.ULTIMATE_RANK));
            Assert.Equal(0f, info.GetBonusRate(eITEM_RANK.ULTIMATE_RANK));
        }
    }
}
