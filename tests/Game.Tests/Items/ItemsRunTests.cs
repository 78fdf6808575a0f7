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

        // Jobs 22-26 run through the host against the stand-in with the character of Items/items.txt.
        static HostRun Play(int job, string print)
        {
            string items = System.IO.Path.Combine(TestData.RepoRoot(), "tests", "Game.Tests", "Items", "items.txt");
            return HostRun.Play("Items/scripts/job" + job + ".txt", 720, "--items \"" + items + "\" --gp 5000 --cash 100", print: print);
        }

        // The screen the host printed at a frame.
        static string ScreenAt(HostRun run, int frame)
        {
            int at = run.Output.IndexOf("[host] screen: frame " + frame + " ", StringComparison.Ordinal);
            Assert.True(at >= 0, "no screen at frame " + frame + ":\n" + run.Output);
            int next = run.Output.IndexOf("[host] screen:", at + 1, StringComparison.Ordinal);
            return next < 0 ? run.Output.Substring(at) : run.Output.Substring(at, next - at);
        }

        // How many lines of the screen match a pattern (the locker's rows: "quad at 514,Y size 51x51 ITEM").
        static int Count(string screen, string pattern)
        {
            return System.Text.RegularExpressions.Regex.Matches(screen, pattern).Count;
        }

        // Job 22: from the lobby's locker button, club 1002's panel equips it (the worn club released
        // first, the release's answer sends the equip) and takes it off; its sale while worn is refused;
        // it is sold; the sale at once sells two checked clubs and not the protected one.
        [Fact]
        public void LockerEquipsReleasesAndSells()
        {
            HostRun run = Play(22, "frames:419,720");
            run.AssertAnswered(21114, 22121, 21113, 22120, 21110, 22117, 21504, 22518);
            Assert.Equal(2, run.Answered(21114, 22121));
            Assert.Equal(1, run.Answered(21110, 22117));
            string worn = ScreenAt(run, 419);
            Assert.Contains("quad at 514,164 size 51x51 item_1002", worn);
            Assert.Contains("quad at 489,162 size 64x64 ios_img_inven_equip", worn);
            Assert.Equal(3, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_"));
            Assert.DoesNotContain("item_1002", run.Screen);
            Assert.Contains("quad at 495,168 size 64x64 ios_inven_icon_lock", run.Screen);
            Assert.Contains("\"0/3\"", run.Screen);
        }

        // Job 23: the lobby's skill button, the enchant screen's ENCHANT tab: the club at its top level
        // can't be tried; club 1002's VIP try is answered with the club a level up.
        [Fact]
        public void EnchantScreenEnchantsAClub()
        {
            HostRun run = Play(23, "frames:720");
            Assert.Equal(1, run.Answered(21532, 22546));
            Assert.Contains("text at 542,234 size 28x28 \"+2\"", run.Screen);
        }

        // Job 24: the COMPOSE tab: the worn club is refused as material (the box); club 1002 composed
        // with club 1001 for GP, the material is gone.
        [Fact]
        public void ComposeTakesAMaterialsOption()
        {
            HostRun run = Play(24, "frames:379,720");
            Assert.Contains("ios_img_popup_01", ScreenAt(run, 379));
            Assert.Equal(1, run.Answered(21339, 22355));
            Assert.Equal(5, Count(run.Screen, "size 58x58 item_"));
        }

        // Job 25: the locker's panel of the club at its top level opens the workshop on transcend; the
        // worn club is refused as material (the box the script closes); with club 1001 the answer
        // raises its transcend grade and the material is gone.
        [Fact]
        public void WorkshopTranscendsFromTheLocker()
        {
            HostRun run = Play(25, "frames:720");
            Assert.Equal(1, run.Answered(21533, 22547));
            Assert.Contains("\" +30 (1)\"", run.Screen);
            Assert.Contains("text at 430,270 size 100x100 \"5\"", run.Screen);
        }

        // Job 26: the lobby's skill button opens the item skill board: the worn club is refused as
        // material, club 1003 levels up club 1002's skills and is gone; then the locker's panel opens
        // the workshop on combine, and two clubs make one of the next rank.
        [Fact]
        public void ItemSkillAndCombineFromTheLobby()
        {
            HostRun run = Play(26, "frames:379,720");
            Assert.Contains("ios_img_popup_01", ScreenAt(run, 379));
            Assert.Equal(1, run.Answered(21420, 22435));
            Assert.Equal(1, run.Answered(21559, 22573));
            Assert.Equal(4, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_"));
            Assert.Equal(0, Count(run.Screen, "quad at 514,\\d+ size 51x51 item_1003"));
            Assert.Contains("ios_img_grade_02", run.Screen);
        }

        // Job 27: the lobby's shop button opens the golf shop; a use item's goods bought (the answer's
        // balance, 0, is the player's); the level-up shop's offer of level 5 comes from its table.
        [Fact]
        public void ShopOpensAndBuysGoods()
        {
            TopMenu().OnShop();
            LobbyRun.Frames(10);
            Assert.NotNull(LobbyRun.Find<UI_GolfShopShop>());

            MyInfo().gpMoney = 100000;
            Assert.True(GoodsBuyRequest.Send(Singleton<GoodsManager>.Instance.GetGoods(401)));
            m_Run.Answered(21123, 22130, () => MyInfo().gpMoney == 0);

            new UI_LevelUpShopBG(Singleton<LevelUpShopManager>.Instance.GetLevelUpShopData(5));
            LobbyRun.Frames(5);
            Assert.NotNull(Singleton<LevelUpShopManager>.Instance.mLevelUpShop);
        }

        // Job 28: the shop's package goods open their contents box; the box's buy is answered with the
        // balance left (0).
        [Fact]
        public void PackageGoodsShowTheirContentsAndBuy()
        {
            TopMenu().OnShop();
            LobbyRun.Frames(5);
            GoodsBase package = Singleton<GoodsManager>.Instance.GetGoods(901);
            new UI_BuyUsePakageMsgBox(package);
            LobbyRun.Frames(5);
            MyInfo().gpMoney = 5000;
            Assert.True(GoodsBuyRequest.Send(package));
            m_Run.Answered(21204, 22141, () => MyInfo().gpMoney == 0);
        }

        // Job 29: the lobby's chance event opens the lucky box shop; a box drawn with stars makes its result.
        [Fact]
        public void ChanceShopDrawsABox()
        {
            CSceneMgr.Instance.UIEvent(EHTYPE.EH_MOVE_CHANCE, string.Empty);
            LobbyRun.Frames(10);
            Assert.NotNull(UIManager.Instance.GetUIBase<ChanceShopBase>());

            ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;
            MyInfo().star = 100;
            data.m_ChanceResult = null;
            data.DoChance(ChanceShop.eChanceCost.SP, data.GetDropTypeList(ChanceDropType.eDROP_TYPE.PREMIUM)[0]);
            m_Run.Answered(21260, 22276, () => data.m_ChanceResult != null);
        }

        // Job 30: the trophy room opens (as the trophy popup's move button does); its upgrade bought, the
        // answer's balance (0) is the player's.
        [Fact]
        public void TrophyRoomBuysItsUpgrade()
        {
            new UI_TrophyRoom(GuiManager.Instance.Canvas);
            LobbyRun.Frames(5);
            Assert.NotNull(Singleton<TrophyMgr>.Instance.mTrophyRoom);

            TrophyShopData upgrade = Singleton<TrophyShopMgr>.Instance.GetDataFromTrophyRoom(1, 1);
            MyInfo().gpMoney = 9000;
            Singleton<TrophyShopMgr>.Instance.buyTrophyType = TrophyShopMgr.eTrophyCategory.TROPHYROOM;
            Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = upgrade;
            Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_BUY(upgrade.nShopID);
            m_Run.Answered(21354, 22370, () => MyInfo().gpMoney == 0);
        }

        // Job 31: the lobby's star button has the store pick its target (the stand-in's one, Google), whose
        // rows the page shows; the limited purchases' answer opens the page; GP bought with stars is answered
        // with the stars left (0); stars bought with real money go to the billing stand-in, which takes no
        // payment: nothing is granted.
        [Fact]
        public void InAppPageBuysWithStarsAndTheStoreTakesNoPayment()
        {
            InAppManager inApp = Singleton<InAppManager>.Instance;
            TopMenu().OnSP();
            m_Run.Answered(21419, 22434, () => inApp.BGControl != null);
            Assert.Equal(global::NetMessage.eBILLING_SERVICE_TYPE.BILLING_GOOGLE_PLAY, inApp.ServiceType);

            MyInfo().star = 100;
            InAppData gp = inApp.GetInAppData(21003);
            Assert.Equal(eErrorType.eErrorType_NONE, UIManager.Instance.ErrorCheck(gp, true));
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_STAR(gp);
            m_Run.Answered(21275, 22291, () => MyInfo().star == 0);

            MyInfo().star = 7;
            InAppScript.Instance.BuyItem(inApp.GetInAppData(21002), false);
            LobbyRun.Frames(30);
            Assert.Equal(7, MyInfo().star);
        }
    }
}
