/*
 * Keeps the in-app shop catalog and runs purchases: Parse(string) builds product entries from XML,
 * and Parse(INAPPDBINFO[]) merges server rows into a second dictionary, overlaying product ids and
 * billing types from the XML entries and prices and currencies from InAppMarketDatas. Lookups such
 * as BuyItem, GetInAppData and GetPids try _dicInAppDatas first and fall back to
 * _dicInAppProducts, and CopyItemList can make both names point at one dictionary. SelectTarget
 * drives ServiceType, which filters product ids, category lists and the ShopInAppData used for
 * month-buy checks. Parse(string) must run before the row parser and ParseShopInApp before
 * GetShopInAppData, because those read their dictionaries without null checks. A month-buy
 * purchase is two steps: CheckAndBuyItem arms flags and sends a limit request, then BuyCheckedItem
 * acts on those flags and clears them.
 */
using NetMessage;
using System;
using System.Collections.Generic;
using gs;
using System.Globalization;
using System.Xml;
using static ConstEHeader;
using System.Xml.Serialization;

public class InAppManager : Singleton<InAppManager>
{
    /// <summary>
    /// Slots are indexed by casting eCategory values, and Init fills five of them, so any category
    /// used as an index must cast to 0..4 or the assignment throws IndexOutOfRangeException.
    /// </summary>
    public string[] CategoryIconName = new string[5];
    public string[] CategoryIconNameClicked = new string[5];
    public string[] CategoryUIName = new string[5];

    public InAppData.eCategory _curCategory;
    public bool mIsBuySuccesTest = false;

    /// <summary>
    /// Root control of the in-app screen; Init destroys the previous one through DestoryUI before
    /// storing the new one, and RefreshUI refreshes it.
    /// </summary>
    protected GuiControl _topControl = null;

    /// <summary>
    /// Keyed by shop id; filled by Parse(INAPPDBINFO[]) or made the same dictionary as
    /// _dicInAppProducts by CopyItemList, and read first by most lookups.
    /// </summary>
    protected Dictionary<int, InAppData> _dicInAppDatas = null;
    
    /// <summary>
    /// Keyed by shop id and rebuilt from XML by each Parse(string) call; it supplies product id,
    /// billing type and hot flag to the row parser and is the only table GetShopIdFromPid searches.
    /// </summary>
    protected Dictionary<int, InAppData> _dicInAppProducts = null;

    /// <summary>
    /// Keyed by product id string; assigned from outside through InAppMarketDatas and read for
    /// price string and currency code.
    /// </summary>
    protected Dictionary<string, InAppMarketData> _dicInAppMarketDatas = null;

    protected UI_InAppPageBtnSet _scrollControl = null;

    protected UI_InAppPageBG _bgControl = null;

    protected UI_InappBonusItem _inappBonusBgControl;

    /// <summary>
    /// Unlike the other control fields, replacing this one does not call Destroy on the old value.
    /// </summary>
    protected PackageMananger _inappPackageManager = null;

    /// <summary>
    /// BuyShopID and BuyItemID are written just before a cash item is handed to
    /// InAppScript.BuyItem.
    /// </summary>
    protected int _buyShopID = 0;
    protected int _buyItemID = 0;
    /// <summary>
    /// Compared with ePackageTarget values by the Is...Target checks; writing it through
    /// SelectTarget also updates _eServiceType.
    /// </summary>
    protected int _nSelectTarget = 0;
    protected float _fPrice = 0;
    protected float _fPTPrice = 0;
    protected string _fPriceType = string.Empty;
    protected string _ItemName = string.Empty;
    /// <summary>
    /// Starts as billing_apple and keeps its value whenever SetServiceType receives a target it has
    /// no case for.
    /// </summary>
    protected eBILLING_SERVICE_TYPE _eServiceType = eBILLING_SERVICE_TYPE.billing_apple;
    /// <summary>
    /// One entry per billing type, built by ParseShopInApp with eBILLING_SERVICE_TYPEComparer as
    /// the key comparer.
    /// </summary>
    protected Dictionary<eBILLING_SERVICE_TYPE, ShopInAppData> _dicShopInAppDatas = null;

    public InAppData.eCategory CurCategory
    {
        get { return _curCategory; }
        set { _curCategory = value; }
    }

    public Dictionary<int, InAppData> InAppDatas
    {
        get { return _dicInAppDatas; }
    }

    public Dictionary<int, InAppData> InAppProducts
    {
        get { return _dicInAppProducts; }
    }

    public Dictionary<string, InAppMarketData> InAppMarketDatas
    {
        get { return _dicInAppMarketDatas; }
        set { _dicInAppMarketDatas = value; }
    }

    public UI_InAppPageBtnSet ScrollControl
    {
        get { return _scrollControl; }
        set 
        {
            // The old control is destroyed before the new one is stored, so assigning null
            // destroys the current control and leaves the slot empty.
            if (_scrollControl != null)
            {
                _scrollControl.Destroy();
                _scrollControl = null;
            }
            _scrollControl = value;
        }
    }

    public UI_InAppPageBG BGControl
    {
        get { return _bgControl; }
        set
        {
            if (_bgControl != null)
            {
                _bgControl.Destroy();
                _bgControl = null;
            }
            _bgControl = value;
        }
    }

    public UI_InappBonusItem InappBonusBGControl
    {
        get { return _inappBonusBgControl; }
        set
        {
            if (_inappBonusBgControl != null)
            {
                _inappBonusBgControl.Destroy();
                _inappBonusBgControl = null;
            }
            _inappBonusBgControl = value;
        }
    }

    public PackageMananger InappPackageManager
    {
        get { return _inappPackageManager; }
        // The old reference is only dropped here; no Destroy call is made on it.
        set
        {
            if(_inappPackageManager != null)
            {
                _inappPackageManager = null;
            }
            _inappPackageManager = value;
        }
    }

    public int BuyShopID
    {
        get { return _buyShopID; }
        set { _buyShopID = value; }
    }

    public int BuyItemID
    {
        get { return _buyItemID; }
        set { _buyItemID = value; }
    }

    public int SelectTarget
    {
        get { return _nSelectTarget; }
        set 
        { 
            _nSelectTarget = value;
            // Keeps ServiceType in step with the target; for example, setting
            // (int)ePackageTarget.GOOGLE gives billing_google, and a target with no case in
            // SetServiceType leaves ServiceType as it was.
            SetServiceType(_nSelectTarget);
        }
    }

    public float Price
    {
        get { return _fPrice; }
        set { _fPrice = value; }
    }

    public float PT_Price
    {
        get { return _fPTPrice; }
        set { _fPTPrice = value; }
    }

    public string PriceType
    {
        get { return _fPriceType; }
        set { _fPriceType = value; }
    }

