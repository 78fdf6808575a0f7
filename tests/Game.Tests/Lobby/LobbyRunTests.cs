// The lobby's jobs as a user reaches them: the host starts the program against the game-server stand-in and
// replays a script of Lobby/scripts from the start through the lobby (its own answers file, where one is
// beside it, gives the stand-in the lists it answers with); each test reads the requests the stand-in
// answered and the screens the host printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests.Lobby
{
    public class LobbyRunTests
    {
        static HostRun Play(string job, int frames, string print, string prefs = null, string serverArgs = "", string data = null)
        {
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", job + "-answers.txt");
            return HostRun.Play("Lobby/scripts/" + job + ".txt", frames, serverArgs + (File.Exists(answers) ? " --answers \"" + answers + "\"" : ""), print: "frames:" + print, prefs: prefs, data: data);
        }

        // The screen the host printed at FRAME.
        static string ScreenAt(HostRun run, int frame)
        {
            Match m = Regex.Match(run.Output, @"\[host\] screen: frame " + frame + @" [^\n]*\n((?:\[host\]     [^\n]*\n)*)");
            Assert.True(m.Success, "no screen printed at frame " + frame + ":\n" + run.Output);
            return m.Groups[1].Value;
        }

        static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        // Job 2: the lobby's notice shows the notice script's two pages; swiped past its last page it stays on
        // the second; the notice icon opens it again on the first. The banner strip shows the banners of the
        // banner script. The server's hole-in-one alarm shows the player, the level and the text with the
        // course and score filled in; its celebrate button sends the celebration of that alarm (its kind and
        // key) and takes it away, and its hearts reach the lobby's count; the enchant alarm the mission button's
        // answer brings shows its player, level and the enchant's level; neither shows its raw format text. The
        // middle banner touched opens the locker on the tab its target's area names (job02-banners.xml): the Golden
        // Club's on the clubs, and after the BACK button and a page dot, the Golf Ball's on the use items. After BACK, the
        // enchant alarm's button and its follow-up's open the locker on the clubs, the tab the follow-up sets. After BACK,
        // the sponsor button's answer, a compose alarm: its button's follow-up box shows the compose row's guide text.
        [Fact]
        public void TheNoticePagesAndTheServerAlarmShow()
        {
            string data = TestData.CopyOfGameData();
            File.Copy(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job02-banners.xml"), Path.Combine(data, "GAMEDATA", "MainBannerScript.xml"), true);
            HostRun run = Play("job02", 745, "180,210,265,339,399,430,499,530,640,740", data: data);
            run.AssertAnswered(21551, 23197, 21518, 23197);
            Assert.Equal(new byte[] { 25, 7, 0, 0, 0 }, Assert.Single(run.Requests(21309)));
            string paged = ScreenAt(run, 180), swipedAgain = ScreenAt(run, 210), reopened = ScreenAt(run, 339);
            Assert.Contains("Welcome to the lobby. New events start every week.", paged);
            Assert.Contains("The club sale ends on Sunday.", paged);
            string secondPage = "ios_img_help_pagemark\n[host]     quad at 462,388 size 64x64 ios_img_help_pagemark";
            Assert.Contains("color 1,1,1,0.35 " + secondPage, paged);
            Assert.Contains("color 1,1,1,0.35 " + secondPage, swipedAgain);
            Assert.Contains("quad at 435,388 size 64x64 ios_img_help_pagemark\n[host]     quad at 462,388 size 64x64 color 1,1,1,0.35", reopened);
            foreach (string shown in new[] { "\"made a hole in one on Lakeside! Score 1\"", "\"Rival\"", "\"Lv.12\"",
                                             "\"Play a round every day for hearts.\"", "\"Green Valley Golf sponsors new players.\"" })
                Assert.Contains(shown, paged);
            // the celebration's hearts (its answer's count) reach the lobby's heart count
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job02-answers.txt");
            byte[] celebrated = Convert.FromHexString(Array.Find(File.ReadAllLines(answers), line => line.StartsWith("21309 ")).Split(' ')[2]);
            Assert.Contains("text at 104,597 size 15x30 \"0\"", ScreenAt(run, 210));
            Assert.Contains("text at 104,597 size 15x30 \"" + BitConverter.ToInt32(celebrated, 4) + "\"", reopened);
            string enchant = ScreenAt(run, 265);
            foreach (string shown in new[] { " to +10!\"", "\"Kim\"", "\"Lv.40\"" })
                Assert.Contains(shown, enchant);
            Assert.DoesNotContain("\"Rival\"", enchant);
            Assert.DoesNotContain("{0}", enchant);
            foreach ((int frame, string banner, string tab, string other) in new[] { (399, "Golden Club", "club", "use"), (499, "Golf Ball", "use", "club") })
            {
                Assert.Contains("text at 430,270 size 100x100 \"" + banner + "\"", ScreenAt(run, frame));
                Assert.Contains(" ios_icon_" + tab + "_click\n", ScreenAt(run, frame + 31));
                Assert.Contains(" ios_icon_" + other + "\n", ScreenAt(run, frame + 31));
            }
            Assert.Contains(" ios_icon_club_click\n", ScreenAt(run, 640));
            Assert.Contains(" ios_icon_use\n", ScreenAt(run, 640));
            string guide = ((System.Xml.XmlElement)TestData.ShippedScript("SuccessReportScript").SelectSingleNode("//SuccessInfo[@Success_Category='Success_Category_Fitting_Compose']")).GetAttribute("Guide_Text_KEY");
            Assert.Contains("\"Lv.19\"\n[host]     text at 430,270 size 100x100 \"" + ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + guide + "']")).GetAttribute("ENG") + "\"", ScreenAt(run, 740));
        }

        // Job 3: the lobby's buttons and the menu board's icons; each top menu button's screen, left by one back key:
        // my info (the stand-in's level 7), the shop, the locker, the achievements, the skills, the friend ranking (a
        // guest's hub join box over it takes the first key) and the game mode board after its tutorial; the lobby's
        // hearts (the stand-in's 3); the back key in the lobby asks to quit, and again closes the box; one back key on
        // the missions closes them alone, and the next asks to quit; one back key closes the mailbox (its exit asks the
        // mail count). The guild button asks a guest to join the hub, the box's buttons labelled OK and Cancel; Cancel
        // closes it.
        [Fact]
        public void TheLobbyLeadsToItsScreensAndItsBackKeyAsksToQuit()
        {
            HostRun run = Play("job03", 1040, "210,240,270,300,330,360,390,420,450,480,510,540,570,600,630,690,720,750,780,819,845,880,910,940,989,995,1039", serverArgs: "--level 7 --drink 3");
            string board = ScreenAt(run, 210);
            foreach (string shown in new[] { " ios_icon_menu_click", " main_bottom_mission_off", " sponsor_icon", " main_support_system_bt_off", " ios_btn_dailybonus_normal",
                                             " ios_icon_setting_normal", " ios_icon_notice_normal", " ios_icon_fame_normal", " ios_icon_help_normal" })
                Assert.Contains(shown, board);
            Assert.Contains("\"My info\"", ScreenAt(run, 240));
            string Text(string key) => ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
            string lv = Text("strkey_Lv");
            Assert.Matches("text at 140,109 size [0-9]+x55 \"" + Regex.Escape(lv) + "\\.7\"", ScreenAt(run, 240));
            Assert.Contains("text at 104,597 size 15x30 \"3\"", ScreenAt(run, 270));
            // each screen shown, then the lobby after one back key
            foreach ((int frame, string shown) in new[] { (240, "\"My info\""), (300, "\"Basic Club\""), (360, "\"Top stat"), (420, "\"Hole in one\""), (480, " ios_itemskill_img_bg"), (570, "size 1320x553 "), (690, "quad at 0,0 size 960x640 ui_main_back_a") })
            {
                Assert.Contains(shown, ScreenAt(run, frame));
                string back = ScreenAt(run, frame == 570 ? 600 : frame + 30);
                Assert.DoesNotContain(shown, back);
                Assert.Contains(" ios_icon_menu_normal", back);
                Assert.DoesNotContain(" ios_img_popup_moregame", back);
            }
            Assert.Contains("size 1320x553 ", ScreenAt(run, 540));
            Assert.Contains(" ios_img_popup_moregame", ScreenAt(run, 750));
            Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, 780));
            Assert.DoesNotContain("img_white_128", ScreenAt(run, 780));
            Assert.Contains("\"Play 3 rounds\"", ScreenAt(run, 819));
            Assert.DoesNotContain("\"Play 3 rounds\"", ScreenAt(run, 845));
            Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, 845));
            Assert.Contains(" ios_img_popup_moregame", ScreenAt(run, 880));
            Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, 910));
            run.AssertAnswered(21195, 22206);
            Assert.Contains("\"1/1\"", ScreenAt(run, 940));
            Assert.DoesNotContain("\"1/1\"", ScreenAt(run, 989));
            Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, 989));
            Assert.Equal(1, run.Answered(21584, 22598));
            string[] guild = Array.ConvertAll(new[] { "SOURCECODE_1628", "SOURCECODE_72", "SOURCECODE_129" }, key => "\"" + Text(key) + "\"");
            Assert.Contains(string.Join("\n[host]     text at 430,270 size 100x100 ", guild), ScreenAt(run, 995));
            Assert.DoesNotContain(guild[0], ScreenAt(run, 1039));
            Assert.DoesNotContain("the program quit", run.Output);
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 36: after the career's one-hole round (its par 3 played in the strokes the round's result reports), my
        // records on the record tab and the course records on the course tab show that round, left by the bar's back
        // icon; the hall of fame asks for its members once (its fame tab touched again asks nothing) and lists the
        // answer's two, the first picked (its details asked for), then the second member's row picked: its details
        // (the answer's guild and fame counts) show; its record tab asks for the week's first record kind and shows
        // its title, detail and holders (the hall of records the test answers for the week the client asks); the
        // week's reward over it names the stars and the icon the ranks pay; one back key closes it, the next the hall of fame.
        [Fact]
        public void MyRecordsAndTheHallOfFameShow()
        {
            DateTime now = DateTime.Now;
            int week = now.Year * 100 + CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            MemoryStream records = new MemoryStream();
            BinaryWriter w = new BinaryWriter(records);
            w.Write(new byte[] { 1, 0, 0 });
            w.Write(week);
            w.Write((int)global::NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX_CHIP_IN);
            w.Write(3f);
            // the holders: a hub id, login id (23 chars), level, grade, icon, then the record's kind, value and rank
            foreach ((long uid, string name, float value, int rank) in new[] { (801L, "Chipper", 7f, 1), (802L, "Sandy", 5f, 2), (0L, "", 0f, 0) })
            {
                w.Write(uid);
                w.Write(System.Text.Encoding.Unicode.GetBytes(name.PadRight(23, '\0')));
                w.Write(new byte[] { 40, 5 });
                w.Write(1);
                w.Write(1);
                w.Write(value);
                w.Write(rank);
            }
            string answers = Path.Combine(Path.GetTempPath(), "lobby-36-" + Path.GetRandomFileName() + ".txt");
            File.WriteAllText(answers, File.ReadAllText(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job36-answers.txt"))
                + "21574 22588 " + Convert.ToHexString(records.ToArray()) + " HALL_OF_RECORD_INFO\n");
            HostRun run = HostRun.Play("Lobby/scripts/job36.txt", 3930, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp 400 --items \"" + Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt")
                + "\" --answers \"" + answers + "\"", print: "frames:3670,3700,3730,3805,3850,3875,3895,3929");
            // the round's score against par of its one hole (the result's first hole score), a birdie at -1
            byte[] result = Assert.Single(run.Requests(21262));
            int score = BitConverter.ToInt32(result, 172);
            string mine = ScreenAt(run, 3670), course = ScreenAt(run, 3700);
            Assert.Contains("\"Birdies\"\n[host]     text at 701,331 size 9x18 color 1,0.7,0,1 \"" + (score == -1 ? 1 : 0) + "\"", mine);
            foreach (string record in new[] { "Longest drive", "Longest putt" })
                Assert.DoesNotMatch("\"" + record + "\"\n.*\"0\"", mine);
            // the best score is the round's, the scoring average that score over nine holes (RecordDataManager: x 9 / holes)
            Assert.Contains("\"Best score\"\n[host]     text at 692,106 size 18x18 color 1,0.7,0,1 \"" + score + "\"", course);
            Assert.Contains("\"Scoring average\"\n[host]     text at 692,162 size 18x18 color 1,0.7,0,1 \"" + score * 9 + "\"", course);
            Assert.Contains("\"Putting average\"\n[host]     text at 701,387 size 9x18 color 1,0.7,0,1 \"" + (3 + score - 1) + "\"", course);
            Assert.Contains(" ios_icon_menu_normal", ScreenAt(run, 3730));
            string fame = ScreenAt(run, 3850);
            Assert.Contains(" ui_main_back_halloffame", fame);
            foreach (string shown in new[] { "\"Ace\"", "\"60\"", "\"03/01/2024\"", "\"Birdie\"", "\"55\"", "\"04/01/2024\"" })
                Assert.Contains(shown, fame);
            Assert.Equal(1, run.Answered(21556, 22570));
            Assert.Equal(new long[] { 501, 502 }, run.Requests(21557).ConvertAll(body => BitConverter.ToInt64(body, 0)));
            Assert.Contains("text at 430,270 size 100x100 \"Ace\"", ScreenAt(run, 3805));
            Assert.Contains("text at 430,270 size 100x100 \"Birdie\"", fame);
            // the detail of job36-answers.txt: guild Fairway, fame counts 5, 2, 7 and 3 under their titles
            foreach (string shown in new[] { "\"Fairway\"", "\"World ranking wins\"", "\"Event match wins\"", "\"5 times\"\n[host]     text at 430,270 size 100x100 \"2 times\"\n[host]     text at 430,270 size 100x100 \"7 times\"\n[host]     text at 430,270 size 100x100 \"3 times\"" })
                Assert.Contains(shown, fame);
            byte[] asked = run.Requests(21574)[0];
            Assert.Equal(week, BitConverter.ToInt32(asked, 0));
            Assert.Equal((int)global::NetMessage.eHALL_OF_RECORD.HALL_OF_RECORD_MAX_CHIP_IN, BitConverter.ToInt32(asked, 4));
            foreach (int frame in new[] { 3875, 3895 })
            {
                Assert.Contains("\"Longest chip-in\"", ScreenAt(run, frame));
                Assert.Contains("\"The longest chip-in of the week\"", ScreenAt(run, frame));
                Assert.Contains("\"1. Chipper ", ScreenAt(run, frame));
                Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, frame));
            }
            // last week's reward (job36-answers.txt: the longest chip-in at rank 2, the longest putt at rank 1) named by
            // their slots of HallOfFameScript.xml: the putt's stars, the chip-in's icon by its title (IconScript.xml)
            System.Xml.Linq.XElement Row(string script, string row, string key, string value) => System.Xml.Linq.XDocument.Load(Path.Combine(TestData.GameData(), "GAMEDATA", script + ".xml"))
                .Descendants(row).First(e => (string)e.Attribute(key) == value);
            System.Xml.Linq.XElement putt = Row("HallOfFameScript", "Reward_Info", "RecordType", "HALL_OF_RECORD_MAX_PUTTING"), chipIn = Row("HallOfFameScript", "Reward_Info", "RecordType", "HALL_OF_RECORD_MAX_CHIP_IN");
            Assert.Equal(new[] { "CASH", "ICON" }, new[] { (string)putt.Attribute("Reward_Type1"), (string)chipIn.Attribute("Reward_Type2") });
            string icon = (string)Row("IconScript", "Icon_Info", "Index", (string)chipIn.Attribute("Reward_Value2")).Attribute("Icon_Title_KEY");
            Assert.Contains("\"Longest putt 1 " + ((int)putt.Attribute("Reward_Value1")).ToString("n0") + " " + Row("LocalizedTextDefault", "LocalizedText", "KEY", "REWARD_TYPE_CASH").Attribute("ENG").Value + "\"", ScreenAt(run, 3875));
            Assert.Contains("\"Longest chip-in 2 " + Row("LocalizedTextDefault", "LocalizedText", "KEY", icon).Attribute("ENG").Value + "\"", ScreenAt(run, 3875));
            Assert.DoesNotContain("\"Longest chip-in 2 ", ScreenAt(run, 3895));
            Assert.DoesNotContain("\"Ace\"", ScreenAt(run, 3929));
            Assert.DoesNotContain(" ios_img_popup_moregame", ScreenAt(run, 3929));
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 37: a club bought in the shop finishes the first club's achievement, the shop's BACK button bringing the
        // lobby back; the achievements open from the top menu on those in progress, a row each of the achievement
        // script (three in view), the finished one first; the taken tab's method with its toggle off keeps the tab;
        // the claim of one not done asks nothing, the finished one's claim asks for it (achievement 4 of the
        // achievement script, the first club's) and the answer moves it to the taken tab, the rows in progress moving
        // up with their own rewards (the chip-in's none); the screen's back brings the lobby back.
        [Fact]
        public void AFinishedAchievementIsClaimedAndTaken()
        {
            HostRun run = Play("job37", 540, "369,389,449,499,539", serverArgs: "--gp 1100");
            run.AssertAnswered(21109, 22116);
            foreach (string frame in new[] { "369", "389" })
            {
                string shown = ScreenAt(run, int.Parse(frame));
                Assert.Contains("text at 380,220 size 100x100 \"First club\"", shown);
                foreach (string row in new[] { "\"x500\"", "\"Hole in one\"", "\"x1000\"", "\"Hole out\"", "\"x5\"" })
                    Assert.Contains(row, shown);
                Assert.Equal(1, Count(shown, "\"100%\""));
                Assert.Equal(4, Count(shown, "\"0%\""));
            }
            Assert.Equal(4, BitConverter.ToInt32(Assert.Single(run.Requests(21274)), 0));
            string progress = ScreenAt(run, 449), taken = ScreenAt(run, 499);
            Assert.DoesNotContain("\"First club\"", progress);
            Assert.Contains("text at 380,220 size 100x100 \"Hole in one\"", progress);
            Assert.Contains("text at 580,220 size 100x100 \"Chip in\"", progress);
            // the rows moved up a place: each count is its own achievement's, the chip-in's (no reward) none
            Assert.Contains("text at 380,220 size 100x100 \"x1000\"", progress);
            Assert.Contains("text at 480,220 size 100x100 \"x5\"", progress);
            Assert.DoesNotMatch("text at 580,220 size 100x100 \"x[0-9]+\"", progress);
            Assert.Contains("\"First club\"", taken);
            Assert.DoesNotContain("\"Hole in one\"", taken);
            Assert.DoesNotContain("\"Hole in one\"", ScreenAt(run, 539));
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 38: the mission button asks for the missions once (touched under the notice it asks nothing) and
        // the answer opens them, a row each of the mission script with the answer's progress (mission 1 at 2 of
        // 3; mission 2 finished, first). Only the finished row shows its reward button (an unfinished row has
        // none, so nothing is asked for it), which asks for that mission's reward with the answer's date; the
        // answer marks it taken and the taken row moves after the unfinished one; the screen's close. Opened again,
        // the missions are asked for again and a second claim of the same reward is refused by the server.
        [Fact]
        public void TheMissionsShowTheirProgressAndTheFinishedOnesRewardIsAsked()
        {
            HostRun run = Play("job38", 380, "230,270,309,370");
            Assert.Equal(2, run.Answered(21518, 22532));
            string shown = ScreenAt(run, 230);
            foreach (string row in new[] { "text at 380,220 size 100x100 \"Enchant a club 1 time\"", "text at 380,220 size 100x100 \"x200\"",
                                           "text at 480,220 size 100x100 \"Play 3 rounds\"", "text at 480,220 size 100x100 \"x100\"", "text at 480,220 size 100x100 \"2/3\"" })
                Assert.Contains(row, shown);
            List<byte[]> claims = run.Requests(21525);
            Assert.Equal(2, claims.Count);
            byte[] reward = claims[0];
            Assert.Equal(Convert.ToHexString(reward), Convert.ToHexString(claims[1]));
            Assert.Contains("\"NetMsg Error : 1 (sGAME_ANS_MISSION_REWARD)\"", ScreenAt(run, 370));
            Assert.DoesNotContain("NetMsg Error", ScreenAt(run, 270));
            Assert.Equal(1, reward[0]);
            Assert.Equal(2, BitConverter.ToInt16(reward, 1));
            Assert.Equal(20261214, BitConverter.ToInt32(reward, 3));
            string taken = ScreenAt(run, 270);
            Assert.Contains("text at 380,220 size 100x100 \"Play 3 rounds\"", taken);
            Assert.Contains("text at 480,220 size 100x100 \"Enchant a club 1 time\"", taken);
            Assert.DoesNotContain("\"Play 3 rounds\"", ScreenAt(run, 309));
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 39: a level-12 player of grade 5 who played 100 minutes today on this device (its saved play minutes).
        // The monthly bonus button asks for the attendance bonus and the answer opens the monthly login bonus with
        // the days and play-time rewards of the play bonus script, the minutes played shown; touched again, the one
        // open is refreshed (one of each row). The 30-minute reward's button asks for its index and the answer shows
        // its reward; the claim counted, the 90-minute reward's button is the one shown and asks for the next index.
        // The answer's newcomer group puts the newcomer icon in the lobby, which opens that group's days and their
        // end (the answer's start and the group's 72 hours). The grade reward button opens the weekly grade reward:
        // its reward is asked for once and shows grade 5's reward, then refused for the week. The career's board
        // shows the level package button, which opens the packages' free and paid rewards of the level package
        // script; the paid one not bought asks nothing, the free list's first row asks for its reward (key 10, list
        // index 0), the answer moves the list on to Lv.5, whose row asks for index 1, and with both taken the list
        // goes back to its top; a second claim of Lv.5's taken reward asks nothing (the two claims stay the only ones).
        // The second package's tab shows its free reward (open at level 12). Back in the lobby (the board's back key),
        // the top bar shows the stars and GP of the two rewards taken.
        [Fact]
        public void TheAttendancePlayTimeNewcomerGradeAndLevelRewardsAreTaken()
        {
            string prefs = Path.Combine(Path.GetTempPath(), "lobby-39-" + Path.GetRandomFileName() + ".txt");
            // the stand-in's clock on the answers' day (the newcomer group's start, 2026-12-14 09:00, an hour before)
            DateTime start = new DateTime(2026, 12, 14, 9, 0, 0);
            File.WriteAllText(prefs, "i\tPLAY_TIMEPlayer\t100\ni\tLAST_PLAY_DATEPlayer\t" + start.Day + "\n");
            HostRun run = HostRun.Play("Lobby/scripts/job39.txt", 1000, "--level 12 --grade 5 --time " + start.AddHours(1).ToString("s") + " --answers \"" + Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job39-answers.txt") + "\"",
                print: "frames:240,275,320,420,525,560,760,830,870,920,954,999", prefs: prefs);
            Assert.True(run.Answered(21538, 22552) >= 3);
            string monthly = ScreenAt(run, 240);
            foreach (string row in new[] { "\"x100\"", "\"x200\"", "\"x5\"", "\"x50\"", "\"30m\"", "\"1h 30m\"" })
                Assert.Equal(1, Count(monthly, row));
            Assert.Contains("\"01:40\"", monthly);
            Assert.Contains(" ios_img_WelcomeLoginBonus_time_icon", monthly);
            Assert.Contains("press ReceiveButton 1 (ReceiveButton)", run.Output);
            Assert.Equal(new[] { 1, 2 }, run.Requests(21539).ConvertAll(body => BitConverter.ToInt32(body, 0)));
            Assert.Contains("\"x 50\"\n[host]     text at 430,270 size 100x100 \"Play-time reward\"", ScreenAt(run, 275));
            Assert.Contains("\"x 1\"\n[host]     text at 430,270 size 100x100 \"Play-time reward\"", ScreenAt(run, 320));
            string newcomer = ScreenAt(run, 420);
            foreach (string shown in new[] { "\"Welcome bonus\"", "\"Until " + start.AddHours(72).ToString("M/d/yyyy H:mm", CultureInfo.InvariantCulture) + "\"", "\"Day 1\"", "\"x300\"", "\"Day 2\"", "\"x3\"", "\"Day 3\"", "\"x20\"" })
                Assert.Contains(shown, newcomer);
            Assert.Equal(1, run.Answered(21565, 22579));
            Assert.Contains("\"x 1000\"", ScreenAt(run, 525));
            Assert.Contains("\"You took this week's grade reward.\"", ScreenAt(run, 560));
            string board = ScreenAt(run, 760);
            Assert.Contains(" ios_btn_levelpackage_normal", board);
            string free = "text at 380,220 size 100x100 \"Lv.2\"\n[host]     image at 398,238 size 64x64 GP\n[host]     text at 380,220 size 100x100 \"x1000\"";
            string paid = "text at 480,220 size 100x100 \"Lv.5\"\n[host]     image at 498,238 size 64x64 REWARD_STAR\n[host]     text at 480,220 size 100x100 \"x100\"";
            string next = "size 100x100 \"Lv.5\"\n[host]     image at {0},238 size 64x64 REWARD_STAR\n[host]     text at {1},220 size 100x100 \"x10\"";
            Assert.Contains(free, board);
            Assert.Contains(paid, board);
            Assert.Equal(new[] { "0A00000000000000", "0A00000001000000" }, run.Requests(21588).ConvertAll(Convert.ToHexString));
            string taken = ScreenAt(run, 830), both = ScreenAt(run, 870);
            Assert.DoesNotContain("\"x1000\"", taken);
            Assert.Contains("text at 380,220 " + string.Format(next, 398, 380), taken);
            Assert.Contains(paid, taken);
            Assert.Contains(free, both);
            Assert.Contains("text at 480,220 " + string.Format(next, 498, 480), both);
            Assert.DoesNotContain("text at 380,220 " + string.Format(next, 398, 380), both);
            List<System.Xml.Linq.XElement> free1 = System.Xml.Linq.XDocument.Load(Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources", "GAMEDATA", "LevelPackageScript.xml"))
                .Descendants("Item_Info").Where(e => (string)e.Attribute("GiveType") == "FREE").ToList();
            System.Xml.Linq.XElement second = free1.First(e => (int)e.Attribute("PackageIndex") == 2);
            free1.RemoveAll(e => (int)e.Attribute("PackageIndex") != 1);
            Assert.Contains("\"Lv." + (int)second.Attribute("Level") + "\"\n[host]     image at 398,238 size 64x64 GP\n[host]     text at 380,220 size 100x100 \"x" + (int)second.Attribute("RewardCount") + "\"", ScreenAt(run, 920));
            Assert.DoesNotContain("\"Lv.5\"", ScreenAt(run, 954));
            // the two rewards taken (package 1's free list) credited: the lobby's top bar shows their stars and GP
            int Credit(string type) => free1.Where(e => (string)e.Attribute("RewardType") == type).Sum(e => (int)e.Attribute("RewardCount"));
            Assert.Contains("size 100x100 \"" + Credit("CASH") + "\"\n[host]     text at 430,270 size 100x100 \"" + Credit("GP") + "\"", ScreenAt(run, 999));
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 40: the coupon badge opens the coupons and asks for the player's; each prize shows the entries
        // the answer gives it; prize 2's entry asks for one entry, and its result box shows prize 2's name and its entries;
        // an entry the held coupons do not reach sends nothing; prize 1's entry asks for one entry and the result box's
        // button for as many as the coupons left pay for, each answer's entries of prize 1 shown (the stand-in takes
        // the prize's Need_Coupon of CouponScript.xml an entry), its box replacing the first; one more, which the
        // coupons left do not pay for, sends nothing.
        [Fact]
        public void TheCouponsShowAndAnEntryIsSent()
        {
            HostRun run = Play("job40", 385, "250,295,325,355");
            run.AssertAnswered(21349, 22365);
            // job40-answers.txt: the coupons held, then those entered for each prize (by its Index)
            string answers = File.ReadAllText(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job40-answers.txt"));
            byte[] info = Convert.FromHexString(Regex.Match(answers, "^21349 22365 ([0-9a-f]+)", RegexOptions.Multiline).Groups[1].Value);
            int held = BitConverter.ToInt32(info, 3), entered = BitConverter.ToInt32(info, 3 + 4 * 2), entered2 = BitConverter.ToInt32(info, 3 + 4 * 3);
            List<System.Xml.Linq.XElement> prizes = System.Xml.Linq.XDocument.Load(Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources", "GAMEDATA", "CouponScript.xml"))
                .Descendants("Coupon_Item_Info").ToList();
            int need = (int)prizes[0].Attribute("Need_Coupon"), need2 = (int)prizes[1].Attribute("Need_Coupon");
            List<byte[]> entries = run.Requests(21350);
            // a prize's entries line (COUPON_TEXT_3 and the count), centred under its prize
            string Text(string key) => ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
            string Line(int count) => Text("COUPON_TEXT_3") + " " + count;
            string Entries(int centre, int count) => "text at " + (centre - 4 * Line(count).Length) + ",530 size " + 8 * Line(count).Length + "x16 \"" + Line(count) + "\"";
            // the result box's entries line
            string Box(string line) => "text at " + (480 - 9 * line.Length / 2) + ",306 size " + 9 * line.Length + "x18 color 1,0.7,0,1 \"" + line + "\"";
            Assert.Equal(new[] { 2, 1, 1, 1, 1, (held - need2 - need) / need }, entries.SelectMany(e => new[] { BitConverter.ToInt32(e, 0), BitConverter.ToInt32(e, 4) }));
            Assert.Contains("\"" + string.Format(Text("COUPON_POPUP_TEXT_1"), Text((string)prizes[1].Attribute("Name_Key"))) + "\"", ScreenAt(run, 250));
            Assert.Contains(Box(Line((entered2 + need2) / need2)), ScreenAt(run, 250));
            Assert.Contains(Entries(520, entered / need), ScreenAt(run, 295));
            Assert.Contains(Entries(700, (entered2 + need2) / need2), ScreenAt(run, 295));
            Assert.Contains(Entries(520, (entered + need) / need), ScreenAt(run, 325));
            int all = (entered + need + need * BitConverter.ToInt32(entries[2], 4)) / need;
            Assert.Contains(Entries(520, all), ScreenAt(run, 355));
            // the second entry's box replaced the first's: one box, with the count after both
            Assert.Equal(1, Count(ScreenAt(run, 355), " ios_img_popup_01\n"));
            Assert.Contains(Box(Line(all)), ScreenAt(run, 355));
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 41 (a Junior): the support button's boost popup asks for the player's boost and shows it (not taking
        // part; the Saturday world match at rank 3); its booster list tab asks for that match's boosters and lists the
        // answer's two; the second's boost, confirmed, asks for the patron boost of that booster in that match, and the
        // list asked again marks it boosted. The sponsor button asks for the sponsors and their list shows the two on
        // offer; a sponsor's row opens its details, its gauge the answer's confidence (500) over its grade's need
        // (1000); the back key closes them, the list staying. The second sponsor's contract button shows its contract
        // board with its missions of SponsorScript.xml, and the confirm box's yes asks for the contract of sponsor 2
        // with those missions, whose answer's success box names that sponsor; the back key then leaves the list for
        // the lobby, the sponsors not asked for again.
        [Fact]
        public void TheBoostAndTheSponsorsShow()
        {
            HostRun run = Play("job41", 620, "250,310,430,470,500,570,619", serverArgs: "--grade 2");
            run.AssertAnswered(21567, 22581);
            Assert.Contains("\"You do not take part in the world match boost.\\nSaturday world match rank 3\"", ScreenAt(run, 250));
            // job41-answers.txt's boosters (BOOST_RANK_INFO: 90 bytes a booster); the second's hub id is the one boosted
            string answers = File.ReadAllText(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job41-answers.txt"));
            byte[] boosters = Convert.FromHexString(Regex.Match(answers, "^21570 22584 ([0-9a-f]+)", RegexOptions.Multiline).Groups[1].Value);
            Assert.Contains("\"1. Lefty (3)\\n2. Putter (3)\\n\"", ScreenAt(run, 250));
            Assert.Equal(2, run.Answered(21570, 22584));
            byte[] patron = Assert.Single(run.Requests(21569));
            Assert.Equal(1, BitConverter.ToInt32(patron, 0));
            Assert.Equal(BitConverter.ToInt64(boosters, 3 + 90 + 8 + 46), BitConverter.ToInt64(patron, 4));
            Assert.Contains("\"1. Lefty (3)\\n2. Putter (3) *\\n\"", ScreenAt(run, 310));
            Assert.Equal(1, run.Answered(21438, 22453));
            string details = ScreenAt(run, 430), list = ScreenAt(run, 470), board = ScreenAt(run, 500), lobby = ScreenAt(run, 619);
            foreach (string shown in new[] { "\"Green Valley Golf\"", "\"Eagle Sports\"" })
                Assert.Contains(shown, list);
            Assert.DoesNotContain("\"Needs the Junior grade\"", list);
            Assert.Equal(2, Count(details, "\"Green Valley Golf\""));
            Assert.Contains("size 144x64 skillful_bar_mid\n[host]     text at 474,418 size 100x20 \"500 / 1000\"", details);
            Assert.DoesNotContain("\"500 / 1000\"", list);
            // sponsor 2's missions (SponsorScript.xml): their counts and rewards on its board, their indexes in the contract
            List<System.Xml.Linq.XElement> missions = System.Xml.Linq.XDocument.Load(Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources", "GAMEDATA", "SponsorScript.xml"))
                .Descendants("SponsorContract").Where(e => (string)e.Attribute("Sponsor_Index") == "2").ToList();
            Assert.Equal(2, missions.Count);
            Assert.Contains("\"Play " + (int)missions[0].Attribute("Contract_Count") + " rounds\"", board);
            Assert.Contains("\"Make " + (int)missions[1].Attribute("Contract_Count") + " birdies\"", board);
            foreach (System.Xml.Linq.XElement mission in missions)
                Assert.Contains("\"GP x" + (int)mission.Attribute("Reward_Count") + "\"", board);
            byte[] contract = Assert.Single(run.Requests(21439));
            // the sponsor, then its missions
            for (int i = 0; i < 3; i++)
                Assert.Equal(i == 0 ? 2 : (int)missions[i - 1].Attribute("Index"), BitConverter.ToInt32(contract, i * 4));
            Assert.Contains("\"You signed a contract with Eagle Sports.\"", ScreenAt(run, 570));
            Assert.DoesNotContain("sponsor_menu_bar", lobby);
            Assert.Contains(" ios_icon_menu_normal", lobby);
            Assert.DoesNotContain("Exception:", run.Output);
        }

        // Job 41: a sponsor whose credit condition the offered sponsors miss (one at grade 3 needed, a copy of the shipped
        // data): its contract button's box names that condition, the needed count and its grade (SponsorScript.xml).
        [Fact]
        public void TheSponsorCreditLackNamesItsGrade()
        {
            string data = TestData.CopyOfGameData();
            System.Xml.XmlDocument sponsors = TestData.ShippedScript("SponsorScript");
            System.Xml.XmlElement second = (System.Xml.XmlElement)sponsors.SelectSingleNode("//SponsorInfo[@Index='2']");
            second.SetAttribute("Sponsor_Condition_Credit_Count", "1");
            second.SetAttribute("Sponsor_Condition_Credit_Grade", "3");
            sponsors.Save(Path.Combine(data, "GAMEDATA", "SponsorScript.xml"));
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job41-answers.txt");
            HostRun run = HostRun.Play("Lobby/scripts/job41credit.txt", 250, "--grade 2 --answers \"" + answers + "\"", print: "frames:249", data: data);
            string Text(string key) => ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
            string grade = ((System.Xml.XmlElement)sponsors.SelectSingleNode("//SponsorGrade[@Index='3']")).GetAttribute("Grade");
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_1922"), string.Format(Text("Sponsor_Condition_Credit"), grade, 1)) + "\"", ScreenAt(run, 249));
        }

        // Job 42: a level-up's four stat points on the stat board; an impact point's minus button takes it back;
        // with power over impact and control, the minus buttons are refused, each box saying which; apply sends the
        // stats spent (power twice, impact once) and the answer's stats and points left show; a second stamina point,
        // more than the one left, is refused; apply again sends the stamina point too, and none is left.
        [Fact]
        public void StatPointsAreSpentAndSent()
        {
            HostRun run = Play("job42", 490, "230,245,265,295,325,375,425,489");
            run.AssertAnswered(21551, 23069);
            // the level-up notice's points (job42-answers.txt), less the stats each request sets (power, control, impact, stamina)
            string answers = File.ReadAllText(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job42-answers.txt"));
            int points = BitConverter.ToUInt16(Convert.FromHexString(Regex.Match(answers, "^21551 23069 ([0-9a-f]+)", RegexOptions.Multiline).Groups[1].Value), 1);
            List<byte[]> sets = run.Requests(21046);
            Assert.Equal(new[] { "0200000001000000", "0200000001000100" }, sets.ConvertAll(Convert.ToHexString));
            Assert.Contains("text at 746,282 size 19x40 color 1,0.7,0,1 \"" + points + "\"", ScreenAt(run, 230));
            Assert.Contains("text at 746,282 size 19x40 color 1,0.7,0,1 \"" + (points - 1) + "\"", ScreenAt(run, 245));
            Assert.Contains("text at 746,282 size 19x40 color 1,0.7,0,1 \"" + points + "\"", ScreenAt(run, 265));
            Assert.Contains("\"Power can't be higher than Impact.\"", ScreenAt(run, 325));
            Assert.Contains("\"Power can't be higher than Control.\"", ScreenAt(run, 375));
            string spent = ScreenAt(run, 295);
            Assert.Contains("text at 445,400 size 27x55 color 1,0,0,1 \"2\"", spent);
            Assert.Contains("text at 581,400 size 27x55 color 1,0.7,0,1 \"1\"", spent);
            foreach ((int frame, byte[] set) in new[] { (425, sets[0]), (489, sets[1]) })
            {
                int left = points;
                for (int i = 0; i < 4; i++)
                    left -= BitConverter.ToInt16(set, 2 * i);
                Assert.Contains("text at 746,282 size 19x40 color 1,0.7,0,1 \"" + left + "\"", ScreenAt(run, frame));
                Assert.Contains("text at 445,400 size 27x55 color 1,1,1,0.5 \"" + BitConverter.ToInt16(set, 0) + "\"", ScreenAt(run, frame));
                Assert.Contains("text at 853,400 size 27x55 color 1,1,1,0.5 \"" + BitConverter.ToInt16(set, 6) + "\"", ScreenAt(run, frame));
            }
        }

        // Job 44: in the options, opened by a tap on the lobby side panel's settings icon, the volume sliders set the
        // music's and the effects' volume (kept on the device); music off is in force at once (its on button lit) and a
        // second press changes nothing; the Korean button opens the language popup, whose Japanese toggle and confirm
        // button ask for Japanese (a tap on another language under it opens no second popup); the answer puts the
        // options in Japanese (its button lit, kept on the device, the labels the Japanese column of the test's own
        // rows, job44-rows.xml, read in place of the shipped ones) and closes the popup, so one back key closes the
        // options and the lobby's banner strip shows its texts in Japanese; the guest's account button makes the player
        // a hub member, and the options open again. The next start signs the member in with the options kept (Japanese,
        // its labels too and the banner strip's from the lobby's first frames, the music's volume as it read it, saved
        // again with the effects' slider); the member's logout asks first, its cancel keeps the member in and the
        // options open again; Korean is asked for, and the logout's OK logs out to the login, whose lobby, in Korean,
        // opens the options by a tap on its settings icon.
        [Fact]
        public void OptionsAreSetAndKeptForTheNextStartAndTheMemberLogsOut()
        {
            string prefs = Path.Combine(Path.GetTempPath(), "lobby-44-" + Path.GetRandomFileName() + ".txt"), data = TestData.CopyOfGameData();
            System.Xml.XmlDocument texts = TestData.ShippedScript("LocalizedTextDefault"), rows = new System.Xml.XmlDocument();
            rows.Load(Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Lobby", "scripts", "job44-rows.xml"));
            foreach (System.Xml.XmlElement row in rows.SelectNodes("//LocalizedText"))
            {
                System.Xml.XmlNode shipped = texts.SelectSingleNode("//LocalizedText[@KEY='" + row.GetAttribute("KEY") + "']");
                shipped.ParentNode.ReplaceChild(texts.ImportNode(row, true), shipped);
            }
            texts.Save(Path.Combine(data, "GAMEDATA", "LocalizedTextDefault.xml"));
            HostRun run = HostRun.Play("Lobby/scripts/job44.txt", 560, print: "frames:270,300,318,345,375,440,490,559", prefs: prefs, data: data);
            string kept = File.ReadAllText(prefs);
            Assert.Contains("Option_BGMVolume\t0.5", kept);
            Assert.Contains("Option_SEVolume\t0.5", kept);
            Assert.Contains("Option_Locale\t1", kept);
            Assert.Equal(new byte[] { (byte)global::NetMessage.eLANGUAGE_CODE.LOCALE_JPN }, Assert.Single(run.Requests(21252)));
            string off = "quad at 479,159 size 64x64 ios_btn_setting_toggle_off\n[host]     text at 500,182 size 22x22 color 0,0,0,0.5 \"On\"\n[host]     quad at 479,225 size 64x64 ios_btn_setting_toggle_on\n"
                + "[host]     text at 500,248 size 22x22 color 0,0,0,1 \"On\"\n[host]     quad at 345,159 size 64x64 ios_btn_setting_toggle_on";
            string japanese = "quad at 345,296 size 64x64 ios_btn_setting_toggle_off\n[host]     text at 344,319 size 66x22 color 0,0,0,1 \"한국어\"\n[host]     quad at 480,296 size 64x64 ios_btn_setting_toggle_on";
            Assert.Contains(off, ScreenAt(run, 270));
            Assert.Contains(off, ScreenAt(run, 300));
            Assert.DoesNotContain(japanese, ScreenAt(run, 300));
            string popup = "text at 430,270 size 100x100 \"日本語\"";
            Assert.Single(ScreenAt(run, 318).Split('\n'), line => line.EndsWith(popup));
            Assert.Contains(japanese, ScreenAt(run, 345));
            Assert.DoesNotContain(popup, ScreenAt(run, 345));
            // the texts after the change are the test rows' Japanese column (before it their English one): the
            // options' music label, the banner strip's
            string Text(string key, string language) => ((System.Xml.XmlElement)rows.SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute(language);
            string Japanese(string key) => Text(key, "JPN");
            Assert.Contains("\"" + Text("SOURCECODE_257", "ENG") + "\"", ScreenAt(run, 300));
            Assert.Contains("\"" + Japanese("SOURCECODE_257") + "\"", ScreenAt(run, 345));
            Assert.DoesNotContain("\"" + Text("SOURCECODE_257", "ENG") + "\"", ScreenAt(run, 345));
            Assert.DoesNotContain(" ios_img_setting_bg", ScreenAt(run, 375));
            Assert.Contains("size 100x100 \"" + Japanese("BANNER_LOBBY_1") + "\"", ScreenAt(run, 375));
            Assert.Contains(japanese, ScreenAt(run, 440));
            Assert.DoesNotContain(" ios_img_setting_bg", ScreenAt(run, 490));
            Assert.Contains(japanese, ScreenAt(run, 559));

            HostRun next = HostRun.Play("Lobby/scripts/job44b.txt", 520, print: "frames:80,259,280,300,335,519", prefs: prefs, data: data);
            Assert.Contains("size 100x100 \"" + Japanese("BANNER_LOBBY_1") + "\"", ScreenAt(next, 80));
            Assert.Contains("Option_BGMVolume\t0.5", File.ReadAllText(prefs));
            Assert.Contains(off, ScreenAt(next, 259));
            Assert.Contains(japanese, ScreenAt(next, 259));
            Assert.Contains("\"" + Japanese("SOURCECODE_257") + "\"", ScreenAt(next, 259));
            Assert.Contains(" ios_img_popup_01", ScreenAt(next, 280));
            Assert.DoesNotContain(" ios_img_setting_bg", ScreenAt(next, 300));
            Assert.Contains(japanese, ScreenAt(next, 335));
            int lobby = next.Output.IndexOf("entered SceneMainMenu"), ok = next.Output.IndexOf("frame 410: press UI_MessageBoxSmallBtn");
            Assert.DoesNotContain("entered SceneLogin", next.Output.Substring(lobby, ok - lobby));
            Assert.Contains("entered SceneLogin", next.Output.Substring(ok));
            Assert.Contains("entered SceneMainMenu", next.Output.Substring(ok));
            Assert.Equal(new byte[] { (byte)global::NetMessage.eLANGUAGE_CODE.LOCALE_KOR }, Assert.Single(next.Requests(21252)));
            Assert.Contains(" ios_img_setting_bg_KOR", ScreenAt(next, 519));
        }

        // Job 45: the game mode tutorial's two steps, each ended by a tap; the game mode again starts no
        // tutorial; the help's first page swiped the wrong way settles back; swiped to the next, the second page
        // settles in its place with its page mark lit; swiped past the last page, the second stays.
        [Fact]
        public void TheTutorialRunsOnceAndTheHelpPagesSwipe()
        {
            HostRun run = Play("job45", 540, "200,240,340,430,465,499,539");
            Assert.Contains("\"Pick the game you want to play here.\"", ScreenAt(run, 200));
            Assert.Contains("\"Each game takes hearts to enter.\"", ScreenAt(run, 240));
            Assert.DoesNotContain("\"Pick the game you want to play here.\"", ScreenAt(run, 340));
            string first = "quad at 448,288 size 64x64 help_playrule_01", second = "quad at 448,288 size 64x64 help_playrule_02";
            string secondLit = "quad at 469,646 size 8x8 color 1,1,1,0.35 img_white_128\n[host]     quad at 483,646 size 8x8 img_white_128";
            Assert.Contains(first, ScreenAt(run, 430));
            Assert.Contains(first, ScreenAt(run, 465));
            // the first page's text box shows its text row (HelpScript's Text_Key of page 1)
            string key = ((System.Xml.XmlElement)TestData.ShippedScript("HelpScript").SelectSingleNode("//Help_Text_Info[@Page_Index='1']")).GetAttribute("Text_Key");
            string help = ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
            Assert.Contains("quad at 498,527 size 64x64 ios_img_help_textbox\n[host]     text at 510,551 size 450x16 \"" + help + "\"", ScreenAt(run, 430));
            foreach (int frame in new[] { 499, 539 })
            {
                Assert.Contains(second, ScreenAt(run, frame));
                Assert.Contains(secondLit, ScreenAt(run, frame));
            }
        }
    }
}
