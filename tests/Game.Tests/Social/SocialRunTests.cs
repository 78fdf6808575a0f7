// The social jobs run from the lobby through the host (HostRun: the program against the game-server stand-in, with
// the lists of Social/scripts/answers.txt): each script taps, types and presses what the program made, its requests
// reach the stand-in and their answers change what the host printed.
using System;
using System.Collections.Generic;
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

        // The shipped English text of KEY.
        static string Text(string key)
        {
            return ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='" + key + "']")).GetAttribute("ENG");
        }

        // The UTF-16 text of a request's fixed char fields (a name or a line the script typed).
        static string Text(byte[] body)
        {
            return System.Text.Encoding.Unicode.GetString(body, 0, body.Length & ~1);
        }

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


        // Job 32: the lobby's mail icon, tapped, opens the mailbox on its reward tab, filled from the stand-in's
        // mailbox (five mails, page 1/2); the first row reads its mail, whose sender and text then show; the next page
        // shows page 2/2 (mails 104 and 201); its first row's receive button takes mail 104's attachment and the box
        // stays on page 2/2 with mail 201 alone, whose delete button then deletes it (page 1/1: three left), each
        // answer asking for the box again; the system tab asks for its box; on the write tab the send with no recipient
        // is refused (its box, and no mail sent); the recipient typed is checked and shows (pal, level 12), and the
        // mail sent is answered: the draft is emptied and the sent box shows. A name the stand-in doesn't know is
        // refused (its box), and the friend kim checked shows (level 15); the GP gift chooser lists the in-app data's
        // GP packs (the stars' and the real money's), and the second chosen shows on the write tab; sent, it goes to
        // the billing stand-in, which leaves it unpaid (no mail, no star purchase); the sent tab then lists the mail
        // sent to pal (1/30). The rows chosen and the lines typed are what the requests ask.
        [Fact]
        public void Job32_MailboxReadTakeDeletePagesAndAMailSent()
        {
            HostRun run = Play(32, 750, "frames:289,309,329,349,369,419,489,539,589,639,669,689,739");
            run.AssertAnswered(21195, 22206, 21196, 22207, 21198, 22209, 21197, 22208, 21586, 22600, 21199, 22210);
            Assert.Equal(5, run.Answered(21195, 22206));
            Assert.Equal(1, run.Answered(21199, 22210));
            // the first row read (mail 101); on page 2 the first row's attachment taken (104), then the first row deleted (201)
            Assert.Equal(BitConverter.GetBytes(101.0), run.Requests(21196)[0]);
            Assert.Equal(BitConverter.GetBytes(104.0), Assert.Single(run.Requests(21198))[..8]);
            Assert.Equal(BitConverter.GetBytes(201.0), Assert.Single(run.Requests(21197)));
            Assert.StartsWith("pal\0", Text(run.Requests(21586)[0]));
            Assert.StartsWith("zed\0", Text(run.Requests(21586)[1]));
            Assert.StartsWith("kim\0", Text(run.Requests(21586)[2]));
            string sent = Text(run.Requests(21199)[0]);
            Assert.StartsWith("pal\0", sent);
            Assert.Contains("hi there\0", sent);
            string first = run.ScreenAt(289);
            Assert.Contains("\"05/01/2024\"", first);
            Assert.Contains("\"1/2\"", first);
            Assert.DoesNotContain("hello from pal", first);
            string read = run.ScreenAt(309);
            Assert.Contains("\"pal", read);
            Assert.Contains("\"hello from pal", read);
            string second = run.ScreenAt(329), taken = run.ScreenAt(349), deleted = run.ScreenAt(369);
            Assert.Contains("\"2/2\"", second);
            Assert.Contains("text at 380,220 size 100x100 \"05/04/2024\"", second);
            Assert.Contains("\"2/2\"", taken);
            Assert.Contains("text at 380,220 size 100x100 \"05/05/2024\"", taken);
            Assert.DoesNotContain("\"05/04/2024\"", taken);
            Assert.Contains("\"1/1\"", deleted);
            Assert.Contains("text at 580,220 size 100x100 \"05/03/2024\"", deleted);
            Assert.DoesNotContain("\"05/05/2024\"", deleted);
            Assert.Contains("\"" + Text("Mailbox_ID_Error") + "\"", run.ScreenAt(419));
            string checkedName = run.ScreenAt(489);
            Assert.Contains("\"pal\"", checkedName);
            Assert.Contains("\"Lv.12\"", checkedName);
            Assert.DoesNotContain("\"pal\"", run.ScreenAt(539));
            Assert.Contains("\"OK\"", run.ScreenAt(539));
            Assert.Contains("(sGAME_ANS_CHECK_LOGINID)\"", run.ScreenAt(589));
            Assert.DoesNotContain("\"Lv.", run.ScreenAt(589));
            Assert.Contains("\"kim\"", run.ScreenAt(639));
            Assert.Contains("\"Lv.15\"", run.ScreenAt(639));
            // the GP packs of the shipped in-app data, the one for real money second (by price); it is the gift sent
            System.Xml.XmlNodeList packs = TestData.ShippedScript("InappScript_new").SelectNodes("//Goods_Inapp[@BUY_CATEGORY='GP']");
            System.Xml.XmlElement stars = (System.Xml.XmlElement)packs[0], cash = (System.Xml.XmlElement)packs[1];
            Assert.Equal("USD", cash.GetAttribute("MONEY_TYPE"));
            int count = int.Parse(cash.GetAttribute("PLUS1_Count"));
            string chooser = run.ScreenAt(669);
            int starsRow = chooser.IndexOf("\"x" + int.Parse(stars.GetAttribute("PLUS1_Count")).ToString("n0") + "\"");
            Assert.True(starsRow >= 0 && starsRow < chooser.IndexOf("\"x" + count.ToString("n0") + "\""), chooser);
            Assert.Contains("\"USD " + cash.GetAttribute("PRICE") + "\"", chooser);
            Assert.Contains("\"" + count.ToString("n0") + "\"", run.ScreenAt(689));
            Assert.True(run.Output.IndexOf("setStateValue : not paid") > run.Output.IndexOf("frame 690: call UI_PostBox_UGUI.OnSendBtn"), run.Output);
            Assert.Equal(1, run.Answered(21199, 22210));
            Assert.Equal(0, run.Answered(21275, 22291));
            string sentTab = run.ScreenAt(739);
            Assert.Contains("\"1/30\"", sentTab);
            Assert.Contains("\"pal\0", sentTab);
            Assert.Contains("\"hi there\0", sentTab);
        }

        // Job 33: a member's lobby asks for the friends and their ranks of the week, which the lobby's ranking shows in
        // the ranks' order (kim -3 before bob +2, though the friend list names bob first); the top menu's ranking
        // button opens the ranking screen's friends' board in that order and asks the ranks again; its back returns to
        // the lobby. The friend screen, opened by a tap on the add-friend icon, lists them (bob, kim); bob's gift
        // button sends the day's gift to bob once (pressed again after its answer, it sends nothing); kim's delete asks
        // first and its OK deletes kim; the search with no name is refused (its box's text, no request), and the name
        // typed is searched: its answer adds pal (the player of that name the stand-in knows) to the list. The invite
        // tab's hub page shows the invite count; after the hub's club board (which signs the member's hub profile in
        // and so asks for the hub friends, and the friends again: bob and pal still) it lists the sign-in stand-in's
        // friends who don't play yet (jin, mia, ray), and the first and second rows' invite buttons invite jin and mia:
        // HIVE_INVITE names each hub uid, and its answer's box names them; mia's invite asks the count first, which
        // counts jin's.
        [Fact]
        public void Job33_FriendsRankingsListGiftDeleteAndSearch()
        {
            HostRun run = Play(33, 930, "frames:399,430,539,629,649,769,809,829,869,929", MemberPrefs());
            run.AssertAnswered(21279, 22295, 21296, 22312, 21578, 22592, 21281, 22297, 21280, 22296, 21425, 22440);
            // the ranks asked by the lobby, the ranking board, and the friends asked again once the hub profile signed in
            Assert.Equal(2, run.Answered(21279, 22295));
            Assert.Equal(3, run.Answered(21296, 22312));
            string lobby = run.ScreenAt(399);
            Assert.Contains("\"-3\"", lobby);
            Assert.Contains("\"250\"", lobby);
            Assert.True(lobby.IndexOf("\"kim\"") < lobby.IndexOf("\"bob\""), lobby);
            string board = run.ScreenAt(430);
            Assert.Contains("bar_normal", board);
            Assert.True(board.IndexOf("\"kim\"") >= 0 && board.IndexOf("\"kim\"") < board.IndexOf("\"bob\""), board);
            string list = run.ScreenAt(539);
            Assert.True(list.LastIndexOf("\"bob\"") < list.LastIndexOf("\"kim\""), list);
            // the gift went to bob (5006) once, kim (5007) was deleted, and the name typed was searched
            Assert.Equal(new[] { BitConverter.GetBytes(5006L) }, run.Requests(21578));
            Assert.Equal(BitConverter.GetBytes(5007L), run.Requests(21281)[0][4..]);
            Assert.Single(run.Requests(21280));
            Assert.StartsWith("pal\0", Text(run.Requests(21280)[0]));
            Assert.DoesNotContain("\"kim\"", run.ScreenAt(629));
            Assert.Contains("\"" + Text("SOURCECODE_521") + "\"", run.ScreenAt(649));
            Assert.Contains("\"bob\"", run.ScreenAt(809));
            Assert.Contains("\"pal\"", run.ScreenAt(809));
            Assert.DoesNotContain("\"kim\"", run.ScreenAt(809));
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_2319"), 0) + "\"", run.ScreenAt(769));
            Assert.DoesNotContain("\"mia\"", run.ScreenAt(769));
            string hub = run.ScreenAt(829);
            Assert.True(hub.IndexOf("\"jin\"") >= 0 && hub.IndexOf("\"jin\"") < hub.IndexOf("\"mia\"") && hub.IndexOf("\"mia\"") < hub.IndexOf("\"ray\""), hub);
            // the first and second rows, jin and mia (the sign-in stand-in's hub uids 80000000001, 80000000002), invited once
            // each; mia's count was asked before her invite: the friends invited before it
            Assert.Equal(new[] { BitConverter.GetBytes(80000000001L), BitConverter.GetBytes(80000000002L) }, run.Requests(21425));
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_2323"), "jin") + "\"", run.ScreenAt(869));
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_2323"), "mia") + "\"", run.ScreenAt(929));
            Assert.Contains("\"" + string.Format(Text("SOURCECODE_2319"), run.Requests(21425).Count - 1) + "\"", run.ScreenAt(929));
        }

        // Job 34: a member's guild menu, opened by the lobby top menu's GUILD button, shows the recommended guilds; the
        // first row's info asks for Hawks and its window opens, whose join button ("Join") asks to join Hawks (guild 7), and the board shows
        // the wait for Hawks; the wait taken back leaves it; the create box's OK with no name sends nothing, and the name
        // typed makes the guild, whose member board lists its members (pal, bob; kay, waiting, not among them), each
        // with its rank and fame, the master with its label; its join-request list shows kay, whose agree asks to
        // approve kay (hub id 5043) in the guild made and leaves the list; the mission tab shows the day's missions
        // done against their goals (answers.txt: 4 and 30; the guild data's goals 10 and 30); the guild ranking tab
        // shows the guild made by its typed name on the player's own row, its one member of the guild data's first
        // member limit.
        // The guild shop opens with the guild shop data's goods and their buys left; the second good's button buys it
        // (its shop index asked for) and its buys left go down with the counts the answers give (3, 2, 1, 0); its fourth
        // buy is refused (none left of its 3), the row staying at 0.
        [Fact]
        public void Job34_GuildInfoJoinLeaveCreateApproveMissionsAndShop()
        {
            HostRun run = Play(34, 1030, "frames:530,579,640,669,739,759,779,799,839,869,899,959,989,1029", MemberPrefs());
            run.AssertAnswered(21491, 22505, 21390, 22405, 21386, 22401, 21387, 22402, 21385, 22400, 21388, 22403, 21395, 22410, 21529, 22543, 21530, 22544, 21531, 22545);
            Assert.Equal(1, run.Answered(21385, 22400));
            Assert.StartsWith("Hawks\0", Text(run.Requests(21390)[0]));
            Assert.Equal(BitConverter.GetBytes(7), run.Requests(21386)[0]);
            Assert.StartsWith("Eagles\0", Text(run.Requests(21385)[0]));
            Assert.Contains("\"Hawks\\nhawk\\n5/30  1200\"", run.ScreenAt(530));
            Assert.Contains("\"" + Text("SOURCECODE_GUILD_JOIN") + "\"", run.ScreenAt(530));
            string waiting = run.ScreenAt(579);
            Assert.Contains("ios_guild_join_info_bg_01", waiting);
            Assert.Contains("ios_guild_join_rejection_btn", waiting);
            string left = run.ScreenAt(640);
            Assert.Contains("ios_guild_join_info_bg_02", left);
            Assert.DoesNotContain("ios_guild_join_rejection_btn", left);
            // the create box: its title over the cost, and its OK
            Assert.Contains("\"" + Text("SOURCECODE_1369") + "\"", run.ScreenAt(669));
            string members = run.ScreenAt(739);
            Assert.Contains("bar_myinfo", members);
            Assert.Contains("\"pal\"", members);
            // bob's row: his rank by weekly fame (100, below pal's 300) and his fame; the master's (the player's) its label
            Assert.Matches("\"2\"\n.*\"bob\"\n.*\"100\"\n", members);
            Assert.Matches("\"" + Text("SOURCECODE_1536") + "\"\n.*\"Player\"\n", members);
            Assert.DoesNotContain("\"kay\"", members);
            Assert.Contains("\"kay\"", run.ScreenAt(759));
            Assert.DoesNotContain("\"kay\"", run.ScreenAt(779));
            // the approval: the guild made (the guild its member list was asked for) and kay's hub id
            byte[] approval = Assert.Single(run.Requests(21395));
            Assert.Equal(run.Requests(21388)[0], approval[..4]);
            Assert.Equal(BitConverter.GetBytes(5043L), approval[4..]);
            string missions = run.ScreenAt(799);
            Assert.Contains("\"4/10\"", missions);
            Assert.Contains("\"30/30\"", missions);
            string rank = run.ScreenAt(839);
            Assert.Contains("bar_myinfo", rank);
            Assert.Contains("\"Eagles\"", rank);
            // the guild made's members against its limit, the guild data's first member set
            Assert.Contains("\"1/" + ((System.Xml.XmlElement)TestData.ShippedScript("GuildScript").SelectSingleNode("//Member_Info")).GetAttribute("nMember_Count") + "\"", rank);
            // its weekly fame (0) and its members each stand under their header
            System.Text.RegularExpressions.Match row = System.Text.RegularExpressions.Regex.Match(rank, "\"Eagles\"\n.* at (\\d+),\\d+ size (\\d+)x\\d+ \"0\"\n.* at (\\d+),\\d+ size (\\d+)x\\d+ \"1/");
            foreach ((string header, int value) in new[] { ("SOURCECODE_1370", 1), ("SOURCECODE_1373", 3) })
            {
                System.Text.RegularExpressions.Match over = System.Text.RegularExpressions.Regex.Match(rank, " at (\\d+),\\d+ size (\\d+)x\\d+ \"" + Text(header) + "\"\n");
                Assert.InRange(int.Parse(row.Groups[value].Value) + int.Parse(row.Groups[value + 1].Value) / 2, int.Parse(over.Groups[1].Value), int.Parse(over.Groups[1].Value) + int.Parse(over.Groups[2].Value));
            }
            string shop = run.ScreenAt(869);
            Assert.Contains("\"GP x1000\"", shop);
            Assert.Contains("\"5/5\"", shop);
            Assert.Contains("\"HEART x5\"", shop);
            Assert.Contains("\"3/3\"", shop);
            Assert.Equal(new[] { 2, 2, 2, 2 }, run.Requests(21531).ConvertAll(body => BitConverter.ToInt32(body, 0)));
            Assert.Contains("\"2/3\"", run.ScreenAt(899));
            Assert.Contains("\"0/3\"", run.ScreenAt(959));
            Assert.Contains("\"NetMsg Error : 1 (sGAME_ANS_GUILD_SHOP_BUY)\"", run.ScreenAt(989));
            Assert.Contains("\"0/3\"", run.Screen);
            Assert.DoesNotContain("\"-1/3\"", run.Screen);
            Assert.Contains("\"5/5\"", run.Screen);
        }

        // Job 35: a member with no guild opens the guild menu (the lobby top menu's GUILD button) and its war tab
        // (GUILD_WAR): the guild made there by its typed name opens the
        // war board, which asks the war's state: the matching round, whose page asks for the guilds to match with and
        // lists them by their points (Hawks, Owls); the second row's pick button and its box's OK ask for Owls (guild 8),
        // and the board shows the guild made against Owls. The war ranking tab asks for the overall ranking; its first
        // tab asks for league 1 and lights, its second asks for league 2 and lights; the second pressed again asks
        // nothing. A league's rows show the points, won, drawn and lost of its answer (answers.txt: Hawks 9, 3-0-0;
        // Owls 7, 2-1-3). In the war's fight (the state's answer 8, job35fight.txt) the board asks for both guilds' fight
        // info and shows the opponent's members (3, against our 5), each row by its place, and each guild's stars, those its attacks gained; its war record button
        // opens the record page: every attack, the latest first, with both players' scores.
        [Fact]
        public void Job35_GuildWarPickAndLeagueRankings()
        {
            HostRun run = Play(35, 770, "frames:570,630,700,769", MemberPrefs());
            run.AssertAnswered(21385, 22400, 21446, 22461, 21519, 22533, 21520, 22534, 21456, 22471, 21536, 22550);
            string matching = run.ScreenAt(570);
            Assert.Contains("ios_guild_vs_list", matching);
            Assert.Contains("guild_emblem_01", matching);
            Assert.True(matching.IndexOf("\"Hawks\"") >= 0 && matching.IndexOf("\"Hawks\"") < matching.IndexOf("\"Owls\""), matching);
            Assert.DoesNotContain("ios_guild_search_img", matching);
            Assert.Equal(new[] { BitConverter.GetBytes(8) }, run.Requests(21520));
            string picked = run.ScreenAt(630);
            Assert.Contains("\"Ravens\"", picked);
            Assert.Contains("\"Owls\"", picked);
            Assert.DoesNotContain("\"Hawks\"", picked);
            Assert.Equal(new[] { BitConverter.GetBytes(1), BitConverter.GetBytes(2) }, run.Requests(21536));
            Assert.Contains("quad at 290,96 size 58x58 tour_ranking_title_bt_on", run.ScreenAt(700));
            Assert.Contains("quad at 460,96 size 58x58 tour_ranking_title_bt_off", run.ScreenAt(700));
            Assert.Contains("quad at 460,96 size 58x58 tour_ranking_title_bt_on", run.Screen);
            Assert.Contains("quad at 290,96 size 58x58 tour_ranking_title_bt_off", run.Screen);
            Assert.Contains("\"Owls\"", run.Screen);
            Assert.Contains("text at 464,209 size 10x20 \"9\"", run.Screen);
            Assert.Contains("text at 547,209 size 10x20 \"3\"", run.Screen);
            Assert.Contains("text at 464,273 size 10x20 \"7\"", run.Screen);
            Assert.Contains("text at 547,273 size 10x20 \"2\"", run.Screen);
            Assert.Contains("text at 624,273 size 10x20 \"1\"", run.Screen);
            Assert.Contains("text at 704,273 size 10x20 \"3\"", run.Screen);

            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Social", "scripts", "answers.txt");
            string fightAnswers = Path.Combine(Path.GetTempPath(), "social-35-" + Path.GetRandomFileName() + ".txt");
            File.WriteAllText(fightAnswers, File.ReadAllText(answers) + "21446 22461 010000080300000002000000 GUILD_WAR_STATE\n");
            HostRun fight = HostRun.Play("Social/scripts/job35fight.txt", 660, "--answers \"" + fightAnswers + "\"", print: "frames:610,650", prefs: MemberPrefs());
            fight.AssertAnswered(21516, 22530, 21517, 22531);
            // the fight info answers: our members (72 bytes each) from byte 3, the opponent's (77 each) after its guild (38
            // bytes), each a hub id, a name and lastly its score and point; then the attacks (29 bytes each)
            string board = fight.ScreenAt(610);
            // the opponent's page: its column titles over the members' rows
            foreach (string title in new[] { "SOURCECODE_1966", "SOURCECODE_1967", "SOURCECODE_1968", "SOURCECODE_1969" })
                Assert.Contains("\"" + Text(title) + "\"", board);
            Dictionary<long, string> names = new Dictionary<long, string>();
            Dictionary<long, int> scores = new Dictionary<long, int>();
            byte[][] rows = new byte[2][];
            int[] attacks = new int[2];
            for (int side = 0; side < 2; side++)
            {
                rows[side] = Convert.FromHexString(System.Text.RegularExpressions.Regex.Match(File.ReadAllText(answers), "^" + (21516 + side) + " \\d+ ([0-9A-F]+)", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[1].Value);
                int at = side == 0 ? 3 : 41, size = side == 0 ? 72 : 77, count = BitConverter.ToInt32(rows[side], at);
                for (int m = at + 4; m < at + 4 + size * count; m += size)
                {
                    long uid = BitConverter.ToInt64(rows[side], m);
                    names[uid] = Text(rows[side][(m + 8)..(m + 54)]).TrimEnd('\0');
                    scores[uid] = BitConverter.ToInt32(rows[side], m + size - 8);
                    // each opponent's row shows its place on the board (a war list has no guild grade: no master's label)
                    if (side == 1)
                        Assert.Matches(" size 15x30 \"" + (m - at - 4) / size + "\"\n.*\n.*\n.*\"" + names[uid] + "\"", board);
                }
                attacks[side] = at + 4 + size * count;
            }
            SortedDictionary<int, string> records = new SortedDictionary<int, string>();
            for (int side = 0; side < 2; side++)
            {
                int stars = 0;
                for (int h = attacks[side] + 4; h < attacks[side] + 4 + 29 * BitConverter.ToInt32(rows[side], attacks[side]); h += 29)
                {
                    stars += BitConverter.ToInt32(rows[side], h + 25);
                    long defender = BitConverter.ToInt64(rows[side], h + 12);
                    records[-BitConverter.ToInt32(rows[side], h)] = "\"" + BitConverter.ToInt32(rows[side], h) + ". " + names[BitConverter.ToInt64(rows[side], h + 4)]
                        + " (" + Score(BitConverter.ToInt32(rows[side], h + 20)) + ") vs " + names[defender] + " (" + Score(scores[defender]) + ")\"";
                }
                // our stars on the left medal, the opponent's on the right
                Assert.Contains("text at " + (side == 0 ? "348" : "588") + ",115 size 11x22 color 0,0,0,1 \"" + stars + "\"", board);
            }
            // the record page's lines, the latest attack first
            int last = -1;
            foreach (string line in records.Values)
            {
                Assert.True(fight.Screen.IndexOf(line) > last, line);
                last = fight.Screen.IndexOf(line);
            }
        }

        static string Score(int score)
        {
            return score == 0 ? "E" : score > 0 ? "+" + score : score.ToString();
        }

        // Job 43: the lobby's chat button opens the chat box, which joins the chat server and shows its join notice;
        // the send with no line typed sends nothing, and the three lines typed (more than the box holds) are sent and
        // come back from the chat server into the box, which scrolls to the newest, its bottom line inside its view; a
        // fourth within the flood window is refused with the box's notice and not sent. A friendly room made from the
        // mode board opens its waiting room with the room's emoticon board,
        // whose second emoticon is sent and then shows on the player's slot.
        [Fact]
        public void Job43_ChatLinesAndAnEmoticonSent()
        {
            HostRun run = Play(43, 710, "frames:299,379,399,649,709", character: "--level 10 --grade 3 --gp 10000 --drink 5");
            run.AssertAnswered(6001, 7001, 6002, 7002, 21484, 22498, 21303, 22319);
            Assert.Equal(3, run.Answered(6002, 7002));
            string[] typed = { "hello all", "this line is long enough to need a second row in the chat box", "see you" };
            for (int i = 0; i < 3; i++)
                Assert.Contains(typed[i] + "\0", Text(run.Requests(6002)[i][1..]));
            Assert.DoesNotContain("hello all", run.ScreenAt(299));
            // the join notice names the chat room the chat server's connect answer gives (the stand-in's room 1)
            string join = ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='Chat_Notice_Join']")).GetAttribute("ENG");
            Assert.Contains("\"<color=#FFB200>Notice : " + string.Format(join, 1) + "</color>\"", run.ScreenAt(299));
            // the newest line (the last typed) is the box's bottom line, inside the list's view (its 100x100 at 380,220)
            string chat = run.ScreenAt(379);
            string newest = Array.Find(chat.Split('\n'), line => line.Contains("\"<color=#7BDEFF>[Player] : " + typed[2] + "</color>\""));
            Assert.NotNull(newest);
            System.Text.RegularExpressions.Match at = System.Text.RegularExpressions.Regex.Match(newest, @" at \d+,(\d+) size \d+x(\d+) ");
            int top = int.Parse(at.Groups[1].Value), height = int.Parse(at.Groups[2].Value);
            Assert.True(top >= 220 && top + height == 320, newest);
            Assert.True(chat.IndexOf(typed[1]) < chat.IndexOf(newest), chat);
            Assert.Contains("\"<color=#FFB200>Notice : Too many lines at once.", run.ScreenAt(399));
            string room = run.ScreenAt(649);
            Assert.Contains("image at 480,220 size 100x100 ios_img_emoticon_02_ENG", room);
            Assert.DoesNotContain("image at 430,270 size 100x100 ios_img_emoticon", room);
            Assert.Contains("image at 430,270 size 100x100 ios_img_emoticon_02_ENG", run.Screen);
        }
    }
}
