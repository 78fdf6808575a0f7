// The social jobs run from the lobby through the host (HostRun: the program against the game-server stand-in, with
// the lists of Social/scripts/answers.txt): each script taps, types and presses what the program made, its requests
// reach the stand-in and their answers change what the host printed.
using System;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class SocialRunTests
    {
        static HostRun Play(int job, int frames, string print)
        {
            string answers = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Social", "scripts", "answers.txt");
            return HostRun.Play("Social/scripts/job" + job + ".txt", frames, "--answers \"" + answers + "\"", print: print);
        }

        // The screen the host printed at a frame.
        static string ScreenAt(HostRun run, int frame)
        {
            int at = run.Output.IndexOf("[host] screen: frame " + frame + " ", StringComparison.Ordinal);
            Assert.True(at >= 0, "no screen at frame " + frame + ":\n" + run.Output);
            int next = run.Output.IndexOf("[host] screen:", at + 1, StringComparison.Ordinal);
            return next < 0 ? run.Output.Substring(at) : run.Output.Substring(at, next - at);
        }

        // Job 34: a member's guild menu shows the recommended guilds; Hawks's info window opens from its row and its
        // join makes the player wait for Hawks, which the board then shows; the wait taken back leaves the guild; the
        // create box's OK with no name sends nothing, and the guild made shows its member board with its members.
        [Fact]
        public void Job34_GuildInfoJoinLeaveAndCreate()
        {
            HostRun run = Play(34, 760, "frames:530,579,640,759");
            run.AssertAnswered(21491, 22505, 21390, 22405, 21386, 22401, 21387, 22402, 21385, 22400, 21388, 22403);
            Assert.Equal(1, run.Answered(21385, 22400));
            Assert.Contains("\"Hawks\\nhawk\\n5/30  1200\"", ScreenAt(run, 530));
            string waiting = ScreenAt(run, 579);
            Assert.Contains("ios_guild_join_info_bg_01", waiting);
            Assert.Contains("ios_guild_join_rejection_btn", waiting);
            string left = ScreenAt(run, 640);
            Assert.Contains("ios_guild_join_info_bg_02", left);
            Assert.DoesNotContain("ios_guild_join_rejection_btn", left);
            string members = ScreenAt(run, 759);
            Assert.Contains("\"pal\"", members);
            Assert.Contains("\"bob\"", members);
            Assert.Contains("bar_myinfo", members);
        }

        // Job 35: a member with no guild opens the guild menu's war tab: the guild made there opens the war board (no
        // war now); the war ranking tab asks for the ranking, its bronze and silver league tabs for their leagues,
        // whose guilds show; the silver tab pressed again asks for nothing.
        [Fact]
        public void Job35_GuildWarBoardAndLeagueRankings()
        {
            HostRun run = Play(35, 720, "frames:560,719");
            run.AssertAnswered(21385, 22400, 21456, 22471, 21536, 22550);
            Assert.Equal(2, run.Answered(21536, 22550));
            Assert.Contains("ios_guild_search_img", ScreenAt(run, 560));
            Assert.Contains("\"Hawks\"", run.Screen);
            Assert.Contains("\"Owls\"", run.Screen);
            Assert.Contains("quad at 460,96 size 58x58 tour_ranking_title_bt_on", run.Screen);
        }
    }
}
