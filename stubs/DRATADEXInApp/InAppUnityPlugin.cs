// Stand-in for the Java side of the in-house in-app billing plugin (com.galrarex.module.inapp.unityplugin.
// InAppUnityPlugin), reached through AndroidJavaObject. It is a store where nothing is ever paid: a purchase always
// ends BUY_CANCELED, restores find nothing, and the licence check always fails. Its catalogue is empty, so it lists
// no products, unless a test adds some with AddProduct. It answers the plugin script's GameObject by name, as the
// Java plugin does: setPid, setQuantity, setUid, setAdditionalInfo, setStateValue, then sendCallback(state).
using System.Collections.Generic;
using com.unity3d.player;

namespace com.galrarex.module.inapp.unityplugin
{
    public class InAppUnityPlugin
    {
        struct Product
        {
            public string m_strPid;
            public string m_strCurrency;
            public long m_lAmountMicros;
            public string m_strTitle;
        }

        static List<Product> ms_Catalogue = new List<Product>();

        string m_strObjectName;
        int m_nBillingTarget = -1;

        public InAppUnityPlugin(object activity, string gameObjectName)
        {
            m_strObjectName = gameObjectName;
        }

        // For tests: puts a product in the store's catalogue.
        public static void AddProduct(string pid, string currency, long amountMicros, string title)
        {
            ms_Catalogue.Add(new Product { m_strPid = pid, m_strCurrency = currency, m_lAmountMicros = amountMicros, m_strTitle = title });
        }

        public static void ClearProducts()
        {
            ms_Catalogue.Clear();
        }

        // Answers 1 (started); the products of the catalogue that were asked for (none, when the catalogue has none of
        // them) follow as GET_ITEM_LIST.
        public int iapInitialize(int billingTarget, string[] pids, string appid, bool autoVerify)
        {
            m_nBillingTarget = billingTarget;

            List<string> tokens = new List<string>();
            foreach (Product p in ms_Catalogue)
            {
                if (pids == null || System.Array.IndexOf(pids, p.m_strPid) < 0)
                    continue;
                string price = (p.m_lAmountMicros / 1000000.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                tokens.AddRange(new string[] { p.m_strPid, p.m_strCurrency + " " + price, p.m_strTitle, p.m_strTitle, p.m_strCurrency, p.m_lAmountMicros.ToString() });
            }
            Answer("GET_ITEM_LIST", string.Empty, 0, string.Empty, string.Empty, string.Join("\t", tokens));
            return 1;
        }

        public void iapUninitialize()
        {
        }

        public void iapStoreStart()
        {
        }

        public void iapStoreEnd()
        {
        }

        // Nothing was ever bought here, so there is nothing to restore.
        public void iapRestoreItem(string uid)
        {
        }

        // No payment is ever made: every purchase is cancelled.
        public void iapBuyItem(string pid, int quantity, string uid, string additionalInfo)
        {
            Answer("BUY_CANCELED", pid, quantity, uid, additionalInfo, "not paid");
        }

        public void iapUseTestServer()
        {
        }

        public void iapBuyFinish()
        {
        }

        // Nothing was paid, so the balance is 0.
        public int iapRequestBalance(string uid)
        {
            return 0;
        }

        // The licence check always refuses.
        public void iapAuthorizeLicense()
        {
            UnityPlayer.UnitySendMessage(m_strObjectName, "setAUTHORIZE_LICENSE_FAILED", "not licensed");
        }

        // This store is the only target: the one it was started with.
        public void iapSelectTarget()
        {
            if (m_nBillingTarget < 0)
                UnityPlayer.UnitySendMessage(m_strObjectName, "setTARGETING_FAILED", "-1");
            else
                UnityPlayer.UnitySendMessage(m_strObjectName, "setTARGETING_SUCCESS", m_nBillingTarget.ToString());
        }

        public void setLogged(bool b)
        {
        }

        public void onActivityResumed()
        {
        }

        public void onActivityPaused()
        {
        }

        public string getVersion()
        {
            return "0";
        }

        void Answer(string state, string pid, int quantity, string uid, string additionalInfo, string stateValue)
        {
            UnityPlayer.UnitySendMessage(m_strObjectName, "setPid", pid);
            UnityPlayer.UnitySendMessage(m_strObjectName, "setQuantity", quantity.ToString());
            UnityPlayer.UnitySendMessage(m_strObjectName, "setUid", uid);
            UnityPlayer.UnitySendMessage(m_strObjectName, "setAdditionalInfo", additionalInfo);
            UnityPlayer.UnitySendMessage(m_strObjectName, "setStateValue", stateValue);
            UnityPlayer.UnitySendMessage(m_strObjectName, "sendCallback", state);
        }
    }
}
