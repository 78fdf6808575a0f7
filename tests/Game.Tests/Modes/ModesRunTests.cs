// The game modes run from the lobby, one test a job: the host plays the job's script (Modes/scripts) from the
// program's start against the game-server stand-in, through the lobby's mode board (or the lobby's button) to the
// mode's screen; the test reads the requests the stand-in answered and what the host printed.
using System.Linq;
using Xunit;

namespace Game.Tests.Modes
{
    public class ModesRunTests
    {
        // A player who has played a while: the level table's top level, the amateur grade, hearts and GP.
        const string Player = "--level 10 --grade 3 --gp 10000 --drink 5";

        // The stand-in's answers of the modes' lists (Modes/scripts/answers.txt, or another file there) over answers.txt.
        static string Answers(string file = "answers.txt")
        {
            return " --answers \"" + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", file) + "\"";
        }

        // The answer answers.txt gives REQUEST (its bytes).
        static byte[] Answer(int request)
        {
            string path = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", "answers.txt");
            return System.Convert.FromHexString(System.IO.File.ReadAllLines(path).First(line => line.StartsWith(request + " ")).Split(' ')[2]);
        }

        // Job 4: the top menu's mode button opens the board, which asks the tour's info, whose answer asks the world
        // rank's; a new level-1 player's PvP button (the mode needs level 3) shows its lock and its tap asks nothing.
        [Fact]
        public void Job4_ModeBoard()
        {
            HostRun run = HostRun.Play("Modes/scripts/job04.txt", 330);
            run.AssertAnswered(21331, 22347, 21355, 22371);
            Assert.Equal(0, run.Answered(21590, 22604));
            Assert.Contains("Pick the game you want to play here.", run.Screen);
            Assert.Contains("\"From level 3\"", run.Screen);
        }

