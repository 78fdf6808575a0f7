/*
 * Checks the mode board's data and gates: every shipped GameMode_Info row must parse and name a
 * distinct mode, and hand-built rows pin down how GameModeInfo judges open days and hours, a
 * minimum level and a minimum grade.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// Job 4 (the mode board): the shipped modes, and a mode's open days and hours, level and
    /// grade gates (GameModeInfo).
    /// </summary>
    [Collection("Modes")]
    public class GameModeBoardTests
    {
        [Fact]
        public void Job4_the_shipped_board_lists_the_modes_once_each()
        {
            XmlDocument doc = TestData.ShippedScript("GameModeScript");
            HashSet<GameModeInfo.eGAME_MODE_INFO> seen = new HashSet<GameModeInfo.eGAME_MODE_INFO>();
            // Parse must succeed for each row, with the row's Mode attribute as the failure
            // message; HashSet.Add returns false on a repeat, so a mode listed twice fails the
            // test.
            foreach (XmlElement row in doc.SelectNodes("/db/GameMode_Set/GameMode_Info"))
            {
                GameModeInfo info = new GameModeInfo();
                Assert.True(info.Parse(row), row.GetAttribute("Mode"));
                Assert.True(seen.Add(info.m_mode));
            }
            Assert.Contains(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER, seen);
            Assert.Contains(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH, seen);
            Assert.Contains(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH, seen);
        }

        /// <summary>
        /// Builds an active PVPTOURNAMENT row with the given attributes and asserts it parses, so
        /// each gate test writes only the attributes it checks.
        /// </summary>
        static GameModeInfo Mode(string attrs)
        {
            GameModeInfo info = new GameModeInfo();
            Assert.True(info.Parse(TestData.Element("<GameMode_Info Mode='PVPTOURNAMENT' Active='TRUE' " + attrs + " />")));
            return info;
        }

        [Fact]
        public void Open_days_and_hours_gate_the_mode_and_an_evening_span_runs_past_midnight()
        {
            GameModeInfo weekend = Mode("Open_Day='Saturday,Sunday' Open_Time='12:00' Close_Time='23:00'");
            Assert.True(weekend.CheckDateCondition(new DateTime(2024, 6, 8, 12, 0, 0)));    // Saturday noon
            // Close_Time is exclusive: 23:00 on the open Saturday is already closed.
            Assert.False(weekend.CheckDateCondition(new DateTime(2024, 6, 8, 23, 0, 0)));   // closing time is out
            Assert.False(weekend.CheckDateCondition(new DateTime(2024, 6, 10, 13, 0, 0)));  // Monday

            // A close of 02:00, earlier than the 22:00 open, wraps past midnight: Monday 23:30 and
            // Tuesday 01:00 are open, Tuesday noon is not; Open_Day NONE sets no day limit.
            GameModeInfo night = Mode("Open_Day='NONE' Open_Time='22:00' Close_Time='02:00'");
            Assert.True(night.CheckDateCondition(new DateTime(2024, 6, 10, 23, 30, 0)));
            Assert.True(night.CheckDateCondition(new DateTime(2024, 6, 11, 1, 0, 0)));
            Assert.False(night.CheckDateCondition(new DateTime(2024, 6, 11, 12, 0, 0)));

            // Equal open and close times (both 00:00) read as open all day, so 03:00 passes.
            GameModeInfo always = Mode("Open_Day='NONE' Open_Time='00:00' Close_Time='00:00'");
            Assert.True(always.CheckDateCondition(new DateTime(2024, 6, 11, 3, 0, 0)));
        }

        [Fact]
        public void Level_and_grade_gates_are_minimums()
        {
            GameModeInfo info = Mode("Min_Level='10' Min_Grade='AMATEUR'");
            // Both gates are inclusive minimums: level 9 fails and 10 passes; JUNIOR fails while
            // AMATEUR and PRO pass.
            Assert.False(info.CheckLevelCondition(9));
            Assert.True(info.CheckLevelCondition(10));
            Assert.False(info.CheckGradeCondition(global::NetMessage.eCHAR_GRADE.CHAR_JUNIOR));
            Assert.True(info.CheckGradeCondition(global::NetMessage.eCHAR_GRADE.CHAR_AMATEUR));
            Assert.True(info.CheckGradeCondition(global::NetMessage.eCHAR_GRADE.CHAR_PRO));
        }
    }
}
