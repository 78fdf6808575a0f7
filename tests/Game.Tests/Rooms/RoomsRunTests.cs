// The run tests of the rooms' modes: the PvP ladder and tournament, the friendly rooms and the skins match, as
// Modes/ModesRunTests.cs runs the other modes (their scripts in Modes/scripts), in an area of their own so that
// the modes' long rounds run side by side.
using System.Linq;
using Xunit;
using static Game.Tests.Modes.ModesRun;

namespace Game.Tests.Rooms
{
    public class RoomsRunTests
    {
        // Job 14: the board asks the PvP tournament the player is in; on a weekday (the stand-in's clock on a
        // Wednesday) its PvP button asks the player's PvP match info, whose answer (answers.txt: 1300 ladder points)
        // opens the match's main page with those points and the grade VersusRewardData gives them; its start opens
        // the match screen, whose start enters the one-to-one match: the
        // PvP room's info is asked and the match's room made, which the answers' opponent joins (the room holds two, and
        // the match's loading shows the opponent's name); the master's start plays the room's round (the shots sent back
        // as their notices, the hole's and the game's result, then the match's PvP result) to the result and the round's
        // finish (the match's heart fee of VersusRewardData taken: the lobby shows the hearts left), and the lobby's mode
        // board shows the ladder points of that PvP result. In the tournament's
        // hours (Saturday 12:00 to Sunday 23:00: the clock on a Saturday) the board's PvP tournament cell asks the
        // entry and the schedule, whose answer opens the tournament's page with the entry's round (its name in
        // PVPtournament) and tickets, and the round's play shop; the shop closed, the page's back button leads to the
        // lobby; the cell again, and the shop's start asks the tournament's room info: the room made on its tournament,
        // which the opponent joins; the room's back key leaves it for the lobby, its "Game mode" (the room made again)
        // for the mode board (a ROOM_LEAVE each); the room made a third time plays the match to its result, whose pages
        // end the match's room: back in the lobby, the cell and shop make the room a fourth time, as the first entry did.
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
            // the match screen closed by two quick back keys pops itself once: the main page stays
            HostRun back = HostRun.Play("Modes/scripts/job14back.txt", 420, Player + Wednesday + Answers());
            Assert.Contains("\"" + points + "\"", back.Screen);
            HostRun run = HostRun.Play("Modes/scripts/job14start.txt", 3450, Player + Wednesday + Answers(), print: "frames:420,470,3390,3450");
            run.AssertAnswered(21590, 22604, 21461, 22476, 21022, 23010);
            Assert.Contains("\"2 / 2\"", run.ScreenAt(420));
            string opponent = System.Text.Encoding.Unicode.GetString(Answer(23010), 11, 64).TrimEnd('\0');
            Assert.Contains("\"" + opponent + "\"", run.ScreenAt(470));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            Assert.True(run.Answered(21036, 23435) >= 2, run.Output);
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(3390));
            int fee = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("VersusRewardData").SelectSingleNode("//VersusControl")).GetAttribute("nFee_Heart"));
            Assert.Matches("ios_img_main_drink\n\\[host\\]     text at \\S+ size \\S+ \"" + (int.Parse(Player.Split("--drink ")[1]) - fee) + "\"", run.ScreenAt(3390));
            // the PvP result after the round (answers.txt): the ladder points it gives, on the board's PvP cell
            run.AssertAnswered(21038, 23019);
            Assert.Contains("\"" + System.BitConverter.ToInt32(Answer(23019), 3) + "\"", run.Screen);
            Assert.DoesNotContain("\"" + points + "\"", run.Screen);

            HostRun tour = HostRun.Play("Modes/scripts/job14tour.txt", 4300, Player + " --time 2026-12-12T13:00" + Answers(), print: "frames:340,490,600,3249");
            tour.AssertAnswered(21498, 22512, 21497, 22511);
            Assert.Contains("ios_img_main_ranking_bg", tour.ScreenAt(340));
            byte[] entry = Answer(21498);
            string round = ((gs.PVPTOURNAMENT_GRADE)entry[3]).ToString().Substring("PVPTOURNAMENT_GRADE_".Length);
            Assert.Contains("\"" + Text(((System.Xml.XmlElement)TestData.ShippedScript("PVPtournament").SelectSingleNode("//MatchScriptInfo[@Grade='" + round + "']")).GetAttribute("Name_KEY")) + "\"", tour.ScreenAt(490));
            Assert.Contains("\"x" + System.BitConverter.ToInt32(entry, 4) + "\"", tour.ScreenAt(490));
            // the match: the room made on the tournament of its room info, joined, played to its result (the card's strokes)
            tour.AssertAnswered(21499, 22513, 21022, 23010, 21031, 23018, 21038, 23434, 21038, 23423);
            Assert.Equal(4, tour.Answered(21022, 22024));
            Assert.Equal(2, tour.Answered(21026, 22029));
            Assert.Contains("ios_img_main_ranking_bg", tour.ScreenAt(600));
            Assert.All(tour.Requests(21022), room => Assert.Equal(System.BitConverter.ToUInt16(Answer(21499), 3), System.BitConverter.ToUInt16(room, 0)));
            Assert.Contains("entered SceneGameResult", tour.Output);
            Assert.Matches("text at 276,338 size \\S+ color \\S+ \"" + tour.Answered(21036, 23435) + "\"", tour.ScreenAt(3249));
            Assert.Contains("\"" + Caption("PVPTOURNAMENT") + "\"", tour.ScreenAt(3249));
        }

        // The result page's caption of a mode's round: its division's two names (DivisionScript's row of the mode).
        static string Caption(string mode)
        {
            System.Xml.XmlElement division = (System.Xml.XmlElement)TestData.ShippedScript("DivisionScript").SelectSingleNode("//Division_Info[@MainMode='" + mode + "']");
            return Text(division.GetAttribute("DivisionName1_Text_KEY")) + " " + Text(division.GetAttribute("DivisionName2_Text_KEY"));
        }

        // Job 15: the board's friendly button enters the friendly lobby, whose answer asks the first page of rooms;
        // the waiting rooms' board shows the four listed rooms (3 holes from tee 1 with 1 of 4 players, from tee 2
        // with 2 of 4, a private one, a team one: the team row of BuddyMatch gives its tile), the private room's
        // enter button knocks at room 3 and the fourth's tile joins room 4, answered as the list's row has it: its mode
        // (team) opens the team waiting room with its move buttons, under its top bar (the row's holes, tee and room),
        // the room's players (the answers' observer join row's two, each by its join notice) beside the joiner, the
        // board hidden under it.
        // The joiner is not the room's master, so its start sends no ROOM_START; the back key leaves the room (once) for the
        // rooms' board, whose second tile joins that room (its top bar); the board's top menu BACK, pressed in it, leaves
        // it for the lobby. With the gallery switch the page is asked again for a spectator, and the tile of the second room whose gallery is open watches it: its waiting room shows
        // that room's row (holes, tee, id) and the room's players of the answer.
        [Fact]
        public void Job15_FriendlyRoomsJoin()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15.txt", 530, Player + Answers(), print: "frames:289,359,400,479,529");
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
            Assert.DoesNotContain("ios_friend_enter_room", run.ScreenAt(359));
            // the room's players: the observer join row's (after the room and the spectator's record, its count, then a
            // join entry of 233 bytes each), each named
            byte[] players = Answer(21083);
            string[] names = Enumerable.Range(0, players[3 + 40 + 58]).Select(i => System.Text.Encoding.Unicode.GetString(players, 3 + 40 + 58 + 1 + i * 233 + 11, 64).TrimEnd('\0')).ToArray();
            Assert.True(names.Length >= 2);
            Assert.All(names, name => Assert.Contains("\"" + name + "\"", run.ScreenAt(359)));
            // the joiner is not the room's master: its start sends nothing
            Assert.Contains("call UI_FriendMatch_WaitingRoom_Team.OnRoomStart", run.Output);
            Assert.Empty(run.Requests(21031));
            // left for the board, whose second tile joins the second room, left by BACK (one ROOM_LEAVE a room)
            Assert.Equal(2, run.Requests(21026).Count);
            Assert.Contains("ios_friend_enter_room", run.ScreenAt(400));
            Assert.Equal(System.BitConverter.ToInt32(list, 7 + 48 + 8), System.BitConverter.ToInt16(run.Requests(21485).Last(), 0));
            Assert.Contains("\"" + string.Format(Text("Buddy_Match_42"), list[7 + 48 + 8 + 15], list[7 + 48 + 8 + 16]) + "\"", run.ScreenAt(479));
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(529));

            HostRun gallery = HostRun.Play("Modes/scripts/job15gallery.txt", 380, Player + Answers());
            Assert.Equal(1, gallery.Requests(21483)[1][2]);
            // the second room (its gallery open) watched, under its own row's holes, tee and id
            int room = System.BitConverter.ToInt32(list, 7 + 48 + 8);
            Assert.Equal(room, System.BitConverter.ToInt16(gallery.Requests(21083)[0], 0));
            Assert.Contains("\"" + string.Format(Text("Buddy_Match_42"), list[7 + 48 + 8 + 15], list[7 + 48 + 8 + 16]) + "\"", gallery.Screen);
            Assert.Matches("\"" + string.Format(Text("Buddy_Match_43"), "\\d+", room) + "\"", gallery.Screen);
            // the room's players, as the joined room shows them
            Assert.All(names, name => Assert.Contains("\"" + name + "\"", gallery.Screen));
        }

        // Job 15: with no rooms (the stand-in's empty page) the board shows no room; its next page asks the page
        // again, and its create button's popup creates a team room (BuddyMatch's team row: its tournament, holes and
        // tee; its public and gallery toggles off), whose answer opens the team waiting room with its move buttons, the
        // second asking for team B; its top bar's add-player button opens the invite popup, which asks the lobby's waiting
        // players and shows their count and each one's level and name, sorted (job15-answers.txt lists them unsorted);
        // its master's start starts the room's round (the start notice), whose hole is played with the room's shot
        // requests, each shot sent back as its notice: the hole-out's leaderboard shows the strokes the script's shots
        // made, the game's result goes to the result board, and its pages send the room game's finish and go back to
        // the lobby.
        [Fact]
        public void Job15_FriendlyRoomsCreate()
        {
            HostRun run = HostRun.Play("Modes/scripts/job15create.txt", 3450, Player + Answers("job15-answers.txt"), print: "frames:299,419,2700,3450");
            Assert.Equal(2, run.Answered(21483, 22497));
            run.AssertAnswered(21484, 22498);
            Assert.DoesNotContain("Exception", run.Output);
            Assert.DoesNotContain("ios_friend_enter_room", run.ScreenAt(299));
            System.Xml.XmlElement team = (System.Xml.XmlElement)TestData.ShippedScript("BuddyMatch").SelectSingleNode("//Master_info[@ModeID='TEAM']");
            byte[] create = run.Requests(21484)[0];
            Assert.Equal(int.Parse(team.GetAttribute("TID")), System.BitConverter.ToUInt16(create, 0));
            Assert.Equal(new[] { (int)gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM, int.Parse(team.GetAttribute("Hole_Count")), int.Parse(team.GetAttribute("Tee")) },
                new int[] { create[3], create[4], create[5] });
            // its gallery and public flags (at 9 and 10), the toggles turned off
            Assert.Equal(new byte[] { 0, 0 }, create[9..11]);
            Assert.Contains("ios_btn_friend_move_01", run.ScreenAt(419));
            Assert.Equal(new byte[] { (byte)NetMessage.eSLOT_TEAM.TEAM_SLOT_B }, run.Requests(21028)[0]);
            // the invite popup: the lobby's waiting players asked, the count of those the answer names (a hub id each)
            byte[] lobby = Answer(21502, "job15-answers.txt");
            int waiting = Enumerable.Range(0, lobby[3]).Count(i => System.BitConverter.ToInt64(lobby, 4 + i * 56) != 0);
            Assert.Single(run.Requests(21502));
            Assert.DoesNotContain("size 100x100 \"" + waiting + "\"", run.ScreenAt(299));
            Assert.Contains("size 100x100 \"" + waiting + "\"", run.ScreenAt(419));
            // each a line: its level (at 55 of its entry) and name (at 8), by level, highest first, then by name
            System.Collections.Generic.IEnumerable<string> lines = Enumerable.Range(0, waiting).Select(i => (level: lobby[4 + i * 56 + 55], name: System.Text.Encoding.Unicode.GetString(lobby, 4 + i * 56 + 8, 46).TrimEnd('\0')))
                .OrderByDescending(p => p.level).ThenBy(p => p.name, System.StringComparer.Ordinal).Select(p => "Lv." + p.level + " " + p.name);
            Assert.Contains("\"" + string.Join("\\n", lines) + "\"", run.ScreenAt(419));
            run.AssertAnswered(21031, 23018, 21034, 23433, 21038, 23434, 21038, 23423, 21270, 22286);
            int shots = run.Answered(21036, 22039);
            Assert.Equal(shots, run.Answered(21036, 23435));
            Assert.Equal(shots, run.Answered(21037, 23436));
            Assert.True(shots >= 2, run.Output);
            Assert.Matches("text at \\d+,150 size \\S+ color \\S+ \"" + shots + "\"", run.ScreenAt(2700));
            Assert.Contains("entered SceneGameResult", run.Output);
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
        }

        // Job 15 (create), with the first distance group of BuddyMatch (a copy) closed to the player (1 to 1): the popup
        // shows that group's label grey, not chosen, and the team room is made on the first group open to every
        // distance (its id at 6 of the create).
        [Fact]
        public void Job15_FriendlyRoomCreateTakesAGroupThePlayerFits()
        {
            System.Xml.XmlDocument buddy = TestData.ShippedScript("BuddyMatch");
            foreach (System.Xml.XmlElement row in buddy.SelectNodes("//Distance_info"))
            {
                row.SetAttribute("Distance_Min1", "1");
                row.SetAttribute("Distance_Max1", "1");
            }
            System.Xml.XmlElement team = (System.Xml.XmlElement)buddy.SelectSingleNode("//Distance_info[@ModeID='TEAM']");
            string data = TestData.CopyOfGameData();
            buddy.Save(System.IO.Path.Combine(data, "GAMEDATA", "BuddyMatch.xml"));
            HostRun run = HostRun.Play("Modes/scripts/job15create.txt", 400, Player + Answers("job15-answers.txt"), print: "frames:359", data: data);
            int open = Enumerable.Range(1, 4).First(i => team.GetAttribute("Distance_Min" + i) == "0" && team.GetAttribute("Distance_Max" + i) == "0");
            Assert.Equal(open - 1, run.Requests(21484)[0][6]);
            Assert.Matches("color 0.6,0.6,0.6,1 \"[^\"]*~[^\"]*\"", run.ScreenAt(359));
        }

        // Job 16: the board's skins button opens the skins match, which asks its course and the clover box; the
        // course's answer shows the course's map, holes (its tournament's) and weather; its list shows the GP and star
        // matches of a player outside the betting countries (their fees and rewards), the box's open button is not shown
        // with no box under way (its press fails, nothing asked), and the second box's button
        // chooses box 2: the box fills from 0 of the clovers the data gives box 2; box 1's button then sends nothing (one
        // box at a time). The GP match's enter is refused against the 600 GP held (the in-app page with the GP lacking);
        // the star match row's enter asks that match's room info, whose answer makes the room of the skins course's
        // tournament, which the answers' player joins (its players of its JoinMember); the master's start plays the
        // room's round to the result, whose card shows the strokes of the script's shots, and back to the lobby with
        // the stars left after the match's fee.
        [Fact]
        public void Job16_SkinsMatch()
        {
            HostRun run = HostRun.Play("Modes/scripts/job16.txt", 3500, "--level 10 --grade 3 --gp 600 --cash 50 --drink 5" + Answers(), print: "frames:349,379,490,2750,3499",
                fails: "frame 300 press: the program shows 0 mBoxOpenBtn");
            run.AssertAnswered(21478, 22492, 21474, 22488, 21476, 22490);
            Assert.Empty(run.Requests(21260));
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(run.Output, "press Button 17 \\(mBoxImg\\)").Count);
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
            Assert.Contains("\"" + Caption("GAMBLE") + "\"", run.ScreenAt(2750));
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
            Assert.Contains("press Button 14 (mBoxOpenBtn)", run.Output);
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
    }
}