    public string ItemName
    {
        get { return _ItemName; }
        set { _ItemName = value; }
    }

    public eBILLING_SERVICE_TYPE ServiceType
    {
        get { return _eServiceType; }
        set { _eServiceType = value; }
    }

    public Dictionary<eBILLING_SERVICE_TYPE, ShopInAppData> ShopInAppDatas
    {
        get { return _dicShopInAppDatas; }
    }

    public void Init(GuiControl superControl)
    {
        // Destroying the previous root first means a second Init replaces the screen instead of
        // leaving an orphaned control.
        DestoryUI();
        _topControl = superControl;

        CategoryIconName[(int)InAppData.eCategory.CATEGORY_BEST] = "ios_btn_inapp_event_normal";
        CategoryIconName[(int)InAppData.eCategory.CATEGORY_CLUB] = "ios_btn_inapp_star_normal";
        CategoryIconName[(int)InAppData.eCategory.CATEGORY_PLAYER_GOODS] = "ios_btn_inapp_gp_normal";
        CategoryIconName[(int)InAppData.eCategory.CATEGORY_MILEAGE] = "ios_btn_inapp_mileage_normal";
        CategoryIconName[(int)InAppData.eCategory.CATEGORY_CONSUMPTABLE] = "ios_btn_inapp_drink_normal";

        CategoryIconNameClicked[(int)InAppData.eCategory.CATEGORY_BEST] = "ios_btn_inapp_event_click";
        CategoryIconNameClicked[(int)InAppData.eCategory.CATEGORY_CLUB] = "ios_btn_inapp_star_click";
        CategoryIconNameClicked[(int)InAppData.eCategory.CATEGORY_PLAYER_GOODS] = "ios_btn_inapp_gp_click";
        CategoryIconNameClicked[(int)InAppData.eCategory.CATEGORY_MILEAGE] = "ios_btn_inapp_mileage_click";
        CategoryIconNameClicked[(int)InAppData.eCategory.CATEGORY_CONSUMPTABLE] = "ios_btn_inapp_drink_click";


        // Labels are looked up once here and cached, so a language change takes effect only after
        // Init runs again.
        CategoryUIName[(int)InAppData.eCategory.CATEGORY_BEST] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_357");
        CategoryUIName[(int)InAppData.eCategory.CATEGORY_CLUB] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358");
        CategoryUIName[(int)InAppData.eCategory.CATEGORY_PLAYER_GOODS] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359");
        CategoryUIName[(int)InAppData.eCategory.CATEGORY_MILEAGE] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_890");
        CategoryUIName[(int)InAppData.eCategory.CATEGORY_CONSUMPTABLE] = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_360");
    }

    public bool Parse(INAPPDBINFO[] InAppDBData, int count)
    {
        // Merges server rows into _dicInAppDatas without clearing it, so a repeated call updates
        // existing entries in place and keeps entries whose shop ids are absent from the new rows;
        // count must not exceed the array length.
        if (_dicInAppDatas == null)
        {
            _dicInAppDatas = new Dictionary<int, InAppData>();
        }

        for (int index = 0; index < count; ++index)
        {
            int nShopId = InAppDBData[index].shopId;
            InAppData inAppData = null;

            if (!_dicInAppDatas.ContainsKey(nShopId))
            {
                inAppData = new InAppData();
                _dicInAppDatas.Add(nShopId, inAppData);
            }
            else
                inAppData = _dicInAppDatas[nShopId];

            inAppData.Parse(InAppDBData[index]);

            // InAppProducts is read without a null check, so Parse(string) has to have run first;
            // the XML entry with the same shop id supplies product id, billing type and hot flag.
            if (InAppProducts.ContainsKey(nShopId))
            {
                var skuValue = InAppProducts[nShopId];

                inAppData._strProductId = skuValue._strProductId;
                inAppData._eServiceType = skuValue._eServiceType;
                inAppData._bHot = skuValue._bHot;
            }

            // The row is parsed again after the overlay, so any field that InAppData.Parse takes
            // from the row ends with the row's value rather than the value just copied.
            inAppData.Parse(InAppDBData[index]);

            // For the LeBi target, market prices are not merged, and the entry keeps the values
            // the row gave it.
            if (IsLebiTarget())
                continue;

            if (InAppMarketDatas != null && InAppMarketDatas.ContainsKey(inAppData._strProductId))
            {
                InAppMarketData marketData = InAppMarketDatas[inAppData._strProductId];
                if (marketData != null)
                {
                    float mValue = 0f;
                    // TryParse writes straight into inAppData._fPrice using the current culture,
                    // and on failure that field becomes 0.
                    if (!float.TryParse(marketData.m_strPrice, out inAppData._fPrice))
                        this._fPrice = inAppData._fPrice;
                    else
                    {
                        if (InAppDBData[index].price > 0)
                        {
                            // The ratio of market price to server price rescales the sale price;
                            // for example, market "12" and row price 10 give 1.2, so a row
                            // salePrice of 8 becomes 9.6. A row price of 0 or less uses a ratio of
                            // 1.
                            mValue = inAppData._fPrice / (float)InAppDBData[index].price;
                        }
                        else
                        {
                            mValue = 1.0f;
                        }
                    }
                    
                    // When the market price did not parse, mValue stays 0, so _fPreSalePrice is
                    // set to 0 here.
                    inAppData._fPreSalePrice = InAppDBData[index].salePrice * mValue;
                    inAppData._Currency = marketData.m_strCurrency;

                    inAppData._strPrice = marketData.m_strPrice;
                }
                else
                {
                    // A key that maps to a null market entry falls back to USD and logs an error.
                    inAppData._Currency = "USD";
                    Singleton<LogManager>.Instance.LogError("MarketData is null!!");
                }
            }
            else
            {
                if (InAppMarketDatas == null)
                    continue;
                else if (!InAppMarketDatas.ContainsKey(inAppData._strProductId))
                {
                    // Entries without a market match keep whatever price and currency the row
                    // parse gave them.
                    Singleton<LogManager>.Instance.Log("InAppMarketDatas no inAppData._strProductId" + inAppData._strProductId);
                }
            }
        }

        if (IsLebiTarget())
        {
            return true;
        }

        // Set only when the target is not LeBi; both return paths report true.
        mblnCurrency = true;

        return true;
    }

