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
        XmlElement element = xn as XmlElement;

        int nActiveValue;
        // A missing or non-numeric Active attribute leaves 0, which is false. Any nonzero number
        // turns the popup on.
        int.TryParse(element.GetAttribute("Active"), out nActiveValue);
        _bActive = Convert.ToBoolean(nActiveValue); ;

        _eScore = GetCondition(element.GetAttribute("Condition"));
        // Unknown reward types fall back to GP.
        _eMoneyType = GetMoneyType(element.GetAttribute("reward_type"));

        int.TryParse(element.GetAttribute("value"), out _nRewardValue);
        _strBtnTextKey = element.GetAttribute("button_text_key");

        //Cele_text_key.
        _listCeleTextKey.Clear();
        string strCeleTextKeyValues = element.GetAttribute("Cele_text_key");
        // Entries are not trimmed, and an empty attribute gives one empty key. For example, "A,B"
        // gives the keys "A" and "B".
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
        // Any condition not listed maps to SCORE_NONE.
        return NetMessage.eSCORE.SCORE_NONE;
    }
}
//상점아이템 데이터
// 상품 class
public class GoodsBase
{
    public int[] m_iABT_Value = new int[4];					//능력치 수정값들.
    public int m_iGoodsID = 0;                              //아이템id.
    public int m_iItemID;			                        //상점아이템의 id값.
    public int m_iPrice;			                        //가격

    public ItemBase m_Item = null;

    public bool m_bHot = false;
    public bool m_bSell = false;	//판매여부.
    public bool m_bPremium = false; //프리미엄 구매여부. 프리미엄 여부 저장 변수.
    public bool m_bPackage = false; //패키지 아이템 여부.
    public gs.BUY_CATEGORY_TYPE  m_eBuyCategory;                     //아이템 구입 카테고리.
    public bool m_bBuyCategoryActive = false;                    //아이템 카테고리 구입 활성화.
    public gs.PRICE_TYPE m_ePriceType;                              //구매시 사용하는 화페종류 (게임내머니 or 캐시)
    public gs.BUY_METHOD m_eBuyMethod;                              //구매시 사용되는 단위 ( 시간 or 갯수 )
    public int m_iBuyValue;                             //구매값 ( 시간 단위 or 갯수 단위 )
    public bool m_bBestItem;                          //인기 아이템 bool
    public bool m_bNewItem;                           //신규 아이템 bool
    public bool m_bSaleItem;                          //세일 아이템 bool
    public int m_nSalePrePrice = 0;                               //세일 가격(원래 가격)
    public bool m_bPlusItem;                          //속성수정 아이템 bool
    public bool m_bEventItem;                         //이벤트 아이템 bool
    public int m_iSaleRatio;                            //세일율.
    public int m_nVipPriceID;                           //VIP 할인가격 ID.
    public int m_nShowLevelMin;                           //보여지기 시작하는 레벨
    public int m_nShowLevelMax;                           //보여지기 끝나는 레벨        
    public int m_nNeedItem;                             //상품 아이템 구매시 필요한 상품의 코스튬 구입 (구 대장장이)
    public int[] m_iPackage = new int[10];					//패키지 내용물.
    public List<int> m_sShowHaveItem = new List<int>();        //상점에서 어떤 아이템을 보유하고 있지 않으면, 보이지 않게.

    public bool m_bBuyLimited;                          //시간 구매제한여부
    public DateTime m_BuyLimitedStartTime;              //시간 구매 시작시간
    public DateTime m_BuyLimitedEndTime;                //시간 구매 마지막시간
    public int m_nBuyLimitedItemCount;                  //시간 제한시 사는 아이템.
    public string m_strShopIdText = null;				//특수문자들의 출력처리때문에 추가.
    public List<PlusItem> _lstPlusItem = null;			//상품이 가지는 PLUS아이템 (향상형.. 졸라 복잡햎..)
    public string _sName;                          //상품 이름.

    public NetMessage.eLIMITED_TYPE _limitedType = NetMessage.eLIMITED_TYPE.LIMITED_NONE;

    public bool m_bLimitSale;                           //한정 판매 여부.

