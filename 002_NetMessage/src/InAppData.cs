/*
 * Holds shop product data and in-game celebration popup data, both parsed from XML element
 * attributes. InGameCeleData turns one element into a popup description, mapping its condition and
 * reward strings to NetMessage enums. InAppData describes one shop product: its XML Parse fills
 * every field, including up to three currency prices and five bonus slots, and its INAPPDBINFO
 * overload later overwrites part of that from a server record. The mapping helpers return a
 * fallback value such as GP, NONE, COUNT or MAX for unrecognised input. The XML overload must run
 * first, because only it creates _lstPlusItem and the currency entries the server overload
 * updates.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using gs;
using NetMessage;

/**<summary>인게임 축하쪽지 데이터 정보</summary>*/
public class InGameCeleData
{
    public bool            _bActive = false;            // 팝업 on off정보.
    public NetMessage.eSCORE        _eScore = NetMessage.eSCORE.SCORE_NONE;                        // 스코어 종류.
    public List<string>    _listCeleTextKey = new List<string>();    // 축하텍스트키값 리스트.
    public NetMessage.eMONEY_TYPE   _eMoneyType;                // 보상 재화 종류.
    public int             _nRewardValue;                // 보상 재화 값.
    public string          _strBtnTextKey;                // 확인 버튼 텍스트키 값.
    public InGameCeleData()
    {
    }

    public bool Parse(XmlNode xn)
    {
        // xn must be an XmlElement; otherwise element is null and the first GetAttribute call
        // throws.
        XmlElement element = xn as XmlElement;

        int nActiveValue;
        // A missing or non-numeric Active leaves nActiveValue at 0, so the popup is off; any
        // non-zero number, such as 2, turns it on.
        int.TryParse(element.GetAttribute("Active"), out nActiveValue);
        _bActive = Convert.ToBoolean(nActiveValue); ;

        // Condition strings are compared case-insensitively; unknown text yields SCORE_NONE.
        _eScore = GetCondition(element.GetAttribute("Condition"));
        _eMoneyType = GetMoneyType(element.GetAttribute("reward_type"));

        // A missing or invalid value leaves the reward at 0.
        int.TryParse(element.GetAttribute("value"), out _nRewardValue);
        _strBtnTextKey = element.GetAttribute("button_text_key");

        //Cele_text_key.
        _listCeleTextKey.Clear();
        string strCeleTextKeyValues = element.GetAttribute("Cele_text_key");
        // Splits on commas without trimming, so "A, B" yields "A" and " B"; text with no comma
        // gives a one-element list.
        string[] strCeleTextKeys = strCeleTextKeyValues.Split(',');
        for (int i = 0; i < strCeleTextKeys.Length; ++i)
        {
            _listCeleTextKey.Add(strCeleTextKeys[i]);
        }
        return true;
    }

    private NetMessage.eMONEY_TYPE GetMoneyType(string strMoneyType)
    {
        if (strMoneyType.ToUpper().Equals("GP"))
        {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_GP;
        }
        else if (strMoneyType.ToUpper().Equals("SP"))
        {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_SP;
        }
        else if (strMoneyType.ToUpper().Equals("HEART")) // 하트.
        {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_HEART;
        }
        else if (strMoneyType.ToUpper().Equals("CHIP"))
        {
            return NetMessage.eMONEY_TYPE.MONEY_TYPE_CHIP;
        }
        // Unrecognised reward types fall back to GP instead of failing.
        return NetMessage.eMONEY_TYPE.MONEY_TYPE_GP;
    }

    private NetMessage.eSCORE GetCondition(string strCondition)
    {
        if (strCondition.ToUpper().Equals("HOLE_IN"))
        {
            return NetMessage.eSCORE.SCORE_HOLEINONE;
        }
        else if (strCondition.ToUpper().Equals("ALBARTROSS"))
        {
            return NetMessage.eSCORE.SCORE_ALBATROSS;
        }
        else if (strCondition.ToUpper().Equals("EAGLE"))
        {
            return NetMessage.eSCORE.SCORE_EAGLE;
        }
        else if (strCondition.ToUpper().Equals("BIRDIE"))
        {
            return NetMessage.eSCORE.SCORE_BIRDIE;
        }
        else if (strCondition.ToUpper().Equals("PAR"))
        {
            return NetMessage.eSCORE.SCORE_PAR;
        }
        return NetMessage.eSCORE.SCORE_NONE;
    }
}

