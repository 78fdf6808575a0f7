// The game modes run from the lobby, one test a job: the host plays the job's script (Modes/scripts) from the
// program's start against the game-server stand-in, through the lobby's mode board (or the lobby's button) to the
// mode's screen; the test reads the requests the stand-in answered and what the host printed.
// (The career, the rooms' modes and the competitions have areas of their own: Career, Rooms, Competitions.)
using System.Linq;
using Xunit;
using static Game.Tests.Modes.ModesRun;

namespace Game.Tests.Modes
{
    public class ModesRunTests
    {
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

        // Job 4's hearts: a beginner with none, whose stand-in's clock is an hour past the device's (a charge interval
        // gone since the hearts were counted), gets one heart in the lobby, below RewardData's drink limit of the grade:
        // the lobby shows it over that limit and asks for the hearts' info.
        [Fact]
        public void Job4_HeartsRefillBelowTheGradeLimit()
        {
            HostRun run = HostRun.Play("Modes/scripts/job04.txt", 170, "--grade 1 --drink 0 --time " + System.DateTime.Now.AddHours(1).ToString("s"), print: "frames:169");
            string limit = ((System.Xml.XmlElement)TestData.ShippedScript("RewardData").SelectSingleNode("//Grade_Limit[@USERGRADE='BEGINNER']")).GetAttribute("MAX_DRINK_LIMIT");
            Assert.Single(run.Requests(21271));
            Assert.Matches("ios_img_main_drink\n\\[host\\]     text at \\S+ size \\S+ \"1/" + limit + "\"", run.ScreenAt(169));
        }

