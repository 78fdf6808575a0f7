/*
 * Drives in-app purchasing through the DRATADEXInAppPlugin base. Start loads the product tables,
 * and InitStore picks a billing target number and app id from the build type, builds the SKU list
 * and initializes the plugin with the nested InAppCB as its callback. The plugin answers through
 * InAppCB: GET_ITEM_LIST fills InAppManager's market price map and unlocks buying, BUY_SUCCESS
 * reads the store's receipt array and sends a per-market CNetwork request, and the failure and
 * cancel paths clear gift and wait state. State is shared through static fields (instance,
 * callback, initialized flag, last receipt, signature and order id) and through the InAppManager,
 * SaveManager and LevelUpShopManager singletons. A purchase runs BuyItem, then a plugin callback,
 * then BuyFinish, which reports the sale with the stored order id and closes the transaction in
 * the plugin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InAppScript : DRATADEXInAppPlugin
{
    #region Variables

    /// <summary>
    /// Plugin callback sink. InitStore creates a new one on each run and stores it in the static
    /// inappcb, and its handlers reach back to the outer class through its private statics and
    /// Instance.
    /// </summary>
    private class InAppCB : IInAppCallback, ILicenseCallback, ISelectTargetCallback
    {

        #region InitSuccess && InitFail

        /// <summary>
        /// Handles the store's product list. It expects stateValue to be an ItemList array, turns
        /// each entry into an InAppMarketData keyed by product id, and finally asks InAppManager to
        /// apply the new currencies.
        /// </summary>
        public void GET_ITEM_LIST(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
            Singleton<LogMgrEX>.Instance.AddLog("GET_ITEM_LIST", "INAPP");

            // Lets BuyItem proceed; for builds where InitStore leaves the flag false, this
            // callback is what unlocks purchasing.
            InAppScript._bInitialized = true;

            ItemList[] list = (ItemList[])stateValue;

            for (int i = 0; i < list.Length; i++)
            {
                Singleton<LogManager>.Instance.LogUnity("==========itemList[" + i + "]==========");
                Singleton<LogManager>.Instance.Log("pid      : " + list[i].productID);
                Singleton<LogManager>.Instance.LogUnity("price    : " + list[i].formattedString);
                Singleton<LogManager>.Instance.LogUnity("itemname : " + list[i].localizedTitle);
                Singleton<LogManager>.Instance.LogUnity("itemdesc  : " + list[i].localizedDescription);
                Singleton<LogManager>.Instance.LogUnity("currencyCode : " + list[i].currencyCode);
                // Store prices arrive in micro-units, so 1990000 logs as 1.99.
                Singleton<LogManager>.Instance.LogUnity("amountMicros  : " + ((float)list[i].amountMicros / 1000000.0f));

                string currency = GetCurrencyPrice(list[i].currencyCode, list[i].amountMicros);

                InAppMarketData data = new InAppMarketData(list[i].productID, currency);

                // The map is created on first use; later lists add to the same dictionary.
                if (Singleton<InAppManager>.Instance.InAppMarketDatas == null)
                {
                    Singleton<InAppManager>.Instance.InAppMarketDatas = new Dictionary<string, InAppMarketData>();
                }

                // Insert or overwrite: a product id seen again, in this list or an earlier one,
                // replaces the earlier entry, so the last price reported wins.
                if (!Singleton<InAppManager>.Instance.InAppMarketDatas.ContainsKey(data.m_ItemID))
                {
                    Singleton<InAppManager>.Instance.InAppMarketDatas.Add(data.m_ItemID, data);
                }
                else
                {
                    Singleton<InAppManager>.Instance.InAppMarketDatas[data.m_ItemID] = data;
                }
            }// end for i

            // Runs once after every entry is stored, so it sees the whole list.
            Singleton<InAppManager>.Instance.SetCurrency();

        }// GET_ITEM_LIST

        /// <summary>
        /// Builds the "CODE|price" text for one product. The format is chosen from the raw micros:
        /// any fractional part selects two decimals, so USD with 1990000 becomes "USD|1.99" and
        /// with 2000000 becomes "USD|2".
        /// </summary>
        private string GetCurrencyPrice(string currencyCode, long amountMicros)
        {
            string format = amountMicros % 1000000.0f > 0 ? "{0}|{1:0.00}" : "{0}|{1}";
            float price = 0.0f;

            // RUB prices get a 1.18 multiplier. When VAT_Active is off, this always applies. When
            // VAT_Active is on, it applies only while the current time is before VAT_StartTime; at
            // or after that time the plain price is used. For example, 2000000 RUB with VAT
            // inactive gives a price of 2.36.
            if (Singleton<InAppManager>.Instance.VAT_Active)
            {
                if (Singleton<TimeManager>.Instance.GetCurrentTime() < Singleton<InAppManager>.Instance.VAT_StartTime)
                {
                    if (currencyCode.ToUpper().Equals("RUB"))
                    {
                        price = (float)(amountMicros * 1.18 / 1000000.0f);
                    }
                    else
                    {
                        price = (float)(amountMicros / 1000000.0f);
                    }
                }
                else
                {
                    price = (float)(amountMicros / 1000000.0f);
                }
            }
            else
            {
                if (currencyCode.ToUpper().Equals("RUB"))
                {
                    price = (float)(amountMicros * 1.18 / 1000000.0f);
                }
                else
                {
                    price = (float)(amountMicros / 1000000.0f);
                }
            }
            // The format was chosen from the raw micros, so a multiplied RUB price such as 2.36
            // still goes through the plain {1} form, which prints the float's own digits:
            // "RUB|2.36".
            return string.Format(format, currencyCode, price);

        }// GetCurrencyPrice

        #endregion InitSuccess && InitFail

        #region BuySuccess && BuyFail

        /// <summary>
        /// Runs for a completed payment and for restores replayed by RESTORE_SUCCESS. It resolves
        /// the shop id, validates the store's receipt array and sends the market-specific purchase
        /// request to the server. For the super star ball type it also refreshes the shop UI. Each
        /// validation failure shows an OK box and returns before both the request and the UI
        /// refresh.
        /// </summary>
        public void BUY_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
            if (Singleton<InAppManager>.Instance.mIsBuySuccesTest)
            {
                Application.Quit();
            }

            // A non-empty saved name means BuyItem stored a gift recipient; it is read back here
            // so the server request carries the gift flag, the name and the gift message.
            string strName = Singleton<SaveManager>.Instance.LoadInAppGift();
            bool isGift = false;
            string giftContent = string.Empty;

            if (!strName.Equals(string.Empty))
            {
                isGift = true;
                giftContent = Singleton<PostManager>.Instance.GiftContent;

                Singleton<LogManager>.Instance.LogWarning("#### BUY_SUCCESS friend id : " + strName);
            }

            // The level-up shop and the main shop keep separate pid tables. The flag set by the
            // level-up shop picks which table maps the pid to BuyShopID; BUY_FAILED and
            // BUY_CANCELED clear that flag.
            if (Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods)
            {
                Singleton<InAppManager>.Instance.BuyShopID = Singleton<LevelUpShopManager>.Instance.GetShopIdFromPid(pid);
            }
            else
            {
                Singleton<InAppManager>.Instance.BuyShopID = Singleton<InAppManager>.Instance.GetShopIdFromPid(pid);
            }

            // A null state value carries no receipt, so an OK box is shown and nothing is sent.
            if (stateValue == null)
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("state value is null"), ConstEHeader.EHTYPE.TYPE_INAPP);
                return;
            }

            // The receipt arrives as a string array. Index 0 is the market number that selects the
            // case below, and index 1 is the market name.
            string[] valueList = (string[])stateValue;

            if (valueList == null)
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Success State-Value is null"), ConstEHeader.EHTYPE.TYPE_INAPP);
                return;
            }

            Singleton<LogManager>.Instance.Log("### stateValue MARKET_NAME : " + valueList[1]);

            int intRet = -1;
            // A non-numeric market field aborts before any server request.
            if (int.TryParse(valueList[0], out intRet) == false)
            {
                CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Can't parse market-number of receipt data"), ConstEHeader.EHTYPE.TYPE_INAPP);
                return;
            }

            switch (intRet)
            {
                case 15:    //Google SKU
                    {
                        // Index 36 must exist, so at least 37 fields are required; an array of 36
                        // fields fails here.
                        if (valueList.Length <= 36)
                        {
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Google billing reciept data is wrong " + valueList.Length), ConstEHeader.EHTYPE.TYPE_INAPP);
                            return;
                        }

                        string strReceiptContent = (valueList[35] != null) ? valueList[35] : string.Empty;
                        string strSignature = (valueList[36] != null) ? valueList[36] : string.Empty;

                        // Kept in statics so BuyFinish can report the receipt and order id once
                        // the purchase is closed.
                        InAppScript.strReceipt = strReceiptContent;
                        InAppScript.strSignature = strSignature;
                        InAppScript.strMatOrderID = GetOrderIDGoogle(strReceiptContent);

                        Singleton<LogManager>.Instance.Log("### stateValue GOOGLEINAPP_RECEIPT : " + strReceiptContent);
                        Singleton<LogManager>.Instance.Log("### stateValue GOOGLEINAPP_SIGNATURE : " + strSignature);

                        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_CASH_GOOGLE(Singleton<InAppManager>.Instance.BuyShopID, strReceiptContent, strSignature, isGift, strName, giftContent);
                        break;
                    }
                case 8:     //LeBi Korea
                    {
                        // Needs at least 13 fields so that index 12, the billing number, exists.
                        if (valueList.Length <= 12)
                        {
                            Singleton<LogManager>.Instance.MakeLog("Google billing reciept data is wrong " + valueList.Length);
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Lebi billing reciept data is wrong " + valueList.Length), ConstEHeader.EHTYPE.TYPE_INAPP);
                            return;
                        }

                        string strbillingnum = (valueList[12] != null) ? valueList[12] : string.Empty;

                        Singleton<LogManager>.Instance.Log("### stateValue LEBI_BILLINGNUM : " + valueList[12]);
                        Singleton<LogManager>.Instance.Log("### Send Packet for Lebi");

                        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_CASH_LEBI(Singleton<InAppManager>.Instance.BuyShopID, strbillingnum, isGift, strName, giftContent);
                        break;
                    }
                case 2:     //T-Store
                    {
                        // Needs at least 5 fields, because index 4 holds the JSON transaction.
                        if (valueList.Length <= 4)
                        {
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Tstore billing reciept data is wrong " + valueList.Length), ConstEHeader.EHTYPE.TYPE_INAPP);
                            return;
                        }

                        string ResultJson = valueList[4];
                        if (ResultJson == null)
                        {
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Tstore transaction is null"), ConstEHeader.EHTYPE.TYPE_INAPP);
                            return;
                        }

                        Singleton<LogManager>.Instance.Log("### stateValue TSTORE TRANSACTION : " + ResultJson);
                        Singleton<LogManager>.Instance.Log("### stateValue TSTORE shopId: " + Singleton<InAppManager>.Instance.BuyShopID);

                        // Reads result.receipt and result.txid. A missing receipt or txid aborts.
                        // A missing result object leaves both null, and the request below is still
                        // sent with nulls.
                        JSONObject TstoreJson = new JSONObject(ResultJson);

                        string strReceipt = null;
                        string StrTxId = null;
                        if (TstoreJson != null)
                        {
                            JSONObject JsonResult = TstoreJson.GetField("result");
                            if (JsonResult != null)
                            {
                                JSONObject Receipt = JsonResult.GetField("receipt");
                                JSONObject Txid = JsonResult.GetField("txid");

                                if (Receipt == null)
                                {
                                    CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Tstore receipt is null"), ConstEHeader.EHTYPE.TYPE_INAPP);
                                    return;
                                }

                                if (Txid == null)
                                {
                                    CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Tstore txid is null"), ConstEHeader.EHTYPE.TYPE_INAPP);
                                    return;
                                }

                                strReceipt = Receipt.str;
                                StrTxId = Txid.str;
                            }
                        }

                        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_CASH_TSTORE(Singleton<InAppManager>.Instance.BuyShopID, StrTxId, strReceipt, null, isGift, strName);
                        break;
                    }
                case 9:
                    {
                        // All eight tests reduce to one: the highest index read is 20, so any
                        // array shorter than 21 fields fails.
                        if (valueList.Length <= 15 || //item id
                            valueList.Length <= 17 || //param 1
                            valueList.Length <= 18 || //param2
                            valueList.Length <= 19 || //param 3
                            valueList.Length <= 13 || //payment id
                            valueList.Length <= 20 || //purchase date
                            valueList.Length <= 14 || //purchase id
                            valueList.Length <= 16)   //verify url
                        {
                            CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Plasma billing reciept data is wrong " + valueList.Length), ConstEHeader.EHTYPE.TYPE_INAPP);
                            return;
                        }
                        // Each null field becomes an empty string, so the request always gets
                        // non-null text.
                        string strItemId = (valueList[15] != null) ? valueList[15] : string.Empty;
                        string strParam1 = (valueList[17] != null) ? valueList[17] : string.Empty;
                        string strParam2 = (valueList[18] != null) ? valueList[18] : string.Empty;
                        string strParam3 = (valueList[19] != null) ? valueList[19] : string.Empty;
                        string strPaymentId = (valueList[13] != null) ? valueList[13] : string.Empty;
                        string strPurchaseDate = (valueList[20] != null) ? valueList[20] : string.Empty;
                        string strPurchaseId = (valueList[14] != null) ? valueList[14] : string.Empty;
                        string strVerifyUrl = (valueList[16] != null) ? valueList[16] : string.Empty;

                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA item id : " + strItemId);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA param1 : " + strParam1);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA param2 : " + strParam2);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA param3 : " + strParam3);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA payment id : " + strPaymentId);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA purchase date : " + strPurchaseDate);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA purchase id : " + strPurchaseId);
                        Singleton<LogManager>.Instance.Log("### stateValue PLASMA verify url : " + strVerifyUrl);

                        Singleton<CNetwork>.Instance.GAME_REQ_INAPP_BUY_CASH_SAMSUNGAPPS(
                        Singleton<InAppManager>.Instance.BuyShopID, strPaymentId, strPurchaseId, strItemId, strPurchaseDate,
                        strParam1, strParam2, strParam3, strVerifyUrl, isGift, strName);
                        break;
                    }
                // An unrecognized market number sends no request but still continues to the UI
                // refresh below.
                default:
                    break;
            }

            Singleton<LogManager>.Instance.Log("BUY_SUCCESS : " + Singleton<InAppManager>.Instance.BuyShopID);

            // Only a BuyShopID found in InAppProducts reaches the refresh. The super star ball
            // type refreshes the shop border, rebuilds the goods list and asks the new item popup
            // to refresh its scroll, each only if that UI object exists.
            if (Singleton<InAppManager>.Instance.InAppProducts.ContainsKey(Singleton<InAppManager>.Instance.BuyShopID))
            {
                InAppData inappdata;

                if (Singleton<InAppManager>.Instance.InAppProducts.ContainsKey(Singleton<InAppManager>.Instance.BuyShopID))
                {
                    inappdata = Singleton<InAppManager>.Instance.InAppProducts[Singleton<InAppManager>.Instance.BuyShopID];
                }
                else
                {
                    CUtil.Instance.CreateMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Can't find item:" + Singleton<InAppManager>.Instance.BuyShopID), ConstEHeader.EHTYPE.TYPE_INAPP);
                    return;
                }

                Singleton<LogManager>.Instance.Log("inapptype : " + Singleton<InAppManager>.Instance.BuyShopID + ", " + inappdata._eInappType);


                if (inappdata._eInappType == NetMessage.eINAPP_TYPE.RANDOM_GOLF_BALL_SUPER_STAR)
                {
                    if (GolfShopActionMgr.Instance.ShopRightBorder != null)
                    {
                        GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
                    }

                    if (Singleton<InAppManager>.Instance.ScrollControl != null)
                    {
                        Singleton<InAppManager>.Instance.ScrollControl.CreateInAppGoods();
                    }

                    Singleton<LogManager>.Instance.LogError("monthbuy : " + Singleton<InAppManager>.Instance.m_iInappLastMonthBuy);

                    if (UI_NewItemPopup.Instance != null)
                    {
                        UI_NewItemPopup.Instance.ReadyRefreshScroll();
                    }
                }
            }
        }

        /// <summary>
        /// Handles a failed payment. It expects stateValue to be an ErrorStateValue and logs its
        /// code, value and message. It then undoes the purchase setup and shows the payment limit
        /// popup.
        /// </summary>
        public void BUY_FAILED(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
            Singleton<LogMgrEX>.Instance.AddLog("### BUY Faild", "INAPP");
            Singleton<LogManager>.Instance.Log("### BUY_FAILED");
            Singleton<LogMgrEX>.Instance.AddLog("### PID : " + pid, "INAPP");
            Singleton<LogManager>.Instance.Log("### quantity : " + quantity);
            Singleton<LogManager>.Instance.Log("### hubuid : " + hubuid);
            Singleton<LogManager>.Instance.Log("### orderKey : " + orderKey);
            // Cleared so the next purchase maps its pid through the main shop table again.
            Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods = false;

            ErrorStateValue state = (ErrorStateValue)stateValue;
            Singleton<LogMgrEX>.Instance.AddLog("### stateValue errorCode : " + state.errorCode, "INAPP");
            Singleton<LogMgrEX>.Instance.AddLog("### stateValue errorValue : " + state.errorValue, "INAPP");
            Singleton<LogMgrEX>.Instance.AddLog("### stateValue errorMsg : " + state.errorMsg, "INAPP");
            string strName = Singleton<SaveManager>.Instance.LoadInAppGift();
            // A saved gift recipient means the failed purchase was a gift, so the gift flow is
            // ended.
            if (!strName.Equals(string.Empty))
            {
                Singleton<InAppGiftManager>.Instance.EndInAppGift();
            }
            // Closes the wait box opened by BuyItem.
            CUtil.Instance.RemoveWaitState();

            Singleton<PaymentLimitMgr>.Instance.ShowPaymentLimitPopup();
        }

        /// <summary>
        /// Does the same cleanup as BUY_FAILED (gift end, level-up flag, wait box), without reading
        /// an error or showing the limit popup.
        /// </summary>
        public void BUY_CANCELED(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
            Singleton<LogManager>.Instance.LogUnity("BUY_CANCELED");
            Singleton<LogManager>.Instance.LogUnity("PID : " + pid);
            Singleton<LogManager>.Instance.LogUnity("quantity : " + quantity);
            Singleton<LogManager>.Instance.LogUnity("hubuid : " + hubuid);
            Singleton<LogManager>.Instance.LogUnity("orderKey : " + orderKey);
            Singleton<LogManager>.Instance.LogUnity("stateValue : " + stateValue);
            string strName = Singleton<SaveManager>.Instance.LoadInAppGift();
            if (!strName.Equals(string.Empty))
            {
                Singleton<InAppGiftManager>.Instance.EndInAppGift();
            }
            Singleton<LevelUpShopManager>.Instance.mIsBuyLevelupGoods = false;
            CUtil.Instance.RemoveWaitState();

        }

        /// <summary>
        /// Closes any popup, then treats a restored item with a non-empty pid exactly like a new
        /// purchase, so its receipt goes to the server through BUY_SUCCESS.
        /// </summary>
        public void RESTORE_SUCCESS(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
            Singleton<LogManager>.Instance.LogUnity("RESTORE_SUCCESS");
            Singleton<LogManager>.Instance.LogUnity("PID : " + pid);
            Singleton<LogManager>.Instance.LogUnity("quantity : " + quantity);
            Singleton<LogManager>.Instance.LogUnity("hubuid : " + hubuid);
            Singleton<LogManager>.Instance.LogUnity("orderKey : " + orderKey);

            CUtil.Instance.RemovePopupBox();

            if (string.IsNullOrEmpty(pid) == false)
                BUY_SUCCESS(pid, quantity, hubuid, orderKey, stateValue);
        }

        #endregion BuySuccess && BuyFail

        #region AuthorizeLicense

        /// <summary>
        /// License results are only logged; neither handler changes any state.
        /// </summary>
        public void AUTHORIZE_LICENSE_SUCCESS(object stateValue)
        {
            Singleton<LogManager>.Instance.LogUnity("AUTHORIZE_LICENSE_SUCCESS " + stateValue);
        }

        public void AUTHORIZE_LICENSE_FAILED(object stateValue)
        {
            Singleton<LogManager>.Instance.LogUnity("AUTHORIZE_LICENSE_FAILED " + stateValue);
        }

        #endregion AuthorizeLicense

        #region selectTarget

        /// <summary>
        /// Called by the plugin after the target picker opened by OpenSelectTarget; the chosen
        /// target is handed to SelectTargeting through the static instance.
        /// </summary>
        public void TARGETING_SUCCESS(int target)
        {
            Singleton<LogManager>.Instance.Log("TARGETING_SUCCESS " + target);
            InAppScript.Instance.SelectTargeting(target);
        }

        #endregion selectTarget

        /// <summary>
        /// Failures are only logged and SelectTargeting is not called, so the current target stays.
        /// </summary>
        public void TARGETING_FAILED(int error)
        {
            Singleton<LogManager>.Instance.Log("TARGETING_FAILED " + error);
        }

        public void PURCHASE_UPDATED(string pid, int quantity, string hubuid, string orderKey, object stateValue)
        {
        }

        #region GetOrderID

        /// <summary>
        /// Pulls orderId out of the receipt JSON. It returns an empty string for a null or empty
        /// receipt or when the field is absent; productId is only logged.
        /// </summary>
        private string GetOrderIDGoogle(string receipt)
        {
            if (string.IsNullOrEmpty(receipt))
            {
                return string.Empty;
            }

            string strOrderId = string.Empty;

            Singleton<LogManager>.Instance.Log("jdoe] GetOrderIDGoogle - receipt : " + receipt);

            if (string.IsNullOrEmpty(receipt))
            {
                return string.Empty;
            }

            JSONObject resObj = new JSONObject(receipt);

            Singleton<LogManager>.Instance.Log("jdoe] GetOrderIDGoogle - " + resObj.print());

            if (resObj != null)
            {
                JSONObject json_ProductID = (resObj.HasField("productId")) ? resObj.GetField("productId") : null;
                if (json_ProductID != null)
                {
                    Singleton<LogManager>.Instance.Log("jdoe] GetOrderIDGoogle - productId : " + json_ProductID.str);
                }

                JSONObject json_OrderID = (resObj.HasField("orderId")) ? resObj.GetField("orderId") : null;

                if (json_OrderID == null)
                {
                    Singleton<LogManager>.Instance.MakeLog("orderId is null");
                    return strOrderId;
                }

                Singleton<LogManager>.Instance.Log("jdoe] GetOrderIDGoogle - orderID : " + json_OrderID.str);

                strOrderId = json_OrderID.str;
            }

            return strOrderId;
        }

        #endregion GetOrderID

    }// end class InAppCB

    /// <summary>
    /// Set in Start and read through Instance; it is null until Start has run.
    /// </summary>
    private static InAppScript mInstance;

    /// <summary>
    /// Shared callback object, replaced on each InitStore and also passed to iapSelectTarget.
    /// </summary>
    private static InAppScript.InAppCB inappcb = null;
    /// <summary>
    /// Chosen in InitStore. It also prefixes BuyItem order keys and is reused on every
    /// reinitialization.
    /// </summary>
    private string appid = null;

    /// <summary>
    /// Set to true only in OpenSelectTarget, so the picker opens at most once per instance.
    /// </summary>
    private bool _bSelectTarget = false;
    /// <summary>
    /// Guards StartStore; EndStore resets it.
    /// </summary>
    private bool _bStartStore = false;
    /// <summary>
    /// Gate checked by BuyItem. It is set by InitStore, by GET_ITEM_LIST and by the target 3 or 4
    /// success path.
    /// </summary>
    private static bool _bInitialized = false;

    /// <summary>
    /// The last purchase's order id, taken from the receipt in BUY_SUCCESS or from SetOrderIDApple;
    /// BuyFinish reads it.
    /// </summary>
    private static string strMatOrderID = string.Empty;
    private static string strReceipt = string.Empty;
    private static string strSignature = string.Empty;

    #endregion Variables

    #region Get/Set

    public bool bSelectTarget
    {
        get
        {
            return _bSelectTarget;
        }
    }

    /// <summary>
    /// Logs an error but still returns null when Start has not run, so callers must check the
    /// result.
    /// </summary>
    public static InAppScript Instance
    {
        get
        {
            if (mInstance == null)
            {
                Singleton<LogManager>.Instance.LogError("NULL Instance :: Not create inapp script");
            }

            return mInstance;
        }
    }

    #endregion Get/Set

    #region Initialize

    /// <summary>
    /// The four tables are parsed before InitStore because InitStore builds its SKU list from
    /// InAppProducts.
    /// </summary>
    private void Start()
    {
        mInstance = this;

        Singleton<InAppManager>.Instance.Parse("GAMEDATA/InappScript_new");
        Singleton<InAppManager>.Instance.ParseGoogleVAT("GAMEDATA/GooglePriceAction");
        Singleton<InAppManager>.Instance.ParseShopInApp("GAMEDATA/ShopInappScript");
        Singleton<LevelUpShopManager>.Instance.Parse("GAMEDATA/LevelUpShopScript");

        InitStore();
    }

    /// <summary>
    /// Picks the billing target number and app id from the build type, then creates the plugin and
    /// registers the callback. It gathers the SKU list, calls iapInitialize and records the target
    /// in InAppManager.SelectTarget.
    /// </summary>
    public void InitStore()
    {
        Singleton<LogManager>.Instance.Log("InApp Start InitStore");

        inappcb = new InAppCB();

        appid = "YOUR_GOOGLE_APP_ID";
        // These defaults are used when the build type is not listed below: target 15 with the
        // MARKET_GOOGLE app id.
        int targetnum = 15;

        switch (BuildInfo.buildType)
        {
            case eBuildType.MARKET_IOS:
                appid = "YOUR_APPLE_APP_ID";
                targetnum = 0;
                break;
            case eBuildType.MARKET_GOOGLE:
            case eBuildType.MARKET_KAKAO:
            case eBuildType.MARKET_ONE_STORE:
                appid = "YOUR_GOOGLE_APP_ID";
                targetnum = 15;
                break;
            case eBuildType.MARKET_LEBI:
                appid = "YOUR_LEBI_APP_ID";
                targetnum = 2;
                break;
            case eBuildType.MARKET_SAMSUNG:
                appid = "YOUR_SAMSUNG_APP_ID";
                targetnum = 9;
                break;
            case eBuildType.MARKET_TSTORE:
                appid = "YOUR_TSTORE_APP_ID";
                targetnum = 3;
                break;
            default:
                Debug.LogError("InAppScript->InitStore() Unknown build type");
                break;
        }

        ((DRATADEXInAppPluginInterface)this).createPlugin();
        ((DRATADEXInAppPluginInterface)this).setCallback(inappcb);
        ((DRATADEXInAppPluginInterface)this).setLogged(false);

        // The list is collected after the plugin has its callback, so the product list reply to
        // iapInitialize reaches inappcb.
        string[] SKUarray;
        List<string> tempSKUlist = new List<string>();

        Dictionary<int, InAppData>.Enumerator it = Singleton<InAppManager>.Instance.InAppProducts.GetEnumerator();
        int i = 0;

        while (it.MoveNext())
        {
            // Skips empty product ids and ones that read NULL in any letter case.
            if (it.Current.Value._strProductId.ToUpper().Equals("NULL") ||
                it.Current.Value._strProductId.Equals(string.Empty))
            {
                continue;
            }

            // Only BUY_CASH, PLAY_PASS and GROWTH_UP products are sent to the store as SKUs.
            if (it.Current.Value._eServiceType != NetMessage.eBILLING_SERVICE_TYPE.BUY_CASH &&
                it.Current.Value._eServiceType != NetMessage.eBILLING_SERVICE_TYPE.PLAY_PASS &&
                it.Current.Value._eServiceType != NetMessage.eBILLING_SERVICE_TYPE.GROWTH_UP)
            {
                continue;
            }

            // Only targets 0 and 15 get a product list; for other targets this loop adds nothing.
            // The Contains check keeps each pid once, even when several shop ids share it.
            if (targetnum == 0 || targetnum == 15)
            {
                if (!tempSKUlist.Contains(it.Current.Value._strProductId))
                {
                    tempSKUlist.Add(it.Current.Value._strProductId);
                    i++;
                }
            }
        }

        Dictionary<int, LevelUpShopData>.Enumerator itLevelupShopData = Singleton<LevelUpShopManager>.Instance.mDicLevelUpShopDatas.GetEnumerator();
        while (itLevelupShopData.MoveNext())
        {
            if (itLevelupShopData.Current.Value.mProductId.ToUpper().Equals("NULL") ||
                itLevelupShopData.Current.Value.mProductId.Equals(string.Empty))
            {
                continue;
            }

            if (itLevelupShopData.Current.Value.mMarketType == eBuildType.MARKET_IOS)
            {
                if (itLevelupShopData.Current.Value.mMarketType != eBuildType.MARKET_GOOGLE)
                {
                    continue;
                }

                if (targetnum == 0 || targetnum == 15)
                {
                    if (!tempSKUlist.Contains(itLevelupShopData.Current.Value.mProductId))
                    {
                        tempSKUlist.Add(itLevelupShopData.Current.Value.mProductId);
                        i++;
                    }
                }
            }
        }

        // Copies the list into the array the plugin expects and logs each entry with its index.
        SKUarray = new string[tempSKUlist.Count];
        for (int index = 0; index < tempSKUlist.Count; index++)
        {
            SKUarray[index] = tempSKUlist[index];
            Singleton<LogMgrEX>.Instance.AddLog(index.ToString() + " : " + SKUarray[index], "INAPP");
        }

        if (BuildInfo.IsKrMarket())
        {
            SKUarray = new string[1];
            SKUarray[i] = null;

            _bInitialized = true;
        }
        else
        {
            // Other markets stay locked until GET_ITEM_LIST, or the target 3 or 4 success path
            // below, sets the flag.
            _bInitialized = false;
        }

        // The wait box is shown before initialization; on success for target 3 or 4 it is removed
        // right below.
        CUtil.Instance.CreateMessageBoxWait("InApp Initializing.....");

        // A return of 0 means failure and 1 means success; other values are only logged.
        // SelectTarget is recorded whatever the result.
        int iRet = ((DRATADEXInAppPluginInterface)this).iapInitialize(targetnum, SKUarray, appid, false);
        Singleton<InAppManager>.Instance.SelectTarget = targetnum;

        if (iRet == 0)
        {
            Singleton<LogMgrEX>.Instance.AddLog("InApp Initialize Failed", "INAPP");
        }
        else if (iRet == 1)
        {
            // Targets 3 and 4 are unlocked at once: the wait box is closed and network reservation
            // blocking is lifted.
            if (targetnum == 3 || targetnum == 4)
            {
                _bInitialized = true;
                CUtil.Instance.RemoveWaitState();

                Singleton<CNetwork>.Instance.SetBlockReservation(false);
            }

            Singleton<LogMgrEX>.Instance.AddLog("InApp Initialize Success : " + targetnum, "INAPP");
        }
        else
        {
            Singleton<LogMgrEX>.Instance.AddLog("Unknow value : " + iRet, "INAPP");
        }

    }//End InitStore

    /// <summary>
    /// Uninitializes without ending the store; EndStore does both and also resets _bStartStore.
    /// </summary>
    public void UnInitialize()
    {
        ((DRATADEXInAppPluginInterface)this).iapUninitialize();
    }//End UnInitialize

    /// <summary>
    /// Runs the plugin store start once; later calls do nothing until EndStore resets the flag. On
    /// MARKET_GOOGLE builds it also asks the plugin to restore items for the logged-in uid.
    /// </summary>
    public void StartStore()
    {
        if (_bStartStore == false)
        {
            Singleton<LogManager>.Instance.LogUnity("Start Store!!!!!!!!!!!!!!!!!!!!!!!");
            ((DRATADEXInAppPluginInterface)this).iapStoreStart();
            _bStartStore = true;

            if (BuildInfo.buildType == eBuildType.MARKET_GOOGLE)
            {
                ((DRATADEXInAppPluginInterface)this).iapRestoreItem(Singleton<LoginData>.Instance.uid.ToString());
            }
        }
    }//End StartStore

    #endregion Initialize

    #region UseInApp

    /// <summary>
    /// Starts one purchase. Until _bInitialized is set it only shows a localized message. Otherwise
    /// it records price, price type, name and PT price in InAppManager for BuyFinish, saves any
    /// gift recipient, opens a wait box and asks the plugin to buy quantity 1.
    /// </summary>
    public void BuyItem(InAppData data, bool isGift = false)
    {
        if (_bInitialized == false)
        {
            CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2340"), ConstEHeader.EHTYPE.TYPE_INAPP);
            return;
        }

        int nShopId = data._nShopId;
        string pid = data._strProductId;

        Singleton<LogMgrEX>.Instance.AddLog("### BuyItem  shopId:" + nShopId + "   pid:" + pid, "INAPP");
        Singleton<InAppManager>.Instance.Price = data._fPrice;
        Singleton<InAppManager>.Instance.PriceType = BuildInfo.GetPriceType();
        Singleton<InAppManager>.Instance.ItemName = data._sName;
        Singleton<InAppManager>.Instance.PT_Price = data._fPT_Price;

        // The saved nick is what the BUY_ callbacks read back to recognize a gift purchase;
        // without friend data nothing is saved here.
        if (isGift)
        {
            if (Singleton<InAppGiftManager>.Instance.mFriendData != null)
            {
                Singleton<SaveManager>.Instance.SaveInAppGift(Singleton<InAppGiftManager>.Instance.mFriendData.strUserNick);

                Singleton<LogManager>.Instance.LogWarning("#### BuyItem friend id : " + Singleton<InAppGiftManager>.Instance.mFriendData.strUserNick);
            }
        }

        CUtil.Instance.CreateMessageBoxWait("InApp Processing...");

        string hubuid = Singleton<LoginData>.Instance.uid.ToString();

        Singleton<LogManager>.Instance.Log("pid : " + pid);
        Singleton<LogManager>.Instance.Log("uid : " + hubuid);

        // The order key is the app id, a slash and the current tick count; for example, app id X
        // at tick 123456 gives "X/123456".
        string orderKey = appid + "/";
        orderKey += System.DateTime.Now.Ticks.ToString();

        ((DRATADEXInAppPluginInterface)this).iapBuyItem(pid, 1, hubuid, orderKey);
    }// end BuyItem

    /// <summary>
    /// Buys with a caller-supplied transaction id as the order key. Unlike BuyItem, it skips the
    /// initialized check, the wait box and the price bookkeeping.
    /// </summary>
    public void TStoreBuyItem(string pid, string tid)
    {
        string hubuid = Singleton<LoginData>.Instance.uid.ToString();
        ((DRATADEXInAppPluginInterface)this).iapBuyItem(pid, 1, hubuid, tid);
    }//End TStoreBuyItem

    /// <summary>
    /// Ends and uninitializes the plugin store, then clears _bStartStore so StartStore can run
    /// again.
    /// </summary>
    public void EndStore()
    {
        Singleton<LogManager>.Instance.Log("Store End and uninitialize");

        ((DRATADEXInAppPluginInterface)this).iapStoreEnd();
        ((DRATADEXInAppPluginInterface)this).iapUninitialize();
        _bStartStore = false;
    }// end EndStore

    /// <summary>
    /// Closes a purchase in the plugin. With errorcode 0 and a SelectTarget other than 8, it first
    /// reports the sale: a payment with ItemName and PT_Price in USD. Then, if BuyShopID resolves
    /// to an InAppData, it sends purchase events carrying the order id and receipt saved by
    /// BUY_SUCCESS or SetOrderIDApple. iapBuyFinish runs whatever the error code.
    /// </summary>
    public void BuyFinish(int errorcode = 0)
    {
        if (errorcode == 0 && Singleton<InAppManager>.Instance.SelectTarget != 8)
        {
            Singleton<AdwaysMgr>.Instance.SendPayment(Singleton<InAppManager>.Instance.ItemName, 1, "USD", (double)Singleton<InAppManager>.Instance.PT_Price);
        }

        if (errorcode == 0 && Singleton<InAppManager>.Instance.SelectTarget != 8)
        {
            Singleton<LogManager>.Instance.Log("BuyFinish] strMatOrderID : " + strMatOrderID);

            InAppData data = Singleton<InAppManager>.Instance.GetInAppData(Singleton<InAppManager>.Instance.BuyShopID);
            if (data != null)
            {
                TuneScript.SendPurchase("purchase", data._sName, null, null, ((double)data._fPT_Price), "USD", strMatOrderID);
                SingularScript.SendPurchase("purchase", data._sName, null, strReceipt, data._fPT_Price, "USD", strMatOrderID);
            }
        }

        ((DRATADEXInAppPluginInterface)this).iapBuyFinish();
    }// end BuyFinish

    /// <summary>
    /// Opens the plugin's target picker with the shared callback; the answer arrives in
    /// TARGETING_SUCCESS. A null Instance or inappcb is only logged and does not stop the call.
    /// </summary>
    public void OpenSelectTarget(UnityEngine.Events.UnityAction Callback = null)
    {
        if (_bSelectTarget)
        {
            return;
        }

        Singleton<LogManager>.Instance.Log("Open Select Target");

        if (Instance == null)
        {
            Singleton<LogManager>.Instance.Log("Inapp script instance null");
        }

        if (inappcb == null)
        {
            Singleton<LogManager>.Instance.Log("Inappcb null");
        }

        ((DRATADEXInAppPluginInterface)Instance).iapSelectTarget(inappcb);
        _bSelectTarget = true;

        return;
    }// end OpenSelectTarget

    /// <summary>
    /// When the target differs from SelectTarget, fully restarts the plugin (end, uninitialize,
    /// initialize with the InAppManager pids, start) and records the new target. It then routes on:
    /// an open package expansion requests in-app DB info. Otherwise a given Callback runs and
    /// returns early, which skips the limited-purchase request and the in-app screen.
    /// </summary>
    public void SelectTargeting(int billingTarget, UnityEngine.Events.UnityAction Callback = null)
    {
        if (Singleton<InAppManager>.Instance.SelectTarget != billingTarget)
        {
            string[] SKUarray = new string[] { "a", "b", "c" };
            SKUarray = Singleton<InAppManager>.Instance.GetPids();

            ((DRATADEXInAppPluginInterface)this).iapStoreEnd();
            ((DRATADEXInAppPluginInterface)this).iapUninitialize();
            ((DRATADEXInAppPluginInterface)this).iapInitialize(billingTarget, SKUarray, appid, false);
            ((DRATADEXInAppPluginInterface)this).iapStoreStart();

            Singleton<InAppManager>.Instance.SelectTarget = billingTarget;
        }

        if (Singleton<PackageExpansionManager>.Instance != null && Singleton<PackageExpansionManager>.Instance.m_eOpenType != ePackageExpansionOpenType.NONE)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO();
        }
        else
        {
            if (Callback != null)
            {
                Callback();
                Callback = null;
                return;
            }

            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_LIMITED_PURCHASED_TYPE();

            // The in-app screen opens with the saved category and need value only when the bonus
            // icon action is not active.
            if (Singleton<InappBonusMgr>.Instance.IconAction == false)
            {
                UIManager.Instance.CreateInApp(Singleton<InAppManager>.Instance.eSelectCategory, Singleton<InAppManager>.Instance.nSelectNeed);
            }
        }
    }// end SelectTarget

    /// <summary>
    /// Restarts the plugin on the current SelectTarget and app id, in the same order as
    /// SelectTargeting: end, uninitialize, initialize, start.
    /// </summary>
    public void ReInitForAndroid()
    {
        string[] SKUarray = new string[] { "a", "b", "c" };

        ((DRATADEXInAppPluginInterface)this).iapStoreEnd();
        ((DRATADEXInAppPluginInterface)this).iapUninitialize();
        ((DRATADEXInAppPluginInterface)this).iapInitialize(Singleton<InAppManager>.Instance.SelectTarget, SKUarray, appid, false);
        ((DRATADEXInAppPluginInterface)this).iapStoreStart();
    }// end ReInitForAndroid

    private void Update()
    {
    }

    /// <summary>
    /// Forwards Unity pause and resume to the plugin's activity hooks.
    /// </summary>
    private void OnApplicationPause(bool isPause)
    {
        if (isPause == true)
        {
            ((DRATADEXInAppPluginInterface)this).onActivityPaused();
        }
        else
        {
            ((DRATADEXInAppPluginInterface)this).onActivityResumed();
        }
    }

    #endregion UseInApp

    #region Order ID

    /// <summary>
    /// Stores the transaction id as the order id that BuyFinish reports.
    /// </summary>
    public void SetOrderIDApple(string transationID)
    {
        strMatOrderID = transationID;
        Singleton<LogManager>.Instance.Log("jdoe] SetOrderIDApple - " + strMatOrderID);
    }

    #endregion Order ID

    /// <summary>
    /// Keeps the object across scene loads so the static instance and its plugin callback stay
    /// valid.
    /// </summary>
    private void Awake()
    {
        GameObject.DontDestroyOnLoad(this);
    }
}