        // Job 10: the board's career button asks the waiting rooms and opens the career's stage map, each stage named
        // after its tournament; the first stage (the career division's first tournament) opens the start panel with
        // its heart fee and the quests QuestScript gives that tournament (the first with its progress of its count),
        // whose join starts that tournament's round: its course loads.
        [Fact]
        public void Job10_Career()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 420, Player, print: "frames:329");
            run.AssertAnswered(21021, 22023, 21261, 22277);
            Assert.Contains("\"Rookie Cup\"", run.ScreenAt(329));
            Assert.Contains("\"Hole out at par or better(0/2)\"", run.ScreenAt(329));
            Assert.Equal(1001, System.BitConverter.ToInt32(run.Requests(21261)[0], 0));
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 10 with no hearts: the start panel shows the fee in red and its join opens the heart shop in place of
        // the round's start.
        [Fact]
        public void Job10_CareerWithoutHeartsOpensTheShop()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 420, "--level 10 --grade 3 --gp 10000 --drink 0");
            Assert.Equal(0, run.Answered(21261, 22277));
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
        }

        // Job 11: the career's map asks the world career's info; the first world career stage after the division's
        // two tournaments opens its start panel with the stage's three missions at the counts of the player's level
        // (a grade-3 player: level 2), whose join starts the stage's round (the request names the stage's info 201 of
        // WorldCareerScript); a player without the stage's heart gets the heart shop and no round.
        [Fact]
        public void Job11_WorldCareer()
        {
            HostRun run = HostRun.Play("Modes/scripts/job11.txt", 420, Player, print: "frames:329");
            run.AssertAnswered(21441, 22456, 21261, 22277);
            Assert.Contains("\"Finish at -3 or better\"", run.ScreenAt(329));
            Assert.Contains("\"Finish 2 hole(s) at par or better\"", run.ScreenAt(329));
            byte[] start = run.Requests(21261)[0];
            Assert.Equal(9401, System.BitConverter.ToInt32(start, 0));
            Assert.Equal(201, System.BitConverter.ToInt32(start, 5));
            Assert.Contains("entered SceneMainGame", run.Output);

            HostRun broke = HostRun.Play("Modes/scripts/job11.txt", 380, "--level 10 --grade 3 --gp 10000 --drink 0");
            Assert.Equal(0, broke.Answered(21261, 22277));
            Assert.Contains("ios_btn_inapp_drink_click", broke.Screen);
        }

        // Job 12: the board's tour button asks the tour's info; its answer opens the round board on the open round
        // (its rewards), whose tap opens the round's entry with its fee buttons (free, then 500 GP); the free one
        // passes the fee, trial and play shop checks and starts the round: its course loads.
        [Fact]
        public void Job12_Tour()
        {
            HostRun run = HostRun.Play("Modes/scripts/job12.txt", 420, Player, print: "frames:320,419");
            run.AssertAnswered(21331, 22347, 21261, 22277);
            Assert.Contains("ios_img_tour_step_non", run.Output);
            Assert.Contains("\"500\"", run.Output);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 13: the board's world rank button asks the world rank's info and rounds; the answer opens the world rank
        // map with the open competition on its course's place, whose tap opens its schedule detail with its rewards
        // and the entry button at its ticket fee; the entry opens the play shop, whose start starts the competition's
        // round: its course loads.
        [Fact]
        public void Job13_WorldRank()
        {
            HostRun run = HostRun.Play("Modes/scripts/job13.txt", 520, Player, print: "frames:360,519");
            run.AssertAnswered(21355, 22371, 21356, 22372, 21261, 22277);
            Assert.Contains("\"WORLDRANK_1\"", run.Output);
            Assert.Contains("ios_img_popup_ticket", run.Output);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 14: the board asks the PvP tournament the player is in; its PvP button asks the player's PvP match info,
        // whose answer (answers.txt: 1300 ladder points) opens the match's main page with those points and their grade
        // (VersusRewardData's second); its start opens the match screen, whose start enters the one-to-one match: the
        // PvP room's info is asked and the match's room made, which the answers' opponent joins (the room holds two, and
        // the match's loading shows the opponent's name); the master's start plays the room's round (the shots sent back
        // as their notices, the hole's and the game's result) to the result and the round's finish. In the ladder's
        // weekly rest (the hour after its Monday reset) the button shows the rest's notice and asks nothing; in the
        // tournament's hours (Saturday 12:00 to Sunday 23:00) it enters the tournament the info answer named.
        [Fact]
        public void Job14_PvP()
        {
            HostRun board = HostRun.Play("Modes/scripts/job14.txt", 300, Player + Answers());
            board.AssertAnswered(21496, 22510);
            if (board.Answered(21498, 22512) > 0)
                return;
            if (board.Answered(21590, 22604) == 0)
            {
                Assert.Contains("The PvP ranking rests for 1 hour(s)", board.Screen);
                return;
            }
            Assert.Contains("\"" + System.BitConverter.ToInt32(Answer(21590), 11) + "\"", board.Screen);
            Assert.Equal("pvp_grade_2", System.Text.RegularExpressions.Regex.Match(board.Screen, "pvp_grade_\\d").Value);
            HostRun run = HostRun.Play("Modes/scripts/job14start.txt", 3450, Player + Answers(), print: "frames:420,470,3450");
            run.AssertAnswered(21590, 22604, 21461, 22476, 21022, 23010);
            Assert.Contains("\"2 / 2\"", run.ScreenAt(420));
            string opponent = System.Text.Encoding.Unicode.GetString(Answer(23010), 11, 64).TrimEnd('\0');
            Assert.Contains("\"" + opponent + "\"", run.ScreenAt(470));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.True(run.Answered(21036, 23435) >= 2, run.Output);
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 15: the board's friendly button enters the friendly lobby, whose answer asks the first page of rooms;
        // the waiting rooms' board shows the four listed rooms (3 holes from tee 1 with 1 of 4 players, from tee 2
        // with 2 of 4, a private one, a team one: the team row of BuddyMatch gives its tile), the private room's
        // enter button knocks at room 3 and the second's tile joins room 2: its waiting room opens. With the gallery
        // switch the page is asked again for a spectator, and the tile of the room whose gallery is open watches it:
        // its waiting room shows the room's player of the answer.
        [Fact]
        public void Job15_FriendlyRoomsJoin()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15.txt", 360, Player + Answers(), print: "frames:289,359");
            run.AssertAnswered(21480, 22494, 21483, 22497, 21506, 22519, 21485, 22499);
            string board = run.ScreenAt(289);
            Assert.Contains("\"3H / 1T\"", board);
            Assert.Contains("\"3H / 2T\"", board);
            Assert.Contains("ios_friend_enter_room_title_03", board);
            // the private room: the list's third (its slots are 48 bytes from byte 7, the room id at 8 of a slot)
            Assert.Equal(System.BitConverter.ToInt32(Answer(21483), 7 + 2 * 48 + 8), System.BitConverter.ToInt16(run.Requests(21506)[0], 4));
            Assert.Equal(2, System.BitConverter.ToInt16(run.Requests(21485)[0], 0));
            Assert.Contains("network_0", run.ScreenAt(359));

            HostRun gallery = HostRun.Play("Modes/scripts/job15gallery.txt", 380, Player + Answers());
            Assert.Equal(1, gallery.Requests(21483)[1][2]);
            Assert.Equal(1, System.BitConverter.ToInt16(gallery.Requests(21083)[0], 0));
            // the room's one player, whose name follows the room, the spectator's own record and the player count
            Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(Answer(21083), 3 + 40 + 58 + 1 + 11, 64).TrimEnd('\0') + "\"", gallery.Screen);
        }

        // Job 15: with no rooms (the stand-in's empty page) the board shows no room; its next page asks the page
        // again, and its create button's popup creates a room, whose answer opens the room's waiting room; its master's
        // start starts the room's round (the start notice), whose hole is played with the room's shot requests, each
        // shot sent back as its notice: the hole-out's leaderboard shows the strokes the script's shots made, the
        // game's result goes to the result board, and its pages send the room game's finish and go back to the lobby.
        [Fact]
        public void Job15_FriendlyRoomsCreate()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15create.txt", 3450, Player, print: "frames:299,419,2700,3450");
            Assert.Equal(2, run.Answered(21483, 22497));
            run.AssertAnswered(21484, 22498);
            Assert.DoesNotContain("Exception", run.Output);
            Assert.DoesNotContain("ios_friend_enter_room", run.ScreenAt(299));
            Assert.Contains("network_0", run.ScreenAt(419));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            int shots = run.Answered(21036, 22039);
            Assert.Equal(shots, run.Answered(21036, 23435));
            Assert.Equal(shots, run.Answered(21037, 23436));
            Assert.True(shots >= 2, run.Output);
            Assert.Matches("text at \\d+,150 size \\S+ color \\S+ \"" + shots + "\"", run.ScreenAt(2700));
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 16: the board's skins button opens the skins match, which asks its course and the clover box; the
        // course's answer shows the course's map, holes, wind and temperature; its list shows the GP and star matches
        // of a player outside the betting countries (their fees and rewards), and the second box's button chooses box
        // 2: the box fills from 0 of the clovers the data gives box 2.
        [Fact]
        public void Job16_SkinsMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16.txt", 350, Player);
            run.AssertAnswered(21478, 22492, 21474, 22488, 21476, 22490);
            Assert.Contains("press Button 17 (mBoxImg)", run.Output);
            Assert.Equal(new byte[] { 2 }, run.Requests(21476)[0]);
            System.Xml.XmlElement box = (System.Xml.XmlElement)TestData.ShippedScript("GambleMatchScript").SelectSingleNode("//CloverBox_Control_Info[@Box_Index='2']");
            Assert.Contains("map_000", run.Screen);
            Assert.Contains("\" 3 \"", run.Screen);
            Assert.Contains("\"1000\"", run.Screen);
            Assert.Contains("GAMBLE_REWARD_TYPE_STAR", run.Screen);
            Assert.Contains("\"/" + box.GetAttribute("Max_Count") + "\"", run.Screen);
            Assert.Contains(box.GetAttribute("Box_Image"), run.Screen);
        }

        // Job 16: with its box full (box 1, 10 of 10 clovers), the skins match's open button draws the box's drop
        // series (its DROPSERIES_ID in GambleMatchScript) as a skins box at the chance shop, and the item won
        // (job16-answers.txt's draw: club 1003) shows.
        [Fact]
        public void Job16_SkinsMatchBoxOpens()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16open.txt", 420, Player + Answers("job16-answers.txt"));
            run.AssertAnswered(21474, 22488);
            Assert.Contains("press Button 13 (mBoxOpenBtn)", run.Output);
            System.Xml.XmlElement box = (System.Xml.XmlElement)TestData.ShippedScript("GambleMatchScript").SelectSingleNode("//CloverBox_Control_Info[@Box_Index='1']");
            byte[] draw = Assert.Single(run.Requests(21260));
            Assert.Equal(int.Parse(box.GetAttribute("DROPSERIES_ID")), System.BitConverter.ToInt32(draw, 0));
            Assert.Equal((int)global::NetMessage.eCHANCE_DROP_TYPE.GAMBLE_MATCH_BOX, System.BitConverter.ToInt32(draw, 4));
            Assert.Contains("item_1003", run.Screen);
        }

        // Job 17: the board's custom competitions button enters their lobby, which asks the list: its two
        // competitions show (course, 3 holes from tee 1); the first's take-part button asks, and its yes takes part in
        // it; the lobby's create popup hosts the data's competition (its tournament, course, holes and tee), and the
        // answer asks the list again; the first row's enter asks the anteroom of the competition taken part in, whose
        // answer opens its waiting room: its host's competition, holes and tee.
        [Fact]
        public void Job17_CustomCompetitions()
        {
            HostRun run = HostRun.Play("Modes/scripts/job17.txt", 560, Player + Answers(), print: "frames:299,559");
            run.AssertAnswered(21552, 22566, 21542, 22556, 21541, 22555, 21543, 22557);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.ScreenAt(299), "\"3H/T1\"").Count);
            // the list's first row (answers.txt): its id, and its host's login id
            byte[] list = Answer(21540);
            Assert.Equal(list[7..11], run.Requests(21542)[0]);
            Assert.Equal(list[7..11], run.Requests(21543)[0]);
            string host = System.Text.Encoding.Unicode.GetString(list, 18, 46).TrimEnd('\0');
            System.Xml.XmlElement hosted = (System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info");
            byte[] hosting = run.Requests(21541)[0];
            Assert.Equal(int.Parse(hosted.GetAttribute("TID")), System.BitConverter.ToUInt16(hosting, 1));
            Assert.Equal(new[] { int.Parse(hosted.GetAttribute("Course")), int.Parse(hosted.GetAttribute("Hole")), int.Parse(hosted.GetAttribute("Tee")) },
                new int[] { hosting[3], hosting[5], hosting[6] });
            Assert.Contains("\"" + host + "'s competition\"", run.Screen);
            Assert.Contains("\"3H/T1\"", run.Screen.Substring(run.Screen.IndexOf(host + "'s competition")));
        }

        // Job 18: the board's event button asks the event matches, whose answer opens the event lobby; the match's
        // ranking button asks its ranking, whose answer (answers.txt) shows its players' rows (name, score and
        // points) on the ranking page, which closes; its join button opens its entry popup (the tournament's tee and
        // holes), whose entry asks the room of the event's tournament.
        [Fact]
        public void Job18_EventMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job18.txt", 470, Player + Answers(), print: "frames:325,385,469");
            run.AssertAnswered(21452, 22467, 21451, 22466, 21022, 22024);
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
        }

        // Job 19: a pro's grand championship button asks the championship's state, whose answer opens its main screen
        // with a slot for each of its matches; its top menu's ranking button opens the ranking, which asks and shows
        // the qualifying ranking's rows, and its final tab the final's; the schedule button opens the main screen
        // again, whose final's slot opens the final's info; the qualifier's slot opens the match's info (its course,
        // tries), whose start opens the match screen, and its start asks the room of the qualifier's tournament: its
        // waiting room opens.
        [Fact]
        public void Job19_GrandChampionship()
        {
            HostRun run = HostRun.Play("Modes/scripts/job19.txt", 570, "--level 10 --grade 5 --gp 10000 --drink 5" + Answers(), print: "frames:305,325,509,569");
            run.AssertAnswered(21469, 22483, 21471, 22485, 21472, 22486, 21470, 22484);
            // the rankings' rows of answers.txt: a hub id, login id (23 chars), level, grade, icon, rank and the total score
            foreach (var list in new[] { System.Tuple.Create(21471, 80, 305), System.Tuple.Create(21472, 68, 325) })
            {
                byte[] rank = Answer(list.Item1);
                for (int at = 11; at + list.Item2 <= rank.Length; at += list.Item2)
                {
                    int score = System.BitConverter.ToInt32(rank, at + 64);
                    Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(rank, at + 8, 46).TrimEnd('\0') + "\"", run.ScreenAt(list.Item3));
                    Assert.Contains("\"" + (score > 0 ? "+" : "") + score + "\"", run.ScreenAt(list.Item3));
                }
            }
            Assert.Contains("press GrandChampionShip 2 (m_GrandChampion1)", run.Output);
            System.Xml.XmlElement course = (System.Xml.XmlElement)TestData.ShippedScript("GrandChampionShipScript").SelectSingleNode("//GrandChampion_Course_Info[@Match_Index='1']");
            Assert.Equal(int.Parse(course.GetAttribute("Tournament_Index")), System.BitConverter.ToUInt16(run.Requests(21470)[0], 4));
            Assert.Equal(int.Parse(course.GetAttribute("Match_Index")), System.BitConverter.ToInt32(run.Requests(21470)[0], 0));
            Assert.Contains("\"1 / 1\"", run.ScreenAt(509));
            Assert.Contains("\"1 / 8\"", run.Screen);
        }

        // Job 20: the lobby's team event button asks the team event's info; its answer (answers.txt) opens the team
        // event with the player's team (its bar and points with the player's mission points), the other team's
        // points, the player's rank and points in all, and the teams' top player.
        [Fact]
        public void Job20_TeamEvent()
        {
            HostRun run = HostRun.Play("Modes/scripts/job20.txt", 260, Player + Answers());
            run.AssertAnswered(21561, 22575);
            // the answer: team, goal, mission points, points in all, rank; mission, team A's and B's points, team A's top
            byte[] info = Answer(21561);
            int team = System.BitConverter.ToInt32(info, 3), mine = System.BitConverter.ToInt32(info, team == 1 ? 24 : 28);
            Assert.Contains("teamevent_myteambg_team" + team, run.Screen);
            Assert.Contains("\"" + mine + " <size=18>(mine : " + System.BitConverter.ToInt32(info, 11) + ")</size>\"", run.Screen);
            Assert.Contains("\"" + System.BitConverter.ToInt32(info, team == 1 ? 28 : 24) + "\"", run.Screen);
            Assert.Contains("\"" + System.BitConverter.ToInt32(info, 19) + "\"", run.Screen);
            Assert.Contains("\"My points : " + System.BitConverter.ToInt32(info, 15) + "\"", run.Screen);
            Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(info, 40, 64).TrimEnd('\0') + "\"", run.Screen);
        }
    }
}
