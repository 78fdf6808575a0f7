/*
 * Holds one in-app shop product, filled either from an XML element or from a server database
 * record. The XML Parse reads its attributes, builds the per-currency price table keyed by
 * money-type text and always creates five bonus entries. The database Parse overwrites a subset of
 * the same fields and refills those five entries, so it relies on the list the XML path created.
 * The small helpers map attribute text or integers to enums, falling back to a COUNT, MAX or NONE
 * member for anything unrecognised. ConvertKoreanBonusCount scales bonus counts in place, and
 * GetPlusItem reads them back by 1-based slot.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using System.Globalization;

public class InAppData
{
    #region Category

    /// <summary>
    /// Page categories of the shop; CATEGORY_COUNT also serves as the unrecognised result of both
    /// ParseCategory overloads.
    /// </summary>
    public enum eCategory
    {
        CATEGORY_BEST = 0,
        CATEGORY_SP = 1,
        CATEGORY_GP = 2,
        CATEGORY_DRINK = 3,
        CATEGORY_CHIP = 4,
        CATEGORY_COUNT = 5,

        // the in-app screen's tab names for the same pages
        CATEGORY_CLUB = CATEGORY_SP,
        CATEGORY_PLAYER_GOODS = CATEGORY_GP,
        CATEGORY_CONSUMPTABLE = CATEGORY_DRINK,
        CATEGORY_MILEAGE = CATEGORY_CHIP,
        /// <summary>
        /// Each alias shares its numeric value with the member it names, so a switch can carry a
        /// case label for only one of the pair.
        /// </summary>
        eCategory_Star = CATEGORY_SP,
        eCategory_Mtems = CATEGORY_GP,
    }

    #endregion Category

    public bool _bComment;
    public bool _bSell;

    public int _nShopId;
    public string _strProductId = string.Empty;
    public int _nBillingId;
    public int _nItemId;
    public eMoneyType _moneyType;
    public float _fPreSalePrice;
    public float _fPrice;
    public float _fPT_Price;
    public string _strPrice;
    /// <summary>
    /// Ends up BILLING_MAX when the PUB attribute is unrecognised.
    /// </summary>
    public NetMessage.eBILLING_SERVICE_TYPE _eServiceType;
    public bool _bHot;
    public bool _bBest;
    public bool _bNew;
    public bool _bSale;
    public int _nSaleRatio;
    public bool _bPremiumSale;
    public eCategory _itemCategory;
    public bool _bCategoryActive;
    public bool _bBestCategory;
    public string _strShopIdText;
    public List<PlusItem> _lstPlusItem;
    public NetMessage.eINAPP_TYPE _eInappType;
    public int _nCoverShopId;                               /// 대표 상품 ID
    public string _sName;
    public GoodsBase _goods;

    /// <summary>
    /// 한국 인앱 보너스
    /// </summary>
    public float m_fKRBonusCountRate;
    public string _Currency = string.Empty;
    /// <summary>
    /// Prices per currency, keyed by the money-type attribute text exactly as written
    /// (case-sensitive), while each value carries the upper-cased code; a later entry with the same
    /// key replaces the earlier one.
    /// </summary>
    public Dictionary< string, InAppCurrencyData > m_CurrencyDatas = new Dictionary<string, InAppCurrencyData>();

    /// <summary>
    /// 생성자
    /// </summary>
    public InAppData()
    {
    }

    /// <summary>
    /// 패스된 노드로부터 정보를 파싱하여 인앱 정보를 생성한다.
    /// </summary>
    public bool Parse(XmlNode xn)
    {
        // The node must be an XmlElement; for any other node the cast gives null and the first
        // GetAttribute call throws.
        XmlElement kElement = xn as XmlElement;
        // These flags are true only when the attribute is exactly the text 1; any other text or a
        // missing attribute gives false.
        _bComment = kElement.GetAttribute("COMMENT").Equals("1") ? true : false;
        _bSell = kElement.GetAttribute("SELL").Equals("1") ? true : false;

        // int.Parse throws on a missing or non-numeric SHOPID, as it does for ITEMID, SALE_RATIO,
        // TYPE and COVER_SHOPID, and float.Parse does for PRICE, so those attributes are required;
        // the TryParse reads leave 0 on failure instead.
        _nShopId = int.Parse(kElement.GetAttribute("SHOPID"));
        _strProductId = kElement.GetAttribute("PRODUCTID");
        string strPublisher = kElement.GetAttribute("PUB");
        _eServiceType = this.GetServiceType(strPublisher);

        _nItemId = int.Parse(kElement.GetAttribute("ITEMID"));
        string strMoneyType = kElement.GetAttribute("MONEY_TYPE");
        _moneyType = ParseMoneyType(strMoneyType);
        // Thousands separators are accepted under the invariant culture, e.g. 1,200.50 becomes
        // 1200.5; an absent SALE_PRICE leaves 0.
        float.TryParse(kElement.GetAttribute("SALE_PRICE"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _fPreSalePrice);
        _fPrice = float.Parse(kElement.GetAttribute("PRICE"), CultureInfo.InvariantCulture);
        _fPT_Price = _fPrice;
        _strPrice = _fPrice.ToString();
        InAppCurrencyData d = new InAppCurrencyData( strMoneyType.ToUpper(), _fPrice, _fPreSalePrice );
        // Re-parsing into the same object replaces the entry for this money type instead of
        // throwing on a duplicate key.
        if( !m_CurrencyDatas.ContainsKey(strMoneyType) )
        {
            m_CurrencyDatas.Add(strMoneyType, d);
        }
        else
        {
            m_CurrencyDatas[strMoneyType] = d;
        }

        // Reads the second and third currencies from MONEY_TYPE_n with PRICE_n and SALE_PRICE_n
        // for n = 2 and 3; unparsable prices become 0.
        for (int i = 2; i < 4; i++)
        {
            strMoneyType = kElement.GetAttribute(string.Format("MONEY_TYPE_{0}", i));
            
            float fSalePrice = 0f;
            float fPrice = 0f;

            float.TryParse(kElement.GetAttribute(string.Format("SALE_PRICE_{0}", i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fSalePrice);
            float.TryParse(kElement.GetAttribute(string.Format("PRICE_{0}", i)), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fPrice);

            // Sale price and price are passed here in the opposite order to the base entry above.
            InAppCurrencyData kData = new InAppCurrencyData(strMoneyType.ToUpper(), fSalePrice, fPrice);

            if( !m_CurrencyDatas.ContainsKey(strMoneyType) )
            {
                m_CurrencyDatas.Add(strMoneyType, kData);
            }
            else
            {
                m_CurrencyDatas[strMoneyType] = kData;
            }
        }

        _bHot = XMLUtil.ParseBool(kElement.GetAttribute("HOT"));
        _bBest = XMLUtil.ParseBool(kElement.GetAttribute("BEST"));
        _bNew = XMLUtil.ParseBool(kElement.GetAttribute("NEW"));
        _bSale = XMLUtil.ParseBool(kElement.GetAttribute("SALE"));

        _nSaleRatio = int.Parse(kElement.GetAttribute("SALE_RATIO"));

        string strCategory = kElement.GetAttribute("BUY_CATEGORY");
        // Text goes through ParseCategory, so for example HEART lands on CATEGORY_DRINK.
        _itemCategory = ParseCategory(strCategory);
        // Convert.ToBoolean expects the words True or False in any letter case, unlike the
        // 1-valued flags above, and throws on other text, including a missing attribute.
        _bCategoryActive = System.Convert.ToBoolean(kElement.GetAttribute("BUY_CATEGORY_ACTIVE"));
        _bBestCategory = System.Convert.ToBoolean(kElement.GetAttribute("HOT_CATEGORY"));

        // A fresh list is made on every XML parse, holding exactly five entries in PLUS1 to PLUS5
        // order; unknown types become NONE and unparsable numbers 0.
        _lstPlusItem = new List<PlusItem>();
        _lstPlusItem.Clear();

        for (int i = 1; i <= 5; i++ )
        {
            PlusItem plusItem = new PlusItem();
            plusItem._plusType = ParsePlusType(kElement.GetAttribute("PLUS" + i.ToString() + "_TYPE"));
            int.TryParse(kElement.GetAttribute("PLUS" + i.ToString() + "_VALUE"), out plusItem._nPlusValue);
            // Attribute names are case-sensitive, so the count attribute must be spelled
            // PLUSn_Count exactly.
            int.TryParse(kElement.GetAttribute("PLUS" + i.ToString() + "_Count"), out plusItem._nPlusCount);

            _lstPlusItem.Add(plusItem);
        }

        // The integer is cast straight to the enum with no range check.
        _eInappType = (NetMessage.eINAPP_TYPE)int.Parse(kElement.GetAttribute("TYPE"));
        _nCoverShopId = int.Parse(kElement.GetAttribute("COVER_SHOPID"));
        string strShopIdText = kElement.GetAttribute("SHOPID_TEXT_KEY");
        _strShopIdText = strShopIdText;
        _sName = kElement.GetAttribute("NAME");

        // Stays 0 when KR_PLUS_RATE is absent, which makes ConvertKoreanBonusCount add nothing.
        float.TryParse(kElement.GetAttribute("KR_PLUS_RATE"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fKRBonusCountRate);

        return true;
    }

    /// <summary>
    /// 한국 인앱 보너스 변환
    /// </summary>
    public void ConvertKoreanBonusCount()
    {
        // Adds count times rate, rounded to the nearest int, onto each qualifying entry in place;
        // e.g. count 10 with rate 0.3 adds 3, giving 13. Each call applies the bonus again on the
        // already raised counts.
        for (int i = 0; i < _lstPlusItem.Count; ++i)
        {
            if (IsKoreanBonusCondition(_lstPlusItem[i]))
            {
                int nConvertedBonusCount = UnityEngine.Mathf.RoundToInt(_lstPlusItem[i]._nPlusCount * m_fKRBonusCountRate);

                _lstPlusItem[i]._nPlusCount += nConvertedBonusCount;
            }
        }
    }

    /// <summary>
    /// 한국 인앱 보너스 적용 조건
    /// </summary>
    public bool IsKoreanBonusCondition(PlusItem aPlusItem)
    {
        // Every bonus type except TROPHY qualifies, and only while the connected game server's
        // country string is exactly KR, compared case-sensitively.
        if (aPlusItem._plusType != NetMessage.ePLUS_TYPE.TROPHY && ConnectMgr.Instance.m_strGameServerCountry.Equals("KR"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// DB 정보로부터 인앱 정보를 파싱한다.
    /// </summary>
    public void Parse(NetMessage.INAPPDBINFO InAppDBInfo)
    {
        // Only the fields below are written; product id, service type, name, hot, comment and sell
        // flags, cover shop id, price text and the Korean rate keep whatever an earlier parse
        // left.
        _nShopId = InAppDBInfo.shopId;
        _nItemId = InAppDBInfo.itemId;

        int nMoneyType = InAppDBInfo.moneyType;
        _moneyType = ParseMoneyType(nMoneyType);

        _fPreSalePrice = InAppDBInfo.salePrice;
        _fPrice = InAppDBInfo.price;
        _fPT_Price = InAppDBInfo.price;

        // Only an already present USD entry is refreshed; without one nothing is added to the
        // table.
        InAppCurrencyData kData = new InAppCurrencyData("USD", _fPreSalePrice, _fPrice);
        if (m_CurrencyDatas.ContainsKey("USD"))
        {
            m_CurrencyDatas["USD"] = kData;
        }

        _bBest = false;
        _bNew = InAppDBInfo.newItem == 1 ? true : false;
        _bSale = InAppDBInfo.saleItem == 1 ? true : false;
        _nSaleRatio = InAppDBInfo.saleRatio;

        int nCategory = InAppDBInfo.buyCategory;
        // Uses the integer overload, whose numbering differs from eCategory's own values.
        _itemCategory = ParseCategory(nCategory);
        _bCategoryActive = InAppDBInfo.buyCategoryActive == 1 ? true : false;
        _bBestCategory = InAppDBInfo.hotCategory == 1 ? true : false;

        // Clear needs _lstPlusItem to exist already, as the XML Parse creates it; each of the
        // three arrays must hold at least five elements.
        _lstPlusItem.Clear();
        
        for (int i = 0; i < 5; i++)
        {
            PlusItem plusItem = new PlusItem();
            plusItem._plusType = (NetMessage.ePLUS_TYPE)InAppDBInfo.plusType[i];
            plusItem._nPlusValue = InAppDBInfo.plusValue[i];
            plusItem._nPlusCount = InAppDBInfo.plusCount[i];
            _lstPlusItem.Add(plusItem);
        }

        _eInappType = (NetMessage.eINAPP_TYPE)InAppDBInfo.inappType;
        // e.g. shop 101 gives SHOPID_TEXT_KEY_101, replacing any SHOPID_TEXT_KEY value the XML
        // supplied.
        string strShopIdText = string.Format("SHOPID_TEXT_KEY_{0}", _nShopId);
        _strShopIdText = strShopIdText;
    }

    /// <summary>
    /// 스트링으로부터 Category 정보 파싱.
    /// </summary>
    public eCategory ParseCategory(string strCategory)
    {
        // string xml value to enum mapping

        if (strCategory.ToUpper().Equals("SP"))
            return eCategory.CATEGORY_SP;
        else if (strCategory.ToUpper().Equals("GP"))
            return eCategory.CATEGORY_GP;
        else if (strCategory.ToUpper().Equals("CHIP"))
            return eCategory.CATEGORY_CHIP;
        else if (strCategory.ToUpper().Equals("HEART"))
            return eCategory.CATEGORY_DRINK;

        else
            return eCategory.CATEGORY_COUNT;
    }

    /// <summary>
    /// Codes 3 and 4 map to CHIP and DRINK, the reverse of those members' own values, so a plain
    /// cast would mix them up; 0 gives BEST, which the string overload never returns, and any other
    /// number gives COUNT.
    /// </summary>
    public eCategory ParseCategory(int nCategory)
    {
        if (nCategory == 0)
            return eCategory.CATEGORY_BEST;
        else if (nCategory == 1)
            return eCategory.CATEGORY_SP;
        else if (nCategory == 2)
            return eCategory.CATEGORY_GP;
        else if (nCategory == 3)
            return eCategory.CATEGORY_CHIP;
        else if (nCategory == 4)
            return eCategory.CATEGORY_DRINK;
        else
            return eCategory.CATEGORY_COUNT;
    }

    /// <summary>
    /// 스트링으로부터 MoneyType 파싱.
    /// </summary>
    public static eMoneyType ParseMoneyType(string strMoneyType)
    {
        // Case-insensitive; USD, KRW and LEBI all collapse to CASH, so the specific currency
        // survives only as the m_CurrencyDatas key. Unknown text yields MONEY_COUNT.
        if (strMoneyType.ToLower().Equals("gp"))
            return eMoneyType.GP;
        else if (strMoneyType.ToLower().Equals("sp"))
            return eMoneyType.SP;
        else if (strMoneyType.ToLower().Equals("usd"))
            return eMoneyType.CASH;
        else if (strMoneyType.ToLower().Equals("krw"))
            return eMoneyType.CASH;
        else if (strMoneyType.ToLower().Equals("lebi"))
            return eMoneyType.CASH;
        else if (strMoneyType.ToLower().Equals("chip"))
            return eMoneyType.CHIP;
        else
            return eMoneyType.MONEY_COUNT;
    }

    /// <summary>
    /// Maps the PUB attribute to a billing service, ignoring case; unknown or empty text yields
    /// BILLING_MAX.
    /// </summary>
    public NetMessage.eBILLING_SERVICE_TYPE GetServiceType(string strType)
    {
        if (strType.ToLower().Equals("ios_global"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_APPLE_APPSTORE;
        else if (strType.ToLower().Equals("android_global"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_GOOGLE_PLAY;
        else if (strType.ToLower().Equals("lebi_global"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_LEBI;
        else if (strType.ToLower().Equals("lebi_china"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_LEBI_CHINA;
        else if (strType.ToLower().Equals("tstore"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_T_STORE;
        else if (strType.ToLower().Equals("olleh"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_OLLEH_MARKET;
        else if (strType.ToLower().Equals("samsung"))
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_SAMSUNG_APPS;
        else
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_MAX;
    }

    /// <summary>
    /// 정수로부터 MoneyType 파싱.
    /// </summary>
    public eMoneyType ParseMoneyType(int nMoneyType)
    {
        // GP, SP and CASH values pass through; 2, 3 and every other number give MONEY_COUNT.
        if (nMoneyType == (int)eMoneyType.GP)
            return eMoneyType.GP;
        else if (nMoneyType == (int)eMoneyType.SP)
            return eMoneyType.SP;
        else if (nMoneyType == 2)
            return eMoneyType.MONEY_COUNT;
        else if (nMoneyType == 3)
            return eMoneyType.MONEY_COUNT;
        else if (nMoneyType == (int)eMoneyType.CASH)
            return eMoneyType.CASH;
        else
            return eMoneyType.MONEY_COUNT;
    }

    /// <summary>
    /// 스트링으로부터 PlusType 파싱.
    /// </summary>
    public NetMessage.ePLUS_TYPE ParsePlusType(string strPlusType)
    {
        // Case-insensitive mapping of PLUSn_TYPE text; unrecognised or missing text yields NONE.
        if (strPlusType.ToUpper().Equals("EXP"))
            return NetMessage.ePLUS_TYPE.EXP;
        else if (strPlusType.ToUpper().Equals("SP"))
            return NetMessage.ePLUS_TYPE.SP;
        else if (strPlusType.ToUpper().Equals("GP"))
            return NetMessage.ePLUS_TYPE.GP;
        else if (strPlusType.ToUpper().Equals("CHIP"))
            return NetMessage.ePLUS_TYPE.CHIP;
        else if (strPlusType.ToUpper().Equals("HEART"))
            return NetMessage.ePLUS_TYPE.HEART;
        else if (strPlusType.ToUpper().Equals("PACKAGE"))
            return NetMessage.ePLUS_TYPE.PACKAGE;
        else if (strPlusType.ToUpper().Equals("ITEM"))
            return NetMessage.ePLUS_TYPE.ITEM;
        else if (strPlusType.ToUpper().Equals("TROPHY"))
            return NetMessage.ePLUS_TYPE.TROPHY;
        else
            return NetMessage.ePLUS_TYPE.NONE;
    }

    /// <summary>
    /// The slot index is 1-based, 1 to 5. Out of range, no list or a null slot returns a new NONE
    /// item with zeros; otherwise the stored instance itself is returned, so changes to it alter
    /// this product's list.
    /// </summary>
    public PlusItem GetPlusItem(int index)
    {
        PlusItem item = new PlusItem();
        item._plusType = NetMessage.ePLUS_TYPE.NONE;
        item._nPlusValue = 0;
        item._nPlusCount = 0;

        int indexChange = index - 1;
        if (indexChange < 0 || index > 5)
            return item;
        if (_lstPlusItem == null)
            return item;
        if (_lstPlusItem[indexChange] == null)
            return item;

        return _lstPlusItem[indexChange];
    }
}
