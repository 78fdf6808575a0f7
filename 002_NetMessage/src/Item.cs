/*
 * Loads game item definitions from XML into typed objects and answers lookups over them.
 * ItemManager.Parse walks the Item nodes and lets CreateItem pick a subclass from each GROUP
 * attribute. It then calls the virtual Parse, where ItemBase reads the shared attributes and
 * resolves up to four effect IDs through the ItemEffectScript singleton, before each subclass adds
 * its own mesh, texture or type fields. The same pass fills per-gauge-state lists of in-round use
 * items and a single provided-item record. MainShopInfo and MainShopManager separately map player
 * level ranges to random shop IDs.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// 아이템들
public class InAppMarketData
{
	public string m_ItemID = string.Empty;
	public string m_strCurrency = string.Empty;
    public string m_strPrice = string.Empty;

	public InAppMarketData (string ItemID, string Currency, string Price)
	{
		this.m_ItemID = ItemID;
		this.m_strCurrency = Currency;
        this.m_strPrice = Price;
	}

	/// <summary>
	/// Splits strData on '|' into currency then price, e.g. "KRW|1200" gives currency "KRW" and
	/// price "1200"; with fewer than two parts both stay empty, and parts after the second are
	/// ignored.
	/// </summary>
	public InAppMarketData (string ItemID, string strData)
	{
		this.m_ItemID = ItemID;
        string[] strDatas = strData.Split('|');

        if (strDatas.Length < 2)
        {
            this.m_strCurrency = string.Empty;
            this.m_strPrice = string.Empty;
        }
        else
        {
            this.m_strCurrency = strDatas[0];
            this.m_strPrice = strDatas[1];
        }
	}
};
/// <summary>
/// Shared definition for every item type; each subclass here calls base.Parse first and stops with
/// false when it fails, so ItemManager never registers a half-read item.
/// </summary>
public class ItemBase
{
	public int m_iID;					// 아이템 고유번호. EX) 101001, 101002
    public gs.CHAR_TYPE m_eCharType;
	public int m_nCollectionABTId = 0;		// 어빌리티 컬렉션 세트 ID  EX. 1
	public string m_strName;				// 이름key
	public string m_strDesc;				// 설명key
    public string m_strDesc2;               // 설명key 게임내에 사용하지 않고 외부출력용
    public string m_strImageFile;			// 이미지 파일명
	public string m_strMaker;				// 메이커명
	public NetMessage.eCHAR_GRADE m_eGradeLimit;		// 아이템 사용 제한 계급
	public int m_iLvLimit;					// 아이템 사용 제한 레벨
	public gs.ITEM_TYPE m_eItemType;		// 아이템 타입.
	public bool m_bAuction_AutoWord;	// 경매장 자동 단어 입력 가능 유무
	public bool m_bTimeLimitedItem;		// 기간한정 아이템여부. 존재하지 않으면 false
	public DateTime m_sTimeLimit;			// 아이템 유효기간
	public bool m_bFieldDrop;			// 필드드롭 가능 유무. 존재하지 않으면 false
	public int m_iEnchantPrice;	// 강화 비용
	public int m_iReSellPrice;		// 판매가
	public bool m_bTrade;				// 거래 가능 여부
	public int m_iOverlap;				// 중첩 개수
	public int m_iEnchantRankMax;		// 아이템에 강화할 수치 최대치
	public int m_iEnchantTryMaxCount;	// 강화 시도 횟수 최대치
	/// <summary>
	/// Slots are 0 power, 1 control, 2 impact, 3 stamina, the same order GetMaxEnchantAblilty
	/// expects in its array form.
	/// </summary>
	public int[] m_iABT_Value = new int[4];	//ShopProductScene UI에 표시하기위한 4가지 어빌리티 수치값
	/// <summary>
	/// Keyed by effect type, so an item holds at most one effect of each type and the first one
	/// read is kept.
	/// </summary>
	public Dictionary<NetMessage.eITEM_EFFECT_TYPE, ItemEffect> m_dicEffect = new Dictionary<NetMessage.eITEM_EFFECT_TYPE, ItemEffect>();
	public NetMessage.eITEM_RANK m_eItemGrade;		// Common, Silver, Gold, Platinum, Diamond 중에 하나
	public int m_iPackMax = 0;		// 묶음 개수. 꾸러미로 판매하지 않는 아이템은 무조건 0으로. (장비류)
	public int m_iShopID = 0;		// 레벨업 응모로 당첨되었을 때 메일로 오는 아이템의 경우
									// 상점ID 대신 유니크한 값을 비교해 아이템을 보여주도록 써있는데
									// 몇몇 아이템은 상점에서 판매되는 것이 아님에도 불구하고
									// 메일로 아이템을 보낼때에도 정상적으로 정보를 보여주며
									// 아이템에 설정되어있는 값(상점ID에 해당하는 값)으로는
									// 보여지지 않는다. (예전 금강석 버너 등)
									// 즉, 강제로 값을 셋팅해주기 위한 데이터가 필요했다.

	public int m_nEvent = 0;		// 이벤트 아이템 체킹 //abt 초기화 x
	public gs.eMoneyType m_moneyType;

	/// <summary>
	/// Returns false without reading further when COMMENT does not parse as true. Integers go
	/// through Convert.ToInt32, which throws on an empty string, so ITEMID, LEVEL, the prices,
	/// OVERLAP, EFFECTID1-4, the four ability values and both enchant limits must be present;
	/// SHOPID, SETID and EVENT may be missing and then stay 0.
	/// </summary>
	public virtual bool Parse(XmlElement kElement)
	{
		string strInfo = kElement.GetAttribute("COMMENT");

		if (gs.XMLUtil.ParseBool(strInfo) == false)
			return false;

		m_iID = Convert.ToInt32(kElement.GetAttribute("ITEMID"));
		m_strImageFile = kElement.GetAttribute("ITEM_IMG");
		// Unlike CreateItem, the GROUP text is prefixed here without being upper-cased.
		gs.XMLUtil.StringToEnum("ITEM_TYPE_" + kElement.GetAttribute("GROUP"), ref m_eItemType);
		gs.XMLUtil.StringToEnum("CHAR_" + kElement.GetAttribute("GRADE"), ref m_eGradeLimit);
		// ITEM_GRADE is upper-cased and suffixed, so "gold" becomes "GOLD_RANK" before the enum
		// lookup.
		gs.XMLUtil.StringToEnum(kElement.GetAttribute("ITEM_GRADE").ToUpper() + "_RANK", ref m_eItemGrade);
		m_iLvLimit = Convert.ToInt32(kElement.GetAttribute("LEVEL"));		// 아이템 사용 레벨

		string strTime;
		strTime = kElement.GetAttribute("TIME");
		// Any TIME other than the exact text "NONE", including an empty value, marks the item
		// time-limited; if the date then fails to parse, TryParse leaves m_sTimeLimit at
		// DateTime.MinValue.
		m_bTimeLimitedItem = strTime != "NONE";

		if (m_bTimeLimitedItem)
			DateTime.TryParse(kElement.GetAttribute("TIME"), out m_sTimeLimit);

		m_strName = kElement.GetAttribute("NAME_KEY");
		m_iReSellPrice = Convert.ToInt32 (kElement.GetAttribute("RESELL_PRICE"));
		m_iEnchantPrice = Convert.ToInt32(kElement.GetAttribute("ENCHANT_PRICE"));
		m_bFieldDrop = gs.XMLUtil.ParseBool(kElement.GetAttribute("FIELD_DROP"));
		m_bTrade = gs.XMLUtil.ParseBool(kElement.GetAttribute("TRADE"));
		gs.XMLUtil.StringToEnum<gs.CHAR_TYPE>("CHAR_TYPE_" + kElement.GetAttribute("CHARACTER"), ref m_eCharType);
		m_bAuction_AutoWord = gs.XMLUtil.ParseBool(kElement.GetAttribute("AUCTION_SEARCH"));
		m_iOverlap = Convert.ToInt32(kElement.GetAttribute("OVERLAP"));

		string strEffect;
		// Reads EFFECTID1 through EFFECTID4; an ID the effect script returns null for is skipped,
		// and an effect whose type is already present is logged and dropped instead of replacing
		// the first.
		for(int i = 0; i < 4; i++)
		{
			strEffect = "EFFECTID" + (i+1).ToString();
			int nEffectID = Convert.ToInt32(kElement.GetAttribute(strEffect));

			ItemEffect kItemEffect = Singleton<ItemEffectScript>.Instance.GetItemEffectData(nEffectID);

			if(kItemEffect != null)
			{
				if(m_dicEffect.ContainsKey(kItemEffect.m_eEffectType) == false)
				{
					m_dicEffect.Add(kItemEffect.m_eEffectType, kItemEffect);
				}
				else
				{
					Debug.LogError("duplication ItemEffectType :: ItemID : " + this.m_iID
								 + "  EffectID : " + nEffectID
						         + "  EffectType : " + kItemEffect.m_eEffectType);
				}
			}
		}

		// Assignment order differs from slot order: POWER 0, CONTROL 1, IMPACT 2, STAMINA 3.
		m_iABT_Value[0] = Convert.ToInt32(kElement.GetAttribute("POWER"));
		m_iABT_Value[2] = Convert.ToInt32(kElement.GetAttribute("IMPACT"));
		m_iABT_Value[1] = Convert.ToInt32(kElement.GetAttribute("CONTROL"));
		m_iABT_Value[3] = Convert.ToInt32(kElement.GetAttribute("STAMINA"));
		// strEffect is reused to hold the SHOPID text; an empty value keeps the default 0.
		strEffect = kElement.GetAttribute ("SHOPID");

		if (strEffect != string.Empty)
			m_iShopID = Convert.ToInt32 (strEffect);

		string strCollectionABTId = kElement.GetAttribute("SETID");
		// TryParse writes 0 when SETID is missing or not a number.
		int.TryParse(strCollectionABTId, out m_nCollectionABTId);

		m_iEnchantRankMax = Convert.ToInt32(kElement.GetAttribute("ENCHANT_RANK_MAX"));
		m_iEnchantTryMaxCount = Convert.ToInt32(kElement.GetAttribute("ENCHANT_TRY_MAXCOUNT"));
		m_strMaker = kElement.GetAttribute("MADEBY");
		m_strDesc = kElement.GetAttribute("DESC_KEY");
		// Read through the Attributes indexer, so a missing PACK_MAX throws a
		// NullReferenceException rather than yielding an empty string.
		m_iPackMax = Convert.ToInt32(kElement.Attributes["PACK_MAX"].Value);
		m_moneyType = ParseMoneyType(kElement.GetAttribute("MONEY_TYPE"));

		string _event = kElement.GetAttribute("EVENT");
		if (_event != string.Empty)
			m_nEvent = Convert.ToInt32 (_event);

		return true;
	}

	/// <summary>
	/// Matching ignores case, so "GP" and "gp" both give GP; "usd" and "krw" both map to CASH, and
	/// any other text gives NONE.
	/// </summary>
	public static gs.eMoneyType ParseMoneyType(string strMoneyType)
	{
		if (strMoneyType.ToLower().Equals("gp"))
			return gs.eMoneyType.GP;
		else if (strMoneyType.ToLower().Equals("sp"))
			return gs.eMoneyType.SP;
		else if (strMoneyType.ToLower().Equals("usd"))
            return gs.eMoneyType.CASH;
        else if (strMoneyType.ToLower().Equals("krw"))
            return gs.eMoneyType.CASH;
		else if (strMoneyType.ToLower().Equals("chip"))
			return gs.eMoneyType.CHIP;
		else
			return gs.eMoneyType.NONE;
	}

	/// <summary>
	/// Returns null when the item has no effect of that type.
	/// </summary>
	public ItemEffect GetItemEffect(NetMessage.eITEM_EFFECT_TYPE eEffectType)
	{
		if(m_dicEffect.ContainsKey(eEffectType) == true)
		{
			return m_dicEffect[eEffectType];
		}

		return null;
	}

	/// <summary>
	/// Builds a new list holding only the effects whose IDs the ItemEffectScript singleton still
	/// reports as contained, in dictionary enumeration order.
	/// </summary>
	public List<ItemEffect> GetItemAllEffect()
	{
		var effectItemAll = new List<ItemEffect>();
		
		var itEffect = m_dicEffect.GetEnumerator();
		while (itEffect.MoveNext())
		{
			if (Singleton<ItemEffectScript>.Instance.IsContainItemEffect(itEffect.Current.Value.m_nEffectID))
			{
				effectItemAll.Add(itEffect.Current.Value);
			}
		}
		return effectItemAll;
	}

	public bool IsEventItem()
	{
		// Any nonzero EVENT value read in Parse counts as an event item.
		return (m_nEvent != 0);
	}
}


//클럽
public class ItemClub : ItemBase
{
    public int   m_iMeshIndex;				// 메시번호
    public int   m_iTextureIndex;			// 텍스쳐번호   

    /// <summary>
    /// MESH and TEXTURE are required integers, read only after the shared attributes succeed.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if (base.Parse(node) == false)
        	return false;

        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
}


//커버 
public class ItemCover : ItemBase
{
    public int	 m_iMeshIndex;			// 메시번호
    public int	 m_iTextureIndex;		// 텍스쳐번호      

    /// <summary>
    /// Same rule as the club: MESH and TEXTURE must be present integers.
    /// </summary>
    public override bool Parse(XmlElement node)
    {
        if (base.Parse(node) == false)
        	return false;

        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
};


//기타
public class ItemETC : ItemBase
{
    public int m_iMeshIndex;
    public int m_iTextureIndex;
    public int m_iPriority;

    public NetMessage.eETCITEM_TYPE m_eEtcType; 	// 기타 개별 타입, 상점 정렬 순서 보정용.
    
    public override bool Parse(XmlElement node)
    {
        // TYPE is read through the Attributes indexer, so it must exist; it is upper-cased and
        // prefixed with ETC_ for the enum lookup.
        if (base.Parse(node) == false)
        	return false;

		string strResult = node.Attributes["TYPE"].Value;
		strResult = strResult.ToUpper();
		gs.XMLUtil.StringToEnum("ETC_" + strResult, ref m_eEtcType);

		int ET_Order = 0;
		// PRIORITY is optional and falls back to 0 when missing or not numeric.
		int.TryParse(node.GetAttribute("PRIORITY"), out ET_Order);
        m_iPriority = ET_Order;
        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));
        return true;
    }
};

/// <summary>
/// Preset loadout for one experience entry: club and bag item IDs, enchant levels, shop IDs and
/// four ability values each, plus tee pin and ball IDs.
/// </summary>
public class ItemExperience {
	public int mExperienceIndex;
	public int mTournamentIndex;

	public int mClubItemId;
	public int mClubEnchant;
	public short[] mClubAbt = new short[4];
	public int mClubShopId;

	public int mBagItemId;
	public int mBagEnchant;
	public short[] mBagAbt = new short[4];
	public int mBagShopId;

	public int mCoverItemId;
	public int mCoverEnchant;
	public short[] mCoverAbt = new short[4];
	public int mCoverShopId;

	public int mTeePinItemId;
	public int mBallItemId;

	/// <summary>
	/// Every attribute is required; any conversion failure, including an Int16 overflow on an
	/// ability value, is caught, logged and returns false, leaving fields read before the failure
	/// already set.
	/// </summary>
	public bool Parse(XmlElement kElement) {
        try {  
        	mExperienceIndex = Convert.ToInt32(kElement.GetAttribute("Experience_Index"));
        	mTournamentIndex  = Convert.ToInt32(kElement.GetAttribute("Tournament_Index"));

			// 티핀과핀
        	mTeePinItemId = Convert.ToInt32(kElement.GetAttribute("Pin_Item_ID"));	
        	mBallItemId = Convert.ToInt32(kElement.GetAttribute("Ball_Item_ID"));	

			// 클럽
        	mClubItemId = Convert.ToInt32(kElement.GetAttribute("Club_Item_ID"));
        	mClubEnchant  = Convert.ToInt32(kElement.GetAttribute("Club_Enchant"));
        	mClubShopId  = Convert.ToInt32(kElement.GetAttribute("Club_ShopID"));
        	// Slots follow ItemBase.m_iABT_Value: P 0, C 1, I 2, S 3.
        	mClubAbt[0] = Convert.ToInt16(kElement.GetAttribute("Club_P"));
        	mClubAbt[2] = Convert.ToInt16(kElement.GetAttribute("Club_I"));
        	mClubAbt[1] = Convert.ToInt16(kElement.GetAttribute("Club_C"));
        	mClubAbt[3] = Convert.ToInt16(kElement.GetAttribute("Club_S"));

			// 가방
        	mBagItemId = Convert.ToInt32(kElement.GetAttribute("Bag_Item_ID"));
        	mBagEnchant  = Convert.ToInt32(kElement.GetAttribute("Bag_Enchant"));
        	mBagShopId  = Convert.ToInt32(kElement.GetAttribute("Bag_ShopID"));
        	mBagAbt[0] = Convert.ToInt16(kElement.GetAttribute("Bag_P"));
        	mBagAbt[2] = Convert.ToInt16(kElement.GetAttribute("Bag_I"));
        	mBagAbt[1] = Convert.ToInt16(kElement.GetAttribute("Bag_C"));
        	mBagAbt[3] = Convert.ToInt16(kElement.GetAttribute("Bag_S"));
		}
		catch(Exception)
		{
			Singleton<LogManager>.Instance.LogError("Failed Parse ItemExperience");
			return false;
		}
		return true;
	}
};


//의상(주인공복장류)
public class ItemFashion : ItemBase
{
	//복장 클래스를 포함한다.
	public int m_iMeshIndex;				// 메시번호
	public int m_iTextureIndex;			// 텍스쳐번호

	//-- 이 아래 부터는 복장형 아이템 전용이다 --//

	public NetMessage.eEQ_FASHION_TYPE m_eFashionType;	// 복장 타입
	public int m_iattachBody;						// 머리 0, 몸 1, 팔 2
	public string m_strAccBone;						// 붙는 본 이름 "clothes","Bip001-R-Hand"
	public int m_iSetID;							// Set번호

	public override bool Parse(XmlElement node)
    {
		if (!base.Parse(node))
			return false;

		m_iMeshIndex = System.Convert.ToInt32(node.GetAttribute("MESH"));
		m_iTextureIndex = System.Convert.ToInt32(node.GetAttribute("TEXTURE"));

		// Preset before the lookup so the field starts from a known value.
		m_eFashionType = NetMessage.eEQ_FASHION_TYPE.EQ_CLOTHES;

		string strType = node.GetAttribute("TYPE").ToUpper();

		gs.XMLUtil.StringToEnum("EQ_" + strType, ref m_eFashionType);

		// A TYPE that maps to EQ_TOTALFASHION_MAX makes Parse return false, so ItemManager does
		// not register the item.
		if(m_eFashionType == NetMessage.eEQ_FASHION_TYPE.EQ_TOTALFASHION_MAX) return false;

		return true;
    }
};

public class ItemGolfBag : ItemBase
{
	public int m_iMeshIndex;				// 메시번호
	public int m_iTextureIndex;			// 텍스쳐번호

    public override bool Parse(XmlElement node)
    {
		if (base.Parse(node) == false)
			return false;

        m_iMeshIndex = Convert.ToInt32(node.GetAttribute("MESH"));
        m_iTextureIndex = Convert.ToInt32(node.GetAttribute("TEXTURE"));

        return true;
    }
};

/// <summary>
/// Items offered during a round for one gauge-factor state, each with an item ID and text key, plus
/// the AUTO_OPEN flag and AUTO_ITEMID value.
/// </summary>
public class ItemInGameUse
{
	/// <summary>
	/// Lookup from the XML GAUGESTATE text to the enum, built in the constructor so each instance
	/// has its own copy.
	/// </summary>
	Dictionary<string, gs.GAUGEFACTORTYPE> GAUGEFACTORTYPEPARSER;

	public gs.GAUGEFACTORTYPE _eGaugeState;
	public bool _bWindowOpen;
	public int _nAutoItem;
	public List<InGameUseItemContain> _listUseItems;
	
	public class InGameUseItemContain
	{
		public int _nItemId;
		public string _strItemDescKey;
	}

	public ItemInGameUse()
	{
		Dictionary<string, gs.GAUGEFACTORTYPE> createVar = new Dictionary<string, gs.GAUGEFACTORTYPE>(){
            {"TGREEN",	             gs.GAUGEFACTORTYPE.GF_TGREEN},
            {"FAIRWAY",	             gs.GAUGEFACTORTYPE.GF_FAIRWAY},
            {"GREEN",		             gs.GAUGEFACTORTYPE.GF_GREEN},
            {"HOLE",		             gs.GAUGEFACTORTYPE.GF_HOLE},
            {"CARA",		             gs.GAUGEFACTORTYPE.GF_CARA},
            {"SEMIROUGH",	         gs.GAUGEFACTORTYPE.GF_SEMIROUGH},
            {"HEAVYROUGH",	     gs.GAUGEFACTORTYPE.GF_HEAVYROUGH},
            {"BUNKER",	             gs.GAUGEFACTORTYPE.GF_BUNKER},
            {"STONEROAD_AND_OTHER",	gs.GAUGEFACTORTYPE.GF_ROAD},
            {"SEMIROUGHFLOAT",		gs.GAUGEFACTORTYPE.GF_SEMIROUGHFLOAT},
            {"BUNKEREGG",		gs.GAUGEFACTORTYPE.GF_BUNKEREGG},
            {"BUNKERSHOT",		gs.GAUGEFACTORTYPE.GF_BUNKERSHOT},
            {"SEMIROUGHSHOT",		gs.GAUGEFACTORTYPE.GF_SEMIROUGHSHOT},
            {"HEAVYROUGHSHOT",		gs.GAUGEFACTORTYPE.GF_HEAVYROUGHSHOT},
            {"CARTROADSHOT",		gs.GAUGEFACTORTYPE.GF_CARTROADSHOT},
            {"SEMIROUGHFLOATSHOT",	gs.GAUGEFACTORTYPE.GF_SEMIROUGHFLOATSHOT}
        };
		GAUGEFACTORTYPEPARSER = createVar;
		
		_listUseItems = new List<InGameUseItemContain>();
	}

	/// <summary>
	/// An unknown GAUGESTATE leaves _eGaugeState at its default value, which ItemManager then uses
	/// as the key. Each child node becomes one entry, with 0 for a missing ITEMID; Parse always
	/// returns true and only appends, so a second call on one instance doubles the list.
	/// </summary>
	public bool Parse(XmlNode xn)
	{
		XmlElement element = xn as XmlElement;
		string strGaugeState = element.GetAttribute("GAUGESTATE");
		if (GAUGEFACTORTYPEPARSER.ContainsKey(strGaugeState))
			_eGaugeState = GAUGEFACTORTYPEPARSER[strGaugeState];
		_bWindowOpen = gs.XMLUtil.ParseBool(element.GetAttribute("AUTO_OPEN"));
		int.TryParse(element.GetAttribute("AUTO_ITEMID"), out _nAutoItem);
		
		XmlNodeList lNode = xn.ChildNodes;
		foreach (XmlNode n2 in lNode)
		{
			XmlElement e2 = n2 as XmlElement;
			InGameUseItemContain contain = new InGameUseItemContain();
			int.TryParse(e2.GetAttribute("ITEMID"), out contain._nItemId);
			contain._strItemDescKey = e2.GetAttribute("TEXT_KEY");
			_listUseItems.Add(contain);
		}
		return true;
	}
}

/// <summary>
/// Singleton registry holding item definitions by ID, in-round use sets by gauge state and one
/// provided-item record, all filled by Parse.
/// </summary>
public class ItemManager: Singleton<ItemManager>
{
	public struct ProvideItem
	{
		public bool bActive;
		public NetMessage.eCHAR_GRADE eUseGrade;
		public int itemID;
		public int effectID;

		public ProvideItem(bool active, NetMessage.eCHAR_GRADE useGrade, int itemId, int effectId)
		{
			bActive = active;
			eUseGrade = useGrade;
			itemID = itemId;
			effectID = effectId;
		}
	}

	private Dictionary<int, ItemBase> m_dicItem = new Dictionary<int, ItemBase>();
	/// <summary>
	/// Starts inactive with grade CHAR_GRADE_MAX; Parse overwrites it for each Provide_Item
	/// element, so the last element read wins.
	/// </summary>
	private ProvideItem m_provItem = new ProvideItem(false, NetMessage.eCHAR_GRADE.CHAR_GRADE_MAX, 0, 0);

	/// <summary>
	/// Shared cursor for GetFirstItem and GetNextItem; only one walk can run at a time, and adding
	/// items to m_dicItem during a walk makes the next MoveNext throw.
	/// </summary>
	private Dictionary<int, ItemBase>.Enumerator m_itItem;

	protected Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse> m_dicInGameUseItem = new Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse>();

	public Dictionary<gs.GAUGEFACTORTYPE, ItemInGameUse> InGameUseItems { get { return m_dicInGameUseItem; } }

	/// <summary>
	/// Returns a copy of the struct, so changes to the result do not reach the manager.
	/// </summary>
	public ProvideItem ProvideItemInfo	{ get { return m_provItem; } }

	public ItemManager ()
	{

	}

    /// <summary>
    /// GROUP is upper-cased and prefixed, e.g. "club" becomes "ITEM_TYPE_CLUB"; eType starts at
    /// ITEM_TYPE_MAX, so a name matching no case falls through to a plain ItemBase.
    /// </summary>
    public ItemBase CreateItem(string strType)
    {
        gs.ITEM_TYPE eType = gs.ITEM_TYPE.ITEM_TYPE_MAX;
		gs.XMLUtil.StringToEnum("ITEM_TYPE_" + strType.ToUpper(), ref eType);

        switch (eType)
        {
			case gs.ITEM_TYPE.ITEM_TYPE_FASHION:
					return new ItemFashion();
			case gs.ITEM_TYPE.ITEM_TYPE_CLUB:
				{
					return new ItemClub();
				}
			case gs.ITEM_TYPE.ITEM_TYPE_USE:
				return new ItemUse();
			case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:
				return new ItemGolfBag();
			case gs.ITEM_TYPE.ITEM_TYPE_ETC:
				return new ItemETC();
			case gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER:
			{
				return new ItemCover();
			}
    	}
        return new ItemBase();
    }

	/// <summary>
	/// Reads three sections of one file and returns true whatever they contain. It only adds, so a
	/// second call keeps earlier entries and warns on each repeated item ID.
	/// </summary>
	public bool Parse(string strFile)
	{
		XMLDoc xdoc = new XMLDoc(strFile, false);
		XmlNodeList lNode = xdoc.SelectNodes("/db/ItemSet/Item");

		foreach (XmlNode n in lNode)
		{
			XmlElement e = n as XmlElement;
			ItemBase kItem = CreateItem(e.GetAttribute("GROUP"));
			if(kItem.Parse(e) == true)
			{
				// On a duplicate ITEMID the first definition stays and later ones only log a
				// warning.
				if(m_dicItem.ContainsKey(kItem.m_iID) == false)
				{
					m_dicItem.Add(kItem.m_iID, kItem);
				}
				else
				{
					Singleton<LogManager>.Instance.LogUnityWarning("[les] Parse>> kItem.m_iID : " + kItem.m_iID);
				}
			}
		}
		
		lNode = xdoc.SelectNodes("/db/Round_UseItem_Info/Round_UseItem_Set");
		foreach(XmlNode xn in lNode)
		{
			ItemInGameUse useItem = new ItemInGameUse();
			if(useItem.Parse(xn))
			{
				// On a duplicate gauge state the first set stays and later ones are logged.
				if (m_dicInGameUseItem.ContainsKey(useItem._eGaugeState))
				{
					Debug.LogError( "Already exist key in game use item : "+ useItem._eGaugeState );
				}
				else
				{
					m_dicInGameUseItem.Add(useItem._eGaugeState, useItem);

				}
			}
		}


		lNode = xdoc.SelectNodes ("/db/Provide_ItemSet/Provide_Item");

		foreach (XmlNode n in lNode) 
		{
			XmlElement e = n as XmlElement;

			if(e != null) 
			{
				// bResult starts from the Active parse, and bool.TryParse accepts "true" or
				// "False" in any case. Grade CHAR_GRADE_MAX or an unparsable ITEMID or EFFECTID
				// turns it false, and any false forces bActive off, e.g. Active="true" with
				// ITEMID="abc" leaves the item inactive.
				bool bResult = bool.TryParse (e.GetAttribute("Active"), out m_provItem.bActive);

				string strTemp = "CHAR_" + e.GetAttribute("USERGRADE");
				gs.XMLUtil.StringToEnum(strTemp, ref m_provItem.eUseGrade);

				if(m_provItem.eUseGrade == NetMessage.eCHAR_GRADE.CHAR_GRADE_MAX) bResult = false;
				if(bResult == true) 
					bResult = int.TryParse (e.GetAttribute("ITEMID"), out m_provItem.itemID);
				if(bResult == true) 
					bResult = int.TryParse (e.GetAttribute ("EFFECTID"), out m_provItem.effectID);

				if(!bResult) m_provItem.bActive = false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns null for an unknown ID.
	/// </summary>
	public ItemBase GetItem(int iItemID)
	{
		if(m_dicItem.ContainsKey(iItemID) == false)
			return null;

		ItemBase kItem = m_dicItem[iItemID];

		return m_dicItem[iItemID];
	}

	/// <summary>
	/// Restarts the shared cursor and must run before GetNextItem; returns null when no items are
	/// loaded.
	/// </summary>
	public ItemBase GetFirstItem()
	{
		m_itItem = m_dicItem.GetEnumerator();

		if(m_itItem.MoveNext())
		{
			return m_itItem.Current.Value;
		}

		return null;
	}

	/// <summary>
	/// Continues the walk begun by GetFirstItem and returns null once it is exhausted.
	/// </summary>
	public ItemBase GetNextItem()
	{
		if(m_itItem.MoveNext())
		{
			return m_itItem.Current.Value;
		}

		return null;
	}

	/// <summary>
	/// Expects at least four entries in slot order power 0, control 1, impact 2, stamina 3.
	/// </summary>
	public int[] GetMaxEnchantAblilty(int[] ability, bool isCover = false) {
		return GetMaxEnchantAblilty(ability[0], ability[2], ability[1], ability[3], isCover);
	}

	/// <summary>
	/// Scales each ability by the enchant ratio from the newcomer max-dist data for the club or
	/// cover type, else 6.4, and rounds up: power 7 at 6.4 gives 44.8, returned as 45. Output uses
	/// the same slot order as the array form.
	/// </summary>
	public int[] GetMaxEnchantAblilty(int power, int impact, int control, int stemina, bool isCover = false)
	{
		int[] ret = new int[4];

		var maxDist = Singleton<NewcomerManager>.Instance.GetNewComerMaxDist();
		float maxRatio = 6.4f;		// 기본값, 초보자 딜 정보에서 설정되지 않았을 경우에 적용된다, SSSS 강화비율
		if (maxDist != null)
		{
			NewComerDataDist.LimitItem limitVal = null;
			if (isCover)
				limitVal = maxDist.GetItem(gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER);
			else
				limitVal = maxDist.GetItem(gs.ITEM_TYPE.ITEM_TYPE_CLUB);

			if (limitVal != null)
				maxRatio = limitVal.EnchantMaxRatio;
		}

		ret[0] = (int)Math.Ceiling((double)(power * maxRatio));
		ret[2] = (int)Math.Ceiling((double)(impact * maxRatio));
		ret[1] = (int)Math.Ceiling((double)(control * maxRatio));
		ret[3] = (int)Math.Ceiling((double)(stemina * maxRatio));

		return ret;
	}

	/// <summary>
	/// Returns null when no set exists for that gauge state.
	/// </summary>
	public ItemInGameUse GetInGameUseItem(gs.GAUGEFACTORTYPE gaugeType)
	{
		if (!InGameUseItems.ContainsKey(gaugeType))
			return null;

		return InGameUseItems[gaugeType];
	}
};


/// <summary>
/// Inclusive player level range with the shop IDs that can be picked inside it.
/// </summary>
public class MainShopInfo
{
	public int m_startLevel;
	public int m_endLevel;

	public List<int> m_listShopId = new List<int>();

	public bool Parse(XmlElement pElement)
	{
		string strInfo;
		strInfo = pElement.GetAttribute("S_Level");
		int.TryParse(strInfo, out m_startLevel);
		strInfo = pElement.GetAttribute("E_Level");
		int.TryParse(strInfo, out m_endLevel);

		// Reads ShopID_1, ShopID_2 and so on until an attribute comes back empty, skipping values
		// that are not positive integers; e.g. ShopID_1="5", ShopID_2="0" and no ShopID_3 give
		// [5]. The loop test starts from the E_Level text, so an empty E_Level reads no shop IDs.
		int iRandIndex = 1;
		while(strInfo != string.Empty)
		{
			int iShopID = 0;

			strInfo = pElement.GetAttribute("ShopID_" + iRandIndex);
			int.TryParse(strInfo, out iShopID);

			if(iShopID > 0)
			{
				m_listShopId.Add(iShopID);
			}

			iRandIndex++;
		}
		return true;
	}

	// level의 존재여부를 체크
	public bool CheckCondition(int level)
	{
		// Both bounds are inclusive, so a range of 1 to 10 accepts 1 and 10.
		if(m_startLevel <= level && m_endLevel >= level)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns 0 when there are no IDs; the integer Random.Range excludes its upper bound, so every
	/// index from 0 to Count-1 can be chosen.
	/// </summary>
	public int GetRandomShopID()
	{
		if(m_listShopId == null) return 0;

		int iLength = m_listShopId.Count;

		if(iLength <= 0) return 0;

		int iRandIndex = UnityEngine.Random.Range(0, iLength);
		return m_listShopId[iRandIndex];
	}
};
	
public class MainShopManager : Singleton<MainShopManager>
{
	/// <summary>
	/// Level ranges kept in file order.
	/// </summary>
	private List<MainShopInfo> m_listMainShopInfo = new List<MainShopInfo>();

	public bool Parse(string strFile)
	{
		XMLDoc xdoc = new XMLDoc(strFile, false);
		XmlNodeList lNode = xdoc.SelectNodes("/db/MainShop_Set/MainShop_Info");

		XmlElement pElem = null;
		MainShopInfo pMainShopInfo = null;

		foreach(XmlNode n in lNode)
		{
			pElem = n as XmlElement;

			pMainShopInfo = new MainShopInfo();

			if(pMainShopInfo.Parse(pElem) == true)
			{
				m_listMainShopInfo.Add(pMainShopInfo);
			}
		}
		return true;
	}

	// 들어온 레벨에 해당하는 메인랜덤샵 ID값을 반환
	public int GetMainShopShopID(int myLevel)
	{
		// The first range in file order that contains the level decides, even if later ranges
		// overlap it; returns 0 when none matches or the matching range has no IDs.
		var iterMainShopInfo = m_listMainShopInfo.GetEnumerator();

		while(iterMainShopInfo.MoveNext())
		{
			if(iterMainShopInfo.Current.CheckCondition(myLevel) == true)
			{
				return iterMainShopInfo.Current.GetRandomShopID();
			}
		}
		return 0;
	}
}
