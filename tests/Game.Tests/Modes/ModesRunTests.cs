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

        // The Round tests' character (Round/items.txt: a worn club and bag), whose shots the scripts' rounds play.
        static readonly string RoundItems = " --items \"" + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt") + "\"";

        // Job 4: the top menu's mode button opens the board, which asks the tour's info, whose answer asks the world
        // rank's; a level-4 player's skins match button (GameModeScript's level) shows its lock and its tap asks nothing. The
        // career's first stage takes its hearts (RewardData's by its holes) at its start: after its round the lobby
        // shows the hearts left, and its next join, with too few, opens the heart shop for those lacking.
        [Fact]
        public void Job4_ModeBoard()
        {
            const int hearts = 1;
            HostRun run = HostRun.Play("Modes/scripts/job04.txt", 7200, "--level 4 --grade 3 --gp 100 --drink " + hearts + " --quests 4" + RoundItems, print: "frames:269,6890,7199");
            run.AssertAnswered(21331, 22347, 21355, 22371, 21263, 22279);
            Assert.Equal(0, run.Answered(21478, 22492));
            string skins = ((System.Xml.XmlElement)TestData.ShippedScript("GameModeScript").SelectSingleNode("//GameMode_Info[@Mode='GAMBLEMATCH']")).GetAttribute("Min_Level");
            Assert.Contains("\"From level " + skins + "\"", run.ScreenAt(269));
            string holes = ((System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='1001']")).GetAttribute("Hole");
            int fee = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("RewardData").SelectSingleNode("//SingleResult_Info[@HOLE='" + holes + "']")).GetAttribute("EXPGP_EXPAND_COUNT"));
            Assert.Equal(1001, System.BitConverter.ToInt32(Assert.Single(run.Requests(21261)), 0));
            Assert.Matches("ios_img_main_drink\n\\[host\\]     text at \\S+ size \\S+ \"" + (hearts - fee) + "\"", run.ScreenAt(6890));
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
            Assert.Contains("color 1,0.92,0.02,1 \"" + (fee - (hearts - fee)) + "\"", run.Screen);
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
        // titles (those of WorldCareerScript at the player's level: a grade-3 player's by the Stage_LevelN_Grade); the
        // second world career stage opens its start panel with its number and its three missions at the counts of that
        // level, whose join starts the stage's round (the request names its tournament and info). The round (-2) is judged
        // at that level: the missions are reported in their order up to the first not cleared (the score mission, whose
        // count there is not met, though level 1's is); the stage's heart taken, its next join opens the heart shop.
        [Fact]
        public void Job11_WorldCareer()
        {
            const int grade = 3, total = -2; // the script's strokes 3, 2 and 5 on holes of par 4, 3 and 5
            HostRun run = HostRun.Play("Modes/scripts/job11.txt", 8150, "--level 5 --grade " + grade + " --gp 900 --drink 1" + RoundItems, print: "frames:289,379,8149");
            System.Xml.XmlDocument data = TestData.ShippedScript("WorldCareerScript");
            System.Xml.XmlElement control = (System.Xml.XmlElement)data.SelectSingleNode("//WorldCareer_Control_Info");
            int level = Enumerable.Range(1, 3).Last(l => int.Parse(control.GetAttribute("Stage_Level" + l + "_Grade")) <= grade);
            foreach (System.Xml.XmlElement stage in data.SelectNodes("//WorldCareer_Stage_Info[@Stage_Level='" + level + "']"))
                Assert.Contains("\"" + Text(stage.GetAttribute("Stage_Title_Key")) + "\"", run.ScreenAt(289));
            System.Xml.XmlElement second = (System.Xml.XmlElement)data.SelectSingleNode("//WorldCareer_Stage_Info[@Stage_Level='" + level + "'][@Stage_Index='2']");
            System.Xml.XmlElement[] missions = Enumerable.Range(1, 3).Select(i => (System.Xml.XmlElement)data.SelectSingleNode(
                "//WorldCareer_Mission_Info[@WorldMission_Index='" + second.GetAttribute("WorldMission_Index_" + i) + "']")).ToArray();
            string[] texts = missions.Select(m => string.Format(Text(m.GetAttribute("WorldMission_Key")), m.GetAttribute("Mission_Count_LV" + level))).ToArray();
            Assert.Contains("\"" + texts[0] + "\"", run.ScreenAt(379));
            Assert.Contains("\"" + texts[1] + "\"", run.ScreenAt(379));
            Assert.Matches("\"" + System.Text.RegularExpressions.Regex.Escape(texts[2]) + "\"\n.*\"" + second.GetAttribute("Stage_Index") + "\"\n", run.ScreenAt(379));
            byte[] start = Assert.Single(run.Requests(21261));
            Assert.Equal(int.Parse(second.GetAttribute("Tournament_Index_1")), System.BitConverter.ToInt32(start, 0));
            Assert.Equal(int.Parse(second.GetAttribute("Stage_Info_Index")), System.BitConverter.ToInt32(start, 5));
            Assert.True(total > int.Parse(missions[1].GetAttribute("Mission_Count_LV" + level)) && total <= int.Parse(missions[1].GetAttribute("Mission_Count_LV1")));
            Assert.Equal(new[] { int.Parse(missions[0].GetAttribute("WorldMission_Index")) }, run.Requests(21443).Select(r => System.BitConverter.ToInt32(r, 12)));
            Assert.Contains("ios_btn_inapp_drink_click", run.Screen);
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
            // the answer's trial, no round played yet (no trial points): no rank and no grade state
            Assert.DoesNotContain("\"" + Text("SOURCECODE_1219") + "\"", run.ScreenAt(329));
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
        // round: its course loads. The competition's box shows its title and description (WorldRankingScript's keys
        // looked up), the tapped one its description after " : ".
        [Fact]
        public void Job13_WorldRank()
        {
            HostRun run = HostRun.Play("Modes/scripts/job13.txt", 520, Player, print: "frames:329,369,519");
            run.AssertAnswered(21355, 22371, 21356, 22372, 21261, 22277);
            System.Xml.XmlElement rank = (System.Xml.XmlElement)TestData.ShippedScript("WorldRankingScript").SelectSingleNode("//WorldRanking_Info");
            Assert.Contains("\"" + Text(rank.GetAttribute("Title_KEY")) + "\"", run.ScreenAt(329));
            Assert.Contains("\"" + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(329));
            Assert.Contains("\" : " + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(369));
            Assert.Contains("ios_img_popup_ticket", run.Output);
            Assert.Contains("entered SceneMainGame", run.Output);
        }

        // Job 14: the board asks the PvP tournament the player is in; on a weekday (the stand-in's clock on a
        // Wednesday) its PvP button asks the player's PvP match info, whose answer (answers.txt: 1300 ladder points)
        // opens the match's main page with those points and the grade VersusRewardData gives them; its start opens
        // the match screen, whose start enters the one-to-one match: the
        // PvP room's info is asked and the match's room made, which the answers' opponent joins (the room holds two, and
        // the match's loading shows the opponent's name); the master's start plays the room's round (the shots sent back
        // as their notices, the hole's and the game's result, then the match's PvP result) to the result and the round's
        // finish, and the lobby's mode board shows the ladder points of that PvP result. In the tournament's
        // hours (Saturday 12:00 to Sunday 23:00: the clock on a Saturday) the board's PvP tournament cell asks the
        // entry and the schedule, whose answer opens the tournament's page with the entry's round (its name in
        // PVPtournament) and tickets, and the round's play shop, whose start asks the tournament's room info: the room
        // made on its tournament, which the opponent joins, plays the match to its result.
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
            HostRun run = HostRun.Play("Modes/scripts/job14start.txt", 3450, Player + Wednesday + Answers(), print: "frames:420,470,3390,3450");
            run.AssertAnswered(21590, 22604, 21461, 22476, 21022, 23010);
            Assert.Contains("\"2 / 2\"", run.ScreenAt(420));
            string opponent = System.Text.Encoding.Unicode.GetString(Answer(23010), 11, 64).TrimEnd('\0');
            Assert.Contains("\"" + opponent + "\"", run.ScreenAt(470));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.True(run.Answered(21036, 23435) >= 2, run.Output);
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(3390));
            // the PvP result after the round (answers.txt): the ladder points it gives, on the board's PvP cell
            run.AssertAnswered(21038, 23019);
            Assert.Contains("\"" + System.BitConverter.ToInt32(Answer(23019), 3) + "\"", run.Screen);
            Assert.DoesNotContain("\"" + points + "\"", run.Screen);

            HostRun tour = HostRun.Play("Modes/scripts/job14tour.txt", 2600, Player + " --time 2026-12-12T13:00" + Answers(), print: "frames:320,2599");
            tour.AssertAnswered(21498, 22512, 21497, 22511);
            byte[] entry = Answer(21498);
            string round = ((gs.PVPTOURNAMENT_GRADE)entry[3]).ToString().Substring("PVPTOURNAMENT_GRADE_".Length);
            Assert.Contains("\"" + Text(((System.Xml.XmlElement)TestData.ShippedScript("PVPtournament").SelectSingleNode("//MatchScriptInfo[@Grade='" + round + "']")).GetAttribute("Name_KEY")) + "\"", tour.ScreenAt(320));
            Assert.Contains("\"x" + System.BitConverter.ToInt32(entry, 4) + "\"", tour.ScreenAt(320));
            // the match: the room made on the tournament of its room info, joined, played to its result (the card's strokes)
            tour.AssertAnswered(21499, 22513, 21022, 23010, 21031, 23018, 21038, 23434, 21038, 23423);
            Assert.Equal(System.BitConverter.ToUInt16(Answer(21499), 3), System.BitConverter.ToUInt16(tour.Requests(21022)[0], 0));
            Assert.Contains("entered SceneGameResult", tour.Output);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + tour.Answered(21036, 23435) + "\"", tour.Screen);
        }

        // Job 15: the board's friendly button enters the friendly lobby, whose answer asks the first page of rooms;
        // the waiting rooms' board shows the four listed rooms (3 holes from tee 1 with 1 of 4 players, from tee 2
        // with 2 of 4, a private one, a team one: the team row of BuddyMatch gives its tile), the private room's
        // enter button knocks at room 3 and the fourth's tile joins room 4, answered as the list's row has it: its mode
        // (team) opens the team waiting room with its move buttons, under its top bar (the row's holes, tee and room).
        // The joiner is not the room's master, so its start sends no ROOM_START. With the gallery switch the page is asked
        // again for a spectator, and the tile of the second room whose gallery is open watches it: its waiting room shows
        // that room's row (holes, tee, id) and the room's player of the answer.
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
            // the joiner is not the room's master: its start sends nothing
            Assert.Contains("call UI_FriendMatch_WaitingRoom_Team.OnRoomStart", run.Output);
            Assert.Empty(run.Requests(21031));

            HostRun gallery = HostRun.Play("Modes/scripts/job15gallery.txt", 380, Player + Answers());
            Assert.Equal(1, gallery.Requests(21483)[1][2]);
            // the second room (its gallery open) watched, under its own row's holes, tee and id
            int room = System.BitConverter.ToInt32(list, 7 + 48 + 8);
            Assert.Equal(room, System.BitConverter.ToInt16(gallery.Requests(21083)[0], 0));
            Assert.Contains("\"" + string.Format(Text("Buddy_Match_42"), list[7 + 48 + 8 + 15], list[7 + 48 + 8 + 16]) + "\"", gallery.Screen);
            Assert.Matches("\"" + string.Format(Text("Buddy_Match_43"), "\\d+", room) + "\"", gallery.Screen);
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
        // course's answer shows the course's map, holes (its tournament's) and weather; its list shows the GP and star
        // matches of a player outside the betting countries (their fees and rewards), and the second box's button
        // chooses box 2: the box fills from 0 of the clovers the data gives box 2; box 1's button then sends nothing (one
        // box at a time). The GP match's enter is refused against the 600 GP held (the in-app page with the GP lacking);
        // the star match row's enter asks that match's room info, whose answer makes the room of the skins course's
        // tournament, which the answers' player joins (its players of its JoinMember); the master's start plays the
        // room's round to the result, whose card shows the strokes of the script's shots, and back to the lobby with
        // the stars left after the match's fee.
        [Fact]
        public void Job16_SkinsMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16.txt", 3500, "--level 10 --grade 3 --gp 600 --cash 50 --drink 5" + Answers(), print: "frames:349,379,490,2750,3499");
            run.AssertAnswered(21478, 22492, 21474, 22488, 21476, 22490);
            Assert.Contains("press Button 17 (mBoxImg)", run.Output);
            Assert.Contains("press Button 16 (mBoxImg)", run.Output);
            Assert.Equal(new byte[] { 2 }, Assert.Single(run.Requests(21476)));
            System.Xml.XmlDocument skins = TestData.ShippedScript("GambleMatchScript");
            System.Xml.XmlElement box = (System.Xml.XmlElement)skins.SelectSingleNode("//CloverBox_Control_Info[@Box_Index='2']");
            string tournament = ((System.Xml.XmlElement)skins.SelectSingleNode("//GambleMatch_Course_Info")).GetAttribute("Tournament_Index");
            System.Xml.XmlElement tour = (System.Xml.XmlElement)TestData.ShippedScript("TournamentScript").SelectSingleNode("//Tournament_Info[@Tournament_Index='" + tournament + "']");
            Assert.Contains("map_000", run.ScreenAt(349));
            Assert.Matches("\"[^\"]* " + tour.GetAttribute("Hole") + " [^\"]*\"", run.ScreenAt(349));
            Assert.Contains("GAMBLE_REWARD_TYPE_STAR", run.ScreenAt(349));
            Assert.Contains("\"/" + box.GetAttribute("Max_Count") + "\"", run.ScreenAt(349));
            Assert.Contains(box.GetAttribute("Box_Image"), run.ScreenAt(349));
            // the GP and the star match of a player outside the betting countries, on the skins course's tournament
            System.Xml.XmlElement gp = (System.Xml.XmlElement)skins.SelectSingleNode("//GambleMatch_Round_Info[@Gamble_Possible='FALSE' and @Entry_Fee_Type='GP']");
            System.Xml.XmlElement star = (System.Xml.XmlElement)skins.SelectSingleNode("//GambleMatch_Round_Info[@Gamble_Possible='FALSE' and @Entry_Fee_Type='STAR']");
            Assert.Contains("color 1,0,0,1 \"" + gp.GetAttribute("Entry_Fee_Count") + "\"", run.ScreenAt(349));
            Assert.Contains("color 1,0.92,0.02,1 \"" + (int.Parse(gp.GetAttribute("Entry_Fee_Count")) - 600) + "\"", run.ScreenAt(379));
            Assert.Equal(int.Parse(star.GetAttribute("Match_ID")), System.BitConverter.ToInt32(Assert.Single(run.Requests(21479)), 0));
            Assert.Equal(int.Parse(tournament), System.BitConverter.ToUInt16(run.Requests(21022)[0], 0));
            Assert.Contains("\"" + (1 + run.Answered(21022, 23010)) + " / " + tour.GetAttribute("JoinMember") + "\"", run.ScreenAt(490));
            run.AssertAnswered(21022, 23010, 21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2750));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
            Assert.Contains("text at 430,270 size 100x100 \"" + (50 - int.Parse(star.GetAttribute("Entry_Fee_Count"))) + "\"", run.Screen);
        }

        // Job 16: with its box full (box 1, 10 of 10 clovers), the skins match's open button draws the box's drop
        // series (its DROPSERIES_ID in GambleMatchScript) as a skins box at the chance shop, and the item won (one of
        // the series' drop list in ChanceShopScript) shows; the reward's confirm asks the box again, now empty, so box
        // 2's button chooses box 2 (its clovers' count and image show).
        [Fact]
        public void Job16_SkinsMatchBoxOpens()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16open.txt", 440, Player + Answers("job16-answers.txt"), print: "frames:379,439");
            run.AssertAnswered(21474, 22488);
            Assert.Contains("press Button 13 (mBoxOpenBtn)", run.Output);
            System.Xml.XmlDocument skins = TestData.ShippedScript("GambleMatchScript");
            System.Xml.XmlElement box = (System.Xml.XmlElement)skins.SelectSingleNode("//CloverBox_Control_Info[@Box_Index='1']");
            byte[] draw = Assert.Single(run.Requests(21260));
            Assert.Equal(int.Parse(box.GetAttribute("DROPSERIES_ID")), System.BitConverter.ToInt32(draw, 0));
            Assert.Equal((int)global::NetMessage.eCHANCE_DROP_TYPE.GAMBLE_MATCH_BOX, System.BitConverter.ToInt32(draw, 4));
            var drops = TestData.ShippedScript("ChanceShopScript").SelectNodes("//DropList[@DROPSERIES_ID='" + box.GetAttribute("DROPSERIES_ID") + "']");
            Assert.Single(drops.Cast<System.Xml.XmlElement>(), drop => run.ScreenAt(379).Contains("size 100x100 item_" + drop.GetAttribute("ITEMID")));
            Assert.Equal(2, run.Answered(21474, 22488));
            Assert.Equal(new byte[] { 2 }, Assert.Single(run.Requests(21476)));
            System.Xml.XmlElement box2 = (System.Xml.XmlElement)skins.SelectSingleNode("//CloverBox_Control_Info[@Box_Index='2']");
            Assert.Contains("\"/" + box2.GetAttribute("Max_Count") + "\"", run.ScreenAt(439));
            Assert.Contains(box2.GetAttribute("Box_Image"), run.ScreenAt(439));
        }

        // Job 17: the board's custom competitions button enters their lobby, which asks the list: its three
        // competitions (the system's, a stroke and a long-putting one) show (course, 3 holes from tee 1); pal's take-part
        // button asks, and its yes takes part in it; the lobby's create popup (titled after the player) hosts the data's
        // competition (its tournament, course, holes and tee), made now (the stand-in's clock at the hour), and the answer
        // asks the list again, the player's competition first of the players'; its enter takes part in it and enters its
        // anteroom: the waiting room of the player, its master, with its start window open; the start button matches the
        // room, whose round plays to the result and back to the lobby. Hosted at 13:07, its window opens at 14:00: its
        // waiting room shows no countdown and nothing asks the matching. A long-putting one (the create popup's toggle)
        // plays its three rounds of one putt each to the result.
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
            HostRun putting = HostRun.Play("Modes/scripts/job17lp.txt", 1720, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:1719");
            string tid = ((System.Xml.XmlElement)TestData.ShippedScript("CustomMatchScript").SelectSingleNode("//UserMatch_Control_Set/Control_Info[@ModeID='SOLO_LONGPUTTING']")).GetAttribute("TID");
            Assert.Equal(int.Parse(tid), System.BitConverter.ToUInt16(putting.Requests(21541)[0], 1));
            putting.AssertAnswered(21543, 22557, 21546, 23018, 21039, 23424, 21038, 23434, 21038, 23423);
            Assert.Equal(putting.Answered(21036, 23435), putting.Answered(21039, 23424) + 1);
            Assert.Equal(putting.Answered(21036, 23435), global::SpecialGameRule.MAX_ROUNDING_COUNT);
            Assert.Contains("entered SceneGameResult", putting.Output);

            HostRun run = HostRun.Play("Modes/scripts/job17.txt", 3650, Player + " --login-id kim --time 2026-12-14T13:00:00" + Answers(), print: "frames:299,430,630,2900,3649");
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
            // the waiting room: its title, holes and tee, and the start window's time left (of its Round_Time minutes)
            string room = run.ScreenAt(630).Substring(run.ScreenAt(630).IndexOf("kim's competition"));
            Assert.Contains("\"3H/T" + hosted.GetAttribute("Tee") + "\"", room);
            Assert.Matches("\"0\\d:\\d\\d\"", run.ScreenAt(630));
            Assert.Contains("press m_btnStartBtn", run.Output);
            run.AssertAnswered(21546, 22560, 21546, 23403, 21546, 23018, 21033, 23432, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + run.Answered(21036, 23435) + "\"", run.ScreenAt(2900));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 18: the board's event button asks the event matches, whose answer opens the event lobby; the match's
        // ranking button asks its ranking, whose answer (answers.txt) shows its players' rows (name, score and
        // points) on the ranking page, which closes; its join button opens its entry popup (the tournament's tee and
        // holes), whose entry asks the room of the event's tournament: the answers' player joins it (two of ten), and the
        // master's start plays the room's round to the result, whose card shows the strokes the script's shots took
        // (their score against the hole's par), and back to the lobby. Before the event's dates its entry asks nothing.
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
            HostRun early = HostRun.Play("Modes/scripts/job18early.txt", 420, Player + " --time " + open.AddHours(-12).ToString("yyyy-MM-ddTHH:mm") + Answers());
            Assert.Equal(0, early.Answered(21022, 22024));
        }

        // Job 19: a pro's grand championship button asks the championship's state, whose answer opens its main screen
        // with a slot for each of its matches; its top menu's ranking button opens the ranking, which asks and shows
        // the qualifying ranking's rows, and its final tab (pressed) the final's; the schedule button opens the main screen
        // again, whose final's slot opens the final's info (its course, the tee the state answer gives the final, its
        // tries of the fee's entries); the qualifier's slot opens the match's info, whose start opens the match screen,
        // and its start asks the room of the qualifier's tournament, which the answers' player joins (two of eight);
        // the master's start plays the room's round to the result, whose card shows the strokes of the script's shots.
        [Fact]
        public void Job19_GrandChampionship()
        {
            HostRun run = HostRun.Play("Modes/scripts/job19.txt", 3570, "--level 10 --grade 5 --gp 10000 --drink 5" + Answers(), print: "frames:305,325,395,560,2800,3569");
            run.AssertAnswered(21469, 22483, 21471, 22485, 21472, 22486, 21470, 22484);
            // the final tab pressed asks the final's ranking once, from its top as the qualifying one
            Assert.Contains("press m_TabFinal", run.Output);
            Assert.Single(run.Requests(21472));
            Assert.Equal(run.Requests(21471)[0], run.Requests(21472)[0]);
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
        // all, and the teams' top player; the goals reached past the info's goal index are claimed one after the other
        // (each claim's answer the next goal, their marks turned received); the next mission's tab is touched.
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