    virtual public bool Parse(System.Xml.XmlElement kElement)
    {
        // Rows with COMMENT false are rejected before any field is set, so the caller should
        // discard the object.
        if (!XMLUtil.ParseBool(kElement.GetAttribute("COMMENT")))
        {
            return false;
        }

        m_bSell = XMLUtil.ParseBool(kElement.GetAttribute("SELL"));
        m_iGoodsID = System.Convert.ToInt32(kElement.GetAttribute("SHOPID"));
        // A bad ITEMID is logged and 0 is used. Parsing goes on.
        if (!System.Int32.TryParse(kElement.GetAttribute("ITEMID"), out m_iItemID))
        {
            m_iItemID = 0;
            string strItemID = kElement.GetAttribute("ITEMID");
            Singleton<LogManager>.Instance.LogError("Goods] ItemId parse error! - " + strItemID);
        }

        // The array is indexed by eABT values and holds 4 slots, so these four values must each be
        // below 4.
        m_iABT_Value[(int)NetMessage.eABT.ABT_POWER] = System.Convert.ToInt32(kElement.GetAttribute("POWER"));
        m_iABT_Value[(int)NetMessage.eABT.ABT_IMPACT] = System.Convert.ToInt32(kElement.GetAttribute("IMPACT"));
        m_iABT_Value[(int)NetMessage.eABT.ABT_CONTROL] = System.Convert.ToInt32(kElement.GetAttribute("CONTROL"));
        m_iABT_Value[(int)NetMessage.eABT.ABT_STAMINA] = System.Convert.ToInt32(kElement.GetAttribute("STAMINA"));

        m_iBuyValue = System.Convert.ToInt32(kElement.GetAttribute("BUY_VALUE"));
        // The prefix builds the enum name. For example, BUY_CATEGORY "USE" becomes
        // BUY_CATEGORY_USE.
        XMLUtil.StringToEnum("BUY_CATEGORY_" + kElement.GetAttribute("BUY_CATEGORY"), ref m_eBuyCategory);

        m_bHot = XMLUtil.ParseBool(kElement.GetAttribute("HOT_CATEGORY"));
        m_bBuyCategoryActive = XMLUtil.ParseBool(kElement.GetAttribute("BUY_CATEGORY_ACTIVE"));

        // Anything other than COUNT, including an empty value, means buying by hour.
        m_eBuyMethod = gs.BUY_METHOD.BUY_METHOD_HOUR;
        if (kElement.GetAttribute("BUY_METHOD").ToUpper().Equals("COUNT"))
        {
            m_eBuyMethod = gs.BUY_METHOD.BUY_METHOD_NUMBER;
        }

        m_ePriceType = gs.PRICE_TYPE.PRICE_TYPE_GAMEMONEY;
        // Anything other than GP, including an empty value, is treated as cash.
        if (!kElement.GetAttribute("MONEY_TYPE").ToUpper().Equals("GP"))
        {
            m_ePriceType = gs.PRICE_TYPE.PRICE_TYPE_CASH;
        }

        m_iPrice = System.Convert.ToInt32(kElement.GetAttribute("PRICE"));
        m_nSalePrePrice = System.Convert.ToInt32(kElement.GetAttribute("SALE_PRICE"));

        // This attribute is optional, and 0 means no VIP price group.
        m_nVipPriceID = kElement.HasAttribute("Member_Discount_Group") ? System.Convert.ToInt32(kElement.GetAttribute("Member_Discount_Group")) : 0;

        m_bBestItem = XMLUtil.ParseBool(kElement.GetAttribute("BEST"));
        m_bNewItem = XMLUtil.ParseBool(kElement.GetAttribute("NEW"));
        m_bSaleItem = XMLUtil.ParseBool(kElement.GetAttribute("SALE"));
        m_iSaleRatio = System.Convert.ToInt32(kElement.GetAttribute("SALE_RATIO"));
        m_bPremium = XMLUtil.ParseBool(kElement.GetAttribute("PREMIUM_SALE"));
		m_bLimitSale = XMLUtil.ParseBool(kElement.GetAttribute("LIMIT_SALE"));

        string packageValue;
        // Reads PACKAGE1 to PACKAGE10. Any nonzero entry marks the goods as a package.
        for (int i = 0; i < m_iPackage.Length; i++)
        {
            packageValue = "PACKAGE" + (i + 1).ToString();
            m_iPackage[i] = System.Convert.ToInt32(kElement.GetAttribute(packageValue));
            if (m_iPackage[i] != 0)
            {
                m_bPackage = true;
            }
        }

        _lstPlusItem = new List<PlusItem>();
        _lstPlusItem.Clear();

        for (int nIndex = 1; nIndex <= 5; ++nIndex)
        {
            PlusItem data = new PlusItem();
            if (XMLUtil.StringToEnum(kElement.GetAttribute("PLUS" + nIndex.ToString() + "_TYPE"), ref data._plusType) == true)
            {
                data._plusType = NetMessage.ePLUS_TYPE.PLUS_NONE;
            }

            if (Int32.TryParse(kElement.GetAttribute("PLUS" + nIndex.ToString() + "_VALUE"), out data._nPlusCount) == true)
            {
                data._nPlusCount = 0;
            }
            _lstPlusItem.Add(data);
        }

        // "5,30" gives a shown range of level 5 to 30. Any other number of parts gives 1 to 100. A
        // non-numeric part throws.
        string[] lvls = kElement.GetAttribute("LEVEL").Split(',');

        if (lvls.Length == 2)
        {
            m_nShowLevelMin = int.Parse(lvls[0]);
            m_nShowLevelMax = int.Parse(lvls[1]);
        }
        else
        {
            m_nShowLevelMin = 1;
            m_nShowLevelMax = 100;
        }
        // Need_Item is required. An empty or non-numeric value throws.
        m_nNeedItem = int.Parse(kElement.GetAttribute("Need_Item"));

        m_sShowHaveItem.Clear();
        // Every comma-separated entry must be an integer or int.Parse throws.
        string[] ids = kElement.GetAttribute("HAVE_ITEM").Split(',');
        for (int i = 0; i < ids.Length; ++i)
        {
            m_sShowHaveItem.Add(int.Parse(ids[i]));
        }

        m_bBuyLimited = XMLUtil.ParseBool(kElement.GetAttribute("BUY_LIMIT"));

        m_strShopIdText = kElement.GetAttribute("SHOPID_TEXT_KEY");

		// The lookup uses the ITEMID parsed above, so ItemManager must already be loaded.
		m_Item = Singleton<ItemManager>.Instance.GetItem(m_iItemID);

        _sName = kElement.GetAttribute("NAME");

        // The in-app copy is built last so it sees every field parsed above.
        iaData = new InAppData();
        moneyType = InAppData.ParseMoneyType(kElement.GetAttribute("MONEY_TYPE"));
        itemCategory = iaData.ParseCategory(kElement.GetAttribute("BUY_CATEGORY"));
        setInAppData();

        return true;
    }

