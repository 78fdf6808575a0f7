// A purchase through the program's own path (InAppManager.BuyItem, InAppScript.BuyItem, the billing plugin
// DRATADEXInAppPlugin) against the billing stand-in: the store lists the product but never takes a payment, so the
// plugin hands its answer to InAppScript's not-paid branch (InAppCB.BUY_CANCELED), which ends the purchase without
// sending a receipt to the game server.
using UnityEngine;
using Xunit;

namespace Game.Tests.Externals
{
    [Collection("Start")]
    public class InAppPurchaseTests
    {
        [Fact]
        public void PurchaseEndsInTheNotPaidBranch()
        {
            TestData.UseGameData();
            GameObject obj = new GameObject("InAppScript");
            try
            {
                // Its Start reads the shop tables and starts the store, which is ready once it has listed its products.
                obj.AddComponent<InAppScript>();
                for (int i = 0; i < 3; i++)
                    PlayerLoop.Frame();
                InAppManager inApp = Singleton<InAppManager>.Instance;

                // The level-up shop marks its purchases so; only the not-paid branches clear the mark.
                Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods = true;
                inApp.BuyItem(21002);
                Assert.Equal(21002, inApp.BuyShopID);
                for (int i = 0; i < 5; i++)
                    PlayerLoop.Frame();

                Assert.False(Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods);
            }
            finally
            {
                Object.Destroy(obj);
            }
        }
    }
}
