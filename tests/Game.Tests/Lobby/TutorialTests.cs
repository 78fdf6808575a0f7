// Job 45 (tutorial): when a tutorial's first step lets it start (TutorialJoinCondition.IsEnable).
using Xunit;
using NetMessage;

namespace Game.Tests.Lobby
{
    [Collection("Lobby")]
    public class TutorialTests
    {
        /// <summary>
        /// The element carries only the condition attributes, with Quest and Hole set to "NONE".
        /// Tournament defaults to "NONE", and the second argument to Parse is null.
        /// </summary>
        static TutorialJoinCondition Condition(string level, string grade, string tournament = "NONE")
        {
            TutorialJoinCondition condition = new TutorialJoinCondition();
            condition.Parse(TestData.Element("<Tutorial_Info User_Level=\"" + level + "\" User_Grade=\"" + grade + "\" Quest=\"NONE\" Tournament=\"" + tournament + "\" Hole=\"NONE\"/>"), null);
            return condition;
        }

        [Fact]
        public void TheLevelBandIsInclusiveAndTheGradeMustBeListedOrAll()
        {
            // The band "3,5" includes both ends: levels 3 and 5 pass, and 2 and 6 fail. "ALL"
            // admits any grade.
            TutorialJoinCondition band = Condition("3,5", "ALL");
            Assert.False(band.IsEnable(2, eCHAR_GRADE.CHAR_JUNIOR));
            Assert.True(band.IsEnable(3, eCHAR_GRADE.CHAR_JUNIOR));
            Assert.True(band.IsEnable(5, eCHAR_GRADE.CHAR_PRO));
            Assert.False(band.IsEnable(6, eCHAR_GRADE.CHAR_JUNIOR));

            // "-1,-1" admits any level. Grades are listed by name, separated by commas, and a
            // grade not in the list fails.
            TutorialJoinCondition anyLevel = Condition("-1,-1", "Junior,Amateur");
            Assert.True(anyLevel.IsEnable(90, eCHAR_GRADE.CHAR_AMATEUR));
            Assert.False(anyLevel.IsEnable(90, eCHAR_GRADE.CHAR_PRO));
            // A list that names no known grade admits nobody.
            Assert.False(Condition("1,99", "Nobody").IsEnable(10, eCHAR_GRADE.CHAR_PRO));
        }

        [Fact]
        public void ATutorialOfATournamentWaitsForThatTournamentToBeChosen()
        {
            // With no tournament selected, a tutorial bound to tournament 7 cannot start.
            LobbyActionMgr.Instance.SelectTournament = null;
            Assert.False(Condition("1,99", "ALL", "7").IsEnable(10, eCHAR_GRADE.CHAR_PRO));
            Tournament seven = new Tournament();
            seven.ID = 7;
            LobbyActionMgr.Instance.SelectTournament = seven;
            Assert.True(Condition("1,99", "ALL", "7").IsEnable(10, eCHAR_GRADE.CHAR_PRO));
            // Changing the ID on the same selected object makes the check fail, so the selection's
            // ID is read on each call.
            seven.ID = 8;
            Assert.False(Condition("1,99", "ALL", "7").IsEnable(10, eCHAR_GRADE.CHAR_PRO));
            LobbyActionMgr.Instance.SelectTournament = null;
        }
    }
}