    private InAppData iaData;
    private eMoneyType moneyType;
    private InAppData.eCategory itemCategory;

    public InAppData GetInAppData
    {
        get { return iaData; }
    }

    public void setInAppData()
    {
        if (iaData == null)
            iaData = new InAppData();
        iaData._bBest = m_bBestItem;
        iaData._bBestCategory = m_bHot;
        iaData._bCategoryActive = m_bBuyCategoryActive;
        // Goods only get this far after passing the COMMENT check, so true is correct here.
        iaData._bComment = true;
        iaData._bHot = false;
        iaData._bNew = m_bNewItem;
        iaData._bPremiumSale = m_bPremium;
        iaData._bSale = m_bSaleItem;
        iaData._bSell = m_bSell;
        // BILLING_MAX marks shop goods that are not tied to any store.
        iaData._eServiceType = NetMessage.eBILLING_SERVICE_TYPE.BILLING_MAX;
        iaData._fPreSalePrice = m_nSalePrePrice;
        iaData._fPrice = m_iPrice;
        iaData._itemCategory = itemCategory;
        iaData._moneyType = moneyType;
        iaData._nItemId = m_iItemID;

        for (int i = 1; i <= 5; ++i)
        {
            PlusItem inappplus = iaData.GetPlusItem(i);
            PlusItem gdsbasePlus = GetPlusItem(i);
            if (inappplus != null && gdsbasePlus != null)
            {
                inappplus._plusType = gdsbasePlus._plusType;
                inappplus._nPlusValue = gdsbasePlus._nPlusValue;
                inappplus._nPlusCount = gdsbasePlus._nPlusCount;
            }
        }

        iaData._nSaleRatio = m_iSaleRatio;
        iaData._nShopId = m_iGoodsID;
        iaData._strShopIdText = m_strShopIdText;
        iaData._sName = this._sName;

        // A back-reference so in-app views can reach the original goods.
        iaData._goods = this;
    }
    /// <summary>
    /// Keeps the goods' money type and its in-app copy in step.
    /// </summary>
    public void setMoneyType(gs.eMoneyType mType)
    {
        moneyType = mType;
        if (iaData != null)
        {
            iaData._moneyType = mType;
        }
    }
    //plusitem반한
    public PlusItem GetPlusItem(int index)
    {
        // For a bad index, a fresh default object is returned that is not stored, so changes to it
        // are lost.
        PlusItem data = new PlusItem();
        data._plusType = NetMessage.ePLUS_TYPE.PLUS_NONE;
        data._nPlusValue = 0;
        data._nPlusCount = 0;

        int idx = index - 1;
        // Plus slots are numbered 1 to 5.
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

    public bool IsPackageItem()
    {
        ItemUse item = m_Item as ItemUse;
        if (item == null)
            return false;

        if (item.m_eUseType != NetMessage.eUSEITEM_TYPE.USE_PACKAGE)
            return false;

        // 기간제가 있는 변경티켓은 상점에 소모품으로 표시해 주어야함.
        if (m_bBuyCategoryActive == true)
            return false;

        return true;
    }

    public bool IsMileagePackageItem()
    {
        // 소모품 패키지.
        if (m_bBuyCategoryActive == false && m_eBuyCategory == gs.BUY_CATEGORY_TYPE.BUY_CATEGORY_USE)
            return true;

        return false;
    }
}


/// <summary>
/// 인앱결제 66/1 상품정보
/// </summary>
public class ShopInAppData
{
    public NetMessage.eBILLING_SERVICE_TYPE billingservicetype;

