// The item and shop screens run from the lobby: the program starts against the game-server stand-in and
// reaches the lobby (SceneMainMenu); each job's lobby event opens its screen, its requests go to the
// stand-in and the answers reach their handlers.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Items
{
    /// <summary>The program in the lobby against the game-server stand-in, once for the run tests.</summary>
    public class ItemsLobby : IDisposable
    {
        Process m_Server;

        static string Output(string project, string assembly)
        {
            DirectoryInfo tfm = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string root = Path.GetFullPath(Path.Combine(tfm.FullName, "..", "..", "..", "..", ".."));
            return Path.Combine(root, project, "bin", tfm.Parent.Name, tfm.Name, assembly);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // The scenes' objects, as the host builds them.
        static void BuildScene(string name)
        {
            if (name == "Title")
            {
                new GameObject("titleobject").AddComponent<titleobject>();
                GameObject bgCamera = new GameObject("UIBGCamera");
                bgCamera.AddComponent<Camera>();
                bgCamera.AddComponent<UICamera_BG>();
                new GameObject("launch").AddComponent<launch>();
                new GameObject("Hub2").AddComponent<HUB2>();
                // The billing plugin's script, which the host's scenes do not hold yet.
                new GameObject("InAppScript").AddComponent<InAppScript>();
            }
            else if (name == "GameTitle")
            {
                GameObject mainCamera = new GameObject("Main Camera");
                mainCamera.tag = "MainCamera";
                mainCamera.AddComponent<Camera>();
                GameObject uiCamera = new GameObject("UICamera");
                uiCamera.AddComponent<Camera>();
                uiCamera.AddComponent<UICamera>();
                new GameObject("Engine").AddComponent<CEngine>();
            }
        }

        public ItemsLobby()
        {
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Output(Path.Combine("stubs", "GameServer"), "GameServer.dll") + "\" " + port);
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            m_Server = Process.Start(info);
            m_Server.StandardOutput.ReadLine();   // listening
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);

            PlayerLoop.SceneBuilder = BuildScene;
            PlayerLoop.Init(new[] { Path.Combine(ItemsData.RepoRoot(), "001_NetMessage", "Resources") }, null, null);
            // A device that never signed in (tests before this one may have left a sign-in behind).
            foreach (string key in new[] { "guestuid", "binduid", "acquid", "DRATADEXHub.guest_uid", "DRATADEXHub.did" })
                PlayerPrefs.DeleteKey(key);
            typeof(Singleton<LoginData>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // and a network client whose queue may still hold their connects' answers
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            typeof(Singleton<CNetwork>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            HUB2.m_bCheckGuest = false;
            // and a scene manager with no scenes of theirs (the engine adds the program's)
            typeof(CSceneMgr).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Singleton<CSceneMgr>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            for (GameObject hub = GameObject.Find("Hub2"); hub != null; hub = GameObject.Find("Hub2"))
                UnityEngine.Object.DestroyImmediate(hub);   // the hub answers the first object of that name
            SceneManager.LoadScene("Title");
            for (int i = 0; i < 900 && !InLobby(); i++)
                Frames(1);
            if (!InLobby())
                return;
            Frames(30);
            // The inventory room the log-in's character record gives.
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.golfInventoryCount = 30;
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.useInventoryCount = 30;
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                PlayerLoop.Frame();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static bool InLobby()
        {
            return CSceneMgr.IsInstance() && CSceneMgr.Instance.CurrentScene is SceneMainMenu;
        }

        // The player loop goes on for the tests after this one (a Shutdown would end it for the whole
        // process): the connections are closed and the network client left fresh.
        public void Dispose()
        {
            PlayerLoop.SceneBuilder = null;
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_AUTH);
            Singleton<CNetwork>.Instance.DisconnetServer(CNetwork.SERVER_TYPE_GAME);
            typeof(Singleton<CNetwork>).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            if (m_Server != null && !m_Server.HasExited)
                m_Server.Kill();
        }
    }

    // With the item tests, which no other collection runs beside: the run drives the one player loop.
    [Collection("Items")]
    public class ItemsRunTests : IClassFixture<ItemsLobby>
    {
        static void Frames(int n)
        {
            ItemsLobby.Frames(n);
        }

        static void ToLobby()
        {
            Assert.True(ItemsLobby.InLobby(), "the lobby was not reached: " + (CSceneMgr.IsInstance() && CSceneMgr.Instance.CurrentScene != null ? CSceneMgr.Instance.CurrentScene.ToString() : "no scene")
                + (PlayerLoop.HasQuit ? " (the player loop has quit)" : string.Empty));
        }

        [Fact]
        public void LockerAndShopRunFromTheLobby()
        {
            ToLobby();

            // The lobby's buttons raise their events as UI_TopMenu.OnLocker, OnShop... do; the lobby scene
            // hands them to the screens' OnUIEvent.
            // Job 22: the locker button's event.
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_LOCKER, "aaavvv");
            Frames(10);
            Assert.NotNull(UI_Locker2.Instance);

            // Job 27: the lobby's shop button, then a use item of the shop bought.
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SHOP, "aaavvv");
            Frames(10);
            Assert.NotNull(UI_GolfShopShop.Instance);

            // The locker sells a use item (the sell button's confirmation sends it); the answer's count
            // (none left) takes it out of its slot.
            global::NetMessage.USEITEM use = new global::NetMessage.USEITEM();
            use.itemId = 4001;
            use.inventoryIndex = 0;
            use.itemCount = 3;
            Singleton<InvenManager>.Instance.AddUse(use, false);
            GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetUseItem(0);
            Assert.True(LockerActions.SendSell(GolfShopActionMgr.Instance.Item));
            WaitFor(() => Singleton<InvenManager>.Instance.GetUseItem(0) == null, "no use item sell answer");

            // The level-up shop's offer of level 5 (its goods from the shop).
            new UI_LevelUpShopBG(Singleton<LevelUpShopManager>.Instance.GetLevelUpShopData(5));
            Frames(5);
            Assert.NotNull(Singleton<LevelUpShopManager>.Instance.mLevelUpShop);

            // The stand-in's answer holds the balance it leaves (0) and no item: the handler takes the money.
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(401);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = 100000;
            Assert.True(GoodsBuyRequest.Send(goods));
            for (int i = 0; i < 120 && Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney != 0; i++)
                Frames(1);
            Assert.Equal(0, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney);
        }
        static global::NetMessage.CHAR_INFO_ MyInfo()
        {
            return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
        }

        static void WaitFor(Func<bool> done, string what)
        {
            for (int i = 0; i < 150 && !done(); i++)
                Frames(1);
            Assert.True(done(), what);
        }

        // The items the log-in's inventory sync would have added: two clubs and a bag.
        static InvenClubItem OwnClubs()
        {
            InvenManager inven = Singleton<InvenManager>.Instance;
            foreach (int i in new[] { 0, 1 })
            {
                global::NetMessage.CLUBITEM club = new global::NetMessage.CLUBITEM();
                club.itemId = 1001;
                club.inventoryIndex = (sbyte)i;
                if (inven.SetClubItem((short)i, club) == null)
                    inven.AddCub(club, false);
            }
            return inven.GetClubItem(0);
        }

        [Fact]
        public void WorkshopRunsOnTheLockersItem()
        {
            ToLobby();
            InvenClubItem club = OwnClubs();
            EnchantManager mgr = Singleton<EnchantManager>.Instance;

            // Jobs 23-26: the locker's item opens the workshop on it.
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_LOCKER, "aaavvv");
            Frames(5);
            GolfShopActionMgr.Instance.Item = club;
            LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT);
            Frames(5);
            Assert.NotNull(UIManager.Instance.GetUIBase<UI_ItemMaker>());
            Assert.Same(club, mgr.MainItem);

            // Job 23: enchant; the answer's item comes back as the result.
            mgr.mResultEquipmentItem = null;
            Assert.True(mgr.SendEnchant_Item());
            WaitFor(() => mgr.mResultEquipmentItem != null, "no enchant answer");

            // The stand-in's answers carry an empty item, which the handlers put in the clubs' slots: the
            // next jobs start from the synced clubs again.
            UI_ItemMaker maker = UIManager.Instance.GetUIBase<UI_ItemMaker>();

            // Job 25: transcend.
            club = OwnClubs();
            mgr.MainItem = club;
            maker.ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW);
            Assert.Same(club, mgr.MainItem);
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));   // the material
            mgr.mResultEquipmentItem = null;
            Assert.True(mgr.SendOverflow_Item());
            WaitFor(() => mgr.mResultEquipmentItem != null, "no transcend answer");

            // Job 24: compose with the second club; the answer's balance (0) is the player's.
            club = OwnClubs();
            mgr.MainItem = club;
            maker.ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE);
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = 5000;
            mgr.Send_ComposePacket(global::NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI);
            WaitFor(() => Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney == 0, "no compose answer");

            // Job 26: combine the two clubs; the answer's balances are the player's.
            OwnClubs();
            maker.ShowCategory(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE);
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(0));
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));
            Assert.Equal(2, mgr.CombineMaterials.Count);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = 50;
            mgr.SendCombine();
            WaitFor(() => Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star == 0, "no combine answer");

            // Job 26: the lobby's skill button opens the item skill level-up board; a club spent on the
            // other one's skills (the answer names the material it took: the club in slot 0).
            OwnClubs();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SKILL, "aaavvv");
            Frames(5);
            Assert.NotNull(UI_EnchantLeftBoarder.GetBorder<UI_ItemSkillBoard>());
            mgr.MainItem = Singleton<InvenManager>.Instance.GetClubItem(1);
            mgr.MaterialItems.Clear();
            mgr.MaterialItems.Add(Singleton<InvenManager>.Instance.GetClubItem(0));
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();   // as the board's inventory click does
            Frames(5);
            mgr.SendItemSkill();
            WaitFor(() => Singleton<InvenManager>.Instance.GetClubItem(0) == null, "no item skill answer");

            // The screen goes (the stand-in's empty record is no item to show).
            GuiManager.Instance.Canvas.DestroyAll();
            Frames(5);
        }

        [Fact]
        public void ChanceShopRunsFromTheLobby()
        {
            ToLobby();
            ChanceShopDataManager data = Singleton<ChanceShopDataManager>.Instance;

            // Job 29: the lobby's chance event opens the lucky box shop; a box drawn with stars.
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MOVE_CHANCE, string.Empty);
            Frames(10);
            Assert.NotNull(UIManager.Instance.GetUIBase<ChanceShopBase>());

            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star = 100;
            ChanceDropType box = data.GetDropTypeList(ChanceDropType.eDROP_TYPE.PREMIUM)[0];
            data.m_ChanceResult = null;
            data.DoChance(ChanceShop.eChanceCost.SP, box);
            WaitFor(() => data.m_ChanceResult != null, "no draw answer");
            GuiManager.Instance.Canvas.DestroyAll();   // the stand-in's drawn item (id 0) is no item to show
        }

        [Fact]
        public void PackageTrophyAndInAppRunFromTheLobby()
        {
            ToLobby();

            // Job 28: the shop's package goods open their contents box; the box's buy.
            GoodsBase package = Singleton<GoodsManager>.Instance.GetGoods(901);
            new UI_BuyUsePakageMsgBox(package);
            Frames(5);
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney = 5000;
            Assert.True(GoodsBuyRequest.Send(package));
            WaitFor(() => Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney == 0, "no package answer");

            // Job 30: the trophy room.
            new UI_TrophyRoom(GuiManager.Instance.Canvas);
            Frames(5);
            Assert.NotNull(Singleton<TrophyMgr>.Instance.mTrophyRoom);
            // The room's upgrade is bought; the answer's balance is the player's.
            TrophyShopData upgrade = Singleton<TrophyShopMgr>.Instance.GetDataFromTrophyRoom(1, 1);
            MyInfo().gpMoney = 9000;
            Singleton<TrophyShopMgr>.Instance.buyTrophyType = TrophyShopMgr.eTrophyCategory.TROPHYROOM;
            Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = upgrade;
            Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_BUY(upgrade.nShopID);
            WaitFor(() => MyInfo().gpMoney == 0, "no trophy buy answer");

            // Job 31: the star page of the lobby's money button; GP bought with stars (the page's price
            // button sends the star purchase once the checks pass). Stars bought with real money go to the
            // billing plugin, which has no product of the stand-in's (empty) in-app table to sell: the buy
            // is refused with a notice and nothing is granted (Externals/InAppPurchaseTests follows a
            // purchase the store answers unpaid).
            InAppManager inApp = Singleton<InAppManager>.Instance;
            inApp.InAppOpen(InAppData.eCategory.CATEGORY_SP, 0, false);
            WaitFor(() => inApp.BGControl != null, "no in-app page");

            MyInfo().star = 100;
            InAppData gp = inApp.GetInAppData(21003);
            Assert.Equal(eErrorType.eErrorType_NONE, UIManager.Instance.ErrorCheck(gp, true));
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_STAR(gp);
            WaitFor(() => MyInfo().star == 0, "no star purchase answer");

            MyInfo().star = 7;
            InAppScript.Instance.BuyItem(inApp.GetInAppData(21002), false);
            Frames(30);
            Assert.Equal(7, MyInfo().star);
        }
    }
}
