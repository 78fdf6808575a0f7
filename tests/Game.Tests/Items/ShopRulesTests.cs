// Jobs 27 and 28 (main shop, limited and package goods): the main shop's goods by level range, the
// world-limited goods' stock check, the link package order by sell level, the weighted pick of a
// recommended package and the level-up shop's offer of a level from the shipped LevelUpShopScript.
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class ShopRulesTests
    {
        [Fact]
        public void MainShopTakesTheFirstLevelRangeAndItsShopIds()
        {
            TestData.UseScript("test_mainshop", "<db><MainShop_Set>"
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
        static RecommendSet Recommend(int index, int percent)
        {
            return new RecommendSet(TestData.Element("<Recommand_Info Active=\"TRUE\" Index=\"" + index + "\" Package_Index=\"1\" Priority=\"1\" Priority_Percent=\""
                + percent + "\" Level_Min=\"1\" Level_Max=\"99\" Grade_Min=\"0\" Grade_Max=\"99\" Repeat_Time=\"NONE\"/>"));
        }

        [Fact]
        public void RecommendationPickIsWeightedAndTheFirstTakesTheZeroRoll()
        {
            MethodInfo pick = typeof(PackageMananger).GetMethod("OverlapCheck", BindingFlags.NonPublic | BindingFlags.Instance);
            PackageMananger mgr = Singleton<PackageMananger>.Instance;
            List<RecommendSet> tier = new List<RecommendSet> { Recommend(1, 30), Recommend(2, 70) };

            UnityEngine.Random.InitState(7);
            int first = 0;
            for (int i = 0; i < 10100; i++)
                if (((RecommendSet)pick.Invoke(mgr, new object[] { tier, 100 })).mIndex == 1)
                    first++;
            // Rolls 0..100: the first takes 0..30 (31 of 101), one more than its weight.
            Assert.InRange(first, 2900, 3300);

            // All weights zero: the roll is 0 and the first is picked; an empty tier picks nothing.
            List<RecommendSet> zero = new List<RecommendSet> { Recommend(3, 0), Recommend(4, 0) };
            Assert.Equal(3, ((RecommendSet)pick.Invoke(mgr, new object[] { zero, 0 })).mIndex);
            Assert.Null(pick.Invoke(mgr, new object[] { new List<RecommendSet>(), 0 }));
        }
        [Fact]
        public void LevelUpShopOffersTheLevelsRowOfThisStore()
        {
            TestData.UseGameData();
            LevelUpShopManager shop = Singleton<LevelUpShopManager>.Instance;   // the pid lookup reads the singleton
            shop.Parse("GAMEDATA/LevelUpShopScript");

            LevelUpShopData five = shop.GetLevelUpShopData(5);
            Assert.Equal("levelup_pack_5", five.mProductId);   // the other store's row of level 5 is not read
            Assert.Equal(401, five.mShopId_1);
            Assert.False(five.IsImage());
            Assert.True(shop.GetLevelUpShopData(10).IsImage());
            Assert.Null(shop.GetLevelUpShopData(6));
            Assert.Equal(21103, shop.GetShopIdFromPid("levelup_pack_10"));
        }
    }
}
