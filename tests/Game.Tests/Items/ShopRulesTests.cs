// Jobs 27 and 28 (main shop, limited and package goods): the main shop's goods by level range, the
// world-limited goods' stock check and the link package order by sell level.
using System.Collections.Generic;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class ShopRulesTests
    {
        [Fact]
        public void MainShopTakesTheFirstLevelRangeAndItsShopIds()
        {
            ItemsData.UseScript("test_mainshop", "<db><MainShop_Set>"
                + "<MainShop_Info S_Level=\"1\" E_Level=\"10\" ShopID_1=\"101\"/>"
                + "<MainShop_Info S_Level=\"5\" E_Level=\"20\" ShopID_1=\"201\" ShopID_2=\"0\" ShopID_3=\"202\"/>"
                + "</MainShop_Set></db>");
            MainShopManager mgr = new MainShopManager();
            mgr.Parse("GAMEDATA/test_mainshop");

            Assert.Equal(101, mgr.GetMainShopShopID(1));
            Assert.Equal(101, mgr.GetMainShopShopID(7));   // both ranges hold 7: the first wins
            // A range holds several shops: one of them at random; ShopID_2="0" is skipped and ShopID_3 read.
            HashSet<int> seen = new HashSet<int>();
            for (int i = 0; i < 200; i++)
                seen.Add(mgr.GetMainShopShopID(15));
            Assert.Equal(new HashSet<int> { 201, 202 }, seen);
            Assert.Equal(0, mgr.GetMainShopShopID(21));
        }

        [Fact]
        public void WorldLimitedGoodsSellWhileStockIsLeft()
        {
            ItemPurchaseData_LIMITED_WORLD goods = new ItemPurchaseData_LIMITED_WORLD(301, PURCHASE_TYPE.PURCHASE_TYPE_LIMITED_WORLD);
            goods.SetWorldLimited(3);
            Assert.True(goods.CheckWorldLimited());
            goods.SetWorldLimited(0);
            Assert.False(goods.CheckWorldLimited());
            Assert.False(goods.m_bActive);
        }

        [Fact]
        public void LinkPackagesSortBySellLevel()
        {
            List<PackageExpansionData> list = new List<PackageExpansionData>();
            foreach (byte level in new byte[] { 3, 1, 2 })
            {
                PackageExpansionData d = new PackageExpansionData();
                d.m_btSellLevel = level;
                list.Add(d);
            }
            list.Sort(new PackageExpansionLinkDataCompare());
            Assert.Equal(new byte[] { 1, 2, 3 }, list.ConvertAll(d => d.m_btSellLevel).ToArray());
        }
    }
}
