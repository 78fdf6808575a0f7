using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class ItemBase
{
	//ITEMID
	public int m_iID;

	//CHARACTER
	public gs.CHAR_TYPE m_eCharType;

	// SetBoost ID
	public int m_nCollectionABTId;

	/*!
	@name NAME_KEY
	@brief 아이템 이름 문자열 ID
	*/
	public string m_strName;

	//DESC_KEY
	public string m_strDesc;

	//DESC2_KEY
	public string m_strDesc2;

	//ITEM_IMG
	public string m_strImageFile;

	//MADEBY
	public string m_strMaker;

	/*!
	@name GRADE
	@brief 아이템 착용 가능등급
	@see CHAR_D 가 없을 경우 아이템 착용 가능
	*/
	//CHAR_D|CHAR_C|CHAR_B|CHAR_A|CHAR_S   // 낮은등급 착용 불가     
	//ALL 는 모두 착용가능	구DEFAULT 는 안쓰삼
	public NetMessage.eCHAR_GRADE m_eGradeLimit;

	/**
	@name LEVEL
	@brief 아이템 착용 가능 레벨
	*/
	//사용레벨제한	0 : 제한없음  (레벨제품명_1~20) 
	public int m_iLvLimit;

	/**
	@name ITEM_TYPE_XXXX
	@brief 아이템 종류
	*/
	//ITEM_TYPE_GROUP ,착용타입 구 EQUIP_T (2015.02.27) 이어서 착용 취소 ....==
	public gs.ITEM_TYPE m_eItemType;

	/**
	@name AUCTION_SEARCH
	@brief 경매소에서 자동 검색 단어
	*/
	//AUCTION_SEARCH아이템 경매에서 자동 검색 단어
	//0  false    1  true 경매에 자동으로 1개 등록되겠금
	public bool m_bAuction_AutoWord;

	/**
	@name TIME_LIMIT
	@brief 아이템 사용제한 시간
	@date 2010-12-08
	*/
	//TIME	NONE : 제한없음
	//2010-03-18 : 오전11시00분00초 까지 사용
	//2010-03-17:구매후 1일 사용	  
	//2010-03-17:구매후 2일 사용	
	public bool m_bTimeLimitedItem;

	/**
	@name TimeLimit
	@brief 구입 후 유효시간 제한
	@date 2010-12-08
	*/
	public DateTime m_sTimeLimit;

	//FIELD_DROP
	public bool m_bFieldDrop;

	//ENCHANT_PRICE
	public int m_iEnchantPrice;

	//RESELL_PRICE
	public int m_iReSellPrice;

	//TRADE
	public bool m_bTrade;

	//OVERLAP
	public int m_iOverlap;

	//ENCHANT_LEVEL_MAX
	public int m_iEnchantRankMax;

	/// <summary>
	/// 몇번까지 연짱 할수 있는 정보를 가지고온다 0일경우 무한대
	/// </summary>
	public int m_iEnchantTryMaxCount;

	//GRADE
	public NetMessage.eITEM_RANK m_eItemGrade;

	//PACK_MAX
	public int m_iPackMax;

	/// <summary>
	/// 상점판매 아이템 ID
	/// </summary>
	public int m_iShopID;

	public int m_iFirstABT;

	public int m_nEvent;

	public gs.eMoneyType m_moneyType;	// 2014.11.17_현금( 유니티에서 쓸라고 한거) -_-;;

	/**
	@name ABT_VALUE_
	@brief 아이템 능력치
	@date 2014-08-29
	*/
	public int[]	m_iABT_Value = new int[4];

	// IT_itemEffectID
	public Dictionary<NetMessage.eITEM_EFFECT_TYPE, ItemEffect> m_dicEffect = new Dictionary<NetMessage.eITEM_EFFECT_TYPE, ItemEffect>();

	//---------------------------------------------------------------------------------------------------
	public virtual bool Parse(XmlElement kElement)
	{
		// Rows whose COMMENT value ParseBool does not read as true are skipped: Parse returns
		// false and no field is filled in.
		if (gs.XMLUtil.ParseBool(kElement.GetAttribute("COMMENT")) == false) return false;

		m_iID = Convert.ToInt32(kElement.GetAttribute("ITEMID"));
		m_strImageFile = kElement.GetAttribute("ITEM_IMG");
		gs.XMLUtil.StringToEnum("ITEM_TYPE_" + kElement.GetAttribute("GROUP"), ref m_eItemType);
		gs.XMLUtil.StringToEnum("CHAR_" + kElement.GetAttribute("GRADE"), ref m_eGradeLimit);
		string strItemGradeStr = kElement.GetAttribute("ITEM_GRADE").ToUpper() + "_RANK";
		gs.XMLUtil.StringToEnum(strItemGradeStr, ref m_eItemGrade);
		m_iLvLimit = Convert.ToInt32(kElement.GetAttribute("LEVEL"));

		// 시간 제한 
		string strTimelimit = kElement.GetAttribute("TIME");
		// Only the exact text "NONE" means no limit. An empty TIME counts as limited, and text
		// that fails to parse leaves m_sTimeLimit at DateTime.MinValue.
		m_bTimeLimitedItem = (strTimelimit != "NONE");
		if (m_bTimeLimitedItem)
			DateTime.TryParse(kElement.GetAttribute("TIME"), out m_sTimeLimit);

		m_strName = kElement.GetAttribute("NAME_KEY");
		m_iReSellPrice = Convert.ToInt32(kElement.GetAttribute("RESELL_PRICE"));
		m_iEnchantPrice = Convert.ToInt32(kElement.GetAttribute("ENCHANT_PRICE"));
		m_bFieldDrop = gs.XMLUtil.ParseBool(kElement.GetAttribute("FIELD_DROP"));
		m_bTrade = gs.XMLUtil.ParseBool(kElement.GetAttribute("TRADE"));
		gs.XMLUtil.StringToEnum("CHAR_TYPE_" + kElement.GetAttribute("CHARACTER"), ref m_eCharType);
		m_bAuction_AutoWord = gs.XMLUtil.ParseBool(kElement.GetAttribute("AUCTION_SEARCH"));
		m_iOverlap = Convert.ToInt32(kElement.GetAttribute("OVERLAP"));

		// Item Effect
		string strAttr;
		// Reads the four slots EFFECTID1 to EFFECTID4. Convert.ToInt32 throws on an empty
		// attribute, so each slot must hold a number.
		for (int i = 0; i < 4; ++i)
		{
			strAttr = "EFFECTID" + (i + 1);
			int EffectID = Convert.ToInt32(kElement.GetAttribute(strAttr));
			ItemEffect iEffect = Singleton<ItemEffectScript>.Instance.GetItemEffectData(EffectID);
			if (iEffect != null)
			{
				// Each effect type is kept once. A later slot with the same type is logged and
				// dropped, so the first slot wins.
				if (!m_dicEffect.ContainsKey(iEffect.m_eEffectType))
					m_dicEffect.Add(iEffect.m_eEffectType, iEffect);
				else
					Debug.LogError("duplication ItemEffectType :: ItemID : " + m_iID + "  EffectID : " + EffectID + "  EffectType : " + iEffect.m_eEffectType);
			}
		}

		// Slots in eABILITY_TYPE order: power, control, impact, stamina.
		m_iABT_Value[0]			= Convert.ToInt32(kElement.GetAttribute("POWER"));
		m_iABT_Value[2]			= Convert.ToInt32(kElement.GetAttribute("IMPACT"));
		m_iABT_Value[1]			= Convert.ToInt32(kElement.GetAttribute("CONTROL"));
		m_iABT_Value[3]			= Convert.ToInt32(kElement.GetAttribute("STAMINA"));

		if (false == int.TryParse(kElement.GetAttribute("FIRSTABT"), out m_iFirstABT))
		{
			m_iFirstABT = 0;
		}

		string strShopID = kElement.GetAttribute("SHOPID");
		// SHOPID is optional. When it is absent, the value already in m_iShopID stays.
		if(strShopID != string.Empty)
		{
			m_iShopID = Convert.ToInt32(kElement.GetAttribute("SHOPID"));
		}
		string strSetBoostID = kElement.GetAttribute("SETID");
		// SETID is optional. A missing or non-numeric value leaves 0.
		int.TryParse(strSetBoostID, out m_nCollectionABTId);
		
		// A missing or invalid ENCHANT_LEVEL_MAX leaves 0. Weapons, armor and accessories get 20
		// and an error log instead; other types keep 0.
		if(false == int.TryParse( kElement.GetAttribute("ENCHANT_LEVEL_MAX"), out m_iEnchantRankMax))
		{
			if(m_eItemType == gs.ITEM_TYPE.WEAPON || m_eItemType == gs.ITEM_TYPE.ARMOR || m_eItemType == gs.ITEM_TYPE.ACCESSORY)
			{
				m_iEnchantRankMax = 20; // 디폴트 맥스 값
				Singleton<LogManager>.Instance.LogError("dev] ItemBase Parse error!! - m_iEnchantRankMax is " + kElement.GetAttribute("ENCHANT_LEVEL_MAX"));
			}
		}
		m_iEnchantTryMaxCount = Convert.ToInt32(kElement.GetAttribute("ENCHANT_TRY_MAXCOUNT"));
		m_strMaker = kElement.GetAttribute("MADEBY");

		m_strDesc = kElement.GetAttribute("DESC_KEY");
		m_strDesc2 = kElement.GetAttribute("DESC2_KEY");

		// PACK_MAX is read through the Attributes indexer. If it is missing, this throws instead
		// of giving an empty string.
		m_iPackMax = Convert.ToInt32(kElement.Attributes["PACK_MAX"].Value);

		m_moneyType = ParseMoneyType(kElement.GetAttribute("MONEY_TYPE"));	// 2014.11.17_현금( 유니티에서 쓸라고 한거) -_-;;

		string strEvent = kElement.GetAttribute("EVENT");
		if (strEvent != string.Empty)
		{
			m_nEvent = Convert.ToInt32(kElement.GetAttribute("EVENT"));
		}

		return true;
	}

	/// <summary>
	/// Matching ignores case. Both "usd" and "krw" map to RC, and any other text, including empty,
	/// gives CHARGE.
	/// </summary>
	public static gs.eMoneyType ParseMoneyType(string strMoneyType)	// 2014.11.17_현금( 유니티에서 쓸라고 한거) -_-;;
	{
		if (strMoneyType.ToLower().Equals("gp")) return gs.eMoneyType.GP;
		else if (strMoneyType.ToLower().Equals("sp")) return gs.eMoneyType.SP;
		else if (strMoneyType.ToLower().Equals("usd")) return gs.eMoneyType.RC;
		else if (strMoneyType.ToLower().Equals("krw")) return gs.eMoneyType.RC;
		else if (strMoneyType.ToLower().Equals("chip")) return gs.eMoneyType.ELIXIR;
		return gs.eMoneyType.CHARGE;	// 유효하지 않은 값은 충전ㅋ금으로 해버림.
	}

	public ItemEffect GetItemEffect(NetMessage.eITEM_EFFECT_TYPE eEffectType)
	{
		if (m_dicEffect.ContainsKey(eEffectType))
			return m_dicEffect[eEffectType];
		return null;
	}

	public List<ItemEffect> GetItemAllEffect()
	{
		List<ItemEffect> listItemEffect = new List<ItemEffect>();
		var enumerator = m_dicEffect.GetEnumerator();
		while (enumerator.MoveNext())
		{
			// Returns only effects that ItemEffectScript still holds, in a new list on each call.
			if (Singleton<ItemEffectScript>.Instance.IsContainItemEffect(enumerator.Current.Value.m_nEffectID))
				listItemEffect.Add(enumerator.Current.Value);
		}
		return listItemEffect;
	}

	public bool IsEventItem()
	{
		// Any nonzero EVENT, including a negative one, marks an event item.
		return (m_nEvent == 0) ? false : true;
	}
}
