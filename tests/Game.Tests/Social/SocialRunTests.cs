// The social jobs run from the lobby through the host (HostRun: the program against the game-server stand-in, with
// the lists of Social/scripts/answers.txt): each script taps, types and presses what the program made, its requests
// reach the stand-in and their answers change what the host printed.
using System;
using System.IO;
using Xunit;

namespace Game.Tests.Social
{
    [Collection("Social")]
    public class SocialRunTests
    {
        static HostRun Play(int job, int frames, string print, string prefs = null, string character = "")
        {
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Social", "scripts", "answers.txt");
            return HostRun.Play("Social/scripts/job" + job + ".txt", frames, "--answers \"" + answers + "\" " + character, print: print, prefs: prefs);
        }

        static string s_MemberPrefs;

        // The PlayerPrefs of a hub member, for a job's start to sign the member in: a first start's guest asks for
        // the hub's member sign-in (Social/scripts/member.txt), once; each job gets a copy.
        static string MemberPrefs()
        {
            if (s_MemberPrefs == null)
            {
                string prefs = Path.Combine(Path.GetTempPath(), "social-member-" + Path.GetRandomFileName() + ".txt");
                HostRun.Play("Social/scripts/member.txt", 300, prefs: prefs);
                Assert.Contains("DRATADEXHub.member_uid", File.ReadAllText(prefs));
                s_MemberPrefs = prefs;
            }
            string copy = Path.Combine(Path.GetTempPath(), "social-member-" + Path.GetRandomFileName() + ".txt");
            File.Copy(s_MemberPrefs, copy);
            return copy;
        }


        // Job 32: the lobby's mail icon opens the mailbox on its reward tab, filled from the stand-in's mailbox (five
        // mails, page 1/2); the first row reads its mail, whose sender and text then show; a row's receive and delete
        // buttons take its attachment and delete it, each answer asking for the box again; the next page shows page
        // 2/2 and the system tab asks for its box; on the write tab the send with no recipient is refused (its box,
        // and no mail sent); the recipient typed is checked and shows (pal, level 12), and the mail sent is answered:
        // the draft is emptied and the sent box shows.
        [Fact]
        public void Job32_MailboxReadTakeDeletePagesAndAMailSent()
        {
            HostRun run = Play(32, 550, "frames:289,309,369,419,489,549");
            run.AssertAnswered(21195, 22206, 21196, 22207, 21198, 22209, 21197, 22208, 21586, 22600, 21199, 22210);
            Assert.Equal(5, run.Answered(21195, 22206));
            Assert.Equal(1, run.Answered(21199, 22210));
            string first = run.ScreenAt(289);
            Assert.Contains("\"05/01/2024\"", first);
            Assert.Contains("\"1/2\"", first);
            Assert.DoesNotContain("hello from pal", first);
            string read = run.ScreenAt(309);
            Assert.Contains("\"pal", read);
            Assert.Contains("\"hello from pal", read);
            string second = run.ScreenAt(369);
            Assert.Contains("\"2/2\"", second);
            Assert.Contains("\"05/05/2024\"", second);
            Assert.Contains("\"OK\"", run.ScreenAt(419));
            string checkedName = run.ScreenAt(489);
            Assert.Contains("\"pal\"", checkedName);
            Assert.Contains("\"12\"", checkedName);
            Assert.DoesNotContain("\"pal\"", run.Screen);
            Assert.Contains("\"OK\"", run.Screen);
        }

        // Job 33: a member's lobby asks for the friends, which the friend screen lists (bob, kim); bob's gift button
        // sends the day's gift once (pressed again after its answer, it sends nothing); kim's delete asks first and
        // its OK deletes her; the search with no name is refused (no request), and the name typed is searched: the
        // stand-in's answer adds pal to the list.
        [Fact]
        public void Job33_FriendsListGiftDeleteAndSearch()
        {
            HostRun run = Play(33, 700, "frames:479,569,699", MemberPrefs());
            run.AssertAnswered(21279, 22295, 21578, 22592, 21281, 22297, 21280, 22296);
            Assert.Equal(1, run.Answered(21578, 22592));
            Assert.Equal(1, run.Answered(21280, 22296));
            string list = run.ScreenAt(479);
            Assert.Contains("\"bob\"", list);
            Assert.Contains("\"kim\"", list);
            Assert.DoesNotContain("\"kim\"", run.ScreenAt(569));
            Assert.Contains("\"bob\"", run.Screen);
            Assert.Contains("\"pal\"", run.Screen);
            Assert.DoesNotContain("\"kim\"", run.Screen);
        }

