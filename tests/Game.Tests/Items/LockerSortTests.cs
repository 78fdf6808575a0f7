// Job 22 (locker): the sort orders of the club tab's sort panel, ascending and descending, and the
// data the locker and the shop read (items, goods, fashion set, sort menus, enchant prices); the
// fashion tab's order (the worn set first).
using System.Collections.Generic;
using NetMessage;
using Xunit;

namespace Game.Tests.Items
{
    /// <summary>
    /// The shared "Items" collection runs these tests one at a time. That matters because the
    /// fashion test writes the worn set id into the RoomManager singleton's player info.
    /// </summary>
    [Collection("Items")]
    public class LockerSortTests
    {
        /// <summary>
        /// Builds a sort entry that sets only the four fields the sort keys read: rank, enchant
        /// level, the first of three option grades (the other two are 0) and max stat.
        /// </summary>
        static SortingItemInfo Info(byte rank, byte enchant, int option, int maxStat)
        {
            SortingItemInfo info = new SortingItemInfo();
            info.m_btItemRank = rank;
            info.m_enchantInfo = new ENCHANTINFO();
            info.m_enchantInfo.enchantLevel = enchant;
            info.m_iOptionGrade = new int[] { option, 0, 0 };
            info.m_nMaxStat = maxStat;
            return info;
        }

        /// <summary>
        /// Sorts a copy so the input list keeps its order, then maps each sorted entry back to its
        /// place in the input. For example, the result { 1, 0, 2 } means input entry 1 sorts first.
        /// The three entries differ, so IndexOf finds each one's single position.
        /// </summary>
        static List<int> Sorted(eSortType type, eSortOption option, List<SortingItemInfo> items)
        {
            LockerItemSorter sorter = new LockerItemSorter();
            sorter.m_eSortType = type;
            sorter.m_eSortOption = option;
            List<SortingItemInfo> copy = new List<SortingItemInfo>(items);
            copy.Sort(sorter);
            return copy.ConvertAll(i => items.IndexOf(i));
        }

        [Fact]
        public void SortKeysOrderAscendingAndDescending()
        {
            List<SortingItemInfo> items = new List<SortingItemInfo>
            {
                Info(2, 5, 3, 100),   // 0
                Info(0, 9, 1, 300),   // 1
                Info(4, 1, 2, 200),   // 2
            };
            // Traced on the entries above: ranks 2, 0, 4 give 1, 0, 2 ascending and 2, 0, 1
            // descending. Enchant levels 5, 9, 1 descending give 1, 0, 2. First option grades 3,
            // 1, 2 ascending give 1, 2, 0. Max stats 100, 300, 200 descending give 1, 2, 0.
            Assert.Equal(new List<int> { 1, 0, 2 }, Sorted(eSortType.ITEM_GRADE, eSortOption.ASC, items));
            Assert.Equal(new List<int> { 2, 0, 1 }, Sorted(eSortType.ITEM_GRADE, eSortOption.DSC, items));
            Assert.Equal(new List<int> { 1, 0, 2 }, Sorted(eSortType.ENCHANT_LEVEL, eSortOption.DSC, items));
            Assert.Equal(new List<int> { 1, 2, 0 }, Sorted(eSortType.OPTION_GRADE, eSortOption.ASC, items));
            Assert.Equal(new List<int> { 1, 2, 0 }, Sorted(eSortType.ITEM_MAX_STAT, eSortOption.DSC, items));
        }

        [Fact]
        public void ShippedItemDataLoadsInOrder()
        {
            TestData.UseGameData();
            // The item, goods, sorting menu and enchant price lookups below read singletons, so
            // the shipped data is loaded into them before any lookup.
            ItemDataLoader.LoadAll();

            ItemBase club = Singleton<ItemManager>.Instance.GetItem(1003);
            Assert.IsType<ItemClub>(club);
            Assert.Equal(eITEM_RANK.LEGEND_RANK, club.m_eItemGrade);
            Assert.Equal(40, club.m_iABT_Value[0]);   // POWER is slot 0

            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(101);
            Assert.Equal(1000, goods.m_iPrice);
            Assert.Same(Singleton<ItemManager>.Instance.GetItem(1001), goods.m_Item);
            Assert.Equal(1000, Singleton<GoodsManager>.Instance.GetPrice(goods));   // no VIP price group
            Assert.True(Singleton<GoodsManager>.Instance.GetGoods(901).m_bPackage);

            Assert.Equal(1, ((ItemFashion)Singleton<ItemManager>.Instance.GetItem(6002)).m_iSetID);

            SortingMenuInfo menu = Singleton<LockerFunctionsManager>.Instance.GetSortingMenuInfoIndex(UI_ShopRightBorderBase.TapIndex.USE);
            Assert.Equal(eSortType.ITEM_COUNT, menu.m_SortType);

            EnchantPriceInfo price = Singleton<EnchantManager>.Instance.GetEnchantPrice(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.RARE_RANK);
            Assert.Equal(eMONEY_TYPE.MONEY_TYPE_GP, price.PriceType);
        }
        static ItemFashion Fashion(int setId, eITEM_RANK grade, int power)
        {
            ItemFashion item = new ItemFashion();
            item.m_iSetID = setId;
            item.m_eItemGrade = grade;
            item.m_iABT_Value = new int[] { power, 0, 0, 0 };
            return item;
        }

        [Fact]
        public void FashionSortsTheWornSetFirstThenGradeStatsAndSet()
        {
            // The comparer takes the worn set from this player field, so set 9 counts as worn.
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipSetId = 9;
            ItemFashion worn = Fashion(9, eITEM_RANK.LEGEND_RANK, 50);
            ItemFashion rareWeak = Fashion(3, eITEM_RANK.RARE_RANK, 10);
            ItemFashion rareStrong = Fashion(2, eITEM_RANK.RARE_RANK, 20);
            ItemFashion rareStrong2 = Fashion(1, eITEM_RANK.RARE_RANK, 20);
            ItemFashion normal = Fashion(4, eITEM_RANK.NORMAL_RANK, 90);
            List<ItemFashion> list = new List<ItemFashion> { rareStrong, normal, worn, rareWeak, rareStrong2 };
            list.Sort(new LockerItemFashionComparer());
            // Traced: set 9 comes first because it is worn, even though it is legend. Normal set 4
            // comes next despite power 90, so lower grades come first. Among the rares, power 10
            // comes before 20. The two with power 20 then order by set id, 1 before 2.
            Assert.Equal(new List<int> { 9, 4, 3, 1, 2 }, list.ConvertAll(f => f.m_iSetID));
            // Resets the shared player field so later tests in the collection don't see set 9 as
            // worn.
            Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipSetId = 0;
        }
    }
}
