// The round's jobs run from the lobby through the host: the play shop (job 5) and the career round of jobs 6, 7, 8 and
// 21 replay their scripts, the practice (job 9) the README's host/scripts/practice.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests.Round
{
    public class PracticeRunTests
    {
        // Job 9: host/scripts/practice.txt, the README's practice shot: the mode board's practice button opens the
        // practice's choice, its toggle and OK start the new practice on the practice course, where the golfer aims
        // from the tee in its shot mode (SHOT_MODE, which the old practice lacks); the shot button's three presses
        // strike the tee shot, and the golfer aims again from where the ball came to rest on the fairway. Without the
        // toggle (Round/scripts/job09old.txt) OK opens the old practice: the course's holes from the first, on its tee;
        // the first hole played out, its stars (by the strokes against par: the shots listed and the holing putt) are
        // sent in the course's and tee's save. At the device's next start (Round/scripts/job09next.txt, the same
        // stand-in) the stars kept are asked and loaded: the hole played worse sends no save, and the next hole's
        // counter shows it.
        [Fact]
        public void PracticeFromTheLobbyPlaysATeeShot()
        {
            HostRun run = HostRun.Play("../../host/scripts/practice.txt", 1400, print: "frames:759,1400");
            Assert.Contains("\"TEE\"", run.ScreenAt(759));
            Assert.Contains("\"SHOT_MODE\"", run.ScreenAt(759));
            Assert.Contains("\"FAIRWAY 100%\"", run.Screen);
            HostRun old = HostRun.Play("Round/scripts/job09old.txt", 2980, print: "frames:510,2970,3390", then: "Round/scripts/job09next.txt", thenFrames: 3400);
            Match hole = Regex.Match(old.ScreenAt(510), "\"1/(\\d+) Hole\"\n.*\"1\"\n.*\"HOLE\"\n.*\"PAR (\\d+)\"\n");
            Assert.True(hole.Success, old.ScreenAt(510));
            Assert.Contains("\"TEE\"", old.ScreenAt(510));
            Assert.DoesNotContain("SHOT_MODE", old.ScreenAt(510));
            int holes = int.Parse(hole.Groups[1].Value), par = int.Parse(hole.Groups[2].Value);
            Func<string, int> strokesOf = screen => Regex.Matches(screen, "text at 10,(\\d+) size \\S+ \"[A-Z0-9]{2}  [\\d.]+\"").Select(m => m.Groups[1].Value).Distinct().Count() + 1;
            int strokes = strokesOf(old.ScreenAt(2970));
            int over = strokes - par;
            Assert.Contains("\"" + (over == 0 ? "E" : over.ToString("+0;-0")) + "\"", old.ScreenAt(2970));
            int stars = (strokes == 1 || over <= -1) ? 3 : over == 0 ? 2 : over == 1 ? 1 : 0;
            byte[] save = old.Requests(21278).Single();
            Assert.Equal(holes, save[8]);
            Assert.Equal(stars, BitConverter.ToInt32(save, 9));
            // the next start: the progress asked (the login's key changed with the save), the hole played in more strokes
            // (fewer stars) than the kept record, and no second save
            old.AssertAnswered(21277, 22293);
            string next = old.Output.Substring(old.Output.IndexOf("[test] the next start", StringComparison.Ordinal));
            int again = next.IndexOf("[host] screen: frame 2970 ", StringComparison.Ordinal);
            Assert.True(strokesOf(next.Substring(again, next.IndexOf("[host] screen:", again + 1, StringComparison.Ordinal) - again)) > strokes, next);
            Assert.Contains("\"2/" + holes + " Hole\"", old.ScreenAt(3390));
        }
    }

    public class PlayShopRunTests
    {
        // Job 5: Round/scripts/job05.txt, the play shop with the character of Round/items05.txt. The career start panel's
        // club list shows the owned clubs and, in its third row, the goods 102 (club 1002) at its price; that row's tap
        // buys it with stars, and the answer's club (the stand-in's next slot, 2) is worn, so the refreshed list starts
        // with it; the third row then, the plain 1001 (slot 0), is worn again. The world rank's entry asks the trial
        // check of its tournament (the one GAMEDATA/ItemExperienceScript gives trial gear) at the select step, and
        // Round/scripts/job05-answers.txt grants the trial; the play shop's list's second row wears the owned club 1003
        // (slot 1); after the ball slot scrolls the list, two taps at one place buy the pin goods 402 with stars twice
        // (the first answer leaves the list where it was); the start starts the trial's round. There the trial's gear
        // is played: the tee's aim reaches as far as it does without a trial with the trial's club and bag worn (the
        // character's own bag is another), and the item list offers the round item the character owns none of.
        [Fact]
        public void ThePlayShopWearsAndBuysTheChosenRows()
        {
            string dir = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round");
            string character = "--level 10 --gp 10000 --cash 70 --drink 5 --items \"";
            HostRun run = HostRun.Play("Round/scripts/job05.txt", 1380, character + System.IO.Path.Combine(dir, "items05.txt") + "\" --answers \""
                + System.IO.Path.Combine(dir, "scripts", "job05-answers.txt") + "\"", print: "frames:360,450,480,1330,1370");
            Match goods = Regex.Match(run.ScreenAt(360), @"image at (\d+,\d+) size 100x100 item_1002\n");
            Assert.True(goods.Success, run.ScreenAt(360));
            Assert.Contains("text at " + goods.Groups[1].Value + " size 100x100 \"50\"", run.ScreenAt(360));
            Assert.Equal(new byte[] { 1, 1, 0x66, 0, 0, 0 }, run.Requests(21109)[0][..6]);
            Assert.Contains("image at 380,220 size 100x100 item_1002\n", run.ScreenAt(450));
            Assert.Contains("image at 380,220 size 100x100 item_1001\n", run.ScreenAt(480));
            Assert.Equal(new byte[] { 2, 0, 1 }, run.Requests(21113).Select(body => body[0]).ToArray());
            List<byte[]> buys = run.Requests(21123);
            Assert.Equal(2, buys.Count);
            foreach (byte[] buy in buys)
                Assert.Equal(new byte[] { 1, 0x92, 1, 0, 0 }, buy[..5]);
            System.Xml.XmlElement trial = (System.Xml.XmlElement)TestData.ShippedScript("ItemExperienceScript").SelectSingleNode("//ItemExperience_Info");
            int tournament = int.Parse(trial.GetAttribute("Tournament_Index"));
            byte[] check = run.Requests(21348).Single();
            Assert.Equal(tournament, BitConverter.ToInt32(check, 0));
            Assert.Equal((int)ItemExperienceProgress.EXPERIENCE_SELECT_BTN, BitConverter.ToInt32(check, 4));
            Assert.Equal(tournament, BitConverter.ToInt32(run.Requests(21261)[0], 0));
            // the trial's club is the one worn in the shop, its bag not the character's: worn instead, without a trial
            string items = File.ReadAllText(System.IO.Path.Combine(dir, "items05.txt"));
            string club = "club " + trial.GetAttribute("Club_Item_ID") + " rank=4 abt=" + string.Join(",", new[] { "P", "C", "I", "S" }.Select(a => trial.GetAttribute("Club_" + a)));
            string bag = "bag " + trial.GetAttribute("Bag_Item_ID") + " rank=3 abt=" + string.Join(",", new[] { "P", "C", "I", "S" }.Select(a => trial.GetAttribute("Bag_" + a))) + " ";
            Assert.Contains(club, items);
            Assert.Contains(bag, items);
            string worn = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "items-" + System.IO.Path.GetRandomFileName());
            File.WriteAllText(worn, items.Replace("bag 2001 equip=0 ", "bag 2001 ").Replace(bag, bag.Replace(" rank=3 ", " equip=0 rank=3 ")));
            HostRun own = HostRun.Play("Round/scripts/job05.txt", 1340, character + worn + "\"", print: "frames:1330");
            string aim = CareerRound.Chars(run.ScreenAt(1330), 182);
            Assert.Matches(@"^\d+\.\dy$", aim);
            Assert.Equal(CareerRound.Chars(own.ScreenAt(1330), 182), aim);
            Assert.DoesNotContain("use 4004", items);
            Assert.Contains("quad at 148,387 size 64x64 item_4004\n", run.ScreenAt(1370));
        }

        // Job 5 with too few stars (Round/scripts/job05stars.txt, 15 stars): the goods 102's tap opens the star shop's
        // page with the stars lacking (its price less those held), and the page's close leaves the start panel with
        // its club list; nothing is bought.
        [Fact]
        public void TheStarShopClosesBackToTheStartPanel()
        {
            HostRun run = HostRun.Play("Round/scripts/job05stars.txt", 450, "--level 10 --gp 10000 --cash 15 --drink 5 --items \""
                + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items05.txt") + "\"", print: "frames:390,450");
            Match goods = Regex.Match(run.ScreenAt(390), @"image at (\d+,\d+) size 100x100 item_1002\n.*\n.*text at \1 size 100x100 ""(\d+)""");
            Assert.True(goods.Success, run.ScreenAt(390));
            Assert.Matches("text at \\d+,\\d+ size \\S+ color \\S+ \"" + (int.Parse(goods.Groups[2].Value) - 15) + "\"", run.ScreenAt(390));
            Assert.Contains("ios_btn_popup_close_03", run.ScreenAt(390));
            Assert.DoesNotContain("ios_btn_popup_close_03", run.Screen);
            Assert.Contains("image at 380,220 size 100x100 item_1001\n", run.Screen);
            Assert.Empty(run.Requests(21109));
        }
    }

    /// <summary>
    /// The career round of Round/scripts/job08.txt, played once through the host for the run tests of jobs 6, 7, 8
    /// and 21: the stand-in's character has hearts and the items of Round/items.txt, and the round's exp passes its
    /// level; the screen is printed every 30 frames.
    /// </summary>
    public sealed class CareerRound
    {
        public const int RoundExp = 450;

        public readonly HostRun Run = HostRun.Play("Round/scripts/job08.txt", 3640, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp " + RoundExp + " --items \""
            + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt") + "\"", print: "every:30");

        // The screens printed in the round's course scene, and the first one holding the text.
        public string[] CourseScreens()
        {
            return Array.FindAll(Run.Output.Split("[host] screen:"), screen => Regex.IsMatch(screen, @"^ frame \d+ scene C000 "));
        }

        public string FirstScreenWith(string text)
        {
            string screen = Array.Find(Run.Output.Split("[host] screen:"), s => s.Contains(text));
            Assert.True(screen != null, "no screen shows " + text + ":\n" + Run.Output);
            return screen;
        }

        // The characters a screen draws one by one at the height Y, joined (the big digits of a shot's distance: 112).
        public static string Chars(string screen, int y)
        {
            return string.Concat(Regex.Matches(screen, "text at -?\\d+," + y + " size \\S+ (?:color \\S+ )?\"(.)\"\n").Select(m => m.Groups[1].Value));
        }

        // The distance to the pin that an aim shows: the big digits at the top (y -4), without the elevation's
        // smaller ones that the hole's opening can draw on that line for a frame.
        public static string PinDistance(string screen)
        {
            return Regex.Match(Chars(screen, -4), "^\\d+\\.\\dy").Value;
        }

        // The tee shot's carry in yards: the big digits of the first screen that gives the ball's distance left (metres).
        public static double Carry(HostRun run)
        {
            string screen = Array.Find(run.Output.Split("[host] screen:"), s => Regex.IsMatch(s, "\"\\d+\\.\\dm\"\n"));
            Assert.True(screen != null, run.Output);
            return double.Parse(Chars(screen, 112).TrimEnd('y'), System.Globalization.CultureInfo.InvariantCulture);
        }

        // The x of the pin's marker on the course (the quad at the screen's top).
        public int PinMarkerX(int frame)
        {
            Match m = Regex.Match(Run.ScreenAt(frame), @"quad at (-?\d+),4 size 64x64 ios_img_ingame_target_2");
            Assert.True(m.Success, "no pin marker at frame " + frame);
            return int.Parse(m.Groups[1].Value);
        }
    }

    public class CareerRoundRunTests : IClassFixture<CareerRound>
    {
        readonly CareerRound m_Round;

        public CareerRoundRunTests(CareerRound round)
        {
            m_Round = round;
        }

        // Job 6: on the tee the skill button lists the skill the character has learned, usable (full colour), and its
        // touch sets it (the button shows it) for the shot, which it changes; the item button lists the round item the
        // character owns (and its count), whose press uses it: the list opened again counts one less and a tap on its
        // button closes it, and the round's result reports the item spent from its slot; a drag turns the aim (the pin's
        // marker moves) and a drag back turns it back; the swing's presses (the swing tells the server it is alive) strike
        // the tee shot: its carry shows in flight, and the ball is played again from where it came to rest (its lie no
        // longer the tee).
        [Fact]
        public void TheTeeShotIsAimedAndStruck()
        {
            // the skill list and the chosen skill: the character's draw shot (Round/items.txt), which changes the shot: the
            // same script by a character without it (the list offers it greyed, the touch sets nothing) leaves the ball at
            // another distance from the pin
            Assert.Contains("size 38x38 ios_skillI_big_Drawshot_normal\n", m_Round.Run.ScreenAt(630));
            string plain = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "items-" + System.IO.Path.GetRandomFileName());
            File.WriteAllLines(plain, File.ReadAllLines(System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt")).Where(line => !line.StartsWith("skill ")));
            HostRun other = HostRun.Play("Round/scripts/job08.txt", 1390, "--level 4 --grade 3 --gp 10000 --drink 5 --items \"" + plain + "\"", print: "every:30");
            Func<HostRun, string> rest = run => Regex.Match(Array.Find(run.Output.Split("[host] screen:"), screen => Regex.IsMatch(screen, "\"\\d+\\.\\dm\"\n")) ?? "", "\"(\\d+\\.\\dm)\"").Groups[1].Value;
            Assert.DoesNotContain("size 38x38 ios_skillI_big_Drawshot_normal\n", other.ScreenAt(630));
            Assert.NotEqual("", rest(other));
            Assert.NotEqual(rest(other), rest(m_Round.Run));
            // the item button's list (ItemScript's Round_UseItem_Set of slot 1): its round item, with the count the
            // character has of it (Round/items.txt, whose use items take the slots 0, 1...); its press uses it
            string id = ((System.Xml.XmlElement)TestData.ShippedScript("ItemScript").SelectSingleNode("//Round_UseItem_Set[@SLOT='1']/Item")).GetAttribute("ITEMID");
            string[] uses = File.ReadAllLines(System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt")).Where(line => line.StartsWith("use ")).ToArray();
            int slot = Array.FindIndex(uses, line => line.StartsWith("use " + id + " "));
            int count = int.Parse(Regex.Match(uses[slot], "count=(\\d+)").Groups[1].Value);
            string list = m_Round.Run.ScreenAt(630);
            Assert.Contains("size 64x64 item_" + id + "\n", list);
            Assert.Contains("\"x" + count + "\"", list);
            Assert.Contains("press UI_InGameUseItemImgBtn 1", m_Round.Run.Output);
            Assert.DoesNotContain("item_" + id, m_Round.Run.ScreenAt(660));
            Assert.Contains("\"x" + (count - 1) + "\"", m_Round.Run.ScreenAt(720));
            Assert.DoesNotContain("item_" + id, m_Round.Run.ScreenAt(750));
            // the result's spent items (its last 12 entries: item, inventory slot, count): that item of its slot, once
            byte[] result = m_Round.Run.Requests(21262)[0];
            Assert.Equal(int.Parse(id), BitConverter.ToUInt16(result, result.Length - 60));
            Assert.Equal(slot, result[^58]);
            Assert.Equal(1, BitConverter.ToUInt16(result, result.Length - 57));
            int aim = m_Round.PinMarkerX(630);
            Assert.NotEqual(aim, m_Round.PinMarkerX(690));
            Assert.Equal(aim, m_Round.PinMarkerX(810));
            Assert.Contains("\"TEE\"", m_Round.Run.ScreenAt(810));
            Assert.Contains(m_Round.CourseScreens(), screen => screen.Contains("ios_ingame_text_back"));
            Assert.Matches("\"(GREEN|FAIRWAY|SEMIROUGH) 100%\"", m_Round.Run.Output);
            m_Round.Run.AssertAnswered(21173, 22180);
        }

        // Job 6 with a round item of one use a round (item 4004 given MAX_USE 1, and a top grade USE_MAXGRADE 14, in a copy
        // of ItemScript.xml): on the tee its first press uses it, and its second, in the list opened again, is refused:
        // the list stays open with the count one less.
        [Fact]
        public void ARoundItemIsUsedNoMoreThanItsUses()
        {
            string data = TestData.CopyOfGameData();
            System.Xml.XmlDocument items = TestData.ShippedScript("ItemScript");
            System.Xml.XmlElement item = (System.Xml.XmlElement)items.SelectSingleNode("//Item[@ITEMID='4004']");
            item.SetAttribute("MAX_USE", "1");
            item.SetAttribute("USE_MAXGRADE", "14");
            items.Save(System.IO.Path.Combine(data, "GAMEDATA", "ItemScript.xml"));
            string uses = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt");
            int count = int.Parse(Regex.Match(File.ReadAllText(uses), "use 4004 count=(\\d+)").Groups[1].Value);
            HostRun run = HostRun.Play("Round/scripts/job06uses.txt", 760, "--level 4 --grade 3 --gp 10000 --drink 5 --items \"" + uses + "\"", print: "frames:720,759", data: data);
            Assert.Contains("\"x" + (count - 1) + "\"", run.ScreenAt(720));
            Assert.Contains("size 64x64 item_4004\n", run.ScreenAt(759));
            Assert.Contains("\"x" + (count - 1) + "\"", run.ScreenAt(759));
        }

        // Jobs 5 and 6 with another club: the character's stats reach the round. The same script with the legend club
        // 1003 (power 40) worn in place of the plain 1001 (power 10) of Round/items.txt: the start panel's distance and
        // the same tee shot's carry are both longer.
        [Fact]
        public void TheWornClubsStatsReachTheShot()
        {
            string items = File.ReadAllText(System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt"));
            Assert.Contains("club 1001 equip=0 rank=0 abt=10,5,5,0 ", items);
            string legend = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "items-" + System.IO.Path.GetRandomFileName());
            File.WriteAllText(legend, items.Replace("club 1001 equip=0 rank=0 abt=10,5,5,0 ", "club 1003 equip=0 rank=4 abt=40,15,20,0 "));
            HostRun other = HostRun.Play("Round/scripts/job08.txt", 1450, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp 400 --items \"" + legend + "\"", print: "every:30");
            Func<HostRun, double> panel = run => double.Parse(Regex.Match(run.ScreenAt(360), "\"(\\d+\\.\\d)y\"").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            Assert.True(panel(other) > panel(m_Round.Run), panel(other) + " " + panel(m_Round.Run));
            Assert.True(CareerRound.Carry(other) > CareerRound.Carry(m_Round.Run), CareerRound.Carry(other) + " " + CareerRound.Carry(m_Round.Run));
        }

        // Job 7: the ball at rest on the green is putted (the lie shows the green, and the putting gauge has no
        // impact bands): the putt rolls the distance the green showed to the pin, so the hole ends, and its leaderboard
        // gives the player the strokes played (the aims taken) and their score against the hole's par.
        [Fact]
        public void TheBallIsPuttedOnTheGreen()
        {
            string[] screens = m_Round.Run.Output.Split("[host] screen:");
            int green = Array.FindIndex(screens, s => s.Contains("\"GREEN 100%\""));
            Assert.True(green > 0, m_Round.Run.Output);
            string putt = screens[green];
            Assert.DoesNotContain("ios_img_ingame_bargauge_goodshot", putt);
            Assert.Contains("ios_img_ingame_bargauge_01", putt);
            // the distance to the pin (the big digits at the top) is the putt's last reading
            string left = CareerRound.PinDistance(putt);
            int board = Array.FindIndex(screens, s => s.Contains("\"Smith\""));
            Assert.Equal(left, screens[green..board].Select(s => CareerRound.Chars(s, 112)).Last(d => d != ""));
            int par = int.Parse(Regex.Match(m_Round.FirstScreenWith("\"TEE\""), "\"\\d+/\\d+ Hole\"\n.*\"\\d+\"\n.*\"HOLE\"\n.*\"PAR (\\d+)\"\n").Groups[1].Value);
            // the strokes: the aims the golfer took (each a lie and a distance to the pin) before the leaderboard
            int strokes = screens[..board].Where(s => s.Contains(" scene C000 "))
                .Select(s => new { lie = Regex.Match(s, "text at \\d+,194 size \\S+ \"([A-Z][A-Z ]*\\d*%?)\"\n"), s })
                .Where(a => a.lie.Success).Select(a => a.lie.Groups[1].Value + CareerRound.PinDistance(a.s)).Distinct().Count();
            int score = strokes - par;
            Assert.Matches("text at \\d+,(\\d+) size \\S+ (?:color \\S+ )?\"Player\"\n.*,\\1 size \\S+ (?:color \\S+ )?\"" + strokes + "\"\n.*,\\1 size \\S+ (?:color \\S+ )?\""
                + (score == 0 ? "E" : score.ToString("+0;-0")) + "\"\n", screens[board]);
        }

        // Job 8: the leaderboard's touch sends the round's result; its answer opens the result board with the scores
        // and the player's place, the reward pages follow (the round's exp passes level 4's need of LevelScript: the
        // level-up, then the level-up shop, whose buy the billing stand-in leaves unpaid, no receipt reaching the game
        // server; the rest of the exp fills level 5's gauge), and the last of them, showing level 5 and that rest,
        // sends the bonus and the round's finish and goes back to the lobby. The title's loading picture is gone from
        // every screen of the round.
        [Fact]
        public void TheRoundEndsOnTheResultAndTheLobby()
        {
            HostRun run = m_Round.Run;
            run.AssertAnswered(21262, 22278, 21264, 22280, 21263, 22279);
            Func<int, int> need = level => int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("LevelScript").SelectSingleNode("//Level_Info[@Level='" + level + "']")).GetAttribute("NeedExp"));
            Assert.Matches("size \\d+x30 \"[^\"]*5\"\n\\[host\\]     text at \\d+,207 size \\d+x20 \"EXP " + (CareerRound.RoundExp - need(4)) + " / " + need(5) + "\"", m_Round.FirstScreenWith("\"EXP "));
            int result = run.Output.IndexOf("entered SceneGameResult", StringComparison.Ordinal);
            Assert.True(result > 0 && run.Output.IndexOf("entered SceneMainMenu", result, StringComparison.Ordinal) > result, run.Output);
            Assert.Contains("ios_img_result_score_bg", m_Round.FirstScreenWith("ios_img_result_rank_"));
            Assert.Contains("ios_img_main_ranking_bg", run.Screen);
            Assert.DoesNotContain(m_Round.CourseScreens(), screen => screen.Contains("ui_main_intro960x640"));
            Assert.Contains("ios_img_levelnomber_5", m_Round.Run.ScreenAt(3180));
            string shop = m_Round.Run.ScreenAt(3240);
            Assert.Contains("item_4001", shop);
            Assert.Contains("\"2.49 (50)\"", shop);
            Assert.Contains("setStateValue : not paid", run.Output);
            Assert.Equal(0, run.Answered(21307, 22323));
        }

        // Job 8, the three holes of the career's first stage (Round/scripts/job08holes.txt), open with the second's
        // quest completed: each hole's leaderboard shows that hole's strokes; the result board's card holds the
        // course's holes 1-3 with their pars (4, 3, 5: 12) and the strokes the script played on each (3, 2, 4: 9), whose
        // scores the round's result sends; the round's finish answers the character after the round's exp (--round-exp
        // 250 on level 4, which needs 400 of LevelScript), which its last page shows, with no level-up.
        [Fact]
        public void TheThreeHolesEndOnTheCardAndTheFinish()
        {
            HostRun run = HostRun.Play("Round/scripts/job08holes.txt", 6850, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp 250 --quests 4 --items \""
                + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt") + "\"", print: "every:30");
            run.AssertAnswered(21262, 22278, 21263, 22279);
            Assert.Matches("\"Player\"\n.*\"2\"\n.*\"-2\"\n", run.ScreenAt(3690));
            string board = Array.Find(run.Output.Split("[host] screen:"), screen => screen.Contains("ios_img_result_rank_"));
            Func<int, string[]> row = y => Array.ConvertAll(Regex.Matches(board, "text at \\d+," + y + " size \\S+ color \\S+ \"(\\d+)\"").ToArray(), m => m.Groups[1].Value);
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" }, row(252));
            Assert.Equal(new[] { "4", "3", "5", "12" }, row(290));
            Assert.Equal(new[] { "3", "2", "4", "9" }, row(338));
            // the round's result sends each hole's score against its par, from the round's first hole (after the key,
            // the tournament, round and rank, 18 shot counts, the balls left, 4 records and 3 distances)
            byte[] sent = Assert.Single(run.Requests(21262));
            Assert.Equal(Enumerable.Range(0, 3).Select(i => int.Parse(row(338)[i]) - int.Parse(row(290)[i])).Append(0), Enumerable.Range(0, 4).Select(i => BitConverter.ToInt32(sent, 172 + 4 * i)));
            int need = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("LevelScript").SelectSingleNode("//Level_Info[@Level='4']")).GetAttribute("NeedExp"));
            string last = Array.Find(run.Output.Split("[host] screen:"), screen => screen.Contains("\"EXP "));
            Assert.True(last != null, run.Output);
            Assert.Matches("size \\d+x30 \"Lv\\.4\"\n\\[host\\]     text at \\d+,207 size 130x20 \"EXP 250 / " + need + "\"", last);
            Assert.DoesNotContain("ios_img_levelnomber_", last);
            Assert.Contains("entered SceneMainMenu", run.Output.Substring(run.Output.IndexOf("entered SceneGameResult", StringComparison.Ordinal)));
        }

        // Job 21: the tournament's computer opponent plays the hole with the player; the leaderboard ranks it with
        // its script's score (GAMEDATA/AIPlayerScript's holeScore, from the course's hole 1) on the course's hole the
        // round plays (its banner's number and par).
        [Fact]
        public void TheComputerOpponentPlaysTheHole()
        {
            Match hole = Regex.Match(m_Round.FirstScreenWith("\"TEE\""), "\"\\d+/\\d+ Hole\"\n.*\"(\\d+)\"\n.*\"HOLE\"\n.*\"PAR (\\d+)\"\n");
            Assert.True(hole.Success);
            System.Xml.XmlDocument ai = new System.Xml.XmlDocument();
            ai.Load(System.IO.Path.Combine(TestData.RepoRoot(), "001_NetMessage", "Resources", "GAMEDATA", "AIPlayerScript.xml"));
            string[] scores = ((System.Xml.XmlElement)ai.SelectSingleNode("//player[@name='Smith']")).GetAttribute("holeScore").Split(',');
            int score = int.Parse(scores[int.Parse(hole.Groups[1].Value) - 1]);
            string board = m_Round.FirstScreenWith("\"Smith\"");
            string y = Regex.Match(board, "text at \\d+,(\\d+) size \\S+ \"Smith\"").Groups[1].Value;
            Assert.Matches("text at \\d+," + y + " size \\S+ \"" + (int.Parse(hole.Groups[2].Value) + score) + "\"", board);
            Assert.Matches("text at \\d+," + y + " size \\S+ \"" + (score == 0 ? "E" : score.ToString("+0;-0")) + "\"", board);
        }
    }
}
