// Job 23 (enchant): an enchant price row gives the rank, the money of a try and its price ratio;
// a row of an unknown grade or money is refused; the exp a material gives (shipped EnchantScript).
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
            return info.ParseInfo(TestData.Element("<Enchant_Price_Info " + attrs + "/>"));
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
        static InvenClubItem Club(short index, byte enchantLevel, byte transcendGrade, int optionIndex)
        {
            CLUBITEM club = new CLUBITEM();
            club.itemId = 1001;
            club.inventoryIndex = (sbyte)index;
            club.enchantInfo.enchantLevel = enchantLevel;
            club.transcendInfo.transcendGrade = transcendGrade;
            club.option[0].currentIndex = optionIndex;
            return new InvenClubItem(club);
        }

        [Fact]
        public void MaterialExpAddsLevelTranscendAndOptionsThenTheSameKindRate()
        {
            TestData.UseGameData();
            ItemDataLoader.LoadAll();
            EnchantManager em = new EnchantManager();
            em.MainItem = Club(0, 0, 0, 0);

            // A club of enchant level 1 (60), transcend grade 1 (+20) with a grade 2 option (+20),
            // on a club (the same kind, x1.5): 100 x 1.5, rounded once.
            Assert.Equal(150, em.AddEXP(Club(1, 1, 1, 2)));
            Assert.Equal(75, em.AddEXP(Club(2, 0, 0, 0)));   // 50 x 1.5
            Assert.Equal(1.5f, em.GetAddedEXPRate(Club(3, 0, 0, 0)));
        }
    }
}