/// <summary>
/// One purchasable shop product: its identity, billing store, price per currency, display flags,
/// category and up to five bonus rewards.
/// </summary>
public class InAppData
{
    // XML ////////////////////

    public enum eCategory
    {
        CATEGORY_BEST = 0,				// 각 상점 메뉴의 best.
        CATEGORY_SP = 1,
        CATEGORY_GP = 2,
        CATEGORY_DRINK = 3,
        CATEGORY_CHIP = 4,
        CATEGORY_COUNT = 5
    }

    public bool _bComment = false;
    public bool _bSell = false;
    public string _strProductId = string.Empty;
    public int _nShopId;
    public int _nBillingId;
    public int _nItemId;

    public eMoneyType _moneyType;
    /// <summary>
    /// Read from SALE_PRICE; stays 0 when that attribute is absent or unparsable.
    /// </summary>
    public float _fPreSalePrice;            // 5200, 빌링 가격 아님.
    public float _fPrice = 0f;                      // 상점 인게임 머니 가격.
    /// <summary>
    /// Both Parse overloads set this equal to _fPrice.
    /// </summary>
    public float _fPT_Price;             // 초기에는 _fPrice머니와 같은 값, pt가격(USD) (인앱결제 초기값 複)
    public string _Currency = string.Empty;

    /// <summary>
    /// Keyed by the money type text exactly as written in the attribute, while the stored
    /// InAppCurrencyData receives the upper-cased code.
    /// </summary>
    public Dictionary<string, InAppCurrencyData> m_CurrencyDatas = new Dictionary<string, InAppCurrencyData>();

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
    public NetMessage.eINAPP_TYPE _eInappType;       // 설정에 따라서 결제 관련유무 정의.
    public int _nCoverShopId;
    public string _sName;

    public GoodsBase _goods;

    public InAppData()
    {
    }

