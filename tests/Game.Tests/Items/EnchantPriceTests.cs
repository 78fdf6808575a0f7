// Job 23 (enchant): an enchant price row gives the rank, the money of a try and its price ratio;
// a row of an unknown grade or money is refused.
using NetMessage;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class EnchantPriceTests
    {
        static bool Parse(string attrs, out EnchantPriceInfo info)
        {
            info = new EnchantPriceInfo();
            return info.ParseInfo(ItemsData.Element("<Enchant_Price_Info " + attrs + "/>"));
        }

        [Fact]
        public void PriceRowGivesRankMoneyAndRatio()
        {
            EnchantPriceInfo info;
            Assert.True(Parse("Item_Grade=\"rare\" PRICE_TYPE=\"gp\" PRICE_MULTI=\"2.5\"", out info));
            Assert.Equal(eITEM_RANK.RARE_RANK, info.Rank);
            Assert.Equal(eMONEY_TYPE.MONEY_TYPE_GP, info.PriceType);
            Assert.Equal(2.5f, info.PriceRatio);

            Assert.True(Parse("Item_Grade=\"LEGEND\" PRICE_TYPE=\"SP\" PRICE_MULTI=\"3\"", out info));
            Assert.Equal(eMONEY_TYPE.MONEY_TYPE_SP, info.PriceType);
        }

        [Fact]
        public void UnknownGradeOrMoneyOrRatioIsRefused()
        {
            EnchantPriceInfo info;
            Assert.False(Parse("Item_Grade=\"GOLD\" PRICE_TYPE=\"GP\" PRICE_MULTI=\"1\"", out info));
            Assert.False(Parse("Item_Grade=\"RARE\" PRICE_TYPE=\"DIAMOND\" PRICE_MULTI=\"1\"", out info));
            Assert.False(Parse("Item_Grade=\"RARE\" PRICE_TYPE=\"GP\" PRICE_MULTI=\"x\"", out info));
        }
    }
}