    public int monthbuyshopid;
    public string monthbuyshopimage;
    public string monthbuyinappimage;
    public bool monthbuytimelimit;
    public DateTime monthbuystarttime;
    public DateTime monthbuyendtime;

    public ShopInAppData()
    {
    }

    public bool Parse(XmlNode xn)
    {
        XmlElement element = xn as XmlElement;

        // An unknown Object_Set rejects the whole row.
        if (!gs.XMLUtil.StringToEnum(element.GetAttribute("Object_Set"), ref billingservicetype))
        {
            return false;
        }

        monthbuyshopid = int.Parse(element.GetAttribute("ShopID_2"));
        monthbuyshopimage = element.GetAttribute("ShopID_2_Image_1");
        monthbuyinappimage = element.GetAttribute("ShopID_2_Image_2");

        string stime = element.GetAttribute("ShopID_2_STime");
        string etime = element.GetAttribute("ShopID_2_ETime");

        // "0" in either time disables the limit. Otherwise both times are parsed with the current
        // culture and throw if malformed.
        monthbuytimelimit = (stime != "0" && etime != "0") ? true : false;

        if (monthbuytimelimit)
        {
            monthbuystarttime = DateTime.Parse(stime);
            monthbuyendtime = DateTime.Parse(etime);
        }

        return true;
    }
}


public class InAppCurrencyData
{
    public float mSalePrice = 0f;
    public float mPrice = 0f;
    public string mCurrencyCode = string.Empty;

    public InAppCurrencyData(string currency, float salePrice, float price)
    {
        mCurrencyCode = currency;
        mSalePrice = salePrice;
        mPrice = price;
    }
}

public class PlusItem
{
    public NetMessage.ePLUS_TYPE _plusType;
    public int _nPlusValue;
    public int _nPlusCount;
}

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
    public float _fPreSalePrice;            // 5200, 빌링 가격 아님.
    public float _fPrice = 0f;                      // 상점 인게임 머니 가격.
    public float _fPT_Price;             // 초기에는 _fPrice머니와 같은 값, pt가격(USD) (인앱결제 초기값 複)
    public string _Currency = string.Empty;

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

        this._bComment = element.GetAttribute("COMMENT").Equals("1") ? true : false;
        this._bSell = element.GetAttribute("SELL").Equals("1") ? true : false;

        _nShopId = int.Parse(element.GetAttribute("SHOPID"));
        _strProductId = element.GetAttribute("PRODUCTID");

        string strService = element.GetAttribute("PUB");
        _eServiceType = GetServiceType(strService);

        _nItemId = int.Parse(element.GetAttribute("ITEMID"));

        string strMoneyType = element.GetAttribute("MONEY_TYPE");
        _moneyType = ParseMoneyType(strMoneyType);

        float.TryParse(element.GetAttribute("SALE_PRICE"), out _fPreSalePrice);
        _fPrice = float.Parse(element.GetAttribute("PRICE"));

        // The store price starts equal to the XML price, and Parse(INAPPDBINFO) later overwrites
        // it.
        _fPT_Price = _fPrice;