    public bool Parse(string strFile)
    {
        // Each call throws away the previous product table, so an alias made earlier by
        // CopyItemList keeps pointing at the old dictionary.
        if (_dicInAppProducts != null)
        {
            _dicInAppProducts.Clear();
            _dicInAppProducts = null;
        }

        _dicInAppProducts = new Dictionary<int, InAppData>();

        XMLDoc xmlDoc = new XMLDoc(strFile);
        // Only Goods_Inapp nodes under /db/GoodsSet_Inapp are read, and nodes whose
        // InAppData.Parse returns false are skipped.
        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/GoodsSet_Inapp/Goods_Inapp");

        foreach (XmlNode node in nodeList)
        {
            InAppData inAppData = new InAppData();
            if (inAppData.Parse(node))
            {
                // An entry with shop id 21000 is never stored and only logs a warning.
                if (inAppData._nShopId == 21000)
                {
                    Singleton<LogManager>.Instance.LogWarning("21000 shopID is Deplicated!");
                    continue;
                }

                // The first node for a shop id wins; later nodes with the same id are not added.
                if (!_dicInAppProducts.ContainsKey(inAppData._nShopId))
                    _dicInAppProducts.Add(inAppData._nShopId, inAppData);
                
                // The LeBi target skips market merging, so its entries keep prices and currency
                // from the XML.
                if (IsLebiTarget())
                    continue;

                InAppMarketData marketData = null; 
                if (InAppMarketDatas != null && InAppMarketDatas.ContainsKey(inAppData._strProductId))
                    marketData = InAppMarketDatas[inAppData._strProductId];
                else if (InAppMarketDatas != null)
                    Singleton<LogManager>.Instance.Log("InAppMarketDatas.count : " + InAppMarketDatas.Count);

                if (marketData != null)
                {
                    // As in the row parser, a failed TryParse leaves the item's _fPrice at 0, and
                    // that 0 is also copied to the manager's _fPrice.
                    if (!float.TryParse(marketData.m_strPrice, out inAppData._fPrice))
                        this._fPrice = inAppData._fPrice;
                    inAppData._Currency = marketData.m_strCurrency;
                    inAppData._strPrice = marketData.m_strPrice;

                    Singleton<LogManager>.Instance.Log("MarketData( " + inAppData._strProductId + " ) - inappData._fPrice : " + inAppData._fPrice
                        + " // _Currency : " + inAppData._Currency);
                }
                else
                {
                    // With no market entry, the currency defaults to USD and the numeric price
                    // stays as parsed from XML.
                    inAppData._Currency = "USD";
                }
            }
        }
        return true;
    }

    public bool ParseShopInApp(string strFile)
    {
        // Rebuilds the per-billing-type script table from ShopInappScriptInfo nodes; the first
        // valid node for each billing type is kept.
        if (_dicShopInAppDatas != null)
        {
            _dicShopInAppDatas.Clear();
            _dicShopInAppDatas = null;
        }
        _dicShopInAppDatas = new Dictionary<eBILLING_SERVICE_TYPE, ShopInAppData>(new eBILLING_SERVICE_TYPEComparer());

        XMLDoc xmlDoc = new XMLDoc(strFile);
        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/ShopInappScript_Set/ShopInappScriptInfo");
        foreach (XmlNode node in nodeList)
        {
            ShopInAppData data = new ShopInAppData();
            if (data.Parse(node) == true)
            {
                if (!_dicShopInAppDatas.ContainsKey(data.billingservicetype))
                    _dicShopInAppDatas.Add(data.billingservicetype, data);
            }
        }
        // The result is false whatever the file contains, so a caller cannot use it to tell
        // success from failure.
        return false;
    }


    public ShopInAppData GetShopInAppData()
    {
        // Looks up the entry for the current ServiceType and returns null if there is none; it
        // throws if ParseShopInApp has not created the dictionary yet.
        if (_dicShopInAppDatas.ContainsKey(ServiceType) == true)
        {
            return _dicShopInAppDatas[ServiceType];
        }
        return null;
    }

    public void ConvertKoreanBonusCount()
    {
        // Only one table is converted: _dicInAppDatas when it exists, otherwise _dicInAppProducts.
        if (_dicInAppDatas != null)
        {
            foreach (KeyValuePair<int, InAppData> iter in _dicInAppDatas)
            {
                _dicInAppDatas[iter.Key].ConvertKoreanBonusCount();
            }
        }
        else if(_dicInAppProducts != null)
        {
            foreach (KeyValuePair<int, InAppData> iter in _dicInAppProducts)
            {
                _dicInAppProducts[iter.Key].ConvertKoreanBonusCount();
            }
        }
    }