    public bool Parse(XmlNode xn)
    {
        XmlElement element = xn as XmlElement;

        // Only the exact string "1" sets these flags; "true" or "01" leave them false.
        this._bComment = element.GetAttribute("COMMENT").Equals("1") ? true : false;
        this._bSell = element.GetAttribute("SELL").Equals("1") ? true : false;

        // SHOPID, ITEMID, PRICE, SALE_RATIO, TYPE and COVER_SHOPID go through Parse, so a missing
        // or non-numeric value throws FormatException and aborts the whole element.
        _nShopId = int.Parse(element.GetAttribute("SHOPID"));
        _strProductId = element.GetAttribute("PRODUCTID");

        string strService = element.GetAttribute("PUB");
        _eServiceType = GetServiceType(strService);

        _nItemId = int.Parse(element.GetAttribute("ITEMID"));

        string strMoneyType = element.GetAttribute("MONEY_TYPE");
        _moneyType = ParseMoneyType(strMoneyType);

        float.TryParse(element.GetAttribute("SALE_PRICE"), out _fPreSalePrice);
        _fPrice = float.Parse(element.GetAttribute("PRICE"));

        _fPT_Price = _fPrice;

        // An earlier entry with the same money type key is replaced rather than joined by a second
        // one.
        InAppCurrencyData availableData = new InAppCurrencyData(strMoneyType.ToUpper(), _fPrice, _fPreSalePrice);
        if (m_CurrencyDatas.ContainsKey(strMoneyType) == false)
        {
            m_CurrencyDatas.Add(strMoneyType, availableData);
        }
        else
        {
            m_CurrencyDatas[strMoneyType] = availableData;
        }

        // Reads the optional second and third currencies from MONEY_TYPE_n with PRICE_n and
        // SALE_PRICE_n, where n is 2 or 3; prices that are missing stay 0, and a later index
        // overwrites an earlier one with the same money type.
        for (int nIndex = 2; nIndex < 4; ++nIndex)
        {
            strMoneyType = element.GetAttribute(string.Format("MONEY_TYPE_{0}", nIndex));
            float fSalePrice = 0f;
            float fPrice = 0f;

            float.TryParse(element.GetAttribute(string.Format("SALE_PRICE_{0}", nIndex)), out fSalePrice);
            float.TryParse(element.GetAttribute(string.Format("PRICE_{0}", nIndex)), out fPrice);

            InAppCurrencyData tempData = new InAppCurrencyData(strMoneyType.ToUpper(), fSalePrice, fPrice);
            if (m_CurrencyDatas.ContainsKey(strMoneyType) == false)
            {
                m_CurrencyDatas.Add(strMoneyType, tempData);
            }
            else
            {
                m_CurrencyDatas[strMoneyType] = tempData;
            }
        }

        _bHot = gs.XMLUtil.ParseBool(element.GetAttribute("HOT"));
        _bBest = gs.XMLUtil.ParseBool(element.GetAttribute("BEST"));
        _bNew = gs.XMLUtil.ParseBool(element.GetAttribute("NEW"));
        _bSale = gs.XMLUtil.ParseBool(element.GetAttribute("SALE"));
        _nSaleRatio = int.Parse(element.GetAttribute("SALE_RATIO"));

        string strCategory = element.GetAttribute("BUY_CATEGORY");
        _itemCategory = ParseCategory(strCategory);
        // Convert.ToBoolean on a string accepts only "True" or "False", in any case and with
        // surrounding spaces trimmed; "1" or an empty attribute throws FormatException.
        _bCategoryActive = Convert.ToBoolean(element.GetAttribute("BUY_CATEGORY_ACTIVE"));
        _bBestCategory = Convert.ToBoolean(element.GetAttribute("HOT_CATEGORY"));

        _lstPlusItem = new List<PlusItem>();
        _lstPlusItem.Clear();

        // Always builds exactly five slots, PLUS1 to PLUS5, so GetPlusItem can index 0 to 4.
        // Attribute names are matched case-sensitively, including "_Count". An absent slot becomes
        // PLUS_NONE with value and count 0.
        for (int nIndex = 1; nIndex <= 5; ++nIndex)
        {
            PlusItem data = new PlusItem();
            data._plusType = ParsePlusType(element.GetAttribute("PLUS" + nIndex.ToString() + "_TYPE"));

            int.TryParse(element.GetAttribute("PLUS" + nIndex.ToString() + "_VALUE"), out data._nPlusValue);
            int.TryParse(element.GetAttribute("PLUS" + nIndex.ToString() + "_Count"), out data._nPlusCount);

            _lstPlusItem.Add(data);
        }

        // TYPE is cast straight to the enum without a range check, so any integer is accepted.
        _eInappType = (NetMessage.eINAPP_TYPE)(int.Parse(element.GetAttribute("TYPE")));
        _nCoverShopId = int.Parse(element.GetAttribute("COVER_SHOPID"));

        string strTextKey = element.GetAttribute("SHOPID_TEXT_KEY");
        _strShopIdText = strTextKey;
        _sName = element.GetAttribute("NAME");
        return true;
    }

