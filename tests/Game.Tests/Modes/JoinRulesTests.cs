using Xunit;
using Grade = global::NetMessage.eCHAR_GRADE;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 4/10 (join conditions): the base condition checks only the lower level, a division both
    /// level bounds and the grade (FRESHMAN in the list lets every grade in), a tournament the
    /// levels only.
    /// </summary>
    [Collection("Modes")]
    public class JoinRulesTests
    {
        static T Cond<T>(string attrs) where T : JoinCondition, new()
        {
            // the level table a level NONE reads (CLevelData, made once) is the shipped one
            TestData.UseGameData();
            T c = new T();
            c.Parse(TestData.Element("<Row " + attrs + " />"));
            return c;
        }

        [Fact]
        public void Base_condition_checks_the_lower_level_and_the_grade()
        {
            JoinCondition c = Cond<JoinCondition>("S_Level='5' E_Level='10' UserGrade='AMATEUR'");
            Assert.Equal(JoinCondition.eConditionError.eConditionError_Level, c.IsEnable(4, Grade.CHAR_AMATEUR));
            Assert.Equal(JoinCondition.eConditionError.eConditionError_NONE, c.IsEnable(50, Grade.CHAR_AMATEUR));
            Assert.Equal(JoinCondition.eConditionError.eConditionError_Grade, c.IsEnable(6, Grade.CHAR_PRO));
        }

        [Fact]
        public void Division_checks_both_level_bounds_and_freshman_opens_every_grade()
        {
            DivisionJoinCondition c = Cond<DivisionJoinCondition>("S_Level='5' E_Level='10' UserGrade='FRESHMAN'");
            Assert.Equal(JoinCondition.eConditionError.eConditionError_Level, c.IsEnable(11, Grade.CHAR_PRO));
            Assert.Equal(JoinCondition.eConditionError.eConditionError_NONE, c.IsEnable(10, Grade.CHAR_PRO));
            DivisionJoinCondition open = Cond<DivisionJoinCondition>("S_Level='NONE' E_Level='99' UserGrade='FRESHMAN'");
            Assert.Equal(JoinCondition.eConditionError.eConditionError_NONE, open.IsEnable(1, Grade.CHAR_BEGINNER));
            // E_Level NONE is the level table's top level
            DivisionJoinCondition top = Cond<DivisionJoinCondition>("S_Level='NONE' E_Level='NONE' UserGrade='FRESHMAN'");
            Assert.Equal(gs.CConst.MAX_LEVEL, top.m_iMaxLevel);
        }

        [Fact]
        public void Tournament_ignores_the_grade()
        {
            TournamentJoinCondition c = Cond<TournamentJoinCondition>("S_Level='5' E_Level='10' UserGrade='PRO'");
            Assert.Equal(JoinCondition.eConditionError.eConditionError_NONE, c.IsEnable(7, Grade.CHAR_BEGINNER));
            Assert.Equal(JoinCondition.eConditionError.eConditionError_Level, c.IsEnable(11, Grade.CHAR_PRO));
        }
    }
}
