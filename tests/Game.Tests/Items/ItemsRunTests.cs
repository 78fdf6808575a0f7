// The item and shop jobs run from the lobby (LobbyRun: the program against the game-server stand-in, in
// SceneMainMenu): each job's lobby event or button opens its screen, its request is answered by the stand-in
// (success, empty records, balances of 0) and the answer's handler changes what the screen or its manager shows.
using System;
using Game.Tests.Lobby;
using UnityEngine;
using Xunit;
using static ConstEHeader;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class ItemsRunTests : IClassFixture<LobbyRun>
    {
        readonly LobbyRun m_Run;

        public ItemsRunTests(LobbyRun run)
        {
            m_Run = run;
            m_Run.ToLobby();
            // The inventory room the log-in's character record gives.
            MyInfo().golfInventoryCount = 30;
            MyInfo().useInventoryCount = 30;
        }

        // The lobby's top menu, whose buttons call these handlers.
        static UI_TopMenu TopMenu()
        {
            return UIManager.Instance.GetUIBase<UI_TopMenu>();
        }

        static global::NetMessage.CHAR_INFO_ MyInfo()
        {
            return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        }

        // Jobs 22-26 run through the host against the stand-in with the character of Items/items.txt (or of the job's own
        // scripts/jobNN-items.txt).
        static HostRun Play(int job, string print, int frames = 720, string gp = "5000")
        {
            string items = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job" + job + "-items.txt");
            if (!System.IO.File.Exists(items)) items = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "items.txt");
            return HostRun.Play("Items/scripts/job" + job + ".txt", frames, "--items \"" + items + "\" --gp " + gp + " --cash 100", print: print);
        }


        // How many lines of the screen match a pattern (the locker's rows: "quad at 514,Y size 51x51 ITEM").
        static int Count(string screen, string pattern)
        {
            return System.Text.RegularExpressions.Regex.Matches(screen, pattern).Count;
        }

        // Job 22: from the lobby's locker button, club 1002's panel equips it (the worn club of slot 0
        // released first, the release's answer sends the equip of slot 1) and takes it off; its sale while
        // worn is refused; slot 1 is sold; protect mode locks slot 2 and unlocks slot 3; the sale at once
        // sells the two checked clubs (slots 0 and 3) and not the protected one. The sort panel (its ten sorts
        // drawn once, with their names) puts the club of the highest enchant level first; fashion set 1 of
        // items.txt is worn; the expansion row's larger buy asks for the locker's largest size of
        // InventoryScript (30 + 10 slots) and the list counts up to it.
        [Fact]
        public void LockerEquipsReleasesAndSells()
        {
            HostRun run = Play(22, "frames:419,780,820,840,909,1109", 1110);
            run.AssertAnswered(21114, 22121, 21113, 22120, 21110, 22117, 21503, 22517, 21504, 22518, 21103, 22110, 21291, 22307);
            Assert.Equal(new byte[] { 0 }, run.Requests(21114)[0]);
            Assert.Equal(new byte[] { 1 }, run.Requests(21113)[0]);
            Assert.Equal(new byte[] { 1 }, run.Requests(21114)[1]);
            Assert.Equal(new byte[] { 1 }, run.Requests(21110)[0]);
            Assert.Equal(new byte[] { 2, 0, 0, 2, 3, 1, 0 }, run.Requests(21503)[0]);
            byte[] sale = run.Requests(21504)[0];
            Assert.Equal(2, sale[0]);
            Assert.Equal(new byte[] { 0, 3, 0 }, sale[11..14]);
            string worn = run.ScreenAt(419);
            Assert.Contains("quad at 514,164 size 51x51 item_1002", worn);
            Assert.Contains("quad at 489,162 size 64x64 ios_img_inven_equip", worn);
            string sold = run.ScreenAt(780);
            Assert.Equal(3, Count(sold, "quad at 514,\\d+ size 51x51 item_"));
            Assert.DoesNotContain("item_1002", sold);
            Assert.Contains("quad at 495,168 size 64x64 ios_inven_icon_lock", sold);
            Assert.Contains("\"0/3\"", sold);
            Assert.Equal(10, Count(run.ScreenAt(820), "ios_inven_top_line_on_bg"));
            Assert.Contains("\"Enchant level ▼\"", run.ScreenAt(820));
            Assert.Contains("quad at 514,164 size 51x51 item_1003", run.ScreenAt(840));
            Assert.Equal(new byte[] { 1, 0 }, run.Requests(21103)[0]);
            Assert.Contains("quad at 489,162 size 64x64 ios_img_inven_equip", run.ScreenAt(909));
            Assert.Equal(40, run.Requests(21291)[0][0]);
            Assert.Contains("\"/ 40\"", run.Screen);
        }

        // Job 23: the locker's panel of club 1001 (slot 5) opens the workshop on enchant. Three materials
        // of items.txt show their exp and price (1002 rare 255, 1001 90, 1003 legend +30 825): 1170 GP,
        // more than the 1000 GP held, so the start opens the GP shop on the 170 missing and sends nothing.
        // Again with 1002 and 1001 (345 GP): the try names the main club and the two, and the result line
        // shows the club's name (its NAME_KEY's text) and the level after it.
        [Fact]
        public void EnchantScreenEnchantsAClub()
        {
            HostRun run = Play(23, "frames:490,520,710,779", 780, "1000");
            Assert.Contains("\"EXP 1170 / 300  (3)\"", run.ScreenAt(490));
            Assert.Contains("\"1170 GP\"", run.ScreenAt(490));
            Assert.Contains("\"170\"", run.ScreenAt(520));
            Assert.Contains("\"EXP 345 / 300  (2)\"", run.ScreenAt(710));
            Assert.Contains("\"345 GP\"", run.ScreenAt(710));
            Assert.Equal(1, run.Answered(21532, 22546));
            byte[] sent = run.Requests(21532)[0];
            Assert.Equal(new byte[] { 0, 5 }, sent[0..2]);
            Assert.Equal(new byte[] { 1, 2, 0 }, sent[12..15]);
            Assert.Equal(2, Count(run.Screen, "\"Basic Club \\+2 \\(0\\)\""));
            Assert.DoesNotContain("\"Basic Club +1 (0)\"", run.Screen);
        }

        // Job 24: the locker's panel of club 1001 (slot 5) opens the workshop on compose; the protected
        // club is refused as material; club 1002 (slot 1, rare) shows the GP compose's rate and price of
        // ComposeScript's rare rows, the start sends the two slots with GP, and the main club takes the
        // material's option (job24-items.txt's option=1) while the material is gone; the result box (the main club's grade)
        // goes by its close button. Then golf bag 2002 (slot 0), picked as main in the workshop, refuses a club as material
        // (SOURCECODE_2151, and the start sends nothing) and is composed with bag 2001 (slot 1): the result box shows the
        // grade of its option 108 (ComposeScript). Club cover 3002 (slot 0) so composed with cover 3001 (slot 1, option 204
        // of the items file): the result box shows that option's grade. Back in the locker bag 2002 and cover 3002 keep
        // their rows, 3002's with the option (grade 4's mark), the materials are gone and the top bar keeps the 5000 GP.
        [Fact]
        public void ComposeTakesAMaterialsOption()
        {
            HostRun run = Play(24, "frames:460,539,630,750,950,1019", 1020);
            Assert.Contains("\"40%\"", run.ScreenAt(460));
            Assert.Contains("\"3000 GP\"", run.ScreenAt(460));
            Assert.Equal(1, run.Answered(21339, 22355));
            Assert.Equal(new byte[] { 5, 1, 0, 0, 0, 0 }, run.Requests(21339)[0][0..6]);
            Assert.Contains("NORMAL_RANK", run.ScreenAt(539));
            Assert.Contains("\"" + ((System.Xml.XmlElement)TestData.ShippedScript("LocalizedTextDefault").SelectSingleNode("//LocalizedText[@KEY='SOURCECODE_2151']")).GetAttribute("ENG") + "\"", run.ScreenAt(630));
            Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 0 }, Assert.Single(run.Requests(21340))[0..6]);
            string Grade(int index) => ((System.Xml.XmlElement)TestData.ShippedScript("ComposeScript").SelectSingleNode("//OptionType[@Index='" + index + "']")).GetAttribute("Option_Grade");
            Assert.Contains("image at 430,270 size 100x100 rank_" + Grade(108), run.ScreenAt(750));
            Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 0 }, Assert.Single(run.Requests(21370))[0..6]);
            Assert.Contains("image at 430,270 size 100x100 rank_" + Grade(204), run.ScreenAt(950));
            Assert.Equal(6, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_"));
            Assert.DoesNotContain("item_1002", run.Screen);
            Assert.DoesNotContain("item_2001", run.Screen);
            Assert.Contains("item_2002", run.Screen);
            Assert.DoesNotContain("item_3001", run.Screen);
            Assert.Contains("quad at 514,228 size 51x51 item_3002", run.Screen);
            Assert.Contains("quad at 843,230 size 64x64 ios_enchant_r_item_g_s", run.Screen);
            Assert.Equal(2, Count(run.Screen, "quad at 843,\\d+ size 64x64 ios_enchant_r_item_g_"));
            Assert.DoesNotContain("NORMAL_RANK", run.Screen);
            Assert.Contains("size 100x100 \"100\"\n[host]     text at 430,270 size 100x100 \"5000\"", run.Screen);
        }

        // Job 25: the locker's panel of the club at its top level (1003, legend) opens the workshop on
        // transcend (the panel's button and the window's title named so); the worn club is refused as material; with
        // club 1001 (slot 2) the window shows the first step's range (items.txt's legend FIRSTABT 40 x TranscendScript's
        // growth 0.05 ~ 0.25) and price; the start sends the two slots and the answer raises the transcend grade; the
        // result box's close button moves the window to the second step (its price). With 1000 GP
        // the same start opens the GP shop on the 4000 missing and sends nothing.
        [Fact]
        public void WorkshopTranscendsFromTheLocker()
        {
            HostRun run = Play(25, "frames:359,450,519,599", 600);
            Assert.Contains("size 78x17 \"Transcend\"", run.ScreenAt(359));
            Assert.Contains("size 100x100 \"Transcend\"", run.ScreenAt(450));
            Assert.Contains("\"1  2 ~ 10\"", run.ScreenAt(450));
            Assert.Contains("\"5000 GP\"", run.ScreenAt(450));
            Assert.Equal(1, run.Answered(21533, 22547));
            Assert.Equal(new byte[] { 0, 4, 0, 2 }, run.Requests(21533)[0]);
            Assert.Contains("\"Golden Club +30 (1)\"", run.Screen);
            Assert.Contains("text at 430,270 size 100x100 \"5\"", run.Screen);
            Assert.Contains("\"2  2 ~ 10\"", run.Screen);
            Assert.Contains("\"10000 GP\"", run.Screen);

            HostRun poor = Play(25, "frames:519", 520, "1000");
            Assert.Equal(0, poor.Answered(21533, 22547));
            Assert.Contains("\"4,000\"", poor.Screen);
        }

        // Job 26: the lobby's skill button opens the item skill board beside the grid of items; the worn
        // club is refused as material; of clubs 1003 (slot 4) and 1001 (slot 2) picked, the board takes the
        // first alone (a level-up spends one material): its gauge counts 1003's points only, the start button
        // sends club 1002 (slot 1) with it, and the grid no longer shows 1003; then back in the lobby, the
        // locker's panel opens the workshop on combine, and the two clubs picked (slots 2 and 5) make one of
        // the next rank.
        [Fact]
        public void ItemSkillAndCombineFromTheLobby()
        {
            HostRun run = Play(26, "frames:379,425,490,789", 790);
            Assert.Contains("ios_img_popup_01", run.ScreenAt(379));
            Assert.Equal(1, run.Answered(21420, 22435));
            Assert.Equal(new byte[] { 0, 1, 0, 4 }, run.Requests(21420)[0]);
            Assert.Contains("\"115/300\"", run.ScreenAt(425));
            Assert.Contains("size 58x58 item_1003", run.ScreenAt(379));
            Assert.DoesNotContain("size 58x58 item_1003", run.ScreenAt(490));
            Assert.Equal(1, run.Answered(21559, 22573));
            Assert.Equal(new byte[] { 0, 0, 2, 5, 0xFF }, run.Requests(21559)[0]);
            Assert.Equal(4, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_"));
            Assert.Equal(0, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_1003"));
            Assert.Contains("ios_img_grade_02", run.Screen);
        }
    }
}