    /// <summary>
    /// Overwrites prices, flags, category and bonus slots from a server record. _bComment, _bSell,
    /// _strProductId, the service type, cover shop ID and name keep whatever the XML overload set.
    /// </summary>
    public void Parse(NetMessage.INAPPDBINFO InAppDBInfo)
    {
        _nShopId = InAppDBInfo.shopId;
        _nItemId = InAppDBInfo.itemId;

        int nMoneyType = InAppDBInfo.moneyType;
        _moneyType = ParseMoneyType(nMoneyType);

        _fPreSalePrice = InAppDBInfo.salePrice;
        _fPrice = InAppDBInfo.price;

        _fPT_Price = InAppDBInfo.price;

        // Only an existing "USD" entry is replaced; if the XML had no USD price, this record's
        // price is not added to m_CurrencyDatas.
        InAppCurrencyData availableData = new InAppCurrencyData("USD", _fPreSalePrice, _fPrice);
        if (m_CurrencyDatas.ContainsKey("USD"))
        {
            m_CurrencyDatas["USD"] = availableData;
        }

        _bBest = false;
        _bNew = InAppDBInfo.newItem == 1 ? true : false;
        _bSale = InAppDBInfo.saleItem == 1 ? true : false;
        _nSaleRatio = InAppDBInfo.saleRatio;

        int nCategory = InAppDBInfo.buyCategory;
        _itemCategory = ParseCategory(nCategory);
        _bCategoryActive = InAppDBInfo.buyCategoryActive == 1 ? true : false;
        _bBestCategory = InAppDBInfo.hotCategory == 1 ? true : false;

        // Requires the _lstPlusItem created by the XML overload, since only that overload creates
        // the list.
        _lstPlusItem.Clear();

        // plusType, plusValue and plusCount must each hold at least five entries.
        for (int nIndex = 0; nIndex < 5; ++nIndex)
        {
            PlusItem data = new PlusItem();
            data._plusType = (NetMessage.ePLUS_TYPE)InAppDBInfo.plusType[nIndex];
            data._nPlusValue = InAppDBInfo.plusValue[nIndex];
            data._nPlusCount = InAppDBInfo.plusCount[nIndex];

            _lstPlusItem.Add(data);
        }

        _eInappType = (NetMessage.eINAPP_TYPE)InAppDBInfo.inappType;

        // The text key is built from the shop ID; for example, shop 1203 gives
        // "SHOPID_TEXT_KEY_1203".
        string strTextKey = string.Format("SHOPID_TEXT_KEY_{0}", _nShopId); // 16,17 코드에는 해당데이터가 없음. 임의로 코드로 구성한부분.
        _strShopIdText = strTextKey;
    }

    /// <summary>
    /// Case-insensitive. HEART maps to the drink category; unmatched text, including "BEST",
    /// returns CATEGORY_COUNT, which is outside the real categories.
    /// </summary>
    public eCategory ParseCategory(string strCategory)
    {
        if (strCategory.ToUpper().Equals("SP"))
        {
            return eCategory.CATEGORY_SP;
        }
        else if (strCategory.ToUpper().Equals("GP"))
        {
            return eCategory.CATEGORY_GP;
        }
        else if (strCategory.ToUpper().Equals("CHIP"))
        {
            return eCategory.CATEGORY_CHIP;
        }
        else if (strCategory.ToUpper().Equals("HEART"))
        {
            return eCategory.CATEGORY_DRINK;
        }

        return eCategory.CATEGORY_COUNT;
    }

    /// <summary>
    /// Server codes differ from the enum's numbers: code 3 means CHIP and code 4 means DRINK, while
    /// the enum has CATEGORY_DRINK = 3 and CATEGORY_CHIP = 4. The code must therefore be mapped
    /// through this method, not cast.
    /// </summary>
    public eCategory ParseCategory(int nCategory)
    {
        if (nCategory == 0)
        {
            return eCategory.CATEGORY_BEST;
        }
        else if (nCategory == 1)
        {
            return eCategory.CATEGORY_SP;
        }
        else if (nCategory == 2)
        {
            return eCategory.CATEGORY_GP;
        }
        else if (nCategory == 3)
        {
            return eCategory.CATEGORY_CHIP;
        }
        else if (nCategory == 4)
        {
            return eCategory.CATEGORY_DRINK;
        }

        return eCategory.CATEGORY_COUNT;
    }

    /// <summary>
    /// Case-insensitive; both "usd" and "krw" map to CASH, and any other text maps to NONE.
    /// </summary>
    static public gs.eMoneyType ParseMoneyType(string strMoneyType)
    {
        if (strMoneyType.ToLower().Equals("gp"))
        {
            return gs.eMoneyType.GP;
        }
        else if (strMoneyType.ToLower().Equals("sp"))
        {
            return gs.eMoneyType.SP;
        }
        else if (strMoneyType.ToLower().Equals("usd"))
        {
            return gs.eMoneyType.CASH;
        }
		else if ( strMoneyType.ToLower().Equals( "krw" ) )
		{
			return gs.eMoneyType.CASH;
		}
        else if (strMoneyType.ToLower().Equals("chip"))
        {
            return gs.eMoneyType.CHIP;
        }

        return gs.eMoneyType.NONE;
    }

