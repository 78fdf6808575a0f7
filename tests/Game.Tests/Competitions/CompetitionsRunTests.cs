// The run tests of the competitions: custom competitions, the event match, the grand championship and the team
// event, as Modes/ModesRunTests.cs runs the other modes (their scripts in Modes/scripts), in an area of their own
// so that the modes' long rounds run side by side.
using System.Linq;
using Xunit;
using static Game.Tests.Modes.ModesRun;

namespace Game.Tests.Competitions
{
    public class CompetitionsRunTests
    {
        // Job 17: the board's custom competitions button enters their lobby, which asks the list: its three
        // competitions (the system's, a stroke and a long-putting one) show (course, 3 holes from tee 1); pal's take-part
        // button asks, and its yes takes part in it; the lobby's create popup (titled after the player) hosts the data's
        // competition (its tournament, course, holes and tee), made now (the stand-in's clock at the hour), and the answer
        // asks the list again, the player's competition first of the players'; its enter takes part in it and enters its
        // anteroom: the waiting room of the player, its master, with its start window open, naming its play type; the start
        // button matches the room, whose stroke hole ends at twice its par, not holed, and whose round plays to the result and
        // back to the lobby. Hosted at 13:07, its window opens at 14:00: its
        // waiting room shows no countdown and nothing asks the matching. A long-putting one (the create popup's toggle)
        // plays its three rounds of one putt each to the result, whose score is its putts' times, and a near-pin one its
        // three rounds of one tee shot each, whose score is its balls' distances to the pin; each waiting room names its play.
        [Fact]
        public void Job17_CustomCompetitions()
        {
            HostRun late = HostRun.Play("Modes/scripts/job17late.txt", 560, Player + " --login-id kim --time 2026-12-14T13:07:00", print: "frames:550");
            late.AssertAnswered(21541, 22555, 21543, 22557);
            Assert.Equal(late.Requests(21542)[0], late.Requests(21543)[0]);
            Assert.Equal(0, late.Answered(21546, 22560));
            Assert.DoesNotMatch("\"0\\d:\\d\\d\"", late.ScreenAt(550));

            // the long-putting toggle's competition: its tournament's hole plays as three rounds of one putt each, a turn
            // after each but the last putt's motion, and the last putt's result ends the hole and the round
            HostRun putting = HostRun.Play("Modes/scripts/job17lp.txt", 1901, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:630,880,1900");
            Assert.Contains("\"" + Text("CustomMatch_Open09") + "\"", putting.ScreenAt(630).Substring(putting.ScreenAt(630).IndexOf("kim's competition")));
            string tid = ((System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info[@ModeID='SOLO_LONGPUTTING']")).GetAttribute("TID");
            Assert.Equal(int.Parse(tid), System.BitConverter.ToUInt16(putting.Requests(21541)[0], 1));
            putting.AssertAnswered(21543, 22557, 21546, 23018, 21039, 23424, 21038, 23434, 21038, 23423);
            Assert.Equal(putting.Answered(21036, 23435), putting.Answered(21039, 23424) + 1);
            Assert.Equal(putting.Answered(21036, 23435), global::SpecialGameRule.MAX_ROUNDING_COUNT);
            Assert.Contains("entered SceneGameResult", putting.Output);
            // the round clock counts from the turn on the stand-in's clock (--time), not the machine's
            Assert.Matches("\"0\\d : \\d\\d\"", putting.ScreenAt(880));
            // the result's score: each putt's time by the rule (CPlayer.GetSinglePlayGameTime), a putt not holed (each
            // round starts at the tee: its ball stops farther than 8 cm from the pin) the tournament's turn time and a
            // second (each shot listed with its answer and its notice)
            string limit = ((System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='" + tid + "']")).GetAttribute("Time");
            Assert.All(putting.Requests(21037), shot => Assert.True(System.BitConverter.ToSingle(shot, 7) > 0.08f));
            int time = global::SpecialGameRule.MAX_ROUNDING_COUNT * (int.Parse(limit.Replace("SEC", "")) + 1) * 1000;
            Assert.Contains("\"" + string.Format(Text("Putt_Local_info3"), global::SpecialGameRule.Instance.ScoreToText(time, global::eGAME_RULE.LONG_PUTTING)) + "\"", putting.ScreenAt(1900));
            // the near-pin toggle's: its tournament's three rounds of one tee shot each, the third's result ends the game
            HostRun pin = HostRun.Play("Modes/scripts/job17np.txt", 2521, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:630,2520");
            Assert.Contains("\"" + Text("CustomMatch_Open08") + "\"", pin.ScreenAt(630).Substring(pin.ScreenAt(630).IndexOf("kim's competition")));
            tid = ((System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info[@ModeID='SOLO_NEARPIN']")).GetAttribute("TID");
            Assert.Equal(int.Parse(tid), System.BitConverter.ToUInt16(pin.Requests(21541)[0], 1));
            pin.AssertAnswered(21038, 23434, 21038, 23423);
            int rounds = global::SpecialGameRule.MAX_ROUNDING_COUNT;
            Assert.Equal(new[] { rounds, rounds, rounds - 1 }, new[] { pin.Answered(21036, 23435), pin.Answered(21038, 23437), pin.Answered(21039, 23424) });
            Assert.Contains("entered SceneGameResult", pin.Output);
            // the result's score: the balls' distances to the pin (each shot's remaining distance, to a tenth of a metre)
            // summed, in yards as the English player reads them
            int cm = pin.Requests(21037).Where((shot, i) => i % 2 == 0).Sum(shot => (int)System.Math.Round(System.BitConverter.ToSingle(shot, 7) * 10) * 10);
            global::CUnitManager units = new global::CUnitManager();
            units.SetOption(NetMessage.eLANGUAGE_CODE.LOCALE_ENG);
            Assert.Contains("\"" + units.GetDistanceValue(cm / 100f).ToString("F1") + units.GetDistanceUnitString() + "\"", pin.ScreenAt(2520));

            HostRun run = HostRun.Play("Modes/scripts/job17.txt", 4650, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:299,430,630,4050,4649");
            run.AssertAnswered(21552, 22566, 21542, 22556, 21541, 22555, 21543, 22557);
            // every row of the list (answers.txt: the system's competition among them), each with its holes and tee
            byte[] list = Answer(21540);
            Assert.Equal(System.BitConverter.ToInt32(list, 3), System.Text.RegularExpressions.Regex.Matches(run.ScreenAt(299), "\"3H/T1\"").Count);
            // the list's first user row (pal's, of the lower scale): its id taken part in; then the hosted one, taken part in and entered
            Assert.Equal(list[7..11], run.Requests(21542)[0]);
            Assert.NotEqual(list[7..11], run.Requests(21542)[1]);
            Assert.Equal(run.Requests(21542)[1], run.Requests(21543)[0]);
            System.Xml.XmlElement hosted = (System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info");
            byte[] hosting = run.Requests(21541)[0];
            Assert.Equal(int.Parse(hosted.GetAttribute("TID")), System.BitConverter.ToUInt16(hosting, 1));
            Assert.Equal(new[] { int.Parse(hosted.GetAttribute("Course")), int.Parse(hosted.GetAttribute("Hole")), int.Parse(hosted.GetAttribute("Tee")) },
                new int[] { hosting[3], hosting[5], hosting[6] });
            Assert.Contains("\"kim's competition\"", run.ScreenAt(430));
            // the waiting room: its title, play type (the hosted SOLO_STROKE's), holes and tee, and the start window's time
            // left (of its Round_Time minutes)
            string room = run.ScreenAt(630).Substring(run.ScreenAt(630).IndexOf("kim's competition"));
            Assert.Contains("\"" + Text("CustomMatch_Open07") + "\"", room);
            Assert.Contains("\"3H/T" + hosted.GetAttribute("Tee") + "\"", room);
            Assert.Matches("\"0\\d:\\d\\d\"", run.ScreenAt(630));
            Assert.Contains("press m_btnStartBtn", run.Output);
            run.AssertAnswered(21546, 22560, 21546, 23403, 21546, 23018, 21033, 23432, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            // no shot holed (each shot's end area not the hole's): the hole ends at twice the par of the tournament's hole,
            // the strokes the card shows
            System.Xml.XmlElement tour = (System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='" + hosted.GetAttribute("TID") + "']");
            string par = ((System.Xml.XmlElement)TestData.ShippedScript("CourseDataScript").SelectSingleNode("//CourseData_Info[@Preset_ID='" + tour.GetAttribute("Course_PresetID") + "']"))
                .GetAttribute("H" + tour.GetAttribute("Start_Hole_R1") + "_PARINFO");
            Assert.All(run.Requests(21037), shot => Assert.NotEqual(7, shot[13]));
            Assert.Equal(2 * int.Parse(par), run.Answered(21036, 23435));
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + 2 * int.Parse(par) + "\"", run.ScreenAt(4050));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 18: the board's event button asks the event matches, whose answer opens the event lobby; the match's
        // ranking button asks its ranking, whose answer (answers.txt) shows its players' rows (name, score and
        // points) on the ranking page, which closes; its join button opens its entry popup (the tournament's tee and
        // holes, and the event's goal), whose entry asks the room of the event's tournament: the answers' player joins it
        // (two of ten), and the master's start plays the room's round to the result, whose card shows the strokes the
        // script's shots took (their score against the hole's par), and back to the lobby. Before the event's dates its
        // entry asks nothing; the popup closed, the event lobby's BACK leads to the lobby.
        [Fact]
        public void Job18_EventMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job18.txt", 3700, Player + Answers(), print: "frames:325,385,440,3100,3699");
            run.AssertAnswered(21452, 22467, 21451, 22466, 21022, 22024, 21022, 23010);
            string eventId = ((System.Xml.XmlElement)TestData.ShippedScript("EventMatchScript").SelectSingleNode("//Event_Info")).GetAttribute("Tournament_Index");
            Assert.Equal(int.Parse(eventId), System.BitConverter.ToInt32(run.Requests(21451)[0], 0));
            Assert.Equal(int.Parse(eventId), System.BitConverter.ToUInt16(run.Requests(21022)[0], 0));
            // the ranking's rows of answers.txt: each a hub id, login id (23 chars), level, grade, icon, rank, score, points
            byte[] rank = Answer(21451);
            for (int at = 11; at + 72 <= rank.Length; at += 72)
            {
                string row = "\"" + System.Text.Encoding.Unicode.GetString(rank, at + 8, 46).TrimEnd('\0') + "\"[^\n]*\n[^\n]*\"" + System.BitConverter.ToInt32(rank, at + 64)
                    + "\"[^\n]*\n[^\n]*\"" + System.BitConverter.ToInt32(rank, at + 68) + "\"";
                Assert.Matches(row, run.ScreenAt(325));
            }
            System.Xml.XmlElement tour = (System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='" + eventId + "']");
            Assert.Contains("\"Tee " + tour.GetAttribute("Tee") + " / " + tour.GetAttribute("Hole") + " holes\"", run.ScreenAt(385));
            // its goal: the event's mode (a drive cap) at its tournament's Event_Type, in metres, read in yards
            global::CUnitManager units = new global::CUnitManager();
            units.SetOption(NetMessage.eLANGUAGE_CODE.LOCALE_ENG);
            string mode = ((System.Xml.XmlElement)TestData.ShippedScript("EventMatchScript").SelectSingleNode("//Event_Info")).GetAttribute("Event_Mode");
            Assert.Contains("\"" + string.Format(Text("EventMode_" + mode), units.GetDistanceString(int.Parse(tour.GetAttribute("Event_Type")))) + "\"", run.ScreenAt(385));
            Assert.Contains("\"2 / 10\"", run.ScreenAt(440));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            // each of the script's stroke slots (its shot button's taps, a slot starting 100 frames or more after the last
            // tap) strikes one shot the room sends; the card gives those strokes on the tournament's hole and its par
            int[] taps = System.IO.File.ReadAllLines(System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", "job18.txt"))
                .Where(line => line.EndsWith(" tap 860 540")).Select(line => int.Parse(line.Split(' ')[0])).ToArray();
            int shots = run.Answered(21036, 23435);
            Assert.Equal(Enumerable.Range(0, taps.Length).Count(i => i == 0 || taps[i] - taps[i - 1] >= 100), shots);
            string par = ((System.Xml.XmlElement)TestData.ShippedScript("CourseDataScript").SelectSingleNode("//CourseData_Info[@Preset_ID='" + tour.GetAttribute("Course_PresetID") + "']"))
                .GetAttribute("H" + tour.GetAttribute("Start_Hole_R1") + "_PARINFO");
            Assert.Matches("text at 281,290 size \\S+ color \\S+ \"" + par + "\"", run.ScreenAt(3100));
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + shots + "\"", run.ScreenAt(3100));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
            // a mistake (Modes/scripts/job18early.txt): the entry pressed half a day before the event's start asks no room
            System.DateTime open = System.DateTime.Parse(((System.Xml.XmlElement)TestData.ShippedScript("EventMatchScript").SelectSingleNode("//Event_Info")).GetAttribute("Event_S_Time"));
            HostRun early = HostRun.Play("Modes/scripts/job18early.txt", 440, Player + " --time " + open.AddHours(-12).ToString("yyyy-MM-ddTHH:mm") + Answers());
            Assert.Equal(0, early.Answered(21022, 22024));
            Assert.Contains("ios_img_main_ranking_bg", early.Screen);
        }

        // Job 19: a pro's grand championship button asks the championship's state, whose answer opens its main screen
        // with a slot for each of its matches; its top menu's ranking button opens the ranking, which asks and shows
        // the qualifying ranking's rows, and its final tab (pressed) the final's; the schedule button opens the main screen
        // again, whose final's slot opens the final's info (its course, the tee the state answer gives the final, its
        // tries of the fee's entries); the qualifier's slot opens the match's info, whose start opens the match screen,
        // and its start asks the room of the qualifier's tournament, which the answers' player joins (two of eight);
        // the master's start plays the room's round to the result, whose card shows the strokes of the script's shots and
        // the player's level and grade; back in the lobby, the main screen opened again is left by the back key.
        [Fact]
        public void Job19_GrandChampionship()
        {
            HostRun run = HostRun.Play("Modes/scripts/job19.txt", 3740, "--level 10 --grade 5 --gp 10000 --drink 5" + Answers(), print: "frames:305,325,395,560,2800,3550,3670,3739");
            run.AssertAnswered(21469, 22483, 21471, 22485, 21472, 22486, 21470, 22484);
            // the final tab pressed asks the final's ranking once, from its top as the qualifying one
            Assert.Contains("press m_TabFinal", run.Output);
            Assert.Single(run.Requests(21472));
            Assert.Equal(run.Requests(21471)[0], run.Requests(21472)[0]);
            // the rankings' rows of answers.txt: a hub id, login id (23 chars), level, grade, icon, rank and the total score (a
            // par score "EVEN")
            foreach (var list in new[] { System.Tuple.Create(21471, 80, 305), System.Tuple.Create(21472, 68, 325) })
            {
                byte[] rank = Answer(list.Item1);
                for (int at = 11; at + list.Item2 <= rank.Length; at += list.Item2)
                {
                    int score = System.BitConverter.ToInt32(rank, at + 64);
                    Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(rank, at + 8, 46).TrimEnd('\0') + "\"", run.ScreenAt(list.Item3));
                    Assert.Contains("\"" + (score == 0 ? Text("SOURCECODE_2660") : (score > 0 ? "+" : "") + score) + "\"", run.ScreenAt(list.Item3));
                }
            }
            Assert.Contains("press GrandChampionShip 2 (m_GrandChampion1)", run.Output);
            System.Xml.XmlElement course = (System.Xml.XmlElement)TestData.ShippedScript("GrandChampionShipScript").SelectSingleNode("//GrandChampion_Course_Info[@Match_Index='1']");
            Assert.Equal(int.Parse(course.GetAttribute("Tournament_Index")), System.BitConverter.ToUInt16(run.Requests(21470)[0], 4));
            Assert.Equal(int.Parse(course.GetAttribute("Match_Index")), System.BitConverter.ToInt32(run.Requests(21470)[0], 0));
            // the final's info: its course's map, the final's tee (the state answer's last game info) and its tries
            byte[] state = Answer(21469);
            string entries = ((System.Xml.XmlElement)TestData.ShippedScript("GrandChampionShipScript").SelectSingleNode("//GrandChampion_Fee_Info")).GetAttribute("Entry_Count");
            Assert.Contains("map_000", run.ScreenAt(395));
            Assert.Contains(" " + state[state.Length - 1] + Text("strkey_T") + "\"", run.ScreenAt(395));
            Assert.Contains("\"" + entries + " / " + entries + "\"", run.ScreenAt(395));
            Assert.Contains("\"2 / 8\"", run.ScreenAt(560));
            run.AssertAnswered(21022, 23010, 21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2800));
            Assert.Contains("\"Lv.10  Pro\"", run.ScreenAt(2800));
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(3550));
            Assert.Contains("ios_grand_list_bg_score", run.ScreenAt(3670));
            Assert.DoesNotContain("ios_grand_list_bg_score", run.Screen);
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 20: the lobby's team event button asks the team event's info; its answer (answers.txt: no team yet) opens
        // the team event's roulette, whose spin asks to join; the team its answer drew is the player's (its bar and
        // points with the player's mission points), beside the other team's points, the player's rank and points in
        // all, and the teams' top player; the goals reached past the info's goal index are claimed one after the other
        // (each claim's answer the next goal, their marks turned received); the next mission's tab, touched, is not open yet.
        [Fact]
        public void Job20_TeamEvent()
        {
            HostRun run = HostRun.Play("Modes/scripts/job20.txt", 600, Player + Answers());
            run.AssertAnswered(21561, 22575, 21562, 22576, 21564, 22578);
            // the answer: team, goal, mission points, points in all, rank; mission, team A's and B's points, team A's top
            byte[] info = Answer(21561);
            int claims = TestData.ShippedScript("TeamEventScript").SelectNodes("//IndividualGoal_Info").Cast<System.Xml.XmlElement>().Count(goal =>
                int.Parse(goal.GetAttribute("IndividualGoal_Index")) > System.BitConverter.ToInt32(info, 7) && int.Parse(goal.GetAttribute("IndividualGoal_Point")) <= System.BitConverter.ToInt32(info, 15));
            Assert.Equal(claims, run.Answered(21564, 22578));
            Assert.Contains("press TeamEventRoundBtn 2", run.Output);
            Assert.Contains("\"Not open yet\"", run.Screen);
            int team = System.BitConverter.ToInt32(Answer(21562), 3), mine = System.BitConverter.ToInt32(info, team == 1 ? 24 : 28);
            Assert.Contains("teamevent_myteambg_team" + team, run.Screen);
            Assert.Contains("\"" + mine + " <size=18>(mine : " + System.BitConverter.ToInt32(info, 11) + ")</size>\"", run.Screen);
            Assert.Contains("\"" + System.BitConverter.ToInt32(info, team == 1 ? 28 : 24) + "\"", run.Screen);
            Assert.Contains("\"" + System.BitConverter.ToInt32(info, 19) + "\"", run.Screen);
            Assert.Contains("\"My points : " + System.BitConverter.ToInt32(info, 15) + "\"", run.Screen);
            Assert.Contains("ios_Hidden_point_00", run.Screen);
            Assert.DoesNotContain("ios_Hidden_point_01", run.Screen);
            Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(info, 40, 64).TrimEnd('\0') + "\"", run.Screen);
        }
    }
}