        // Job 12: the board's tour button asks the tour's info; its answer opens the round board on the open round
        // (its rewards), whose tap opens the round's entry (its tournament) with the one fee button of its try (the
        // round not played: the first try's fee of TourScript, of the round's fee type in the trial of the info's grade);
        // it passes the fee, trial and play shop checks and starts the round of the tour's tournament: its course loads,
        // and the stand-in takes that fee and reports the round played. The test's tour (a copy of the shipped data)
        // closes round 1 a minute after its start, so round 2 is the one open, its fee type and first-play reward ones
        // of its own. At the next start the lobby shows the GP less that fee; the mode board offers round 2's first-play
        // reward, its type's text, not round 1's; the entry's one button is the second try's fee, which starts the
        // second try, played out: the lobby
        // shows the GP less that fee too. A trial result waiting (job12-answers.txt: 2nd, on the shipped tour, every round open: round
        // 1's fees) shows its rank and the grade state of its trial's bands first; the round board names the trial of
        // the info's grade; then the fee of a later try (round 1 played), 120 GP short, opens the GP shop for the 120
        // lacking and starts nothing; those closed, the back key leaves the round board for the lobby.
        [Fact]
        public void Job12_Tour()
        {
            const int gp = 1200;
            System.Xml.XmlDocument tour = TestData.ShippedScript("TourScript");
            string data = TestData.CopyOfGameData();
            ((System.Xml.XmlElement)tour.SelectSingleNode("//TourMode_Control_Info")).SetAttribute("nPT_Round1_CloseTime", "1");
            foreach (System.Xml.XmlElement row in tour.SelectNodes("//Trial_Info"))
            {
                row.SetAttribute("nFee_Type_Round2", "2");
                row.SetAttribute("nFirstPlay_Count_Round2", "40");
            }
            foreach (System.Xml.XmlElement row in tour.SelectNodes("//TourMode_Fee_Info").Cast<System.Xml.XmlElement>().ToArray())
            {
                System.Xml.XmlElement own = (System.Xml.XmlElement)row.ParentNode.AppendChild(row.Clone());
                own.SetAttribute("nRound_Index", "2");
                own.SetAttribute("nUseCurr_Count", own.GetAttribute("nTry_Min") == "1" ? "50" : "300");
            }
            tour.Save(System.IO.Path.Combine(data, "GAMEDATA", "TourScript.xml"));
            // the trial of a tour info's grade (NetMessage.eCHAR_GRADE's number), and the fee of round R's try T in it
            System.Func<byte, System.Xml.XmlElement> trialOf = g => (System.Xml.XmlElement)tour.SelectSingleNode("//Trial_Info[@stGrade='" + System.Array.Find(System.Enum.GetNames(typeof(global::NetMessage.eCHAR_GRADE)),
                name => name.StartsWith("CHAR_") && (int)System.Enum.Parse(typeof(global::NetMessage.eCHAR_GRADE), name) == g).Substring(5) + "']");
            System.Func<byte, int, int, int> fees = (g, r, t) => int.Parse(((System.Xml.XmlElement)tour.SelectSingleNode("//TourMode_Fee_Info[@nRound_Index=" + trialOf(g).GetAttribute("nFee_Type_Round" + r)
                + " and @nTry_Min<=" + t + " and @nTry_Max>=" + t + "]")).GetAttribute("nUseCurr_Count"));
            System.Func<byte, int, int> fee = (g, t) => fees(g, 2, t);
            // the fee buttons an entry screen shows (their amounts), and a fee's amount as its button shows it
            System.Func<string, string[]> buttons = screen => System.Text.RegularExpressions.Regex.Matches(screen, "ios_btn_popup_01_normal\n\\[host\\]     text at \\S+ size \\S+ color 0,0,0,1 \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
            System.Func<int, string> amount = f => f == 0 ? Text("SOURCECODE_663") : f.ToString();
            byte grade = Answer(21331, "../../../../stubs/GameServer/answers.txt")[11];
            HostRun run = HostRun.Play("Modes/scripts/job12.txt", 420, "--level 5 --grade 3 --gp " + gp + " --drink 0" + RoundItems, print: "frames:170,230,329,7799",
                then: "Modes/scripts/job12next.txt", thenFrames: 7800, data: data);
            run.AssertAnswered(21331, 22347, 21261, 22277, 21263, 22279);
            Assert.Contains("\"" + Text("TOUR_TOUR_1") + "\"", run.ScreenAt(329));
            // the answer's trial, no round played yet (no trial points): no rank and no grade state
            Assert.DoesNotContain("\"" + Text("SOURCECODE_1219") + "\"", run.ScreenAt(329));
            byte[] start = run.Requests(21261)[0];
            Assert.Equal(int.Parse(((System.Xml.XmlElement)tour.SelectSingleNode("//TournamentSet_Info")).GetAttribute("nPT_TournamentID2")), System.BitConverter.ToInt32(start, 0));
            Assert.Contains("entered SceneMainGame", run.Output);
            Assert.Contains("size 100x100 \"" + gp + "\"", run.ScreenAt(170));
            string next = run.Output.Substring(run.Output.IndexOf("[test] the next start", System.StringComparison.Ordinal));
            // each entry shows one fee button, its try's: the first's, then (the round played) the second's
            string entry = next.Substring(next.IndexOf("screen: frame 329", System.StringComparison.Ordinal));
            // the mode board's first-play offer: the played round's (round 2's) reward, its type's text, not round 1's
            string offer = next.Substring(0, next.IndexOf("screen: frame 329", System.StringComparison.Ordinal)).Substring(next.IndexOf("screen: frame 230", System.StringComparison.Ordinal));
            System.Func<int, string> reward = r => "\"" + Text("REWARD_TYPE_" + trialOf(grade).GetAttribute("stFirstPlay_Type_Round" + r)) + " x" + trialOf(grade).GetAttribute("nFirstPlay_Count_Round" + r) + "\"";
            Assert.Contains(reward(2), offer);
            Assert.DoesNotContain(reward(1), offer);
            Assert.Equal(new[] { amount(fee(grade, 1)) }, buttons(run.ScreenAt(329)));
            Assert.Equal(new[] { amount(fee(grade, 2)) }, buttons(entry.Substring(0, entry.IndexOf("[host] screen:", System.StringComparison.Ordinal))));
            Assert.Contains("size 100x100 \"" + (gp - fee(grade, 1)) + "\"", next.Substring(0, next.IndexOf("press GAME_MODE", System.StringComparison.Ordinal)));
            Assert.Equal(2, run.Requests(21261).Count);
            Assert.Contains("size 100x100 \"" + (gp - fee(grade, 1) - fee(grade, 2)) + "\"", run.Screen);

            byte tourGrade = Answer(21331, "job12-answers.txt")[11];
            HostRun trial = HostRun.Play("Modes/scripts/job12trial.txt", 550, "--level 10 --grade 3 --gp " + (fees(tourGrade, 1, 2) - 120) + " --drink 5" + Answers("job12-answers.txt"), print: "frames:299,429,469,549");
            // the trial's rank against the bands of the trial of the tour info's grade (up to nGradeUp_Rank go up, from
            // nGradeDown_Rank down)
            System.Xml.XmlElement trialInfo = trialOf(tourGrade);
            int trialRank = System.BitConverter.ToInt32(Answer(21333, "job12-answers.txt"), 3), down = int.Parse(trialInfo.GetAttribute("nGradeDown_Rank"));
            string state = Text(trialRank <= int.Parse(trialInfo.GetAttribute("nGradeUp_Rank")) ? "SOURCECODE_1219" : down > 0 && trialRank >= down ? "SOURCECODE_1220" : "SOURCECODE_1221");
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_207"), trialRank) + "\\n" + state + "\"", trial.ScreenAt(299));
            // the round board names the trial of the tour info's grade and labels its tour points
            Assert.Contains("\"" + Text(trialInfo.GetAttribute("stTrialName_KEY")) + "\"", trial.ScreenAt(429));
            Assert.Contains("\"" + Text("TourMode_Point") + "\"", trial.ScreenAt(429));
            Assert.Equal(0, trial.Answered(21261, 22277));
            Assert.Contains("ios_btn_inapp_gp_click", trial.ScreenAt(469));
            Assert.Contains("color 1,0.92,0.02,1 \"120\"", trial.ScreenAt(469));
            Assert.Contains("ios_img_main_ranking_bg", trial.ScreenAt(549));
        }