    public void SetCurrency()
    {
        // Does nothing unless both the item table and the market table exist and are non-empty;
        // each missing case is logged separately.
        if (_dicInAppDatas == null || _dicInAppDatas.Count <= 0)
        {
            if (_dicInAppDatas == null)
                Singleton<LogManager>.Instance.Log("_dicInAppDatas is not ready.");
            else
                Singleton<LogManager>.Instance.Log("_dicInAppDatas count is " + _dicInAppDatas.Count);

            return;
        }
        if (_dicInAppMarketDatas == null || _dicInAppMarketDatas.Count <= 0)
        {
            if (_dicInAppMarketDatas == null)
                Singleton<LogManager>.Instance.Log("_dicInAppMarketDatas is not ready.");
            else
                Singleton<LogManager>.Instance.Log("_dicInAppMarketDatas count is " + _dicInAppMarketDatas.Count);

            return;
        }
        Dictionary<int, InAppData>.Enumerator iter = _dicInAppDatas.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
                continue;

            InAppData inAppData = iter.Current.Value;

            if (!_dicInAppMarketDatas.ContainsKey(inAppData._strProductId))
            {
                Singleton<LogManager>.Instance.Log(inAppData._strProductId + " is not Exitsted.");
            }
            else
            {
                // Currency code and price string are copied as given by the market data.
                inAppData._Currency = _dicInAppMarketDatas[inAppData._strProductId].m_strCurrency;
                inAppData._strPrice = _dicInAppMarketDatas[inAppData._strProductId].m_strPrice;

                float old = inAppData._fPrice;

                // Unlike the two Parse methods, a failed parse restores the previous numeric
                // price; for example, a price string of "abc" leaves an earlier 9.99 unchanged.
                if (float.TryParse(_dicInAppMarketDatas[inAppData._strProductId].m_strPrice, out inAppData._fPrice) == false)
                    inAppData._fPrice = old;
            }
        }
        Singleton<LogManager>.Instance.Log("SetCurrency Done!");
    }

    public string[] GetPids()
    {
        Singleton<LogManager>.Instance.Log("Get PID");
        List<string> skuList = new List<string>();
        // Collects product ids from _dicInAppDatas, or from _dicInAppProducts when that table is
        // missing, and keeps only entries whose billing type equals the shared instance's
        // ServiceType. Shop ids that share one product id add it more than once, and with neither
        // table present the result is an empty array.
        Dictionary<int, InAppData>.Enumerator iter = new Dictionary<int, InAppData>.Enumerator();
        if (_dicInAppDatas != null)
            iter = _dicInAppDatas.GetEnumerator();
        else if (_dicInAppProducts != null)
        {
            iter = _dicInAppProducts.GetEnumerator();
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("_dicInAppProducts is null!");
            return skuList.ToArray();
        }

        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
                continue;
            InAppData inAppData = iter.Current.Value;
            if (inAppData._eServiceType == Singleton<InAppManager>.Instance.ServiceType)
            {
                skuList.Add(inAppData._strProductId);
                Singleton<LogManager>.Instance.Log(string.Format("pID : {0}", inAppData._strProductId));
            }
        }

        return skuList.ToArray();
    }

    public string CodeToCurrency(string Code = "USD", float price = 0f, string strPrice = null)
    {
        string strStr = string.Empty;
        try
        {
            // The code is stored before formatting, and CurrentCodeToLanguage later reads it;
            // strPrice is not used by this method.
            Singleton<InAppManager>.Instance.m_currCurrency = Code;
            if (Code.CompareTo("JPY") == 0)
            {
                int sCode = int.Parse("FFE5", System.Globalization.NumberStyles.HexNumber);
                string yen = Char.ConvertFromUtf32(sCode);
                // JPY puts the character held in yen directly before the price, with no separator,
                // using the float's default ToString.
                return yen + String.Empty + price;
            }
            else if (Code.CompareTo("KRW") == 0)
            {
                CultureInfo culture = new CultureInfo("ko-kr");
                // KRW uses the "C" currency format of the ko-kr culture, so the symbol and decimal
                // places come from that culture.
                strStr = price.ToString("C", culture.NumberFormat);
                return strStr;
            }
            else if (Code.CompareTo("CNY") == 0)
            {
                CultureInfo culture = new CultureInfo("zh-CN");
                // CNY uses "C0", so the zh-CN currency format is shown with no decimal places.
                strStr = price.ToString("C0", culture.NumberFormat);
                return strStr;
            }
            else
            {
                // Any other code shows two decimals only when there are cents; for example, 4.99
                // gives "USD 4.99" and 5.0 gives "USD 5".
                if (price * 100 % 100 > 0f)
                    strStr = string.Format("{0} {1:0.00}", Code, price);
                else
                    strStr = string.Format("{0} {1}", Code, UnityEngine.Mathf.FloorToInt(price));
                return strStr;
            }

        }
        catch (Exception e)
        {
            // Any exception, such as CompareTo on a null Code or an unknown culture name, falls
            // back to "C" formatting in the localized culture, or in en-US when that name is
            // empty.
            Singleton<LogManager>.Instance.LogError("CodeToCurrency Exception : " + e);

            CultureInfo culture = null;
            string str = Singleton<LocalizedMgr>.Instance.GetCultureInfo();
            if (string.IsNullOrEmpty(str))
                culture = new CultureInfo("en-US");
            else
                culture = new CultureInfo(str);
            strStr = price.ToString("C", culture.NumberFormat);
            return strStr;
        }
    }


    /// <summary>
    /// MonthBuy 상품의 shop id를 가져옵니다.
    /// </summary>
    public int GetMonthBuyShopId(bool inappshop, InAppData.eCategory category = InAppData.eCategory.CATEGORY_COUNT)
    {
        // Every failed check returns -1: month buying not available, no script data, current local
        // time outside an inclusive time window, or shop id 0. The in-app shop path also requires
        // an in-app image other than "0", an active entry in InAppDatas and a category match, and
        // it returns that entry's shop id. The other path requires only a shop image other than
        // "0".
        if (!IsInAppMonthBuy())
            return -1;

        ShopInAppData shopInappData = GetShopInAppData();
        if (shopInappData == null)
            return -1;

        if (shopInappData.monthbuytimelimit)
        {
            if (DateTime.Now < shopInappData.monthbuystarttime || DateTime.Now > shopInappData.monthbuyendtime)
                return -1;
        }

        if (shopInappData.monthbuyshopid == 0)
            return -1;

        if (inappshop)
        {
            if (shopInappData.monthbuyinappimage == "0")
                return -1;

            // InAppDatas is read without a null check, so the server rows must already have been
            // parsed for this path.
            if (!Singleton<InAppManager>.Instance.InAppDatas.ContainsKey(shopInappData.monthbuyshopid))//월간 상품의 shop_id가 현재 내려온 데이터에 없을 경우
                return -1;
            InAppData inAppData = Singleton<InAppManager>.Instance.InAppDatas[shopInappData.monthbuyshopid];

            if (!inAppData._bCategoryActive)
                return -1;

            // With the default CATEGORY_COUNT, the in-app path matches only an item whose category
            // is CATEGORY_COUNT.
            if (inappshop && category != inAppData._itemCategory)
                return -1;

            return inAppData._nShopId;
        }

        if (shopInappData.monthbuyshopimage == "0")
            return -1;
        return shopInappData.monthbuyshopid;
    }

    public InAppData GetMonthBuyInAppData(bool inappshop = false, InAppData.eCategory category = InAppData.eCategory.CATEGORY_COUNT)
    {
        int id = GetMonthBuyShopId(inappshop, category);
        // A -1 from GetMonthBuyShopId usually misses the lookup, which gives null.
        if (Singleton<InAppManager>.Instance.InAppDatas.ContainsKey(id) == true)
        {
            return Singleton<InAppManager>.Instance.InAppDatas[id];
        }
        return null;
    }




    public bool IsInAppMonthBuy()
    {
        // Month buying counts as available while the last bought group differs from the current
        // script's group; for example, last 3 and current 4 give true, and equal values give
        // false.
        ShopInAppData shopinappdata = Singleton<InAppManager>.Instance.GetShopInAppData();        //#Event
        if (shopinappdata == null)
            return false;

        return (m_iInappLastMonthBuy != shopinappdata.monthbuygroup);
    }

    public void CopyItemList()
    {
        // This shares one dictionary object rather than copying it, so a change through either
        // field shows in both until Parse(string) replaces _dicInAppProducts.
        _dicInAppDatas = _dicInAppProducts;
    }

    public byte m_byInappLastMonthBuy = 0;
    /// <summary>
    /// Compared with the script's monthbuygroup by IsInAppMonthBuy.
    /// </summary>
    public int m_iInappLastMonthBuy = 0;

    // 인앱 구매에서 Ready 상태를 검사한다.
    public bool m_bReadyForInApp = false;
    /// <summary>
    /// -1 means no month-buy purchase is waiting for the limit reply.
    /// </summary>
    public int m_nReadyForMonthBuy = -1;
    public void InitCheckFlag()
    {
        m_bReadyForInApp = false;
        m_nReadyForMonthBuy = -1;
    }

    public void CheckAndBuyItem(eINAPP_TYPE inapptype, int shopid)
    {
        // Only INAPP_MONTHBUY arms the flags and sends the limit request; any other type clears
        // both flags and does nothing more.
        m_bReadyForInApp = (inapptype == eINAPP_TYPE.INAPP_MONTHBUY);
        m_nReadyForMonthBuy = (inapptype == eINAPP_TYPE.INAPP_MONTHBUY) ? shopid : -1;

        Singleton<LogManager>.Instance.Log("CheckAndBuyItem : " + inapptype + ", " + shopid + ", " + m_bReadyForInApp + ", " + m_nReadyForMonthBuy);

        if (m_bReadyForInApp)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_INAPPLIMIT_INFO();
        }
    }

    public void BuyCheckedItem()
    {
        Singleton<LogManager>.Instance.Log("BuyCheckedItem : " + m_bReadyForInApp + ", " + m_nReadyForMonthBuy);
        // A purchase goes ahead only when CheckAndBuyItem armed both flags and month buying is
        // still available at this point; otherwise a duplicate-purchase message is shown and the
        // shop views are rebuilt.
        if (m_bReadyForInApp && m_nReadyForMonthBuy != -1)
        {
            if (IsInAppMonthBuy())
            {
                BuyItem(m_nReadyForMonthBuy, false);

                Singleton<LogManager>.Instance.Log("monthbuy requested");
            }
            else
            {
                string message = Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_CANT_DUPLICATION_BUY");
                CUtil.Instance.CreateMessageBoxOK(message, EHTYPE.ETYPE_INAPPLICABLES, null);

                Singleton<LogManager>.Instance.Log("monthbuy canceled, ui remake");
                if (GolfShopActionMgr.Instance.ShopRightBorder != null)
                    GolfShopActionMgr.Instance.ShopRightBorder.Refresh();
                if (InAppManager.Instance.ScrollControl != null)
                    InAppManager.Instance.ScrollControl.CreateInAppGoods();

                UIManager.Instance.OnReflesh();
            }
        }

        // The flags are always cleared, so each armed request leads to at most one purchase
        // attempt.
        InitCheckFlag();
    }

    public void BuyItem(int shopid, bool isGift = false)
    {
        InAppData _data = null;
        // The same lookup order as GetInAppData, but without the mileage adjustment; an unknown
        // shop id only logs an error.
        if (_dicInAppDatas != null && _dicInAppDatas.ContainsKey(shopid))
            _data = _dicInAppDatas[shopid];
        else if (_dicInAppProducts != null && _dicInAppProducts.ContainsKey(shopid))
            _data = _dicInAppProducts[shopid];
        else
        {
            Singleton<LogManager>.Instance.LogError("InApp BuyItem Error : " + shopid);
            return;
        }

        if (_data._moneyType == eMoneyType.MoneyType_Cash)
        {
            // For Korea targets, the buy ids are recorded and the store purchase starts only when
            // the player confirms the yes/no box; other targets start at once.
            if (Singleton<InAppManager>.Instance.IsKoreaTarget())
            {
                // The confirmation text joins two localized strings with the raw float price in
                // its default ToString form.
                UIManager.Instance.OnYesNo(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_940"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_939") + _data._fPrice),
                                            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_941"),
                    EHTYPE.ETYPE_INAPPLICABLES, EHTYPE.ETYPE_INAPPLICABLES, () =>
                    {
                        Singleton<InAppManager>.Instance.BuyShopID = _data._nShopId;
                        Singleton<InAppManager>.Instance.BuyItemID = _data._nItemId;
                        InAppScript.Instance.BuyItem(_data, isGift);
                    });
            }
            else
            {
                Singleton<LogManager>.Instance.Log("BuyItem} InApp shopid  : " + shopid);
                Singleton<LogManager>.Instance.Log("BuyItem} InApp _data._nShopId  : " + _data._nShopId);
                BuyShopID = _data._nShopId;
                BuyItemID = _data._nItemId;
                InAppScript.Instance.BuyItem(_data, isGift);
            }
            
        }
        else
        {
            // Non-cash goods go through in-game dialogs rather than the store.
            GolfShopActionMgr.Instance.BuyGoods = null;
            // The in-app page takes the input alone (UIManager.CreateInApp): the box over it takes it until it closes.
            if (ScrollControl != null)
                UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);

            // A VIP present entry whose membership id equals the item id opens the membership
            // purchase screen instead of the generic buy box.
            if (VIPManager.Instance.ListVIPPresentDatas.Find(x => x.m_iMembershipID == _data._nItemId) != null)
            {
                UIManager.Instance.CreateMemberShipBuy(_data._nItemId);
            }
            else
            {
                UIInAppNonCashBuy instance = UIManager.Instance.Push<UIInAppNonCashBuy>("MessageBox/UIBuyItem");
                instance.SetUIInApp(_data);
            }
        }
    }

    private void OnBuyInAppItemBoxOK()
    {
        // Reads m_buyInAppItem without a null check, so it has to be assigned before this runs.
        Singleton<InAppManager>.Instance.BuyShopID = m_buyInAppItem._nShopId;
        Singleton<InAppManager>.Instance.BuyItemID = m_buyInAppItem._nItemId;
    }

    private InAppData m_buyInAppItem;

    public void GetPrice(InAppData data, out string strPrice)
    {
        // Returns an empty string for any money type other than cash, gold or point.
        strPrice = string.Empty;
        if (data._moneyType == eMoneyType.MoneyType_Cash)
        {
            if (Singleton<InAppManager>.Instance.IsLebiTarget())
            {
                // The LeBi and Korea targets use localized text with the raw float price; the
                // Samsung target uses "$" with two decimals, so 4.5 gives "$4.50".
                strPrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2423"), data._fPrice);
            }
            else if (Singleton<InAppManager>.Instance.IsKoreaTarget())
            {
                strPrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_939") + "{0}",  data._fPrice);
            }
            else if (Singleton<InAppManager>.Instance.IsSamsungTarget())
            {
                strPrice = string.Format("${0:F2}", data._fPrice);
            }
            else
            {
                strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(data._Currency, data._fPrice, data._strPrice));

                // For KRW the generic text is replaced: the item's own KRW amount is used when
                // m_CurrencyDatas has one, otherwise the price is formatted again as USD.
                if (data._Currency.Equals("KRW"))
                {
                    string _currency = data._Currency;          
                    Singleton<InAppManager>.Instance.m_currCurrency = data._Currency;

                    if (data.m_CurrencyDatas.ContainsKey(_currency))                       
                    {                        
                        // The CodeToCurrency call just above has already set m_currCurrency to the
                        // item's currency, so with mcheat on the code passed here is "KRW".
                        strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency,
                            data.m_CurrencyDatas[_currency].mPrice));      
                    }
                    else
                    {
                        _currency = "USD";
                        strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency, data._fPrice, data._strPrice));    
                    }
                }
            }
        }
        else if (data._moneyType == eMoneyType.MoneyType_Gold)
        {
            // Gold and point prices use "n0", which rounds to whole numbers with group separators;
            // for example, 12345.6 gives "12,346" in en-US.
            strPrice = string.Format("{0:n0}", data._fPrice);
        }
        else if (data._moneyType == eMoneyType.MoneyType_Point)
        {
            strPrice = string.Format("{0:n0}", data._fPrice);
        }
    }

    public void GetPrice(InAppData data, out string strPrice, out string strPrePrice)
    {
        // Works like the single-price overload and adds the pre-sale price, taken from
        // _fPreSalePrice or from the KRW entry's mSalePrice.
        strPrice = string.Empty;
        strPrePrice = string.Empty;

        if (data._moneyType == eMoneyType.MoneyType_Cash)
        {
            if (Singleton<InAppManager>.Instance.IsLebiTarget())
            {
                strPrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2423"), data._fPrice);
                strPrePrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2423"), data._fPreSalePrice);
            }
            else if (Singleton<InAppManager>.Instance.IsKoreaTarget())
            {
                strPrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_939") + "{0}",  data._fPrice);
                strPrePrice = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_939") + "{0}", data._fPreSalePrice);
            }
            else if (Singleton<InAppManager>.Instance.IsSamsungTarget())
            {
                strPrice = string.Format("${0:F2}", data._fPrice);
                strPrePrice = string.Format("${0:F2}", data._fPreSalePrice);
            }
            else
            {
                strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(data._Currency, data._fPrice, data._strPrice));
                // The pre-sale price is formatted without a price string, which CodeToCurrency
                // does not read in any case.
                strPrePrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(data._Currency, data._fPreSalePrice));

                if (data._Currency.Equals("KRW"))
                {
                    string _currency = data._Currency;

                    Singleton<InAppManager>.Instance.m_currCurrency = data._Currency;
                    if(data.m_CurrencyDatas.ContainsKey(_currency))
                    {                        
                        strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency,
                            data.m_CurrencyDatas[_currency].mPrice,null));
                        strPrePrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency,
                            data.m_CurrencyDatas[_currency].mSalePrice,null));
                    }
                    else
                    {
                        _currency = "USD";
                        strPrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency, 
                            data._fPrice, data._strPrice));
                        strPrePrice = string.Format(Singleton<InAppManager>.Instance.CodeToCurrency(Singleton<InAppManager>.Instance.mcheat ? Singleton<InAppManager>.Instance.m_currCurrency : _currency,
                            data._fPreSalePrice));   
                    }
                }
            }
        }
        else if (data._moneyType == eMoneyType.MoneyType_Gold)
        {
            strPrice = string.Format("{0:n0}", data._fPrice);
            strPrePrice = string.Format("{0:n0}", data._fPreSalePrice);
        }
        else if (data._moneyType == eMoneyType.MoneyType_Point)
        {
            strPrice = string.Format("{0:n0}", data._fPrice);
            strPrePrice = string.Format("{0:n0}", data._fPreSalePrice);
        }
    }

    public eLANGUAGE_CODE CurrentCodeToLanguage(bool aUseDefault = true)
    {
        // Maps the last currency code stored by CodeToCurrency or GetPrice; any other code gives
        // ENGLISH, or NONE when aUseDefault is false.
        eLANGUAGE_CODE languageCode = eLANGUAGE_CODE.NONE;
        if (m_currCurrency == "JPY")
            languageCode = eLANGUAGE_CODE.JAPANESE;
        else if (m_currCurrency == "KRW")
            languageCode = eLANGUAGE_CODE.KOREAN;
        else if (m_currCurrency == "CNY")
            languageCode = eLANGUAGE_CODE.CHINESE;
        else if (aUseDefault)
            languageCode = eLANGUAGE_CODE.ENGLISH;
        return languageCode;
    }

    public List<InAppData> GetInAppGiftItemList(InAppData.eCategory category)
    {
        // Returns null before the server rows exist. Entries must match ServiceType or be
        // billing_mobiipayouth, and they must be active. The current month-buy cover and every
        // INAPP_MONTHBUY entry are left out. Best-flagged entries fill the BEST list and others
        // need an exact category match, then InAppDataComparer sets the order.
        if (_dicInAppDatas == null)
            return null;
        Dictionary<int, InAppData>.Enumerator iter = _dicInAppDatas.GetEnumerator();
        List<InAppData> list = new List<InAppData>();

        // GetMonthBuyInAppData only returns an item whose category equals this one, so the cover
        // id is -1 for other categories.
        InAppData monthbuy = GetMonthBuyInAppData(true, category);
        int monthbuyshopid = (monthbuy != null) ? monthbuy._nShopId : -1;
        int monthbuycovershopid = (monthbuy != null) ? monthbuy._nCoverShopId : -1;

        while (iter.MoveNext())
        {
            if (iter.Current.Value._eServiceType != Singleton<InAppManager>.Instance.ServiceType
                && iter.Current.Value._eServiceType != eBILLING_SERVICE_TYPE.billing_mobiipayouth)     //#Event
                continue;

            if (iter.Current.Value._nShopId == monthbuycovershopid ||               //#Event 월구매 표지상품은 상품으로 표시하지 않음. 예전부터 월구매를 로컬에 존재하던 상품으로 처리해줬기 때문에..
                iter.Current.Value._eInappType == eINAPP_TYPE.INAPP_MONTHBUY)      //개인화 팩 목록은 리스트에 넣지 않는다
                continue;

            if (iter.Current.Value._bCategoryActive == false)
                continue;

            if (iter.Current.Value._bBestCategory && category == InAppData.eCategory.CATEGORY_BEST)
            {
                list.Add(iter.Current.Value);
                continue;
            }
            else if (iter.Current.Value._itemCategory == category)
            {
                list.Add(iter.Current.Value);
                continue;
            }
        }

        list.Sort(comparer);
        return list;
    }

    public List<InAppData> GetCategoryItemList(InAppData.eCategory category)
    {
        if (_dicInAppDatas == null)
            return null;
        Dictionary<int, InAppData>.Enumerator iter = _dicInAppDatas.GetEnumerator();
        List<InAppData> list = new List<InAppData>();

        // Same filters as the gift list, except that the month-buy entry found for this category
        // is kept; other INAPP_MONTHBUY entries are dropped.
        InAppData monthbuy = GetMonthBuyInAppData(true, category);      //#Event
        int monthbuyshopid = (monthbuy != null) ? monthbuy._nShopId : -1;
        int monthbuycovershopid = (monthbuy != null) ? monthbuy._nCoverShopId : -1;
        Singleton<LogManager>.Instance.Log("GetCategoryItemList : " + category + ", " + monthbuyshopid + ", " + monthbuycovershopid);

        while (iter.MoveNext())
        {
            if (iter.Current.Value._eServiceType != Singleton<InAppManager>.Instance.ServiceType
                && iter.Current.Value._eServiceType != eBILLING_SERVICE_TYPE.billing_mobiipayouth)     //#Event
                continue;

            if (!iter.Current.Value._bCategoryActive)
                continue;


            // The cover check runs before the month-buy check, so a cover entry is skipped even if
            // it is itself a month-buy entry.
            if (iter.Current.Value._nShopId == monthbuycovershopid)
            {
                Singleton<LogManager>.Instance.Log("cover : " + monthbuycovershopid + ", " + iter.Current.Value._sName);
                continue;
            }
            else if (iter.Current.Value._eInappType == eINAPP_TYPE.INAPP_MONTHBUY)
            {
                if (iter.Current.Value._nShopId == monthbuyshopid)
                {
                    Singleton<LogManager>.Instance.Log("monthbuy : " + monthbuyshopid + ", " + iter.Current.Value._sName);
                    list.Add(iter.Current.Value);
                }
                continue;
            }

            // An entry with the best flag is listed in BEST and also in its own category; for
            // example, a best-flagged CLUB item shows in both lists.
            if (iter.Current.Value._bBestCategory && category == InAppData.eCategory.CATEGORY_BEST)
            {
                list.Add(iter.Current.Value);
                continue;
            }
            else if (iter.Current.Value._itemCategory == category)
            {
                list.Add(iter.Current.Value);
                continue;
            }
        }

        list.Sort(comparer);
        return list;
    }

    public void DestoryUI()
    {
        // Clears the reference after destroying it, so a second call does nothing.
        if (_topControl != null)
        {
            _topControl.Destroy();
            _topControl = null;
        }
    }

    public void RefreshUI()
    {
        if (_topControl != null)
        {
            _topControl.Refresh();
        }
    }

    public bool IsEmpty(InAppData.eCategory category)
    {
        // True only for an existing, empty list; before the server rows exist the list is null and
        // the result is false.
        List<InAppData> list = GetCategoryItemList(category);
        if (list != null && list.Count <= 0)
            return true;
        return false;
    }

    public void InAppOpen(InAppData.eCategory category = InAppData.eCategory.CATEGORY_BEST, int need = 0, bool bInappBonus = true)
    {
        // The category and need are stored even when the page is not opened directly.
        eSelectCategory = category;
        nSelectNeed = need;
        // Without a chosen target, the target selection opens instead. With bonus checks on, a
        // target other than 8, an available bonus or first-purchase item, and no bonus control
        // yet, a package shop request is sent and the in-app page is not created here.
        if (InAppScript.Instance.bSelectTarget)
        {
            if (bInappBonus && (Singleton<InAppManager>.Instance.SelectTarget != 8))
            {
                BonusItemData datas = InappBonusMgr.Instance.GetBonusItemData();
                if ((datas != null && InappBonusMgr.Instance.IsExistsAvailItem()) ||
                    ShopFirstInAppManager.Instance.IsAvailableItem())
                {
                    if (InappBonusBGControl == null)
                    {
                        PackageMananger.Instance.PackageShopReq(null, false, true);
                        return;
                    }
                }
            }
            UIManager.Instance.CreateInApp(category, need);
        }
        else
            InAppScript.Instance.OpenSelectTarget();
    }

    public void PackageExpansionOpen()
    {
        if (InAppScript.Instance.bSelectTarget)
        {
            // Only sends the in-app DB request; no UI is created in this method.
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO();
        }
        else
            InAppScript.Instance.OpenSelectTarget();
    }

    public void InAppOpen(UnityEngine.Events.UnityAction callback)
    {
        if (InAppScript.Instance.bSelectTarget)
        {
            // The callback goes either with the DB request or with target selection, whichever
            // path runs.
            Singleton<CNetwork>.Instance.GAME_REQ_INAPP_DB_INFO(callback);
        }
        else
            InAppScript.Instance.OpenSelectTarget(callback);
    }

    public bool IsLebiTarget()
    {
        if (SelectTarget == (int)ePackageTarget.LeBi)
            return true;
        return false;
    }

    public bool IsKoreaTarget()
    {
        // KOEPIIAP counts as a Korea target, but SetServiceType has no case for it, so choosing it
        // leaves ServiceType unchanged.
        if (SelectTarget == (int)ePackageTarget.KRQHUBEN || 
            SelectTarget == (int)ePackageTarget.KOTSTOREBILL ||
            SelectTarget == (int)ePackageTarget.KOEPIIAP)
            return true;
        return false;
    }

    public bool IsSamsungTarget()
    {
        if (SelectTarget == (int)ePackageTarget.SAMSUNG)
            return true;
        return false;
    }

    public int GetShopIdFromPid(string strPid)
    {
        // Searches only _dicInAppProducts, which must exist, and returns 0 when no product id
        // matches; with duplicates, the first match in enumeration order wins.
        int shopId = 0;
        Dictionary<int, InAppData>.Enumerator iter = _dicInAppProducts.GetEnumerator();

        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                Singleton<LogManager>.Instance.LogError("iter.Current.Value is null!!");
                continue;
            }

            if (iter.Current.Value._strProductId.Equals(strPid) == true)
            {
                shopId = iter.Current.Value._nShopId;
                break;
            }
        }
        return shopId;
    }



    #region InAppManager Additional Functions
    public void SetServiceType(int billingType)
    {
        // Targets without a case, including LeBi's neighbours not listed here, only log the
        // current ServiceType and change nothing.
        switch (billingType)
        {
            case (int)ePackageTarget.GOOGLE:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_google;                    
                }
                break;
            case (int)ePackageTarget.LeBi:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_lebi;                    
                }
                break;
            case (int)ePackageTarget.APPLE:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_apple;                    
                }
                break;
            case (int)ePackageTarget.KRQHUBEN:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_kqhuben;                    
                }
                break;
            case (int)ePackageTarget.SAMSUNG:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_samsung;                    
                }
                break;
            case (int)ePackageTarget.KOTSTOREBILL:
                {
                    ServiceType = eBILLING_SERVICE_TYPE.billing_kcarrier;
                }
                break;
            default:
                Singleton<LogManager>.Instance.Log("Check Service type : " + ServiceType);
                break;
        }
    }
    #endregion

    public InAppData GetInAppData(int id)
    {
        if (_dicInAppDatas != null && _dicInAppDatas.ContainsKey(id) == true)
        {
            // The item's plus-item list is adjusted in place on every lookup; the returned list is
            // ignored because it is the same object.
            ResetMoneyLimit(_dicInAppDatas[id]._lstPlusItem);
            return _dicInAppDatas[id];
        }

        if (_dicInAppProducts != null && _dicInAppProducts.ContainsKey(id) == true)
        {
            ResetMoneyLimit(_dicInAppProducts[id]._lstPlusItem);
            return _dicInAppProducts[id];
        }

        Singleton<LogManager>.Instance.LogError("InApp GetInAppData Error : " + id);
        return null;
    }

    /// <summary>
    /// 머니 페이백 감소 셋팅
    /// </summary>
    protected List<PlusItem> ResetMoneyLimit(List<PlusItem> lstPlusItem)
    {
        // Runs only when CheckMoneyLimit returns false. Impact entries are folded into mileage
        // entries: with [GOLD_MILEAGE 100, GOLDIMPACT_GOLD 20], the impact entry is removed and
        // the mileage becomes 120, while [GOLDIMPACT_GOLD 20] alone is simply retyped to
        // GOLD_MILEAGE 20. Later calls find no impact entries and add 0, so the counts stay as
        // after the first call.
        List<PlusItem> tmpListPlusItem = new List<PlusItem>();
        if (!FlagLimitMgr.Instance.CheckMoneyLimit(ConnectMgr.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
        {
            bool bHasGoldMileageItem = false;
            bool bHasPointMileageItem = false;

            int nGoldImpact = 0;
            int nPointImpact = 0;

            #region 머니마일리지 아이템 소지 체크            
            // The first pass only records whether plain mileage entries exist, because that
            // decides between removing and retyping impact entries.
            for (int i = 0; i < lstPlusItem.Count; i++)
            {
                if (lstPlusItem[i]._plusType == ePLUS_TYPE.MONEYTYPE_GOLD_MILEAGE)                                                                                                     
                    bHasGoldMileageItem = true;                
                else if (lstPlusItem[i]._plusType == ePLUS_TYPE.MONEYTYPE_POINT_MILEAGE)
                    bHasPointMileageItem = true;
            }
            #endregion

            #region 머니마일리지 아이템을 돈 아이템으로 변경
            // Walking backwards lets RemoveAt run without skipping the element that slides into
            // the freed index; with several impact entries of one kind, the lowest index supplies
            // the final amount.
            for (int i = lstPlusItem.Count-1; i >= 0; --i)
            {
                if (lstPlusItem[i]._plusType == ePLUS_TYPE.GOLDIMPACT_GOLD_MILEAGE)                                                                                                      
                {
                    nGoldImpact = lstPlusItem[i]._nPlusCount;            //#Property_Imficate 2012-07-31 #74
                    if (bHasGoldMileageItem)
                    {
                        lstPlusItem.RemoveAt(i);
                    }
                    else
                    {
                        lstPlusItem[i]._plusType = ePLUS_TYPE.MONEYTYPE_GOLD_MILEAGE;
                    }
                }
                else if (lstPlusItem[i]._plusType == ePLUS_TYPE.GOLDIMPACT_POINT_MILEAGE)                                                                                                
                {
                    nPointImpact = lstPlusItem[i]._nPlusCount;          //#Property_Imficate 2012-07-31 #74
                    if (bHasPointMileageItem)
                    {
                        lstPlusItem.RemoveAt(i);
                    }
                    else
                    {
                        lstPlusItem[i]._plusType = ePLUS_TYPE.MONEYTYPE_POINT_MILEAGE;
                    }
                }
            }
            #endregion

            #region 마일리지 수량 임팩트
            // Added only when a plain mileage entry existed before conversion, so a retyped impact
            // entry does not normally get its amount twice.
            if (bHasGoldMileageItem || bHasPointMileageItem)
            {                
                for (int i = 0; i < lstPlusItem.Count; ++i)
                {
                    if (lstPlusItem[i]._plusType == ePLUS_TYPE.MONEYTYPE_GOLD_MILEAGE)                    
                        lstPlusItem[i]._nPlusCount = lstPlusItem[i]._nPlusCount + nGoldImpact;
                    else if (lstPlusItem[i]._plusType == ePLUS_TYPE.MONEYTYPE_POINT_MILEAGE)
                        lstPlusItem[i]._nPlusCount = lstPlusItem[i]._nPlusCount + nPointImpact;
                }
            }
            #endregion
        }

        // The caller's list is returned, modified in place; the new list created at the start is
        // not what comes back.
        tmpListPlusItem = lstPlusItem;
        return tmpListPlusItem;
    }

    /// <summary>
    /// Both values are filled only by ParseGoogleVAT and keep their defaults until then.
    /// </summary>
    public bool VAT_Active { get { return m_VAT_Active; } }
    public DateTime VAT_StartTime { get { return m_VAT_StartTime; } }

    bool m_VAT_Active = false;
    DateTime m_VAT_StartTime;

    public bool ParseGoogleVAT(string strFile)
    {
        XMLDoc xmlDoc = new XMLDoc(strFile);
        XmlNodeList nodeList = xmlDoc.SelectNodes("/db/PriceAction_Info/PriceAction_Set");
        // Each PriceAction_Set element overwrites both fields, so the last one wins. bool.Parse
        // accepts only true or false text, and DateTime.Parse uses the current culture. A failure
        // logs and returns false, and any fields set earlier in the loop are kept. With no nodes,
        // the result is true and the defaults remain.
        try
        {
            foreach (XmlNode node in nodeList)
            {
                XmlElement pricevalue = node as XmlElement;
                if (pricevalue == null)
                    continue;

                string strValue = pricevalue.GetAttribute("Action");
                m_VAT_Active = bool.Parse(strValue);

                strValue = pricevalue.GetAttribute("Action_Date");
                m_VAT_StartTime = DateTime.Parse(strValue);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogError("/db/PriceAction_Info/PriceAction_Set Exception : " + e);
            return false;
        }

        return true;
    }


    /// <summary>
    /// Set to true by the row parser when the target is not LeBi.
    /// </summary>
    public bool mblnCurrency = false;


    /// <summary>
    /// Written by CodeToCurrency and by the KRW branch of GetPrice, and read by
    /// CurrentCodeToLanguage and the mcheat branch.
    /// </summary>
    public System.String m_currCurrency = "USD";


    /// <summary>
    /// Sets the order of both category lists.
    /// </summary>
    private InAppDataComparer comparer = new InAppDataComparer();
    /// <summary>
    /// Written by InAppOpen before it decides which screen to open.
    /// </summary>
    public InAppData.eCategory eSelectCategory;
    public int nSelectNeed = 0;

    /// <summary>
    /// When true, the KRW branch of GetPrice passes m_currCurrency to CodeToCurrency instead of its
    /// local code.
    /// </summary>
    public bool mcheat = false;
    public UnityEngine.Rect _clipRect;
}