    /// <summary>
    /// Maps the PUB store name case-insensitively; unknown stores return BILLING_MAX.
    /// </summary>
    public NetMessage.eBILLING_SERVICE_TYPE GetServiceType(string strType)
    {
        if (strType.ToLower().Equals("ios_global"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_APPLE_APPSTORE;
        }
        else if (strType.ToLower().Equals("android_global"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_GOOGLE_PLAY;
        }
        else if (strType.ToLower().Equals("lebi_global"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_LEBI;
        }
		else if ( strType.ToLower().Equals("lebi_china") )
		{   
			return NetMessage.eBILLING_SERVICE_TYPE.BILLING_LEBI_CHINA;
		}
        else if (strType.ToLower().Equals("tstore"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_T_STORE;
        }
        else if (strType.ToLower().Equals("olleh"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_OLLEH_MARKET;
        }
        else if (strType.ToLower().Equals("samsung"))
        {
            return NetMessage.eBILLING_SERVICE_TYPE.BILLING_SAMSUNG_APPS;
        }

        return NetMessage.eBILLING_SERVICE_TYPE.BILLING_MAX;
    }


    /// <summary>
    /// Server money codes map as 0 to GP, 1 to SP and 4 to CASH; 2, 3 and any other value give
    /// NONE.
    /// </summary>
    public gs.eMoneyType ParseMoneyType(int nMoneyType)
    {
        if (nMoneyType == 0)
        {
            return gs.eMoneyType.GP;
        }
        else if (nMoneyType == 1)
        {
            return gs.eMoneyType.SP;
        }
        else if (nMoneyType == 2)
        {
            return gs.eMoneyType.NONE;
        }
        else if (nMoneyType == 3)
        {
            return gs.eMoneyType.NONE;
        }
        else if (nMoneyType == 4)
        {
            return gs.eMoneyType.CASH;
        }

        return gs.eMoneyType.NONE;

    }

    /// <summary>
    /// Case-insensitive; unknown text gives PLUS_NONE.
    /// </summary>
    public NetMessage.ePLUS_TYPE ParsePlusType(string strPlusType)
    {
        if (strPlusType.ToUpper().Equals("EXP"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_EXP;
        }
        else if (strPlusType.ToUpper().Equals("SP"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_SP;
        }
        else if (strPlusType.ToUpper().Equals("GP"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_GP;
        }
        else if (strPlusType.ToUpper().Equals("CHIP"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_CHIP;
        }
        else if (strPlusType.ToUpper().Equals("HEART"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_HEART;
        }
        else if (strPlusType.ToUpper().Equals("PACKAGE"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_PACKAGE;
        }
        else if (strPlusType.ToUpper().Equals("ITEM"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_ITEM;
        }
        else if (strPlusType.ToUpper().Equals("TROPHY"))
        {
            return NetMessage.ePLUS_TYPE.PLUS_TROPHY;
        }

        return NetMessage.ePLUS_TYPE.PLUS_NONE;
    }

    /// <summary>
    /// Takes a 1-based slot number from 1 to 5, so index 3 reads _lstPlusItem[2]. Out-of-range
    /// numbers or a missing list return a fresh PLUS_NONE item with zero value and count instead of
    /// throwing.
    /// </summary>
    public PlusItem GetPlusItem(int index)
    {
        PlusItem data = new PlusItem();
        data._plusType = NetMessage.ePLUS_TYPE.PLUS_NONE;
        data._nPlusValue = 0;
        data._nPlusCount = 0;

        int idx = index - 1;
        if (idx < 0 || index > 5)
        {
            return data;
        }

        // 값 체크.
        if (_lstPlusItem == null)
        {
            return data;
        }

        if (_lstPlusItem[idx] == null)
        {
            return data;
        }

        return _lstPlusItem[idx];
    }
}
