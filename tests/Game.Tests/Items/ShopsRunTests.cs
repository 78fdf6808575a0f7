// The shop jobs (27-31) run from the lobby through the host: each replays Items/scripts/jobNN.txt against the
// game-server stand-in and reads the requests the stand-in answered and what the program printed.
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests.Items
{
    public class ShopsRunTests
    {
        // Job 27: the lobby's quick shop shows the offer for the player's level (club 1001, 1000 GP), whose buy box
        // refuses it against the 900 GP held: no CLUB_BUY, and the in-app page opens on its GP tab with the 100 GP
        // lacking. In the shop (the top menu's SHOP) a club's row shows its prediction on the left board; golf bag 2001
        // (shop id 201, 800 GP) is bought with GP, club cover 3002 (302, 40 stars) and use item 4002 x5 (402, 10 stars)
        // with stars (CORVER_BUY, USE_BUY: the money, the shop id), and polo shirt 6001 (601, 120 stars), whose box
        // shows the collection points before (none), those of its set (SetItemScript) and after; its row again offers no
        // buy (the set owned); the balances shown are what is left of the 900 GP and 220 stars, and the locker holds the
        // bag, the cover, the use item and the set.
        [Fact]
        public void ShopBuysThreeGoodsWithGpAndStarsAndRefusesOne()
        {
            HostRun run = HostRun.Play("Items/scripts/job27.txt", 1050, "--gp 900 --cash 220", print: "frames:269,300,409,600,820,969,1009,1049",
                fails: "frame 870 press: the program shows 0 UI_LockerBuyBtn");
            Assert.Contains("ios_img_main_ranking_quickshopbg", run.ScreenAt(269));
            Assert.Contains("img_item_1001", run.ScreenAt(269));
            Assert.Contains("ios_btn_inapp_gp_click", run.ScreenAt(300));
            Assert.Contains("color 1,0.92,0.02,1 \"100\"", run.ScreenAt(300));
            Assert.Equal(0, run.Answered(21109, 22116));
            Assert.Contains("\"205.1y\"", run.ScreenAt(409));
            Assert.Equal(new byte[] { 0, 201, 0, 0, 0 }, run.Requests(21119)[0]);
            Assert.Equal(new byte[] { 1, 302 % 256, 302 / 256, 0, 0 }, Assert.Single(run.Requests(21364)));
            Assert.Contains("text at 430,270 size 100x100 \"" + (220 - 40) + "\"", run.ScreenAt(600));
            Assert.Equal(new byte[] { 1, 402 % 256, 402 / 256, 0, 0 }, Assert.Single(run.Requests(21123)));
            Assert.Equal(601, BitConverter.ToInt32(Assert.Single(run.Requests(21204)), 0));
            string set = ((System.Xml.XmlElement)TestData.ShippedScript("ItemScript").SelectSingleNode("//Item[@ITEMID='6001']")).GetAttribute("SETID");
            int points = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("SetItemScript").SelectSingleNode("//FashionAbt[@SETID='" + set + "']")).GetAttribute("ABT_POINT"));
            Assert.Contains(string.Join("\n", new[] { 0, points, 0 + points }.Select(shown => "[host]     text at 430,270 size 100x100 \"" + shown + "\"")), run.ScreenAt(820));
            Assert.Contains("text at 430,270 size 100x100 \"" + (900 - 800) + "\"", run.ScreenAt(969));
            Assert.Contains("text at 430,270 size 100x100 \"" + (220 - 40 - 10 - 120) + "\"", run.ScreenAt(969));
            Assert.Contains("size 51x51 item_2001", run.ScreenAt(969));
            Assert.Contains("size 51x51 item_3002", run.ScreenAt(969));
            Assert.Contains("size 51x51 item_4002", run.ScreenAt(1009));
            Assert.Contains("\"x5\"", run.ScreenAt(1009));
            Assert.Contains("\"You own this outfit.\"", run.ScreenAt(1049));
        }

        // Job 28: the lobby's package banner (the one at the strip's centre) opens the package shop, which asks for
        // the packages' limits and the in-app products and lists its packages; a package's row opens its contents,
        // and its buy asks for that package's stock (its shop id, 901), whose answer sends the package buy of it:
        // the stars shown are the 200 held less its price (ShopScript). The limited tab's package then shows one less
        // than the 3 of the stand-in's answers.txt, and its buy is refused for the stars left (the in-app page with
        // the stars lacking, no second buy); once the shop is closed the lobby's quick shop takes a touch.
        [Fact]
        public void PackageShopOpensAPackageAndBuysIt()
        {
            HostRun run = HostRun.Play("Items/scripts/job28.txt", 860, "--cash 200", print: "frames:439,529,560,670,710,800,859");
            Assert.Contains("text at 430,270 size 100x100 \"New packages in the package shop.\"", run.ScreenAt(439));
            run.AssertAnswered(21463, 22477, 21285, 22301);
            string opened = run.ScreenAt(529);
            Assert.Contains("package_bg_01", opened);
            Assert.Contains("item_4001", opened);
            Assert.Contains("\"x10\"", opened);
            Assert.Equal(901, BitConverter.ToInt32(Assert.Single(run.Requests(21464)), 0));
            Assert.Equal(901, BitConverter.ToInt32(Assert.Single(run.Requests(21204)), 0));
            int price = int.Parse(((System.Xml.XmlElement)TestData.ShippedScript("ShopScript").SelectSingleNode("//Goods[@SHOPID='901']")).GetAttribute("PRICE"));
            Assert.Contains("text at 430,270 size 100x100 \"" + (200 - price) + "\"", run.ScreenAt(560));
            Assert.Contains("\"" + (3 - 1) + "/<color=#00baff>3</color>\"", run.ScreenAt(670));
            Assert.Contains("color 1,0.92,0.02,1 \"" + (price - (200 - price)) + "\"", run.ScreenAt(710));
            Assert.DoesNotContain("Error: input script", run.Output);
            Assert.DoesNotContain("ios_img_popup_buyitem", run.ScreenAt(800));
            Assert.Contains("ios_img_popup_buyitem", run.ScreenAt(859));
        }

        // Job 29: a chance shop alarm in the lobby (job29-answers.txt: Kim, level 30, won club 1001) ends with its
        // button, and its second banner's button leads to the chance shop, whose board lists the boxes with their
        // prices, a button a price, under its top bar's named buttons; the premium box (drop series 2001) bought with
        // stars asks for its series' draw (CHANCESHOP: series, cost type) and an item of its drop list (ChanceShopScript)
        // shows as the result; the VIP box (3001), whose free draw a non-member may not use, goes with its second cost
        // (SP) and shows an item of its own list; the lucky box's second button draws it at its second price (SP 5) and
        // shows an item of its list; the ten-box (4001) asks for its multi-draw (CHANCESHOP_GET) and shows as many items
        // as its MultiDropType says, its draws of one series and its bonus of another; the premium box again is refused:
        // the stars, one short of the four costs and another premium box, are too few. The screen's back button leads
        // to the lobby, whose locker lists items of the ten-box.
        [Fact]
        public void ChanceShopDrawsABox()
        {
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job29-answers.txt");
            System.Xml.XmlDocument chance = TestData.ShippedScript("ChanceShopScript");
            Func<string, System.Xml.XmlElement> row = path => (System.Xml.XmlElement)chance.SelectSingleNode(path);
            Func<int, int, int> cost = (box, at) => int.Parse(row("//DropType[@DROPSERIES_ID='" + box + "']").GetAttribute("DROPSERIES_COST_VALUE0" + at));
            int premium = cost(2001, 1), cash = premium + cost(3001, 2) + cost(1001, 2) + cost(4001, 1) + premium - 1;
            HostRun run = HostRun.Play("Items/scripts/job29.txt", 1100, "--cash " + cash + " --answers \"" + answers + "\"", print: "frames:260,300,340,439,580,700,860,979,1040,1099");
            string alarm = run.ScreenAt(260);
            Assert.Contains("\"Kim\"", alarm);
            Assert.Contains("\"Lv.30\"", alarm);
            Assert.Contains("size 100x100 item_1001", alarm);
            Assert.Contains("\"Try your luck in the chance shop.\"", run.ScreenAt(300));
            string shop = run.ScreenAt(340);
            foreach (string shown in new[] { "\"COIN 10\"", "\"SP " + cost(1001, 2) + "\"", "\"SP 30\"", "\"SP 270\"", "\"Locker\"", "\"Chance\"" })
                Assert.Contains(shown, shop);
            Assert.DoesNotContain("SOURCECODE_", shop);
            int sp = (int)global::NetMessage.eCHANCE_DROP_TYPE.COSTTYPE_SP;
            var draws = run.Requests(21260);
            Assert.Equal(4, draws.Count);
            int[] series = { 2001, 3001, 1001, 2001 };
            for (int i = 0; i < 4; i++)
                Assert.Equal(new[] { series[i], sp }, new[] { BitConverter.ToInt32(draws[i], 0), BitConverter.ToInt32(draws[i], 4) });
            foreach (int at in new[] { 0, 1, 2 })
            {
                string result = run.ScreenAt(new[] { 439, 580, 700 }[at]);
                var drops = chance.SelectNodes("//DropList[@DROPSERIES_ID='" + series[at] + "']").Cast<System.Xml.XmlElement>();
                Assert.Single(drops, drop => result.Contains("size 64x64 item_" + drop.GetAttribute("ITEMID")));
            }
            byte[] ten = Assert.Single(run.Requests(21324));
            Assert.Equal(new[] { 4001, sp }, new[] { BitConverter.ToInt32(ten, 0), BitConverter.ToInt32(ten, 4) });
            // the ten-box's draws and bonus (MultiDropType), as many as its inventory check reserves
            System.Xml.XmlElement multi = row("//MultiDropType[@DROPSERIES_ID='4001']");
            int count = int.Parse(multi.GetAttribute("DROP_COUNT")), bonus = int.Parse(multi.GetAttribute("BONUS_COUNT"));
            Assert.Equal((count + bonus).ToString(), row("//InventoryType[@DROP_TYPE='PREMIUM'][@MULTI_TYPE='MULTI']").GetAttribute("Club_Inventory"));
            var tens = System.Text.RegularExpressions.Regex.Matches(run.ScreenAt(860), "size 64x64 item_([0-9]+)").Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(count + bonus, tens.Count);
            for (int i = 0; i < tens.Count; i++)
                Assert.NotNull(chance.SelectSingleNode("//DropList[@DROPSERIES_ID='" + multi.GetAttribute(i < count ? "DROPSERIES_1" : "DROPSERIES_BONUS") + "'][@ITEMID='" + tens[i] + "']"));
            Assert.Contains(tens, drawn => run.ScreenAt(1099).Contains("size 51x51 item_" + drawn));
            // the four boxes' costs taken: the fifth draw's premium not covered
            Assert.Contains("\"NetMsg Error : 1 (sGAME_ANS_CHANCESHOP)\"", run.ScreenAt(979));
            Assert.Contains("Main_Non_Memvership", run.ScreenAt(1040));
            Assert.DoesNotContain("ios_btn_gotcha_normal", run.ScreenAt(1040));
            Assert.DoesNotContain("Error: input script", run.Output);
        }

        // Job 29's first draw sold (job29-sell.txt): the result's sell button opens the club's sell box, which offers
        // its resell price in GP (ItemScript) and, with no enchant resell row giving a reward item, no item count.
        [Fact]
        public void ChanceShopDrawSellBoxOffersGpOnly()
        {
            string answers = Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job29-answers.txt");
            HostRun run = HostRun.Play("Items/scripts/job29-sell.txt", 500, "--cash 30 --answers \"" + answers + "\"", print: "frames:499");
            string box = run.ScreenAt(499);
            string club = System.Text.RegularExpressions.Regex.Match(box, "size 64x64 item_([0-9]+)").Groups[1].Value;
            string price = ((System.Xml.XmlElement)TestData.ShippedScript("ItemScript").SelectSingleNode("//Item[@ITEMID='" + club + "']")).GetAttribute("RESELL_PRICE");
            Assert.Contains("ios_img_popup_buyitem", box);
            Assert.Contains("\"" + price + "\"", box);
            Assert.DoesNotContain("\"x0\"", box);
        }

        // Job 30: my info's profile asks for the player's trophies (job30-answers.txt: trophies 1 and 2 owned once,
        // trophy 1's payouts piled up) and its move button opens the trophy room, its cards on the screen; trophy 1's
        // card takes its reward (the pile, 100 GP x its cap of 10, is gone); trophy 2's upgrade (shop 1002 of
        // TrophyScript, 50 stars) is refused against the 30 stars held (the star tab opens with the 20 lacking, no
        // TROPHY_BUY of it); trophy 1's upgrade buys shop 1001 (5000 GP), and its card counts 2 and offers the next
        // upgrade (the test's shop 1003, from 2 owned), its price shown and bought: the card counts 3; trophy 2's info
        // shows its payout (5).
        [Fact]
        public void MyInfoOpensTheTrophyRoom()
        {
            string answers = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "scripts", "job30-answers.txt");
            string data = TestData.CopyOfGameData();
            System.Xml.XmlDocument trophies = TestData.ShippedScript("TrophyScript");
            System.Xml.XmlElement next = (System.Xml.XmlElement)trophies.SelectSingleNode("//Trophy_Shop_Info[@nShopID='1001']").CloneNode(false);
            next.SetAttribute("nShopID", "1003");
            next.SetAttribute("nTrophyCount", "2");
            next.SetAttribute("nMoneyCount", "2400");
            trophies.SelectSingleNode("//Trophy_Shop_Set").AppendChild(next);
            trophies.Save(Path.Combine(data, "GAMEDATA", "TrophyScript.xml"));
            HostRun run = HostRun.Play("Items/scripts/job30.txt", 810, "--gp 7400 --cash 30 --answers \"" + answers + "\"", print: "frames:399,430,490,690,729,769,809", data: data);
            run.AssertAnswered(21335, 22351, 21336, 22352, 21354, 22370);
            Assert.Contains("quad at 183,359 size 64x64 trophy_01", run.ScreenAt(399));
            Assert.Contains("\"x1000\"", run.ScreenAt(399));
            Assert.Equal(1, System.BitConverter.ToInt32(run.Requests(21336)[0], 0));
            Assert.DoesNotContain("\"x1000\"", run.ScreenAt(430));
            Assert.Contains("color 1,0.92,0.02,1 \"" + (50 - 30) + "\"", run.ScreenAt(490));
            Assert.Equal(new[] { 1001, 1003 }, run.Requests(21354).Select(req => System.BitConverter.ToInt32(req, 0)));
            Assert.Contains("color 0.22,0.14,0.08,1 \"" + (1 + 1) + "\"", run.ScreenAt(690));
            Assert.Contains("\"    " + next.GetAttribute("nMoneyCount") + "\"", run.ScreenAt(729));
            Assert.Contains("color 0.22,0.14,0.08,1 \"" + (1 + 1 + 1) + "\"", run.ScreenAt(769));
            Assert.Contains("\"x5\"", run.Screen);
        }

        // Job 31: the lobby's VIP icon opens the membership screen, whose list dragged shows the price of its goods
        // (ShopScript's hot category), and its price button buys it (ETC_BUY of its shop id): the 1017 stars less that
        // price are shown and the lobby's non-member icon is gone. The star button opens the in-app page, whose list is
        // the products of the in-app DB info's answer. The GP tab's pack (21003: its item 4005 and count in its buy box
        // over the page) is bought with stars (INAPP_BUY_STAR names its shop id; the stars left less its price of
        // InappScript_new are shown, and the 500 GP and its GP); then the first star pack goes to the billing stand-in,
        // which leaves it unpaid: no receipt reaches the game server. The heart tab's pack (21004) is bought (the 3
        // hearts and its hearts shown), then refused against the stars left (its price red, the box asking to buy the
        // stars lacking, no third purchase). The test's heart pack (a copy of the shipped data) also gives two of use item
        // 4004, which the locker's use tab then shows.
        [Fact]
        public void StarPurchaseIsLeftUnpaidAndStarPacksAreBoughtWithStars()
        {
            string data = TestData.CopyOfGameData();
            System.Xml.XmlDocument inapp = TestData.ShippedScript("InappScript_new");
            var hearts = (System.Xml.XmlElement)inapp.SelectSingleNode("//Goods_Inapp[@SHOPID='21004']");
            hearts.SetAttribute("PLUS2_TYPE", "ITEM");
            hearts.SetAttribute("PLUS2_VALUE", "4004");
            hearts.SetAttribute("PLUS2_Count", "2");
            inapp.Save(Path.Combine(data, "GAMEDATA", "InappScript_new.xml"));
            HostRun run = HostRun.Play("Items/scripts/job31.txt", 1180, "--cash 1017 --drink 3 --gp 500", print: "frames:360,440,600,650,690,900,980,1179", data: data);
            run.AssertAnswered(21419, 22434, 21285, 22301);
            var membership = (System.Xml.XmlElement)TestData.ShippedScript("ShopScript").SelectSingleNode("//Goods[@ITEMID='5001' and @BUY_CATEGORY='HOT']");
            int stars = 1017 - int.Parse(membership.GetAttribute("PRICE"));
            Assert.Contains("\"" + membership.GetAttribute("PRICE") + "\"", run.ScreenAt(360));
            Assert.Contains("Main_Non_Memvership", run.ScreenAt(360));
            Assert.Equal(int.Parse(membership.GetAttribute("SHOPID")), BitConverter.ToInt32(Assert.Single(run.Requests(21130)), 0));
            Assert.Contains("text at 430,270 size 100x100 \"" + stars + "\"", run.ScreenAt(440));
            Assert.DoesNotContain("Main_Non_Memvership", run.ScreenAt(440));
            Func<int, string, int> pack = (shopId, key) => int.Parse(((System.Xml.XmlElement)inapp.SelectSingleNode("//Goods_Inapp[@SHOPID='" + shopId + "']")).GetAttribute(key));
            Func<int, int> price = shopId => pack(shopId, "PRICE");
            Assert.Contains("image at 430,270 size 100x100 item_4005", run.ScreenAt(600));
            Assert.Contains("\"x10000\"", run.ScreenAt(600));
            Assert.Equal(new[] { 21003, 21004 }, run.Requests(21275).Select(req => BitConverter.ToInt32(req, 0)));
            Assert.Contains("text at 430,270 size 100x100 \"" + (stars - price(21003)) + "\"", run.ScreenAt(650));
            Assert.Contains("text at 430,270 size 100x100 \"" + (500 + pack(21003, "PLUS1_Count")) + "\"", run.ScreenAt(690));
            Assert.Contains("text at 104,597 size 15x30 \"3\"", run.ScreenAt(690));
            Assert.Contains("\"USD 0.99\"", run.ScreenAt(690));
            Assert.Contains("setStateValue : not paid", run.Output);
            Assert.Equal(0, run.Answered(21307, 22323));
            Assert.Contains("text at 104,597 size 15x30 \"" + (3 + pack(21004, "PLUS1_Count")) + "\"", run.ScreenAt(900));
            Assert.Contains("text at 430,270 size 100x100 \"" + (stars - price(21003) - price(21004)) + "\"", run.ScreenAt(900));
            Assert.Contains("image at 430,270 size 100x100 item_4006", run.ScreenAt(980));
            Assert.Contains("color 1,0,0,1 \"" + price(21004) + "\"", run.ScreenAt(980));
            Assert.Contains("\"Not enough stars: " + (2 * price(21004) + price(21003) - stars) + " more needed. Buy stars?\"", run.ScreenAt(980));
            Assert.Contains("size 51x51 item_4004", run.Screen);
            Assert.Contains("\"x" + pack(21004, "PLUS2_Count") + "\"", run.Screen);
            Assert.DoesNotContain("Exception", run.Output);
            Assert.DoesNotContain("Error: input script", run.Output);
        }
    }
}