        // Job 34: a member's guild menu shows the recommended guilds; Hawks's info window opens from its row and its
        // join makes the player wait for Hawks, which the board then shows; the wait taken back leaves the guild; the
        // create box's OK with no name sends nothing, and the guild made shows its member board with its members.
        [Fact]
        public void Job34_GuildInfoJoinLeaveAndCreate()
        {
            HostRun run = Play(34, 760, "frames:530,579,640,759", MemberPrefs());
            run.AssertAnswered(21491, 22505, 21390, 22405, 21386, 22401, 21387, 22402, 21385, 22400, 21388, 22403);
            Assert.Equal(1, run.Answered(21385, 22400));
            Assert.Contains("\"Hawks\\nhawk\\n5/30  1200\"", run.ScreenAt(530));
            string waiting = run.ScreenAt(579);
            Assert.Contains("ios_guild_join_info_bg_01", waiting);
            Assert.Contains("ios_guild_join_rejection_btn", waiting);
            string left = run.ScreenAt(640);
            Assert.Contains("ios_guild_join_info_bg_02", left);
            Assert.DoesNotContain("ios_guild_join_rejection_btn", left);
            string members = run.ScreenAt(759);
            Assert.Contains("\"pal\"", members);
            Assert.Contains("\"bob\"", members);
            Assert.Contains("bar_myinfo", members);
        }

        // Job 35: a member with no guild opens the guild menu's war tab: the guild made there opens the war board, which
        // asks the war's state: the matching round, whose page asks for the guilds to match with and lists them
        // (Hawks, Owls); the war ranking tab asks for the ranking, its bronze and silver league tabs for their leagues,
        // whose guilds show; the silver tab pressed again asks for nothing.
        [Fact]
        public void Job35_GuildWarMatchingPageAndLeagueRankings()
        {
            HostRun run = Play(35, 720, "frames:560,719", MemberPrefs());
            run.AssertAnswered(21385, 22400, 21446, 22461, 21519, 22533, 21456, 22471, 21536, 22550);
            Assert.Equal(2, run.Answered(21536, 22550));
            string matching = run.ScreenAt(560);
            Assert.Contains("ios_guild_vs_list", matching);
            Assert.Contains("guild_emblem_01", matching);
            Assert.Contains("\"Hawks\"", matching);
            Assert.Contains("\"Owls\"", matching);
            Assert.DoesNotContain("ios_guild_search_img", matching);
            Assert.Contains("\"Hawks\"", run.Screen);
            Assert.Contains("\"Owls\"", run.Screen);
            Assert.Contains("quad at 460,96 size 58x58 tour_ranking_title_bt_on", run.Screen);
        }

        // Job 43: the lobby's chat button opens the chat box, which joins the chat server; the send with no line typed
        // sends nothing, and the two lines typed are sent and come back from the chat server into the box. A friendly
        // room made from the mode board opens its waiting room with the room's emoticon board, whose second emoticon
        // is sent and then shows on the player's slot.
        [Fact]
        public void Job43_ChatLinesAndAnEmoticonSent()
        {
            HostRun run = Play(43, 710, "frames:299,399,649,709", character: "--level 10 --grade 3 --gp 10000 --drink 5");
            run.AssertAnswered(6001, 7001, 6002, 7002, 21484, 22498, 21303, 22319);
            Assert.Equal(2, run.Answered(6002, 7002));
            Assert.DoesNotContain("hello all", run.ScreenAt(299));
            string chat = run.ScreenAt(399);
            Assert.Contains("\"<color=#7BDEFF>[Player] : hello all</color>\"", chat);
            Assert.Contains("\"<color=#7BDEFF>[Player] : see you</color>\"", chat);
            string room = run.ScreenAt(649);
            Assert.Contains("image at 480,220 size 100x100 ios_img_emoticon_02_ENG", room);
            Assert.DoesNotContain("image at 430,270 size 100x100 ios_img_emoticon", room);
            Assert.Contains("image at 430,270 size 100x100 ios_img_emoticon_02_ENG", run.Screen);
        }
    }
}
