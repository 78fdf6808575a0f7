// Job 30 (trophy shop and trophy room): the payout waiting time by trophy count and the trophy
// shop's upgrades and in-app trophies read from the shipped GAMEDATA/TrophyScript.
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class TrophyTests
    {
        static TrophyXmlData Trophy(string waiting)
        {
            return new TrophyXmlData(ItemsData.Element(
                "<Trophy_Reward_Info nTrophyID=\"7\" Name_Key=\"T\" Type=\"Repeat\" Waiting_Time=\"" + waiting + "\" Getable=\"TRUE\"/>"));
        }

        [Fact]
        public void WaitingTimeFollowsTheTrophyCountAndKeepsTheLastStep()
        {
            TrophyXmlData t = Trophy("120,90,60");
            Assert.Equal(0, t.GetWaitingTime(0));
            Assert.Equal(120, t.GetWaitingTime(1));
            Assert.Equal(90, t.GetWaitingTime(2));
            Assert.Equal(60, t.GetWaitingTime(3));
            Assert.Equal(60, t.GetWaitingTime(9));
        }

        [Fact]
        public void TrophyRowKeepsItsIdTypeAndGetable()
        {
            TrophyXmlData t = Trophy("60");
            Assert.Equal(7, t.trophyID);
            Assert.Equal(TrophyXmlData.TrophyType.Repeat, t.trophyType);
            Assert.True(t.m_bGetable);
        }

        [Fact]
        public void TrophyShopSellsTheUpgradeOfTheOwnedCountAndTheInAppTrophies()
        {
            ItemsData.UseGameData();
            TrophyShopMgr shop = new TrophyShopMgr();

            TrophyShopData upgrade = shop.GetDataFromTrophyRoom(1, 1);
            Assert.NotNull(upgrade);
            Assert.Equal(1001, upgrade.nShopID);
            Assert.Equal("GP", upgrade.strMoneyType);
            Assert.Equal(5000, upgrade.nMoneyCount);
            Assert.Null(shop.GetDataFromTrophyRoom(1, 2));

            Assert.Equal(9001, shop.GetInappTrophyData(3).nInappShopID);
            Assert.True(shop.IsAble(3));
            Assert.False(shop.IsAble(1));
        }
    }
}
