// Job 26 (combine): the combine price of the chosen materials from the shipped GAMEDATA/CombineScript:
// each grade's price by how many materials of that grade there are, summed over the grades, in the
// money of the highest grade.
using NetMessage;
using Xunit;

namespace Game.Tests.Items
{
    [Collection("Items")]
    public class CombineTests
    {
        static int Price(EnchantManager em, out eMONEY_TYPE money, params int[] itemIds)
        {
            em.CombineMaterials.Clear();
            for (int i = 0; i < itemIds.Length; i++)
                em.CombineMaterials.Add(new InvenItemBase((short)i, itemIds[i]));
            int price = 0;
            money = eMONEY_TYPE.MONEY_TYPE_MAX;
            em.GetCombinePrice(ref price, ref money);
            return price;
        }

        [Fact]
        public void PriceCountsMaterialsPerGradeAndTakesTheTopGradesMoney()
        {
            TestData.UseGameData();
            ItemDataLoader.LoadAll();
            EnchantManager em = new EnchantManager();
            eMONEY_TYPE money;

            // Two NORMAL clubs: NORMAL's second price.
            Assert.Equal(2000, Price(em, out money, 1001, 1001));
            eMONEY_TYPE gp = money;
            // A NORMAL and a RARE club: each grade's first price.
            Assert.Equal(1000 + 3000, Price(em, out money, 1001, 1002));
            Assert.Equal(gp, money);
            // A NORMAL club and a UNIQUE bag: the sum, in UNIQUE's money (SP).
            Assert.Equal(1000 + 40, Price(em, out money, 1001, 2002));
            Assert.NotEqual(gp, money);
        }
    }
}
