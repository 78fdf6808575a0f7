// The round's jobs run from the lobby through the host: the play shop (job 5) and the career round of jobs 6, 7, 8 and
// 21 replay their scripts, the practice (job 9) the README's host/scripts/practice.txt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests.Round
{
    public class PracticeRunTests
    {
        // Job 9: host/scripts/practice.txt, the README's practice shot: the lobby's practice event opens the
        // practice's choice, its toggle and OK start the new practice on the practice course, where the golfer aims
        // from the tee; the shot button's three presses strike the tee shot, and the golfer aims again from where
        // the ball came to rest on the fairway. Without the toggle (Round/scripts/job09old.txt) OK opens the old
        // practice: the course's 18 holes from the first, on its tee.
        [Fact]
        public void PracticeFromTheLobbyPlaysATeeShot()
        {
            HostRun run = HostRun.Play("../../host/scripts/practice.txt", 1400, print: "frames:759,1400");
            Assert.Contains("\"TEE\"", run.ScreenAt(759));
            Assert.Contains("\"FAIRWAY 100%\"", run.Screen);
            HostRun old = HostRun.Play("Round/scripts/job09old.txt", 600, print: "frames:480,600");
            Assert.Contains("\"1/18\"", old.ScreenAt(480));
            Assert.Contains("\"TEE\"", old.Screen);
        }
    }

    public class PlayShopRunTests
    {
        // Job 5: Round/scripts/job05.txt, the play shop with the character of Round/items05.txt. The career start panel's
        // club list shows the owned clubs and, in its third row, the goods 102 (club 1002) at its price; that row's tap
        // buys it with stars, and the answer's club (the stand-in's next slot, 2) is worn, so the refreshed list starts
        // with it; the third row then, the plain 1001 (slot 0), is worn again. The world rank's entry asks the trial
        // check of tournament 6001 (its trial gear in GAMEDATA/ItemExperienceScript) at the select step; its list's
        // second row wears the owned club 1003 (slot 1); after the ball slot scrolls the list, two taps at one place
        // buy the pin goods 402 with stars twice (the first answer leaves the list where it was); the start starts the
        // round of 6001.
        [Fact]
        public void ThePlayShopWearsAndBuysTheChosenRows()
        {
            HostRun run = HostRun.Play("Round/scripts/job05.txt", 1120, "--level 10 --gp 10000 --cash 60 --drink 5 --items \""
                + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items05.txt") + "\"", print: "frames:360,450,480");
            Match goods = Regex.Match(run.ScreenAt(360), @"image at (\d+,\d+) size 100x100 item_1002\n");
            Assert.True(goods.Success, run.ScreenAt(360));
            Assert.Contains("text at " + goods.Groups[1].Value + " size 100x100 \"50\"", run.ScreenAt(360));
            Assert.Equal(new byte[] { 1, 1, 0x66, 0, 0, 0 }, run.Requests(21109)[0][..6]);
            Assert.Contains("image at 380,220 size 100x100 item_1002\n", run.ScreenAt(450));
            Assert.Contains("image at 380,220 size 100x100 item_1001\n", run.ScreenAt(480));
            Assert.Equal(new byte[] { 2, 0, 1 }, run.Requests(21113).Select(body => body[0]).ToArray());
            Assert.Equal(new byte[] { 0x71, 0x17, 0, 0, 0, 0, 0, 0 }, run.Requests(21348)[0]);
            List<byte[]> buys = run.Requests(21123);
            Assert.Equal(2, buys.Count);
            foreach (byte[] buy in buys)
                Assert.Equal(new byte[] { 1, 0x92, 1, 0, 0 }, buy[..5]);
            Assert.Equal(6001, BitConverter.ToInt32(run.Requests(21261)[0], 0));
        }
    }

    /// <summary>
    /// The career round of Round/scripts/job08.txt, played once through the host for the run tests of jobs 6, 7, 8
    /// and 21: the stand-in's character has hearts and the items of Round/items.txt, and the round's exp fills its
    /// level; the screen is printed every 30 frames.
    /// </summary>
    public sealed class CareerRound
    {
        public readonly HostRun Run = HostRun.Play("Round/scripts/job08.txt", 3640, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp 400 --items \""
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
        // touch sets it (the button shows it); the item button lists the round item the character owns (and its
        // count), whose press uses it: the list opened again counts one less, and the round's result reports the item
        // spent from its slot; a drag turns the aim (the pin's marker moves) and a drag back turns it back; the
        // swing's presses (the swing tells the server it is alive) strike the tee shot: its carry shows in flight, and
        // the ball is played again from where it came to rest (its lie no longer the tee).
        [Fact]
        public void TheTeeShotIsAimedAndStruck()
        {
            // the skill list and the chosen skill: the character's draw shot (Round/items.txt)
            Assert.Contains("quad at 91,589 size 38x38 ios_skillI_big_Drawshot_normal\n", m_Round.Run.ScreenAt(600));
            Assert.Contains("quad at 29,560 size 38x38 ios_skillI_big_Drawshot_normal", m_Round.Run.ScreenAt(630));
            // the item button's list: the character's round item and its count (Round/items.txt); its press uses it
            string list = m_Round.Run.ScreenAt(630);
            Assert.Contains("size 64x64 item_4004\n", list);
            Assert.Contains("\"x2\"", list);
            Assert.Contains("press UI_InGameUseItemImgBtn 1", m_Round.Run.Output);
            Assert.DoesNotContain("item_4004", m_Round.Run.ScreenAt(660));
            Assert.Contains("\"x1\"", m_Round.Run.ScreenAt(720));
            // the result's spent items (its last 12 entries: item, inventory slot, count): 4004 of slot 1, once
            byte[] result = m_Round.Run.Requests(21262)[0];
            Assert.Equal(new byte[] { 0xA4, 0x0F, 1, 1, 0, 0, 0 }, result[^60..^53]);
            int aim = m_Round.PinMarkerX(630);
            Assert.NotEqual(aim, m_Round.PinMarkerX(690));
            Assert.Equal(aim, m_Round.PinMarkerX(810));
            Assert.Contains("\"TEE\"", m_Round.Run.ScreenAt(810));
            Assert.Contains(m_Round.CourseScreens(), screen => screen.Contains("ios_ingame_text_back"));
            Assert.Matches("\"(GREEN|FAIRWAY|SEMIROUGH) 100%\"", m_Round.Run.Output);
            m_Round.Run.AssertAnswered(21173, 22180);
        }

        // Job 7: the ball at rest on the green is putted (the lie shows the green, and the putting gauge has no
        // impact bands), and the hole ends: its leaderboard comes up.
        [Fact]
        public void TheBallIsPuttedOnTheGreen()
        {
            string putt = m_Round.FirstScreenWith("\"GREEN 100%\"");
            Assert.DoesNotContain("ios_img_ingame_bargauge_goodshot", putt);
            Assert.Contains("ios_img_ingame_bargauge_01", putt);
            m_Round.FirstScreenWith("\"Smith\"");
        }

        // Job 8: the leaderboard's touch sends the round's result; its answer opens the result board with the scores
        // and the player's place, the reward pages follow (the round's exp levels the player up: the level-up, then
        // the level-up shop, whose buy the billing stand-in leaves unpaid, no receipt reaching the game server), and
        // the last of them sends the round's finish and goes back to the lobby. The title's loading picture is gone
        // from every screen of the round.
        [Fact]
        public void TheRoundEndsOnTheResultAndTheLobby()
        {
            HostRun run = m_Round.Run;
            run.AssertAnswered(21262, 22278, 21263, 22279);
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

        // Job 8, the three holes of the career's first stage (Round/scripts/job08holes.txt): the result board's card
        // holds the course's holes 1-3 with their pars (4, 3, 5: 12) and the strokes the script played on each (4, 3,
        // 4: 11); the round's finish answers the character after the round's exp (--round-exp 250 on level 4, which
        // needs 400 of LevelScript), which its last page shows.
        [Fact]
        public void TheThreeHolesEndOnTheCardAndTheFinish()
        {
            HostRun run = HostRun.Play("Round/scripts/job08holes.txt", 7100, "--level 4 --grade 3 --gp 10000 --drink 5 --round-exp 250 --items \""
                + System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Round", "items.txt") + "\"", print: "every:30");
            run.AssertAnswered(21262, 22278, 21263, 22279);
            string board = Array.Find(run.Output.Split("[host] screen:"), screen => screen.Contains("ios_img_result_rank_"));
            Func<int, string[]> row = y => Array.ConvertAll(Regex.Matches(board, "text at \\d+," + y + " size \\S+ color \\S+ \"(\\d+)\"").ToArray(), m => m.Groups[1].Value);
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" }, row(252));
            Assert.Equal(new[] { "4", "3", "5", "12" }, row(290));
            Assert.Equal(new[] { "4", "3", "4", "11" }, row(338));
            int need = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("LevelScript").SelectSingleNode("//Level_Info[@Level='4']")).GetAttribute("NeedExp"));
            string last = Array.Find(run.Output.Split("[host] screen:"), screen => screen.Contains("\"EXP "));
            Assert.True(last != null, run.Output);
            Assert.Matches("size 15x30 \"4\"\n\\[host\\]     text at \\d+,207 size 130x20 \"EXP 250 / " + need + "\"", last);
            Assert.Contains("entered SceneMainMenu", run.Output.Substring(run.Output.IndexOf("entered SceneGameResult", StringComparison.Ordinal)));
        }

        // Job 21: the tournament's computer opponent plays the hole with the player; the leaderboard ranks it with
        // its script's score on the round's hole (one under par: 2 strokes on the par 3).
        [Fact]
        public void TheComputerOpponentPlaysTheHole()
        {
            string board = m_Round.FirstScreenWith("\"Smith\"");
            string y = Regex.Match(board, "text at \\d+,(\\d+) size \\S+ \"Smith\"").Groups[1].Value;
            Assert.Matches("text at \\d+," + y + " size \\S+ \"2\"", board);
            Assert.Matches("text at \\d+," + y + " size \\S+ \"-1\"", board);
        }
    }
}