        // Job 13: the board's world rank button asks the world rank's info and rounds; the answer opens the world
        // rank map, whose competition's schedule detail its close closes, and whose top menu's BACK leads to the
        // lobby; again, the map with the open competition on its course's place, whose tap opens its schedule detail
        // with its rewards and the entry button at its ticket fee; the entry opens the play shop (its rows: the items
        // file's clubs and bags, then the competition's tournament's shop goods (PlayShopScript) not owned, at their
        // price), whose start starts the round of the week's course of the competition's course set
        // (WorldRankingScript). The competition's box shows its title and description (WorldRankingScript's keys
        // looked up), the tapped one its description after " : " and its remaining time in minutes with their unit.
        [Fact]
        public void Job13_WorldRank()
        {
            HostRun run = HostRun.Play("Modes/scripts/job13.txt", 670, Player + RoundItems, print: "frames:274,280,320,479,519,549,669");
            run.AssertAnswered(21355, 22371, 21356, 22372, 21261, 22277);
            Assert.Contains("ios_img_popup_complete", run.ScreenAt(274));
            Assert.DoesNotContain("ios_img_popup_complete", run.ScreenAt(280));
            Assert.Contains("ios_img_main_ranking_bg", run.ScreenAt(320));
            System.Xml.XmlDocument data = TestData.ShippedScript("WorldRankingScript");
            System.Xml.XmlElement rank = (System.Xml.XmlElement)data.SelectSingleNode("//WorldRanking_Info");
            Assert.Contains("\"" + Text(rank.GetAttribute("Title_KEY")) + "\"", run.ScreenAt(479));
            Assert.Contains("\"" + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(479));
            Assert.Contains("\" : " + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(519));
            Assert.Contains("ios_img_popup_ticket", run.Output);
            // the week (WorldRankManager: a course slot a week, from the second) of the season's start and reset span
            System.Xml.XmlElement control = (System.Xml.XmlElement)data.SelectSingleNode("//WorldRanking_Control_Info");
            int week = (int)((System.DateTime.Now - System.DateTime.Parse(control.GetAttribute("Start_Time"))).TotalMinutes / double.Parse(control.GetAttribute("Reset_Time"))) + 1;
            string tournament = ((System.Xml.XmlElement)data.SelectSingleNode("//Course_Info[@nCourseSet_ID='" + rank.GetAttribute("CourseSet_ID") + "']")).GetAttribute("nCourse_" + (week % 5 + 1));
            Assert.Equal(int.Parse(tournament), System.BitConverter.ToInt32(Assert.Single(run.Requests(21261)), 0));
            // the detail's remaining time, all of it in minutes with their unit: to the competition's end (its Entry_E_Time
            // minutes after the week's start), as the run ended or up to two minutes before
            System.DateTime end = System.DateTime.Parse(control.GetAttribute("Start_Time")).AddMinutes((week - 1) * double.Parse(control.GetAttribute("Reset_Time")) + double.Parse(rank.GetAttribute("Entry_E_Time")));
            string left = System.Text.RegularExpressions.Regex.Match(run.ScreenAt(519), "\" (\\d+)" + System.Text.RegularExpressions.Regex.Escape(Text("strkey_BigM")) + "\"").Groups[1].Value;
            Assert.InRange(long.Parse(left) - (long)(end - System.DateTime.Now).TotalMinutes, 0, 2);
            Assert.Contains("entered SceneMainGame", run.Output);

            // the play shop's rows: the items file's clubs, the shop's clubs not owned at their price, then the bags so
            string[] items = System.IO.File.ReadAllLines(System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt"));
            System.Xml.XmlElement shop = (System.Xml.XmlElement)TestData.ShippedScript("PlayShopScript").SelectSingleNode("//Career_Set/PlayShop_Info[@Tournament_Index='" + tournament + "']");
            string rows = "";
            foreach (string kind in new[] { "club", "bag" })
            {
                string[] owned = items.Where(line => line.StartsWith(kind + " ")).Select(line => line.Split(' ')[1]).ToArray();
                rows += string.Concat(owned.Select(id => id + " ")) + string.Concat(shop.GetAttribute(kind == "club" ? "Club_Shop_ID" : "ClubBag_Shop_ID").Split(',')
                    .Select(id => (System.Xml.XmlElement)TestData.ShippedScript("ShopScript").SelectSingleNode("//Goods[@SHOPID='" + id + "']"))
                    .Where(row => !owned.Contains(row.GetAttribute("ITEMID"))).Select(row => row.GetAttribute("ITEMID") + ":" + row.GetAttribute("PRICE") + " "));
            }
            string shown = string.Concat(System.Text.RegularExpressions.Regex.Matches(run.ScreenAt(549), "quad at 96,\\d+ size \\S+ item_(\\d+)\n(\\[host\\]     text at \\S+ size \\S+ color 1,0.92,0.02,1 \"(\\d+)\")?")
                .Select(m => m.Groups[1].Value + (m.Groups[3].Success ? ":" + m.Groups[3].Value : "") + " "));
            Assert.Equal(rows, shown);
        }

        // Job 13: the competition's box takes a tap on all it draws: shrunk back to its simple size after its detail,
        // a tap on its lower part opens the detail again.
        [Fact]
        public void Job13_WorldRank_box_tapped_low()
        {
            HostRun run = HostRun.Play("Modes/scripts/job13box.txt", 330, Player, print: "frames:305,325");
            Assert.Contains("quad at 25,259 size 64x32 ios_img_questtalk_bg2", run.ScreenAt(305));
            // the detail of the competition tapped: its description after " : " (WorldRankingScript's key looked up)
            System.Xml.XmlElement rank = (System.Xml.XmlElement)TestData.ShippedScript("WorldRankingScript").SelectSingleNode("//WorldRanking_Info");
            Assert.Contains("\" : " + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(325));
        }

        // Job 13: the competition's box is first drawn at its simple size, the size it shrinks back to, and a first tap
        // on its lower part opens the detail.
        [Fact]
        public void Job13_WorldRank_box_first_tapped_low()
        {
            HostRun run = HostRun.Play("Modes/scripts/job13first.txt", 310, Player, print: "frames:280,305");
            Assert.Contains("quad at 25,259 size 64x32 ios_img_questtalk_bg2", run.ScreenAt(280));
            System.Xml.XmlElement rank = (System.Xml.XmlElement)TestData.ShippedScript("WorldRankingScript").SelectSingleNode("//WorldRanking_Info");
            Assert.Contains("\" : " + Text(rank.GetAttribute("Desc_KEY")) + "\"", run.ScreenAt(305));
        }
    }
}
