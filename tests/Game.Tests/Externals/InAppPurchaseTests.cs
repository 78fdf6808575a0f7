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
            com.galrarex.module.inapp.unityplugin.InAppUnityPlugin.AddProduct("star_pack_550", "USD", 4990000, "550 stars");
            GameObject obj = new GameObject("InAppScript");
            try
            {
                // Its Start reads the shop tables and starts the store with the products of its target's store.
                obj.AddComponent<InAppScript>();
                PlayerLoop.Frame();
                InAppManager inApp = Singleton<InAppManager>.Instance;
                for (int i = 0; i < 5 && (inApp.InAppMarketDatas == null || !inApp.InAppMarketDatas.ContainsKey("star_pack_550")); i++)
                    PlayerLoop.Frame();
                Assert.True(inApp.InAppMarketDatas.ContainsKey("star_pack_550"));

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
                com.galrarex.module.inapp.unityplugin.InAppUnityPlugin.ClearProducts();
                Object.Destroy(obj);
            }
        }
    }
}
