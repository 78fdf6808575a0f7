// The shop jobs (27-31) run from the lobby through the host: each replays Items/scripts/jobNN.txt against the
// game-server stand-in and reads the requests the stand-in answered and what the program printed.
using System;
using System.IO;
using Xunit;

namespace Game.Tests.Items
{
    public class ShopsRunTests
    {
        // Job 27: the lobby's quick shop shows the offer for the player's level (club 1001, 1000 GP), whose buy box
        // refuses it against the 900 GP held: no CLUB_BUY, and the in-app page opens on its GP tab with the 100 GP
        // lacking. In the shop a club's row shows its prediction on the left board; the rows chosen, golf bag 2001
        // (shop id 201) and use item 4003 (403), are bought with GP, the locker then holds both and the GP stays as
        // the answers give it.
        [Fact]
        public void ShopBuysTwoGoodsWithGpAndRefusesTheThird()
        {
            HostRun run = HostRun.Play("Items/scripts/job27.txt", 720, "--gp 900", print: "frames:269,300,409,679,719");
            Assert.Contains("ios_img_main_ranking_quickshopbg", run.ScreenAt(269));
            Assert.Contains("img_item_1001", run.ScreenAt(269));
            Assert.Contains("ios_btn_inapp_gp_click", run.ScreenAt(300));
            Assert.Contains("color 1,0.92,0.02,1 \"100\"", run.ScreenAt(300));
            Assert.Equal(0, run.Answered(21109, 22116));
            Assert.Contains("\"205.1y\"", run.ScreenAt(409));
            Assert.Equal(new byte[] { 0, 201, 0, 0, 0 }, run.Requests(21119)[0]);
            Assert.Equal(403, System.BitConverter.ToInt32(run.Requests(21204)[0], 0));
            Assert.Contains("size 51x51 item_4003", run.ScreenAt(679));
            Assert.Contains("size 51x51 item_2001", run.Screen);
            Assert.Contains("text at 430,270 size 100x100 \"900\"", run.Screen);
        }

        // Job 28: the lobby's package banner (the one at the strip's centre) opens the package shop, which asks for
        // the packages' limits and the in-app products and lists its packages; a package's row opens its contents,
        // and its buy asks for that package's stock (its shop id, 901), whose answer sends the package buy of it.
        [Fact]
        public void PackageShopOpensAPackageAndBuysIt()
        {
            HostRun run = HostRun.Play("Items/scripts/job28.txt", 560, "--cash 500", print: "frames:439,529");
            Assert.Contains("text at 430,270 size 100x100 \"New packages in the package shop.\"", run.ScreenAt(439));
            run.AssertAnswered(21463, 22477, 21285, 22301);
            string opened = run.ScreenAt(529);
            Assert.Contains("package_bg_01", opened);
            Assert.Contains("item_4001", opened);
            Assert.Contains("\"x10\"", opened);
            Assert.Equal(901, BitConverter.ToInt32(Assert.Single(run.Requests(21464)), 0));
            Assert.Equal(901, BitConverter.ToInt32(Assert.Single(run.Requests(21204)), 0));
        }

        // Job 29: a chance shop alarm in the lobby (job29-answers.txt: Kim, level 30, won club 1001) ends with its
        // button, and its second banner's button leads to the chance shop, whose board lists the boxes with their
        // prices under its top bar's named buttons; the premium box (drop series 2001) bought with stars asks for its
        // series' draw (CHANCESHOP) and the answer's item (job29-answers.txt's draw: golf bag 2002) shows as the result.
        [Fact]
        public void ChanceShopDrawsABox()
        {
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job29-answers.txt");
            HostRun run = HostRun.Play("Items/scripts/job29.txt", 440, "--cash 100 --answers \"" + answers + "\"", print: "frames:260,300,340,439");
            string alarm = run.ScreenAt(260);
            Assert.Contains("\"Kim\"", alarm);
            Assert.Contains("\"Lv.30\"", alarm);
            Assert.Contains("size 100x100 item_1001", alarm);
            Assert.Contains("\"Try your luck in the chance shop.\"", run.ScreenAt(300));
            string shop = run.ScreenAt(340);
            foreach (string shown in new[] { "\"SP 30\"", "\"SP 270\"", "\"Locker\"", "\"Chance\"" })
                Assert.Contains(shown, shop);
            Assert.DoesNotContain("SOURCECODE_", shop);
            Assert.Equal(2001, BitConverter.ToInt32(Assert.Single(run.Requests(21260)), 0));
            Assert.Contains("item_2002", run.ScreenAt(439));
        }

        // Job 30: my info's profile asks for the player's trophies (job30-answers.txt: trophy 1 owned with its
        // payouts piled up) and its move button opens the trophy room, its cards on the screen; trophy 1's card
        // takes its reward (the pile, 100 GP x its cap of 10, is gone), its upgrade buys the shop's trophy of
        // the next count (shop 1001 of TrophyScript), and the unowned trophy 2 shows one payout (5) and its
        // first wait (120 minutes).
        [Fact]
        public void MyInfoOpensTheTrophyRoom()
        {
            string answers = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job30-answers.txt");
            HostRun run = HostRun.Play("Items/scripts/job30.txt", 560, "--gp 5000 --answers \"" + answers + "\"", print: "frames:399,430,559");
            run.AssertAnswered(21335, 22351, 21336, 22352, 21354, 22370);
            Assert.Contains("quad at 183,359 size 64x64 trophy_01", run.ScreenAt(399));
            Assert.Contains("\"x1000\"", run.ScreenAt(399));
            Assert.Equal(1, System.BitConverter.ToInt32(run.Requests(21336)[0], 0));
            Assert.DoesNotContain("\"x1000\"", run.ScreenAt(430));
            Assert.Equal(1001, System.BitConverter.ToInt32(run.Requests(21354)[0], 0));
            Assert.Contains("\"x5\"", run.Screen);
            Assert.Contains("\"02:00:00\"", run.Screen);
        }

        // Job 31: the star button opens the in-app page, whose list is the products of the in-app DB info's answer;
        // the first star pack bought goes to the billing stand-in, which leaves it unpaid: no receipt reaches the
        // game server and the stars stay at 0.
        [Fact]
        public void StarPurchaseIsLeftUnpaid()
        {
            HostRun run = HostRun.Play("Items/scripts/job31.txt", 400, print: "frames:359,399");
            run.AssertAnswered(21419, 22434, 21285, 22301);
            Assert.Contains("\"USD 0.99\"", run.Screen);
            Assert.Contains("setStateValue : not paid", run.Output);
            Assert.Equal(0, run.Answered(21307, 22323));
        }
    }
}
