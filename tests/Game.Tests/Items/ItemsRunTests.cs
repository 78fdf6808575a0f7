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

        // The items the log-in's inventory sync would have added: two clubs.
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

        // The locker's first club opens the workshop; its category tab shows the kind of work.
        static UI_ItemMaker Workshop(EnchantManager.MANUFACT_TYPE type)
        {
            InvenClubItem club = OwnClubs();
            TopMenu().OnLocker();
            LobbyRun.Frames(5);
            GolfShopActionMgr.Instance.Item = club;
            LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT);
            LobbyRun.Frames(5);
            UI_ItemMaker maker = UIManager.Instance.GetUIBase<UI_ItemMaker>();
            Assert.NotNull(maker);
            Assert.Same(club, Singleton<EnchantManager>.Instance.MainItem);
            if (type != EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT)
                maker.ShowCategory(type);
            return maker;
        }

        // Job 22: the lobby's locker button opens the locker; a use item sold there (the sell button's
        // confirmation sends it) leaves its slot with the answer's count (none left).
        [Fact]
        public void LockerOpensAndSellsAUseItem()
        {
            TopMenu().OnLocker();
            LobbyRun.Frames(10);
            Assert.NotNull(LobbyRun.Find<UI_Locker2>());

            global::NetMessage.USEITEM use = new global::NetMessage.USEITEM();
            use.itemId = 4001;
            use.inventoryIndex = 0;
            use.itemCount = 3;
            Singleton<InvenManager>.Instance.AddUse(use, false);
            GolfShopActionMgr.Instance.Item = Singleton<InvenManager>.Instance.GetUseItem(0);
            Assert.True(LockerActions.SendSell(GolfShopActionMgr.Instance.Item));
            m_Run.Answered(21124, 22131, () => Singleton<InvenManager>.Instance.GetUseItem(0) == null);
        }

        // Job 23: the locker's club in the workshop, enchanted; the answer's item is the result.
        [Fact]
        public void WorkshopEnchantsTheLockersClub()
        {
            Workshop(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT);
            EnchantManager mgr = Singleton<EnchantManager>.Instance;
            mgr.mResultEquipmentItem = null;
            Assert.True(mgr.SendEnchant_Item());
            m_Run.Answered(21532, 22546, () => mgr.mResultEquipmentItem != null);
        }

        // Job 24: compose with the second club as material; the answer's balance (0) is the player's.
        [Fact]
        public void WorkshopComposesWithAMaterial()
        {
            UI_ItemMaker maker = Workshop(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE);
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));
            MyInfo().gpMoney = 5000;
            Singleton<EnchantManager>.Instance.Send_ComposePacket(global::NetMessage.eMONEY_TYPE.MONEY_TYPE_PERI);
            m_Run.Answered(21339, 22355, () => MyInfo().gpMoney == 0);
        }

        // Job 25: transcend with the second club as material; the answer's item is the result.
        [Fact]
        public void WorkshopTranscendsWithAMaterial()
        {
            UI_ItemMaker maker = Workshop(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW);
            EnchantManager mgr = Singleton<EnchantManager>.Instance;
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));
            mgr.mResultEquipmentItem = null;
            Assert.True(mgr.SendOverflow_Item());
            m_Run.Answered(21533, 22547, () => mgr.mResultEquipmentItem != null);
        }

        // Job 26: the two clubs combined (the answer's balances are the player's); then the lobby's skill
        // button opens the item skill board and a club is spent on the other's skills (the answer names
        // the material it took: the club in slot 0).
        [Fact]
        public void WorkshopCombinesAndTheSkillBoardLevelsUp()
        {
            UI_ItemMaker maker = Workshop(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE);
            EnchantManager mgr = Singleton<EnchantManager>.Instance;
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(0));
            maker.OnSelectInvenItem(Singleton<InvenManager>.Instance.GetClubItem(1));
            Assert.Equal(2, mgr.CombineMaterials.Count);
            MyInfo().star = 50;
            mgr.SendCombine();
            m_Run.Answered(21559, 22573, () => MyInfo().star == 0);

            OwnClubs();
            TopMenu().OnSkill();
            LobbyRun.Frames(5);
            Assert.NotNull(UI_EnchantLeftBoarder.GetBorder<UI_ItemSkillBoard>());
            mgr.MainItem = Singleton<InvenManager>.Instance.GetClubItem(1);
            mgr.MaterialItems.Clear();
            mgr.MaterialItems.Add(Singleton<InvenManager>.Instance.GetClubItem(0));
            UI_EnchantLeftBoarder.m_CurrentGui.Refresh();   // as the board's inventory click does
            LobbyRun.Frames(5);
            mgr.SendItemSkill();
            m_Run.Answered(21420, 22435, () => Singleton<InvenManager>.Instance.GetClubItem(0) == null);
        }
    }
}
