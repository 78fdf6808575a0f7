// The shop jobs (27-31) run from the lobby through the host: each replays Items/scripts/jobNN.txt against the
// game-server stand-in and reads the requests the stand-in answered and what the program printed.
using System;
using System.IO;
using Xunit;

namespace Game.Tests.Items
{
    public class ShopsRunTests
    {
        // Job 27: the lobby's quick shop shows the offer for the player's level (club 1001) and opens its buy box,
        // whose price button sends the buy (CLUB_BUY). In the shop a club's row shows its prediction on the left
        // board, and the board's buy button opens the goods' buy box, whose price button sends the buy: a club
        // (CLUB_BUY) and a use item (the package buy, whose answer keeps the GP) bought with GP; a star club's box
        // then refuses the buy for want of stars: no request, and the in-app page opens on its star tab with the 50
        // stars lacking.
        [Fact]
        public void ShopBuysTwoGoodsWithGpAndRefusesTheThird()
        {
            HostRun run = HostRun.Play("Items/scripts/job27.txt", 700, "--gp 1100", print: "frames:269,409,699");
            string lobby = run.Output.Substring(run.Output.IndexOf("[host] screen: frame 269"));
            Assert.Contains("ios_img_main_ranking_quickshopbg", lobby);
            Assert.Contains("img_item_1001", lobby);
            string chosen = run.Output.Substring(run.Output.IndexOf("[host] screen: frame 409"));
            Assert.Contains("\"205.1y\"", chosen);
            Assert.Equal(2, run.Answered(21109, 22116));
            run.AssertAnswered(21204, 22141);
            Assert.Contains("ios_btn_inapp_star_click", run.Screen);
            Assert.Contains("color 1,0.92,0.02,1 \"50\"", run.Screen);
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
        // prices under its top bar's named buttons; the premium box (drop series 2001) bought with stars goes to the
        // stand-in (CHANCESHOP) and its answer's club shows as the result.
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
            Assert.Contains("item_1002", run.ScreenAt(439));
        }

        // Job 30: my info's profile asks for the player's trophies and its move button opens the trophy room, which
        // shows the trophies of the trophy table.
        [Fact]
        public void MyInfoOpensTheTrophyRoom()
        {
            HostRun run = HostRun.Play("Items/scripts/job30.txt", 400);
            run.AssertAnswered(21335, 22351);
            Assert.Contains("ios_img_popup_trophybg", run.Screen);
            Assert.Contains("trophy_01_b", run.Screen);
            Assert.Contains("trophy_02_b", run.Screen);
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
