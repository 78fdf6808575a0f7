/*
 * Holds one shop goods entry read from a shop XML element and mirrors it into an InAppData record
 * for in-app purchases. Parse fills the public fields attribute by attribute and finds the fashion
 * set and the item through FashionSetManager and ItemManager. It then builds a new InAppData and
 * calls setInAppData, which copies the fields into that record and points the record back at this
 * goods. setMoneyType later changes the money type in the cached field and in the record together.
 * GetPlusItem, IsPackageItem and IsMileagePackageItem only read fields that Parse has filled.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using gs;
using NetMessage;

//상점아이템 데이터
// 상품 class
public class GoodsBase
{
    public int[] m_iABT_Value = new int[4];					//능력치 수정값들.
    public int m_iGoodsID = 0;                              //아이템id.
    public int m_iItemID;			                        //상점아이템의 id값.
    public int m_iPrice;			                        //가격
    /// <summary>
    /// Parse sets this to the id of the last fashion set whose goods id equals SHOPID; when no set
    /// matches it keeps its previous value, which is 0 on a new object.
    /// </summary>
    public int m_iSetID;                                     // the fashion set sold as this goods (0: an ordinary goods)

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
    /// <summary>
    /// Slot i is filled from the attribute PACKAGE(i+1), so slot 0 is read from PACKAGE1 and slot 9
    /// from PACKAGE10.
    /// </summary>
    public int[] m_iPackage = new int[10];					//패키지 내용물.
    public List<int> m_sShowHaveItem = new List<int>();        //상점에서 어떤 아이템을 보유하고 있지 않으면, 보이지 않게.

    public bool m_bBuyLimited;                          //시간 구매제한여부
    public DateTime m_BuyLimitedStartTime;              //시간 구매 시작시간
    public DateTime m_BuyLimitedEndTime;                //시간 구매 마지막시간
    public int m_nBuyLimitedItemCount;                  //시간 제한시 사는 아이템.
    public string m_strShopIdText = null;				//특수문자들의 출력처리때문에 추가.
    /// <summary>
    /// Parse always rebuilds this list with five entries, one for each of PLUS1 to PLUS5, and
    /// GetPlusItem reads it by a 1-based index.
    /// </summary>
    public List<PlusItem> _lstPlusItem = null;			//상품이 가지는 PLUS아이템 (향상형.. 졸라 복잡햎..)
    public string _sName;                          //상품 이름.

    public NetMessage.eLIMITED_TYPE _limitedType = NetMessage.eLIMITED_TYPE.LIMITED_NONE;

    public bool m_bLimitSale;                           //한정 판매 여부.
    public string m_strSaleNation = string.Empty;       // the one country it is sold in; "NONE" or empty: all

    /// <summary>
    /// Returns false and changes nothing when COMMENT does not parse as true; otherwise it fills
    /// the fields and returns true. Attributes read with Convert.ToInt32 or int.Parse must hold
    /// integers, because GetAttribute returns an empty string for a missing attribute and both
    /// calls reject it with an exception.
    /// </summary>
    virtual public bool Parse(System.Xml.XmlElement kElement)
    {
        if (!XMLUtil.ParseBool(kElement.GetAttribute("COMMENT")))
        {
            return false;
        }

        m_bSell = XMLUtil.ParseBool(kElement.GetAttribute("SELL"));
        // SHOPID is read before the fashion set loop because the loop compares each set's goods id
        // with it.
        m_iGoodsID = System.Convert.ToInt32(kElement.GetAttribute("SHOPID"));
        // the fashion set whose SHOPID (SetItemScript) is this goods
        for (FashionSet kSet = Singleton<FashionSetManager>.Instance.GetFirstSet(); kSet != null; kSet = Singleton<FashionSetManager>.Instance.GetNextSet())
            if (kSet.m_iGoodsID == m_iGoodsID) m_iSetID = kSet.m_iID;
        // A non-numeric ITEMID does not stop the parse: the id falls back to 0 and the raw text is
        // logged, so m_Item is later looked up with id 0.
        if (!System.Int32.TryParse(kElement.GetAttribute("ITEMID"), out m_iItemID))
        {
            m_iItemID = 0;
            string strItemID = kElement.GetAttribute("ITEMID");
            Singleton<LogManager>.Instance.LogError("Goods] ItemId parse error! - " + strItemID);
        }

        // The array is indexed by eABILITY_TYPE values and holds 4 slots, so these four values must each be
        // below 4.
        m_iABT_Value[(int)NetMessage.eABILITY_TYPE.ABT_POWER] = System.Convert.ToInt32(kElement.GetAttribute("POWER"));
        m_iABT_Value[(int)NetMessage.eABILITY_TYPE.ABT_IMPACT] = System.Convert.ToInt32(kElement.GetAttribute("IMPACT"));
        m_iABT_Value[(int)NetMessage.eABILITY_TYPE.ABT_CONTROL] = System.Convert.ToInt32(kElement.GetAttribute("CONTROL"));
        m_iABT_Value[(int)NetMessage.eABILITY_TYPE.ABT_SPIRIT] = System.Convert.ToInt32(kElement.GetAttribute("STAMINA"));

        m_iBuyValue = System.Convert.ToInt32(kElement.GetAttribute("BUY_VALUE"));
        // The attribute value is prefixed so that it names an enum member, e.g. USE becomes
        // BUY_CATEGORY_USE.
        XMLUtil.StringToEnum("BUY_CATEGORY_" + kElement.GetAttribute("BUY_CATEGORY"), ref m_eBuyCategory);

        m_bHot = XMLUtil.ParseBool(kElement.GetAttribute("HOT_CATEGORY"));
        m_bBuyCategoryActive = XMLUtil.ParseBool(kElement.GetAttribute("BUY_CATEGORY_ACTIVE"));

        // Buying by time is the default; only COUNT, in any letter case, switches to buying by
        // number.
        m_eBuyMethod = gs.BUY_METHOD.BUY_METHOD_HOUR;
        if (kElement.GetAttribute("BUY_METHOD").ToUpper().Equals("COUNT"))
        {
            m_eBuyMethod = gs.BUY_METHOD.BUY_METHOD_NUMBER;
        }

        // Game money is chosen only when MONEY_TYPE is GP in any letter case; every other value,
        // including an empty one, means cash.
        m_ePriceType = gs.PRICE_TYPE.PRICE_TYPE_GAMEMONEY;
        if (!kElement.GetAttribute("MONEY_TYPE").ToUpper().Equals("GP"))
        {
            m_ePriceType = gs.PRICE_TYPE.PRICE_TYPE_CASH;
        }

        m_iPrice = System.Convert.ToInt32(kElement.GetAttribute("PRICE"));
        m_nSalePrePrice = System.Convert.ToInt32(kElement.GetAttribute("SALE_PRICE"));

        // HasAttribute guards the conversion, so a missing Member_Discount_Group gives 0 instead
        // of an exception.
        m_nVipPriceID = kElement.HasAttribute("Member_Discount_Group") ? System.Convert.ToInt32(kElement.GetAttribute("Member_Discount_Group")) : 0;

        m_bBestItem = XMLUtil.ParseBool(kElement.GetAttribute("BEST"));
        m_bNewItem = XMLUtil.ParseBool(kElement.GetAttribute("NEW"));
        m_bSaleItem = XMLUtil.ParseBool(kElement.GetAttribute("SALE"));
        m_iSaleRatio = System.Convert.ToInt32(kElement.GetAttribute("SALE_RATIO"));
        m_bPremium = XMLUtil.ParseBool(kElement.GetAttribute("PREMIUM_SALE"));
		m_bLimitSale = XMLUtil.ParseBool(kElement.GetAttribute("LIMIT_SALE"));

        string packageValue;
        // This loop only ever sets m_bPackage to true and never back to false, so the flag is true
        // when at least one slot is nonzero.
        for (int i = 0; i < m_iPackage.Length; i++)
        {
            packageValue = "PACKAGE" + (i + 1).ToString();
            m_iPackage[i] = System.Convert.ToInt32(kElement.GetAttribute(packageValue));
            if (m_iPackage[i] != 0)
            {
                m_bPackage = true;
            }
        }

        // A new list is built on each parse and holds exactly five entries after the loop,
        // whatever the PLUS attributes contain.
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

        // Exactly two comma-separated parts set the level range in which the goods is shown:
        // "5,30" gives 5 to 30. Any other number of parts, including an empty or missing LEVEL,
        // gives 1 to 100.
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
        m_nNeedItem = int.Parse(kElement.GetAttribute("Need_Item"));

        // The list is cleared first so that a repeated Parse does not append to the old list;
        // "3,7" adds 3 and 7. Every part goes through int.Parse, so an empty HAVE_ITEM, which
        // splits into one empty part, is rejected.
        m_sShowHaveItem.Clear();
        string[] ids = kElement.GetAttribute("HAVE_ITEM").Split(',');
        for (int i = 0; i < ids.Length; ++i)
        {
            m_sShowHaveItem.Add(int.Parse(ids[i]));
        }

        m_bBuyLimited = XMLUtil.ParseBool(kElement.GetAttribute("BUY_LIMIT"));

        m_strShopIdText = kElement.GetAttribute("SHOPID_TEXT_KEY");
        m_strSaleNation = kElement.GetAttribute("SALE_NATION");

		// The item is looked up only after m_iItemID is final, including the fallback to 0.
		m_Item = Singleton<ItemManager>.Instance.GetItem(m_iItemID);

        _sName = kElement.GetAttribute("NAME");

        // The money type and category are parsed again from the raw attributes instead of being
        // taken from m_ePriceType and m_eBuyCategory. setInAppData must run last because it copies
        // fields set above.
        iaData = new InAppData();
        moneyType = InAppData.ParseMoneyType(kElement.GetAttribute("MONEY_TYPE"));
        itemCategory = iaData.ParseCategory(kElement.GetAttribute("BUY_CATEGORY"));
        setInAppData();

        return true;
    }

    /// <summary>
    /// These fields hold the in-app record of this goods, with its money type and category cached
    /// so that setInAppData and setMoneyType can apply them again.
    /// </summary>
    private InAppData iaData;
    private eMoneyType moneyType;
    private InAppData.eCategory itemCategory;

    public InAppData GetInAppData
    {
        get { return iaData; }
    }

    /// <summary>
    /// Creates the record if there is none, then overwrites it from this goods. A few values are
    /// the same for every goods: comment is true, hot is false and the billing service type is
    /// BILLING_MAX. Calling it again rewrites the same fields.
    /// </summary>
    public void setInAppData()
    {
        if (iaData == null)
            iaData = new InAppData();
        iaData._bBest = m_bBestItem;
        iaData._bBestCategory = m_bHot;
        iaData._bCategoryActive = m_bBuyCategoryActive;
        iaData._bComment = true;
        iaData._bHot = false;
        iaData._bNew = m_bNewItem;
        iaData._bPremiumSale = m_bPremium;
        iaData._bSale = m_bSaleItem;
        iaData._bSell = m_bSell;
        iaData._eServiceType = NetMessage.eBILLING_SERVICE_TYPE.BILLING_MAX;
        iaData._fPreSalePrice = m_nSalePrePrice;
        iaData._fPrice = m_iPrice;
        iaData._itemCategory = itemCategory;
        iaData._moneyType = moneyType;
        iaData._nItemId = m_iItemID;

        // Copies the type, value and count of plus slots 1 to 5. The local GetPlusItem never
        // returns null, so a slot is copied only when iaData.GetPlusItem returns an entry for that
        // index.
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

        // This back-reference lets the in-app record reach the goods it was built from.
        iaData._goods = this;
    }
    /// <summary>
    /// The cached field is updated as well, so a later setInAppData keeps the new type instead of
    /// the parsed one.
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

    /// <summary>
    /// Returns true only when the item is an ItemUse of type USE_PACKAGE and the buy category is
    /// inactive; a null item or one that is not an ItemUse gives false.
    /// </summary>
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

    /// <summary>
    /// Unlike IsPackageItem, this checks only the buy category fields and never looks at the item
    /// itself.
    /// </summary>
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
