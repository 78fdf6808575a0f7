/*
 * Cross-checks the shipped GAMEDATA scripts against each other: every tournament's divisions,
 * type, mode, event mode and course must resolve, custom matches must name real course indexes,
 * and each gamble match round must have a known fee type and a reward row. Enum names are built by
 * prefixing and upper-casing the attribute, then resolved with XMLUtil.StringToEnum, whose false
 * return fails the test.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Xunit;

namespace Game.Tests.Modes
{
    /// <summary>
    /// The modes' shipped data (GAMEDATA in its plainest working form) reads under the names the
    /// parsers take: the mode board's modes, each tournament's division, game type, mode and course.
    /// </summary>
    [Collection("Modes")]
    public class ModesDataTests
    {
        [Fact]
        public void TournamentScript_tournaments_reach_their_division_type_mode_and_course()
        {
            XmlDocument divisions = TestData.ShippedScript("DivisionScript");
            HashSet<string> divisionIds = new HashSet<string>();
            // Each division's MainMode must name a MAINMODE_ value; its Division_Index is kept so
            // tournaments can be checked against it.
            foreach (XmlElement row in divisions.SelectNodes("/db/Division_Set/Division_Info"))
            {
                gs.Tournament.MAINMODE_TYPE main = gs.Tournament.MAINMODE_TYPE.MAINMODE_MAX;
                Assert.True(gs.XMLUtil.StringToEnum("MAINMODE_" + row.GetAttribute("MainMode").ToUpper(), ref main), row.GetAttribute("MainMode"));
                divisionIds.Add(row.GetAttribute("Division_Index"));
            }

            XmlDocument courses = TestData.ShippedScript("CourseDataScript");
            XmlDocument tours = TestData.ShippedScript("TournamentScript");
            XmlNodeList rows = tours.SelectNodes("/db/Tournament_Set/Tournament_Info");
            Assert.True(rows.Count >= divisionIds.Count);
            foreach (XmlElement row in rows)
            {
                string id = row.GetAttribute("Tournament_Index");
                // Division holds a comma-separated list, and each entry must be one of the
                // collected Division_Index values.
                foreach (string div in row.GetAttribute("Division").Split(','))
                    Assert.Contains(div, divisionIds);

                gs.Tournament.GAME_TYPE type = gs.Tournament.GAME_TYPE.GAME_TYPE_MAX;
                // Failure messages carry the Tournament_Index and the raw attribute, so a failing
                // row is named.
                Assert.True(gs.XMLUtil.StringToEnum("GAME_TYPE_" + row.GetAttribute("Game_Type").ToUpper(), ref type), id + " " + row.GetAttribute("Game_Type"));
                global::NetMessage.eGAME_MODE_ mode = global::NetMessage.eGAME_MODE_.MAX_GAME_MODE;
                Assert.True(gs.XMLUtil.StringToEnum("GAME_MODE_" + row.GetAttribute("Mode").ToUpper(), ref mode), id + " " + row.GetAttribute("Mode"));
                gs.EVENTMATCH_EVENT_MODE eventMode = gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCE;
                Assert.True(gs.XMLUtil.StringToEnum("EVENT_MODE_" + row.GetAttribute("Event_Mode").ToUpper(), ref eventMode), id);
                Assert.NotNull(courses.SelectSingleNode("/db//*[@Preset_ID='" + row.GetAttribute("Course_PresetID") + "']"));
                // int.Parse throws on a non-number, which fails the test; the values themselves
                // are not checked.
                int.Parse(row.GetAttribute("Event_Type"));
                int.Parse(row.GetAttribute("JoinMember"));
            }
        }

        // A hosted competition's course goes on the wire as the byte of a course index (the room's courseId, which the
        // lobby's and the room's course images look up by index) or the random course (200), not as a course preset.
        [Fact]
        public void CustomMatchScript_courses_are_course_indexes()
        {
            XmlDocument courses = TestData.ShippedScript("CourseDataScript");
            // Unlike tournaments, which match Preset_ID, each comma-separated Course entry here
            // must match a Course_Index attribute; the entry itself is the failure message.
            foreach (XmlElement row in TestData.ShippedScript("CustomMatchScript").SelectNodes("/db/UserMatch_Control_Set/Control_Info"))
                foreach (string course in row.GetAttribute("Course").Split(','))
                    Assert.True(course == "200" || courses.SelectSingleNode("/db//*[@Course_Index='" + course + "']") != null, course);
        }

        [Fact]
        public void GambleMatchScript_has_a_window_a_layer_of_matches_and_their_rewards()
        {
            XmlDocument doc = TestData.ShippedScript("GambleMatchScript");
            // The control row must exist, and at least one round must be listed under the layers.
            Assert.NotNull(doc.SelectSingleNode("/db/GambleMatch_Control_Set/GambleMatch_Control_Info"));
            XmlNodeList rounds = doc.SelectNodes("/db/GambleMatch_Layer_Set/GambleMatch_Layer_Info/GambleMatch_Round_Info");
            Assert.True(rounds.Count > 0);
            foreach (XmlElement round in rounds)
            {
                gs.GAMBLE_FEE_TYPE fee = gs.GAMBLE_FEE_TYPE.FEE_TYPE_MAX;
                // Each round's Entry_Fee_Type must name a FEE_TYPE_ value, and its Match_ID must
                // have its own GambleMatch_Reward_Info row.
                Assert.True(gs.XMLUtil.StringToEnum("FEE_TYPE_" + round.GetAttribute("Entry_Fee_Type").ToUpper(), ref fee));
                Assert.NotNull(doc.SelectSingleNode("/db/GambleMatch_Reward_Set/GambleMatch_Reward_Info[@Match_ID='" + round.GetAttribute("Match_ID") + "']"));
            }
        }
    }
}
