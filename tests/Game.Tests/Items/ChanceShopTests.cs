// Job 29 (chance shop): the boxes the shop shows from the shipped GAMEDATA/ChanceShopScript (level
// range, cost, the fever box only in fever), in PRIORITY order; a draw's money check counts free and
// paid GP and SP together.
using System.Collections.Generic;
using ChanceShop;
using Xunit;

namespace Game.Tests.Items
{
    /// <summary>
    /// Sharing the Items collection makes xUnit run these tests one after another with the other
    /// item tests, since they all change the same singleton player info.
    /// </summary>
    [Collection("Items")]
    public class ChanceShopTests
    {
        /// <summary>
        /// Each test reloads the game data, starts the time manager's clock, and resets the
        /// player's level and fever counters before parsing. This keeps values set by another test
        /// from carrying over into the shop's filtering.
        /// </summary>
        static ChanceShopDataManager Load(int level)
        {
            TestData.UseGameData();
            Singleton<TimeManager>.Instance.SetStartTime();
            global::NetMessage.CHAR_INFO_ me = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
            me.level = (byte)level;
            me.feverPoint = 0;
            me.feverCount = 0;
            ChanceShopDataManager shop = new ChanceShopDataManager();
            shop.Parse(ItemDataLoader.CHANCE_SHOP_SCRIPT);
            return shop;
        }

        static List<int> Series(List<ChanceDropType> boxes)
        {
            return boxes.ConvertAll(b => b.m_nDropSeriesID);
        }

        [Fact]
        public void BoxesOfTheLevelShowInPriorityOrder()
        {
            ChanceShopDataManager shop = Load(5);
            // At level 5, PREMIUM lists series 2001 before 4001 and LUCKY lists only 1001.
            Assert.Equal(new List<int> { 2001, 4001 }, Series(shop.GetDropTypeList(ChanceDropType.eDROP_TYPE.PREMIUM)));
            Assert.Equal(new List<int> { 1001 }, Series(shop.GetDropTypeList(ChanceDropType.eDROP_TYPE.LUCKY)));

            // Above the boxes' level range nothing shows.
            shop = Load(101);
            Assert.Empty(shop.GetDropTypeList(ChanceDropType.eDROP_TYPE.PREMIUM));
        }

        [Fact]
        public void TheFeverBoxShowsOnlyInFever()
        {
            ChanceShopDataManager shop = Load(5);
            global::NetMessage.CHAR_INFO_ me = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
            Assert.False(shop.IsFeverState());
            // With fever points and fever count both at zero, the shop is not in fever and shows
            // no CHANCE box.
            Assert.Empty(shop.GetDropTypeList(ChanceDropType.eDROP_TYPE.CHANCE));

            me.feverPoint = 100;   // Max_Point 100, one fever draw
            Assert.True(shop.IsFeverState());
            Assert.Equal(new List<int> { 5001 }, Series(shop.GetDropTypeList(ChanceDropType.eDROP_TYPE.CHANCE)));

            // Once the single fever draw is used, the fever ends even though the points are still
            // 100.
            me.feverCount = 1;
            Assert.False(shop.IsFeverState());
        }

        [Fact]
        public void BoxesSortByPriorityThenSeries()
        {
            ChanceDropType a = new ChanceDropType { m_nOrder = 2, m_nDropSeriesID = 10 };
            ChanceDropType b = new ChanceDropType { m_nOrder = 1, m_nDropSeriesID = 30 };
            ChanceDropType c = new ChanceDropType { m_nOrder = 1, m_nDropSeriesID = 20 };
            List<ChanceDropType> list = new List<ChanceDropType> { a, b, c };
            // The comparer sorts by m_nOrder and then by series id. Here b and c share order 1, so
            // 20 comes before 30, and a, with order 2, comes last.
            list.Sort(new ChanceDropTypeCompare());
            Assert.Equal(new List<int> { 20, 30, 10 }, Series(list));
        }

        [Fact]
        public void MoneyCheckCountsFreeAndPaidTogether()
        {
            ChanceShopDataManager shop = Load(5);
            global::NetMessage.CHAR_INFO_ me = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;
            me.gpMoney = 60;
            me.paidGpMoney = 40;
            me.star = 3;
            me.paidStar = 2;
            // GP counts 60 free plus 40 paid, which is 100, so a cost of 100 passes and 101 fails.
            // SP counts 3 plus 2, which is 5, so 5 passes and 6 fails.
            Assert.True(shop.CheckTry(eChanceCost.GP, 100, 0));
            Assert.False(shop.CheckTry(eChanceCost.GP, 101, 0));
            Assert.True(shop.CheckTry(eChanceCost.SP, 5, 0));
            Assert.False(shop.CheckTry(eChanceCost.SP, 6, 0));
            // A use item the player does not have.
            Assert.False(shop.CheckTry(eChanceCost.ITEM, 1, 987654));
        }
    }
}
