// A purchase with the program's billing plugin (InAppScript on DRATADEXInAppPlugin) against the billing stand-in:
// the store never takes a payment, so the plugin script hands its answer to the program's own not-paid branch
// (InAppCB.BUY_CANCELED), which ends the purchase without asking the game server for the goods.
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests.Externals
{
    /// <summary>
    /// Runs once InAppScript and the managers it uses are built and AndroidJavaObject reaches the Java-side
    /// stand-ins (the billing plugin's store); skipped until then.
    /// </summary>
    public sealed class InAppFactAttribute : FactAttribute
    {
        public InAppFactAttribute()
        {
            foreach (string name in new[] { "InAppScript", "InAppManager", "LevelUpShopManager" })
            {
                if (ByName.Type(name) == null)
                {
                    Skip = name + " is not in the build yet (NotBuiltYet.props)";
                    return;
                }
            }
            AndroidJavaObject store = new AndroidJavaObject("com.galrarex.module.inapp.unityplugin.InAppUnityPlugin", null, "InAppFactProbe");
            if (store.Call<int>("iapInitialize", 0, new string[0], string.Empty, false) != 1)
                Skip = "AndroidJavaObject does not reach the Java-side stand-ins yet";
        }
    }

    [Collection("Start")]
    public class InAppPurchaseTests
    {
        [InAppFact]
        public void PurchaseEndsInTheNotPaidBranch()
        {
            PlayerLoop.Init(null, null, null);
            GameObject obj = new GameObject("InAppPurchaseTest");
            MonoBehaviour script = (MonoBehaviour)obj.AddComponent(ByName.Type("InAppScript"));
            // Its Start would load the shop tables and start the store; the test starts the plugin itself.
            script.enabled = false;
            ByName.Call(script, "createPlugin");
            ByName.Call(script, "setCallback", Activator.CreateInstance(ByName.Type("InAppScript+InAppCB"), true));

            object levelUp = ByName.Singleton("LevelUpShopManager");
            ByName.Set(levelUp, "mIsBuyLevelupGoods", true);
            object inApp = ByName.Singleton("InAppManager");
            ByName.Set(inApp, "BuyShopID", 4321);

            ByName.Call(script, "iapBuyItem", "test_product", 1, "90000000001", "order/1");
            for (int i = 0; i < 5; i++)
                PlayerLoop.Frame();

            // The not-paid branch drops the level-up purchase; a paid one would look up its shop id and send the
            // receipt to the game server.
            Assert.False((bool)ByName.Get(levelUp, "mIsBuyLevelupGoods"));
            Assert.Equal(4321, (int)ByName.Get(inApp, "BuyShopID"));
            UnityEngine.Object.Destroy(obj);
        }
    }
}
