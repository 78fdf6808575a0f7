// Job 24 (compose): the success rate of a compose by the material's kind, grade, money and enchant
// level, its price and option grade rates, and each option's grade, read from the shipped
// GAMEDATA/ComposeScript; a ratio option's value; the mix rate of an unknown kind.
using NetMessage;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class ComposeTests
    {
        [Fact]
        public void RateAndPriceAreLookedUpByKindGradeMoneyAndEnchant()
        {
            TestData.UseGameData();
            EnchantManager em = new EnchantManager();

            // STAR rows are paid with cash, GP rows with GP (PERI); the enchant level is part of the key.
            Assert.Equal(0.65f, em.GetComposeRate(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.MONEY_TYPE_CASH, 1).mRate);
            Assert.Equal(0.3f, em.GetComposeRate(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.MONEY_TYPE_PERI, 0).mRate);
            Assert.Null(em.GetComposeRate(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.MONEY_TYPE_PERI, 9));

            ComposePrice price = em.GetComposePrice(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.MONEY_TYPE_PERI);
            Assert.Equal(1000, price.mCostValue);
            Assert.Equal(0.5f, price.mGradeRate[(EnchantManager.eComposeOptionGrade)1]);
            Assert.Equal(0.02f, price.mGradeRate[(EnchantManager.eComposeOptionGrade)5]);
            Assert.Equal(10, em.GetComposePrice(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.MONEY_TYPE_CASH).mCostValue);
            // The compose board asks under the GOLD and CASH names of the same money.
            Assert.Same(price, em.GetComposePrice(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.eMONEY_TYPE_GOLD));
            Assert.Equal(10, em.GetComposePrice(eITEM_TYPE.ITEM_TYPE_CLUB, eITEM_RANK.NORMAL_RANK, eMONEY_TYPE.eMONEY_TYPE_CASH).mCostValue);
        }

        [Fact]
        public void OptionGradeIsTheRowsAndZeroWithoutARow()
        {
            TestData.UseGameData();
            EnchantManager em = new EnchantManager();
            Assert.Equal(2, em.GetComposeGrade(eITEM_TYPE.ITEM_TYPE_CLUB, 2));
            Assert.Equal(0, em.GetComposeGrade(eITEM_TYPE.ITEM_TYPE_CLUB, 999));
            Assert.Equal(string.Empty, em.GetComposeTitleKey(eITEM_TYPE.ITEM_TYPE_CLUB, 999));
        }

        // The locker's stats: a ratio option of the shipped data adds the percent its title names ("All stats +2%",
        // bag option 117), not a multiple of the stat.
        [Fact]
        public void ARatioOptionIsTheFractionItsTitleNames()
        {
            TestData.UseGameData();
            CClubOptionTypeGroup group = new CClubOptionTypeGroup();
            group.m_sClubOptionType.Add(CComposeScript.Instance.GetClubOptionType(117));
            Assert.Equal(0.02f, group.GetClubOptionStatRatio(eABILITY_TYPE.ABT_POWER));
        }

        [Fact]
        public void TheGradedMixRateOfAnUnknownKindIsZero()
        {
            TestData.UseGameData();
            MixItemMgr mix = new MixItemMgr();
            mix.mIsClubMix2 = 3;   // neither club (0), bag (1) nor cover (2)
            Assert.Equal(0, mix.GetMixRate(0, false));
        }
    }
}