        InAppCurrencyData availableData = new InAppCurrencyData(strMoneyType.ToUpper(), _fPrice, _fPreSalePrice);
        // The currency map is keyed by the raw attribute text with its case kept, while the stored
        // code is uppercased, so "usd" and "USD" are separate keys.
        if (m_CurrencyDatas.ContainsKey(strMoneyType) == false)
        {
            m_CurrencyDatas.Add(strMoneyType, availableData);
        }
        else
        {
            m_CurrencyDatas[strMoneyType] = availableData;
        }

        // Reads MONEY_TYPE_2 and MONEY_TYPE_3. A missing type becomes an empty key, and a later
        // repeat of a key overwrites the earlier one.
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
        // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case. "1" throws
        // FormatException.
        _bCategoryActive = Convert.ToBoolean(element.GetAttribute("BUY_CATEGORY_ACTIVE"));
        _bBestCategory = Convert.ToBoolean(element.GetAttribute("HOT_CATEGORY"));

        _lstPlusItem = new List<PlusItem>();
        _lstPlusItem.Clear();

        for (int nIndex = 1; nIndex <= 5; ++nIndex)
        {
            PlusItem data = new PlusItem();
            data._plusType = ParsePlusType(element.GetAttribute("PLUS" + nIndex.ToString() + "_TYPE"));

            int.TryParse(element.GetAttribute("PLUS" + nIndex.ToString() + "_VALUE"), out data._nPlusValue);
            int.TryParse(element.GetAttribute("PLUS" + nIndex.ToString() + "_Count"), out data._nPlusCount);

            _lstPlusItem.Add(data);
        }

        // The numeric TYPE is cast to the enum without a range check.
        _eInappType = (NetMessage.eINAPP_TYPE)(int.Parse(element.GetAttribute("TYPE")));
        _nCoverShopId = int.Parse(element.GetAttribute("COVER_SHOPID"));

        string strTextKey = element.GetAttribute("SHOPID_TEXT_KEY");
        _strShopIdText = strTextKey;
        _sName = element.GetAttribute("NAME");
        return true;
    }

    /// <summary>
    /// The server record overrides XML values. _lstPlusItem must already exist from the XML Parse,
    /// or the Clear call below throws.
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

        InAppCurrencyData availableData = new InAppCurrencyData("USD", _fPreSalePrice, _fPrice);
        // The USD entry is only updated when the XML gave one. It is never added here.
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

        _lstPlusItem.Clear();

        // The server arrays must each hold at least 5 entries.
        for (int nIndex = 0; nIndex < 5; ++nIndex)
        {
            PlusItem data = new PlusItem();
            data._plusType = (NetMessage.ePLUS_TYPE)InAppDBInfo.plusType[nIndex];
            data._nPlusValue = InAppDBInfo.plusValue[nIndex];
            data._nPlusCount = InAppDBInfo.plusCount[nIndex];

            _lstPlusItem.Add(data);
        }

        _eInappType = (NetMessage.eINAPP_TYPE)InAppDBInfo.inappType;

        // The key is built from the shop ID. For example, shop 1234 gives "SHOPID_TEXT_KEY_1234".
        string strTextKey = string.Format("SHOPID_TEXT_KEY_{0}", _nShopId); // 16,17 코드에는 해당데이터가 없음. 임의로 코드로 구성한부분.
        _strShopIdText = strTextKey;
    }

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

        // CATEGORY_COUNT is the result for any unrecognised category.
        return eCategory.CATEGORY_COUNT;
    }

    /// <summary>
    /// In the server codes 3 is chip and 4 is drink, so a code is not always equal to the enum
    /// value.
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
    /// Static so GoodsBase can call it without an instance. "usd" and "krw" both count as cash, and
    /// anything unknown is NONE.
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
    /// Store names are matched without regard to case. Unknown names give BILLING_MAX.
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
    /// Server codes 2 and 3 map to NONE, as does any code above 4.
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
    /// Unknown plus types map to PLUS_NONE.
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

    public PlusItem GetPlusItem(int index)
    {
        PlusItem data = new PlusItem();
        data._plusType = NetMessage.ePLUS_TYPE.PLUS_NONE;
        data._nPlusValue = 0;
        data._nPlusCount = 0;

        int idx = index - 1;
        // Plus slots are numbered 1 to 5. Out-of-range indexes get an unstored default object.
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
