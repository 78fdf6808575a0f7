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

        // The answer answers.txt (or another file there) gives REQUEST (its bytes).
        static byte[] Answer(int request, string file = "answers.txt")
        {
            string path = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Modes", "scripts", file);
            return System.Convert.FromHexString(System.IO.File.ReadAllLines(path).First(line => line.StartsWith(request + " ")).Split(' ')[2]);
        }

        // The English text LocalizedTextDefault gives KEY.
        static string Text(string key)
        {
            return ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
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

        // Job 10: the board's career button asks the waiting rooms and opens the career's stage map; the first stage's
        // tournament opens with the stars of its Clear_Tournament_Index's quests, so its join is refused; the second
        // stage's round clears its first quest (QuestScript), whose reward, offered when its panel opens again, claims
        // it (REQ_QUEST_COMPLETE with its index) and lights its star (the quest's title turns gold with its progress of
        // its count); the first stage's join then passes to its fee: a player without hearts (the one-hole round was
        // free) gets the heart shop in place of the round's start.
        [Fact]
        public void Job10_Career()
        {
            HostRun run = HostRun.Play("Modes/scripts/job10.txt", 4200, "--level 7 --grade 3 --gp 900 --drink 0 --round-exp 40", print: "frames:359,3960,4000,4199");
            run.AssertAnswered(21021, 22023, 21261, 22277);
            System.Xml.XmlElement first = (System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='1001']");
            int before = int.Parse(first.GetAttribute("Clear_Tournament_Index"));
            Assert.Contains("\"Check Join Condition\"", run.ScreenAt(359));
            Assert.Equal(before, System.BitConverter.ToInt32(Assert.Single(run.Requests(21261)), 0));
            // the prerequisite's first quest: index, text key and count
            string[] quest = System.IO.File.ReadAllLines(System.IO.Path.Combine(TestData.GameData(), "GAMEDATA", "QuestScript.csv"))
                .Select(line => line.Split(';')).First(row => row[4] == before.ToString());
            string title = ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + quest[6] + "']")).GetAttribute("ENG")
                + "(" + quest[16] + "/" + quest[16] + ")";
            Assert.Contains("color 0.81,0.81,0.81,1 \"" + title + "\"", run.ScreenAt(3960));
            Assert.Equal(int.Parse(quest[0]), System.BitConverter.ToInt32(Assert.Single(run.Requests(21049)), 0));
            Assert.Contains("color 0.99,0.74,0,1 \"" + title + "\"", run.ScreenAt(4000));
            Assert.DoesNotContain("\"Check Join Condition\"", run.Screen);
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
        }

        // Job 11: the career's map asks the world career's info; its world career cells are named by their stages'
        // titles (those of WorldCareerScript at the player's level); the first world career stage after the division's
        // two tournaments opens its start panel with the stage's three missions at the counts of the player's level
        // (a grade-3 player: level 2), whose join starts the stage's round (the request names the stage's info 201 of
        // WorldCareerScript); a player without the stage's heart gets the heart shop and no round.
        [Fact]
        public void Job11_WorldCareer()
        {
            HostRun run = HostRun.Play("Modes/scripts/job11.txt", 420, Player, print: "frames:289,329");
            run.AssertAnswered(21441, 22456, 21261, 22277);
            foreach (System.Xml.XmlElement stage in TestData.ShippedScript("WorldCareerScript").SelectNodes("//WorldCareer_Stage_Info[@Stage_Level='2']"))
                Assert.Contains("\"" + Text(stage.GetAttribute("Stage_Title_Key")) + "\"", run.ScreenAt(289));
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
        // (its rewards), whose tap opens the round's entry (its tournament) with its fee buttons (free, then the GP fee
        // of TourScript); the GP one, within the player's GP, passes the fee, trial and play shop checks and starts the
        // round of the tour's tournament: its course loads. A trial result waiting (job12-answers.txt: 2nd, in the top
        // 3 that go up) shows its rank and grade state first; the round board names the trial of the info's grade;
        // then the GP fee, 120 GP short, opens the GP shop for the 120 lacking and starts nothing.
        [Fact]
        public void Job12_Tour()
        {
            System.Xml.XmlDocument tour = TestData.ShippedScript("TourScript");
            int fee = int.Parse(((System.Xml.XmlElement)tour.SelectSingleNode("//TourMode_Fee_Info[@nTry_Min='2']")).GetAttribute("nUseCurr_Count"));
            HostRun run = HostRun.Play("Modes/scripts/job12.txt", 420, Player, print: "frames:329,419");
            run.AssertAnswered(21331, 22347, 21261, 22277);
            Assert.Contains("\"" + Text("TOUR_TOUR_1") + "\"", run.ScreenAt(329));
            byte[] start = run.Requests(21261)[0];
            Assert.Equal(int.Parse(((System.Xml.XmlElement)tour.SelectSingleNode("//TournamentSet_Info")).GetAttribute("nPT_TournamentID1")), System.BitConverter.ToInt32(start, 0));
            Assert.Equal(1, start[4]);
            Assert.Contains("entered SceneMainGame", run.Output);

            HostRun trial = HostRun.Play("Modes/scripts/job12trial.txt", 470, "--level 10 --grade 3 --gp " + (fee - 120) + " --drink 5" + Answers("job12-answers.txt"), print: "frames:299,429,469");
            string rank = string.Format(Text("SOURCECODE_207"), System.BitConverter.ToInt32(Answer(21333, "job12-answers.txt"), 3));
            Assert.Contains("\"" + rank + "\\n" + Text("SOURCECODE_1219") + "\"", trial.ScreenAt(299));
            // the round board names the trial of the tour info's grade and labels its tour points
            byte tourGrade = Answer(21331, "job12-answers.txt")[11];
            string grade = System.Array.Find(System.Enum.GetNames(typeof(global::NetMessage.eCHAR_GRADE)), name => name.StartsWith("CHAR_")
                && (int)System.Enum.Parse(typeof(global::NetMessage.eCHAR_GRADE), name) == tourGrade).Substring(5);
            string trialName = Text(((System.Xml.XmlElement)tour.SelectSingleNode("//Trial_Info[@stGrade='" + grade + "']")).GetAttribute("stTrialName_KEY"));
            Assert.Contains("\"" + trialName + "\"", trial.ScreenAt(429));
            Assert.Contains("\"" + Text("TourMode_Point") + "\"", trial.ScreenAt(429));
            Assert.Equal(0, trial.Answered(21261, 22277));
            Assert.Contains("ios_btn_inapp_gp_click", trial.ScreenAt(469));
            Assert.Contains("color 1,0.92,0.02,1 \"120\"", trial.ScreenAt(469));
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
            Assert.Contains("\"World Ranking\"", run.Output);
            Assert.Contains("ios_img_popup_ticket", run.Output);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 14: the board asks the PvP tournament the player is in; on a weekday (the stand-in's clock on a
        // Wednesday) its PvP button asks the player's PvP match info, whose answer (answers.txt: 1300 ladder points)
        // opens the match's main page with those points and the grade VersusRewardData gives them; its start opens
        // the match screen, whose start enters the one-to-one match: the
        // PvP room's info is asked and the match's room made, which the answers' opponent joins (the room holds two, and
        // the match's loading shows the opponent's name); the master's start plays the room's round (the shots sent back
        // as their notices, the hole's and the game's result) to the result and the round's finish. In the tournament's
        // hours (Saturday 12:00 to Sunday 23:00: the clock on a Saturday) the board's PvP tournament cell asks the
        // entry and the schedule, whose answer opens the tournament's page with the entry's round (its name in
        // PVPtournament) and tickets.
        [Fact]
        public void Job14_PvP()
        {
            const string Wednesday = " --time 2026-12-09T13:00";
            HostRun board = HostRun.Play("Modes/scripts/job14.txt", 300, Player + Wednesday + Answers());
            board.AssertAnswered(21496, 22510, 21590, 22604);
            int points = System.BitConverter.ToInt32(Answer(21590), 11);
            Assert.Contains("\"" + points + "\"", board.Screen);
            System.Xml.XmlElement grade = TestData.ShippedScript("VersusRewardData").SelectNodes("//VersusGrade").Cast<System.Xml.XmlElement>()
                .First(g => int.Parse(g.GetAttribute("Min_PVPPoint")) <= points && points <= int.Parse(g.GetAttribute("Max_PVPPoint")));
            Assert.Equal(grade.GetAttribute("Grade_Emblem"), System.Text.RegularExpressions.Regex.Match(board.Screen, "pvp_grade_\\d").Value);
            HostRun run = HostRun.Play("Modes/scripts/job14start.txt", 3450, Player + Wednesday + Answers(), print: "frames:420,470,3450");
            run.AssertAnswered(21590, 22604, 21461, 22476, 21022, 23010);
            Assert.Contains("\"2 / 2\"", run.ScreenAt(420));
            string opponent = System.Text.Encoding.Unicode.GetString(Answer(23010), 11, 64).TrimEnd('\0');
            Assert.Contains("\"" + opponent + "\"", run.ScreenAt(470));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.True(run.Answered(21036, 23435) >= 2, run.Output);
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);

            HostRun tour = HostRun.Play("Modes/scripts/job14tour.txt", 300, Player + " --time 2026-12-12T13:00" + Answers());
            tour.AssertAnswered(21498, 22512, 21497, 22511);
            byte[] entry = Answer(21498);
            string round = ((gs.PVPTOURNAMENT_GRADE)entry[3]).ToString().Substring("PVPTOURNAMENT_GRADE_".Length);
            Assert.Contains("\"" + Text(((System.Xml.XmlElement)TestData.ShippedScript("PVPtournament").SelectSingleNode("//MatchScriptInfo[@Grade='" + round + "']")).GetAttribute("Name_KEY")) + "\"", tour.Screen);
            Assert.Contains("\"x" + System.BitConverter.ToInt32(entry, 4) + "\"", tour.Screen);
        }

        // Job 15: the board's friendly button enters the friendly lobby, whose answer asks the first page of rooms;
        // the waiting rooms' board shows the four listed rooms (3 holes from tee 1 with 1 of 4 players, from tee 2
        // with 2 of 4, a private one, a team one: the team row of BuddyMatch gives its tile), the private room's
        // enter button knocks at room 3 and the fourth's tile joins room 4, answered as the list's row has it: its mode
        // (team) opens the team waiting room with its move buttons, under its top bar (the row's holes, tee and room).
        // With the gallery switch the page is asked again for a spectator, and the tile of the room whose gallery is open watches it:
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
            byte[] list = Answer(21483);
            Assert.Equal(System.BitConverter.ToInt32(list, 7 + 2 * 48 + 8), System.BitConverter.ToInt16(run.Requests(21506)[0], 4));
            // the team room: the list's fourth (its mode at 14 of the room)
            Assert.Equal(System.BitConverter.ToInt32(list, 7 + 3 * 48 + 8), System.BitConverter.ToInt16(run.Requests(21485)[0], 0));
            Assert.Equal((byte)gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, list[7 + 3 * 48 + 8 + 14]);
            Assert.Contains("ios_btn_friend_move_01", run.ScreenAt(359));
            // its top bar: the row's holes and tee (at 15 and 16 of the room) and its room id
            Assert.Contains("\"" + string.Format(Text("Buddy_Match_42"), list[7 + 3 * 48 + 8 + 15], list[7 + 3 * 48 + 8 + 16]) + "\"", run.ScreenAt(359));
            Assert.Matches("\"" + string.Format(Text("Buddy_Match_43"), "\\d+", System.BitConverter.ToInt32(list, 7 + 3 * 48 + 8)) + "\"", run.ScreenAt(359));

            HostRun gallery = HostRun.Play("Modes/scripts/job15gallery.txt", 380, Player + Answers());
            Assert.Equal(1, gallery.Requests(21483)[1][2]);
            Assert.Equal(1, System.BitConverter.ToInt16(gallery.Requests(21083)[0], 0));
            // the room's one player, whose name follows the room, the spectator's own record and the player count
            Assert.Contains("\"" + System.Text.Encoding.Unicode.GetString(Answer(21083), 3 + 40 + 58 + 1 + 11, 64).TrimEnd('\0') + "\"", gallery.Screen);
        }

        // Job 15: with no rooms (the stand-in's empty page) the board shows no room; its next page asks the page
        // again, and its create button's popup creates a team room (BuddyMatch's team row: its tournament, holes and
        // tee), whose answer opens the team waiting room with its move buttons, the second asking for team B; its
        // master's start starts the room's round (the start notice), whose hole is played with the room's shot requests, each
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
            System.Xml.XmlElement team = (System.Xml.XmlElement)TestData.ShippedScript("BuddyMatch").SelectSingleNode("//Master_info[@ModeID='TEAM']");
            byte[] create = run.Requests(21484)[0];
            Assert.Equal(int.Parse(team.GetAttribute("TID")), System.BitConverter.ToUInt16(create, 0));
            Assert.Equal(new[] { (int)gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, int.Parse(team.GetAttribute("Hole_Count")), int.Parse(team.GetAttribute("Tee")) },
                new int[] { create[3], create[4], create[5] });
            Assert.Contains("ios_btn_friend_move_01", run.ScreenAt(419));
            Assert.Equal(new byte[] { (byte)NetMessage.eSLOT_TEAM.TEAM_SLOT_B }, run.Requests(21028)[0]);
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
        // 2: the box fills from 0 of the clovers the data gives box 2. The star match row's enter asks that match's room
        // info, whose answer makes the room of the skins course's tournament, which the answers' player joins (two of
        // two); the master's start plays the room's round to the result, whose card shows the strokes of the script's
        // shots, and back to the lobby.
        [Fact]
        public void Job16_SkinsMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16.txt", 3450, "--level 10 --grade 3 --gp 10000 --cash 50 --drink 5" + Answers(), print: "frames:349,440,2700,3449");
            run.AssertAnswered(21478, 22492, 21474, 22488, 21476, 22490);
            Assert.Contains("press Button 17 (mBoxImg)", run.Output);
            Assert.Equal(new byte[] { 2 }, run.Requests(21476)[0]);
            System.Xml.XmlDocument skins = TestData.ShippedScript("GambleMatchScript");
            System.Xml.XmlElement box = (System.Xml.XmlElement)skins.SelectSingleNode("//CloverBox_Control_Info[@Box_Index='2']");
            Assert.Contains("map_000", run.ScreenAt(349));
            Assert.Contains("\"Holes 3 Tee ", run.ScreenAt(349));
            Assert.Contains("\"1000\"", run.ScreenAt(349));
            Assert.Contains("GAMBLE_REWARD_TYPE_STAR", run.ScreenAt(349));
            Assert.Contains("\"/" + box.GetAttribute("Max_Count") + "\"", run.ScreenAt(349));
            Assert.Contains(box.GetAttribute("Box_Image"), run.ScreenAt(349));
            // the star match of a player outside the betting countries, on the skins course's tournament
            string match = ((System.Xml.XmlElement)skins.SelectSingleNode("//GambleMatch_Round_Info[@Gamble_Possible='FALSE' and @Entry_Fee_Type='STAR']")).GetAttribute("Match_ID");
            string tournament = ((System.Xml.XmlElement)skins.SelectSingleNode("//GambleMatch_Course_Info")).GetAttribute("Tournament_Index");
            Assert.Equal(int.Parse(match), System.BitConverter.ToInt32(run.Requests(21479)[0], 0));
            Assert.Equal(int.Parse(tournament), System.BitConverter.ToUInt16(run.Requests(21022)[0], 0));
            Assert.Contains("\"2 / 2\"", run.ScreenAt(440));
            run.AssertAnswered(21022, 23010, 21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2700));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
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
        // it; the lobby's create popup (titled after the player) hosts the data's competition (its tournament, course,
        // holes and tee), made now (the stand-in's clock at the hour), and the answer asks the list again, the player's
        // competition first; its enter takes part in it and enters its anteroom: the waiting room of the player, its
        // master, with its start window open; the start matches the room, whose round plays to the result and back to
        // the lobby.
        [Fact]
        public void Job17_CustomCompetitions()
        {
            HostRun run = HostRun.Play("Modes/scripts/job17.txt", 3650, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:299,430,630,2900,3649");
            run.AssertAnswered(21552, 22566, 21542, 22556, 21541, 22555, 21543, 22557);
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.ScreenAt(299), "\"3H/T1\"").Count);
            // the list's first row (answers.txt): its id taken part in; then the hosted one, taken part in and entered
            byte[] list = Answer(21540);
            Assert.Equal(list[7..11], run.Requests(21542)[0]);
            Assert.NotEqual(list[7..11], run.Requests(21542)[1]);
            Assert.Equal(run.Requests(21542)[1], run.Requests(21543)[0]);
            System.Xml.XmlElement hosted = (System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info");
            byte[] hosting = run.Requests(21541)[0];
            Assert.Equal(int.Parse(hosted.GetAttribute("TID")), System.BitConverter.ToUInt16(hosting, 1));
            Assert.Equal(new[] { int.Parse(hosted.GetAttribute("Course")), int.Parse(hosted.GetAttribute("Hole")), int.Parse(hosted.GetAttribute("Tee")) },
                new int[] { hosting[3], hosting[5], hosting[6] });
            Assert.Contains("\"kim's competition\"", run.ScreenAt(430));
            // the waiting room: its title, holes and tee, and the start window's time left (of its Round_Time minutes)
            string room = run.ScreenAt(630).Substring(run.ScreenAt(630).IndexOf("kim's competition"));
            Assert.Contains("\"3H/T" + hosted.GetAttribute("Tee") + "\"", room);
            Assert.Matches("\"0\\d:\\d\\d\"", run.ScreenAt(630));
            run.AssertAnswered(21546, 22560, 21546, 23403, 21546, 23018, 21033, 23432, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2900));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 18: the board's event button asks the event matches, whose answer opens the event lobby; the match's
        // ranking button asks its ranking, whose answer (answers.txt) shows its players' rows (name, score and
        // points) on the ranking page, which closes; its join button opens its entry popup (the tournament's tee and
        // holes), whose entry asks the room of the event's tournament: the answers' player joins it (two of ten), and the
        // master's start plays the room's round to the result, whose card shows the strokes the script's shots took
        // (their score against the hole's par), and back to the lobby.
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
            Assert.Contains("\"2 / 10\"", run.ScreenAt(440));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            int shots = run.Answered(21036, 23435);
            Assert.Equal(5, shots);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + shots + "\"", run.ScreenAt(3100));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 19: a pro's grand championship button asks the championship's state, whose answer opens its main screen
        // with a slot for each of its matches; its top menu's ranking button opens the ranking, which asks and shows
        // the qualifying ranking's rows, and its final tab the final's; the schedule button opens the main screen
        // again, whose final's slot opens the final's info (its course, the tee the state answer gives the final, its
        // tries of the fee's entries); the qualifier's slot opens the match's info, whose start opens the match screen,
        // and its start asks the room of the qualifier's tournament, which the answers' player joins (two of eight);
        // the master's start plays the room's round to the result, whose card shows the strokes of the script's shots.
        [Fact]
        public void Job19_GrandChampionship()
        {
            HostRun run = HostRun.Play("Modes/scripts/job19.txt", 3570, "--level 10 --grade 5 --gp 10000 --drink 5" + Answers(), print: "frames:305,325,395,560,2800,3569");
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
            // the final's info: its course's map, the final's tee (the state answer's last game info) and its tries
            byte[] state = Answer(21469);
            string entries = ((System.Xml.XmlElement)TestData.ShippedScript("GrandChampionShipScript").SelectSingleNode("//GrandChampion_Fee_Info")).GetAttribute("Entry_Count");
            Assert.Contains("map_000", run.ScreenAt(395));
            Assert.Contains("\" " + state[state.Length - 1] + Text("strkey_T") + "\"", run.ScreenAt(395));
            Assert.Contains("\"" + entries + " / " + entries + "\"", run.ScreenAt(395));
            Assert.Contains("\"2 / 8\"", run.ScreenAt(560));
            run.AssertAnswered(21022, 23010, 21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2800));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 20: the lobby's team event button asks the team event's info; its answer (answers.txt: no team yet) opens
        // the team event's roulette, whose spin asks to join; the team its answer drew is the player's (its bar and
        // points with the player's mission points), beside the other team's points, the player's rank and points in
        // all, and the teams' top player; goal 1, reached, is claimed (its mark turns received), goal 2 asks nothing.
        [Fact]
        public void Job20_TeamEvent()
        {
            HostRun run = HostRun.Play("Modes/scripts/job20.txt", 600, Player + Answers());
            run.AssertAnswered(21561, 22575, 21562, 22576, 21564, 22578);
            Assert.Equal(1, run.Answered(21564, 22578));
            // the answer: team, goal, mission points, points in all, rank; mission, team A's and B's points, team A's top
            byte[] info = Answer(21561);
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
