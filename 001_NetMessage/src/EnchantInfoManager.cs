/*
 * Loads enchant settings from XML and answers lookups about them, and defines the plain data types
 * and checks that item combining uses. ParseEnchantUseItem fills the per-tier use-item tables,
 * which GetNeedItemID, GetShowItemIDList and the quick-shop methods then read. Parse fills the
 * resell tables, one per item rank, which GetSellInfo reads. CombineControlInfo parses a rule set
 * and then uses it to decide whether an item may be added as a combine material.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

public class EnchantInfoManager : Singleton<EnchantInfoManager>
{
	/// <summary>
	/// Resell data keyed first by item rank, then by enchant rank; only Parse fills it, with one
	/// inner map per rank set.
	/// </summary>
	Dictionary<eITEM_RANK, Dictionary<int, EnchantItemResellInfo>> m_dicResellInfo = new Dictionary<eITEM_RANK, Dictionary<int, EnchantItemResellInfo>>();

	/// <summary>
	/// Id lists per enchant id, filled by AddIdList; one key can hold several ids.
	/// </summary>
	MultiSortedDictionary<int, int> m_dicNeedItem = new MultiSortedDictionary<int, int>();
	MultiSortedDictionary<int, int> m_dicShowItem1 = new MultiSortedDictionary<int, int>();
	MultiSortedDictionary<int, int> m_dicShowItem2 = new MultiSortedDictionary<int, int>();

	protected int _nMaxEnchantCount = 20;

	// Old enchant window: the use items of each tier (by EnchantStruct.ENCHANT_BTN_ID or
	// EnchantManager.eEnchantTYPE value), their texts and the quick shop goods of each tier.
	Dictionary<int, EnchantUseItem> m_dicEnchantUseItem = new Dictionary<int, EnchantUseItem>();
	Dictionary<int, string> m_dicNeedItemDesc = new Dictionary<int, string>();
	Dictionary<int, string> m_dicShow1ItemDesc = new Dictionary<int, string>();
	Dictionary<int, string> m_dicShow2ItemDesc = new Dictionary<int, string>();
	Dictionary<int, int> m_dicQuickShopId = new Dictionary<int, int>();

	public Dictionary<int, string> NeedItemDesc { get { return m_dicNeedItemDesc; } }
	public Dictionary<int, string> Show1ItemDesc { get { return m_dicShow1ItemDesc; } }
	public Dictionary<int, string> Show2ItemDesc { get { return m_dicShow2ItemDesc; } }

	/// <summary>
	/// Reads /db/Enchant_UseItem_Set/Enchant_UseItem_Info (Enchant_ID, NEED_ITEM, SHOW_ITEM_1,
	/// SHOW_ITEM_2 id lists and their *_TEXT keys, QUICK_SHOP_ID): the items a tier needs or may
	/// use, and the goods its quick-buy button sells.
	/// </summary>
	public void ParseEnchantUseItem(XMLDoc xmlDoc)
	{
		// Every table is emptied or replaced first, so a second call rebuilds the data rather than
		// adding to it.
		m_dicEnchantUseItem.Clear();
		m_dicNeedItemDesc.Clear();
		m_dicShow1ItemDesc.Clear();
		m_dicShow2ItemDesc.Clear();
		m_dicQuickShopId.Clear();
		m_dicNeedItem = new MultiSortedDictionary<int, int>();
		m_dicShowItem1 = new MultiSortedDictionary<int, int>();
		m_dicShowItem2 = new MultiSortedDictionary<int, int>();

		foreach (XmlNode node in xmlDoc.SelectNodes("/db/Enchant_UseItem_Set/Enchant_UseItem_Info"))
		{
			XmlElement element = node as XmlElement;
			EnchantUseItem useItem = new EnchantUseItem();
			// Elements that EnchantUseItem.Parse rejects add nothing to any table.
			if (!useItem.Parse(element))
				continue;

			int id = useItem.EnchantID;
			// The indexer is used, so a later element with the same EnchantID replaces the earlier
			// use item and desc texts.
			m_dicEnchantUseItem[id] = useItem;
			m_dicNeedItemDesc[id] = element.GetAttribute("NEED_ITEM_DESC");
			m_dicShow1ItemDesc[id] = element.GetAttribute("SHOW_ITEM_1_DESC");
			m_dicShow2ItemDesc[id] = element.GetAttribute("SHOW_ITEM_2_DESC");
			AddIdList(m_dicNeedItem, id, element.GetAttribute("NEED_ITEM"));
			AddIdList(m_dicShowItem1, id, element.GetAttribute("SHOW_ITEM_1"));
			AddIdList(m_dicShowItem2, id, element.GetAttribute("SHOW_ITEM_2"));

			int shopId;
			// A missing or non-numeric QUICK_SHOP_ID leaves no entry, and GetEnchantQuickShopId
			// then reports 0.
			if (int.TryParse(element.GetAttribute("QUICK_SHOP_ID"), out shopId))
				m_dicQuickShopId[id] = shopId;
		}
	}

	/// <summary>
	/// Splits a comma-separated id list, trims each part and adds only the parts that parse as
	/// ints. For example, "101, 102,,x" adds 101 and 102 under the key. A missing attribute comes
	/// back from GetAttribute as an empty string, which adds nothing.
	/// </summary>
	static void AddIdList(MultiSortedDictionary<int, int> dic, int key, string list)
	{
		foreach (string s in list.Split(','))
		{
			int v;
			if (int.TryParse(s.Trim(), out v))
				dic.Add(key, v);
		}
	}

	/// <summary>The use items of a tier, or null.</summary>
	public EnchantUseItem GetEnchantNeedItem(EnchantManager.eEnchantTYPE type)
	{
		EnchantUseItem item;
		// The tier enum value is the key, which is the same Enchant_ID that ParseEnchantUseItem
		// stored.
		return m_dicEnchantUseItem.TryGetValue((int)type, out item) ? item : null;
	}

	/// <summary>Goods id the tier's quick-buy button sells; 0 when it sells none.</summary>
	public int GetEnchantQuickShopId(int enchantId)
	{
		int shopId;
		return m_dicQuickShopId.TryGetValue(enchantId, out shopId) ? shopId : 0;
	}

	public bool IsEnchantQuickShopOpen(int enchantId)
	{
		int shopId = GetEnchantQuickShopId(enchantId);
		// Open only when a positive goods id is set and GoodsManager knows that goods id.
		return shopId > 0 && Singleton<GoodsManager>.Instance.GetGoods(shopId) != null;
	}

	public int MaxEnchantCount
	{
		get { return _nMaxEnchantCount; }
	}

	/// <summary>
	/// Reads six fixed rank sets in the order Ultimate, Legend, Unique, Rare, Advanced, Normal, and
	/// tags each entry with its set's rank. Every set is stored with Dictionary.Add, so this must
	/// run only once per instance, because a rank already present throws. Within one set, two
	/// elements with the same mEnchantRank also throw. Elements whose own Parse fails are skipped.
	/// </summary>
	public bool Parse(string sFileName)
	{

		XMLDoc xmlDoc = new XMLDoc(sFileName,false);

		Dictionary<int, EnchantItemResellInfo> dicUlti = new Dictionary<int, EnchantItemResellInfo>();
		XmlNodeList vNode1 = xmlDoc.SelectNodes("/db/Ultimate_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.ULTIMATE_RANK;
				dicUlti.Add(info.mEnchantRank, info);
			}
		}
		// The rank is stored even when no element parsed, so GetSellInfo finds an empty map
		// instead of a missing rank.
		m_dicResellInfo.Add(eITEM_RANK.ULTIMATE_RANK, dicUlti);

		Dictionary<int, EnchantItemResellInfo> dicLeg = new Dictionary<int, EnchantItemResellInfo>();
		vNode1 = xmlDoc.SelectNodes("/db/Legend_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.LEGEND_RANK;
				dicLeg.Add(info.mEnchantRank, info);
			}
		}
		m_dicResellInfo.Add(eITEM_RANK.LEGEND_RANK, dicLeg);

		Dictionary<int, EnchantItemResellInfo> dicUniq = new Dictionary<int, EnchantItemResellInfo>();
		vNode1 = xmlDoc.SelectNodes("/db/Unique_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.UNIQUE_RANK;
				dicUniq.Add(info.mEnchantRank, info);
			}
		}
		m_dicResellInfo.Add(eITEM_RANK.UNIQUE_RANK, dicUniq);

		Dictionary<int, EnchantItemResellInfo> dicRare = new Dictionary<int, EnchantItemResellInfo>();
		vNode1 = xmlDoc.SelectNodes("/db/Rare_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.RARE_RANK;
				dicRare.Add(info.mEnchantRank, info);
			}
		}
		m_dicResellInfo.Add(eITEM_RANK.RARE_RANK, dicRare);

		Dictionary<int, EnchantItemResellInfo> dicAdvan = new Dictionary<int, EnchantItemResellInfo>();
		vNode1 = xmlDoc.SelectNodes("/db/Advanced_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.ADVANCED_RANK;
				dicAdvan.Add(info.mEnchantRank, info);
			}
		}
		m_dicResellInfo.Add(eITEM_RANK.ADVANCED_RANK, dicAdvan);

		Dictionary<int, EnchantItemResellInfo> dicNomal = new Dictionary<int, EnchantItemResellInfo>();
		vNode1 = xmlDoc.SelectNodes("/db/Normal_Resell_Set/Enchant_Resell_Info");
		foreach (XmlNode node in vNode1)
		{
			XmlElement element = node as XmlElement;

			EnchantItemResellInfo info = new EnchantItemResellInfo();
			if (info.Parse(element) == true)
			{
				info.mItemRank = eITEM_RANK.NORMAL_RANK;
				dicNomal.Add(info.mEnchantRank, info);
			}
		}
		m_dicResellInfo.Add(eITEM_RANK.NORMAL_RANK, dicNomal);

		return true;
	}

	/// <summary>
	/// Returns the first id in the tier's NEED_ITEM list, or -1 when ParseEnchantUseItem stored no
	/// id for that tier.
	/// </summary>
	public int GetNeedItemID(int nEnchantID)
	{
		if (m_dicNeedItem.ContainsKey(nEnchantID))
			return m_dicNeedItem[nEnchantID][0];

		return -1;
	}

	public List<int> GetNeedItemIDList(int nEnchantID)
	{
		if (m_dicNeedItem.ContainsKey(nEnchantID))
			return m_dicNeedItem[nEnchantID];

		return null;
	}

	/// <summary>
	/// ShowItemIndex picks the SHOW_ITEM_1 or SHOW_ITEM_2 list. Any other index, or a tier with no
	/// ids, gives null.
	/// </summary>
	public List<int> GetShowItemIDList(int ShowItemIndex, int nEnchantID)
	{
		switch (ShowItemIndex)
		{
			case 1:
				if (m_dicShowItem1.ContainsKey(nEnchantID))
					return m_dicShowItem1[nEnchantID];
				break;
			case 2:
				if (m_dicShowItem2.ContainsKey(nEnchantID))
					return m_dicShowItem2[nEnchantID];
				break;
		}

		return null;
	}

	/// <summary>
	/// Gives null when either the item rank or the enchant rank within it has no entry, so callers
	/// must check for null.
	/// </summary>
	public EnchantItemResellInfo GetSellInfo(eITEM_RANK eRank, int nEnchantRank)
	{
		if (!m_dicResellInfo.ContainsKey(eRank))
			return null;

		if (!m_dicResellInfo[eRank].ContainsKey(nEnchantRank))
			return null;

		return m_dicResellInfo[eRank][nEnchantRank];
	}

	#region Check Material
	/// <summary>
	/// Turns repeated inventory slots into -1, keeping the first occurrence, so no slot goes out
	/// twice. The checks run in order: 1 against 2, 1 against 3, then 2 against 3. For example,
	/// (3,3,3) becomes (3,-1,-1), and (2,5,5) becomes (2,5,-1).
	/// </summary>
	public void SendPacketInventoryIndex(ref SByte inventoryIndex1, ref SByte inventoryIndex2, ref SByte inventoryIndex3)
	{
		if (inventoryIndex1 == inventoryIndex2)
			inventoryIndex2 = -1;

		if (inventoryIndex1 == inventoryIndex3)
			inventoryIndex3 = -1;

		if (inventoryIndex2 == inventoryIndex3)
			inventoryIndex3 = -1;
	}
	#endregion // Check Material

	private int m_nEffectEnchantRank = 20;
	public int EFFECT_ENCHANT_RANK
	{
		get { return m_nEffectEnchantRank; }
	}

	public void ClearAll()
	{

	}
}


/// <summary>
/// Plain holder for combine material settings per rank.
/// </summary>
public class CombineMaterialSet
{
	public eITEM_RANK m_Rank;
	public int m_OptionGrade;
	public eMONEY_TYPE m_MoneyType;
	public float[] m_GradeVariable = new float[6];
	public int[] m_Price = new int[2];

	public CombineMaterialSet(eITEM_RANK rank, float[] grade, int optionGrade, eMONEY_TYPE moneyType, int[] price)
	{
		m_Rank = rank;
		// The constructor stores the caller's arrays by reference, replacing the default arrays,
		// so later changes to those arrays show through here.
		m_GradeVariable = grade;
		m_OptionGrade = optionGrade;
		m_MoneyType = moneyType;
		m_Price = price;
	}
}

/// <summary>
/// Pairs an item id with a text key.
/// </summary>
public class CombineExceptItem
{
	public int m_itemID;
	public string m_DescKey = string.Empty;

	public CombineExceptItem(int itemID, string descKey)
	{
		m_itemID = itemID;
		m_DescKey = descKey;
	}
}

/// <summary>
/// Plain holder for one item entry of a combine group, including its active flag and get rate.
/// </summary>
public class CombineGroupItem
{
	public int m_GroupID;
	public int m_ItemId;
	public eITEM_RANK m_Rank;
	public eITEM_TYPE m_Type;
	public int[] m_Ability = new int[4];
	public bool m_isActive;
	public float m_fGetRate;

	public CombineGroupItem(int groupid, int itemid, eITEM_RANK rank, eITEM_TYPE type, int[] ability, bool isActive, float getRate)
	{
		m_GroupID = groupid;
		m_ItemId = itemid;
		m_Rank = rank;
		m_Type = type;
		m_Ability = ability;
		m_isActive = isActive;
		m_fGetRate = getRate;
	}

}

/// <summary>
/// Limits on which items may be combine materials: grade range, enchant level range, transcend
/// grade range, and whether grade or type must match the base item.
/// </summary>
public class CombineControlInfo
{
	public eITEM_RANK m_eGradeMin;
	public eITEM_RANK m_eGradeMax;
	public bool m_bStandardGrade;
	public bool m_bStandardItemType;

	public int m_iEnchantLvMin;
	public int m_iEnchantLvMax;

	public int m_iOverflowRankMin;
	public int m_iOverflowRankMax;

	public CombineControlInfo()
	{

	}

	/// <summary>
	/// Reads the attributes in a fixed order and stops at the first one that fails, logging it and
	/// returning false. Fields after that point keep their earlier values. The grade attributes are
	/// ints cast to eITEM_RANK. The two flags need text that bool.TryParse accepts, such as "true"
	/// or "False".
	/// </summary>
	public bool ParseInfo(XmlElement xe)
	{
		int iTempValue = 0;
		if(false == int.TryParse(xe.GetAttribute("ItemGrade_Min"), out iTempValue))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - ItemGrade_Min is " + xe.GetAttribute("ItemGrade_Min"));
			m_eGradeMin = eITEM_RANK.NORMAL_RANK;
			return false;
		}

		// A grade of 0 is read as NORMAL_RANK for the minimum and ULTIMATE_RANK for the maximum.
		if (iTempValue == 0)
			m_eGradeMin = eITEM_RANK.NORMAL_RANK;
		else
			m_eGradeMin = (eITEM_RANK)iTempValue;

		if (false == int.TryParse(xe.GetAttribute("ItemGrade_Max"), out iTempValue))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - ItemGrade_Max is " + xe.GetAttribute("ItemGrade_Max"));
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
			return false;
		}

		if (iTempValue == 0)
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
		else
			m_eGradeMax = (eITEM_RANK)iTempValue;

		if(false == bool.TryParse(xe.GetAttribute("GradeMatch_Standard"), out m_bStandardGrade))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - GradeMatch_Standard is " + xe.GetAttribute("GradeMatch_Standard"));
			m_bStandardGrade = false;
			return false;
		}

		if (false == bool.TryParse(xe.GetAttribute("TypeMatch_Standard"), out m_bStandardItemType))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - TypeMatch_Standard is " + xe.GetAttribute("TypeMatch_Standard"));
			m_bStandardItemType = false;
			return false;
		}

		if(false == int.TryParse(xe.GetAttribute("EnchantLv_Min"), out m_iEnchantLvMin))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - EnchantLv_Min is " + xe.GetAttribute("EnchantLv_Min"));
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
			return false;
		}

		if(false == int.TryParse(xe.GetAttribute("EnchantLv_Max"), out m_iEnchantLvMax))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - EnchantLv_Max is " + xe.GetAttribute("EnchantLv_Max"));
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
			return false;
		}

		if(false == int.TryParse(xe.GetAttribute("Transcend_Rank_Min"), out m_iOverflowRankMin))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - Transcend_Rank_Min is " + xe.GetAttribute("Transcend_Rank_Min"));
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
			return false;
		}

		if(false == int.TryParse(xe.GetAttribute("Transcend_Rank_Max"), out m_iOverflowRankMax))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineControlInfo Parse error!! - Transcend_Rank_Max is " + xe.GetAttribute("Transcend_Rank_Max"));
			m_eGradeMax = eITEM_RANK.ULTIMATE_RANK;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Checks the material against the grade range using the enum ordering. The enchant and
	/// transcend checks run only when the material is an InvenEquipmentItem. With a null baseItem
	/// only these range checks apply; otherwise the grade and type matching flags compare the
	/// material with the base item. Both items are looked up through ItemManager by item id.
	/// </summary>
	public bool CheckAddMaterial(InvenItemBase baseItem, InvenItemBase materialItem)
	{
		ItemBase itembaseMaterial = Singleton<ItemManager>.Instance.GetItem(materialItem.m_iItemID);

		if (m_eGradeMin > itembaseMaterial.m_eItemGrade || m_eGradeMax < itembaseMaterial.m_eItemGrade)
			return false;

		if(materialItem is InvenEquipmentItem)
		{
			InvenEquipmentItem equipItem = materialItem as InvenEquipmentItem;

			// Rejects levels outside the range. If the minimum is above the maximum, every
			// equipment material is rejected; for example, with min 3 and max 5, level 6 fails.
			if (m_iEnchantLvMin > equipItem.m_EquipInven.enchantInfo.enchantLevel ||
				m_iEnchantLvMax < equipItem.m_EquipInven.enchantInfo.enchantLevel
				|| m_iEnchantLvMin > m_iEnchantLvMax)
				return false;

			if (m_iOverflowRankMin > equipItem.m_EquipInven.transcendInfo.transcendGrade ||
				m_iOverflowRankMax < equipItem.m_EquipInven.transcendInfo.transcendGrade)
				return false;
		}

		if (baseItem == null)
			return true;

		ItemBase itembaseOrigin = Singleton<ItemManager>.Instance.GetItem(baseItem.m_iItemID);
		if(m_bStandardGrade && itembaseOrigin.m_eItemGrade != itembaseMaterial.m_eItemGrade)
		{
			return false;
		}

		if(m_bStandardItemType && itembaseOrigin.m_eItemType != itembaseMaterial.m_eItemType)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// The same rules as the overload above, used when both arguments are typed as
	/// InvenEquipmentItem. It reads grade and type from each item's m_Item rather than from
	/// ItemManager, and it always applies the enchant and transcend checks.
	/// </summary>
	public bool CheckAddMaterial(InvenEquipmentItem baseItem, InvenEquipmentItem materialItem)
	{
		if (m_eGradeMin > materialItem.m_Item.m_eItemGrade || m_eGradeMax < materialItem.m_Item.m_eItemGrade)
			return false;

		if (m_iEnchantLvMin > materialItem.m_EquipInven.enchantInfo.enchantLevel ||
			m_iEnchantLvMax < materialItem.m_EquipInven.enchantInfo.enchantLevel
			|| m_iEnchantLvMin > m_iEnchantLvMax)
			return false;

		if (m_iOverflowRankMin > materialItem.m_EquipInven.transcendInfo.transcendGrade ||
			m_iOverflowRankMax < materialItem.m_EquipInven.transcendInfo.transcendGrade)
			return false;

		if (baseItem == null)
			return true;
		if (m_bStandardGrade && baseItem.m_Item.m_eItemGrade != materialItem.m_Item.m_eItemGrade)
			return false;

		if (m_bStandardItemType && baseItem.m_Item.m_eItemType != materialItem.m_Item.m_eItemType)
			return false;

		return true;
	}

}


/// <summary>
/// The support item for one result item type, with the shop id to buy it from and the least count
/// needed.
/// </summary>
public class CombineSupportItemInfo
{
	private int m_ItemID;
	private int m_ShopID;
	private eITEM_TYPE m_eItemType;
	private int m_iNeedCount;

	public CombineSupportItemInfo()
	{

	}

	public int ItemID		{ get { return m_ItemID; } }
	public int ShopID		{ get { return m_ShopID; } }
	public eITEM_TYPE ItemTyp { get { return m_eItemType; } }
	public int NeedCount { get { return m_iNeedCount; } }

	/// <summary>
	/// Parses item id, shop id, result type and needed count in that order, and returns false at
	/// the first failure after logging it.
	/// </summary>
	public bool ParseInfo(XmlElement xe)
	{
		if(false == int.TryParse(xe.GetAttribute("Use_Itemid"), out m_ItemID))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineSupportItemInfo Parse error!! - Use_Itemid is " + xe.GetAttribute("Use_Itemid"));
			return false;
		}

		if(false == int.TryParse(xe.GetAttribute("Use_Shopid"), out m_ShopID))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineSupportItemInfo Parse error!! - Use_Shopid is " + xe.GetAttribute("Use_Shopid"));
			return false;
		}

		// The enum name is built as "ITEM_TYPE_" plus the upper-cased attribute, so "Weapon" looks
		// up ITEM_TYPE_WEAPON.
		if(false == gs.XMLUtil.StringToEnum<eITEM_TYPE>("ITEM_TYPE_" + xe.GetAttribute("Result_Item_Type").ToUpper(), ref m_eItemType))
		{
			Singleton<LogManager>.Instance.LogError("rowan] CombineSupportItemInfo Parse error!! - Result_Item_Type is " + xe.GetAttribute("Result_Item_Type"));
			return false;
		}

		if (false == int.TryParse(xe.GetAttribute("Use_Min_Count"), out m_iNeedCount))
		{
			// On failure the count is set to 1 before returning false.
			m_iNeedCount = 1;
			Singleton<LogManager>.Instance.LogError("rowan] CombineSupportItemInfo Parse error!! - Use_Min_Count is " + xe.GetAttribute("Use_Min_Count"));
			return false;
		}

		return true;
	}
}


/// <summary>
/// An item id with a grade and a count, read from ITEMID, GRADE and COUNT.
/// </summary>
public class CombineItemInfo
{
	private int m_nItemID;
	private eITEM_RANK m_ItemGrade;
	private int m_nCount;

	public CombineItemInfo() { }

	public int nItemID
	{
		get { return m_nItemID; }
	}

	public eITEM_RANK ItemGrade
	{
		get { return m_ItemGrade; }
	}

	public int nCount
	{
		get { return m_nCount; }
	}

	/// <summary>
	/// int.Parse throws on a missing or non-numeric ITEMID or COUNT. The catch logs the exception
	/// and returns false.
	/// </summary>
	public bool Parse(XmlElement xe)
	{
		try
		{
			string sValue = xe.GetAttribute("ITEMID");
			m_nItemID = int.Parse(sValue);
			sValue = xe.GetAttribute("GRADE");
			// GRADE is upper-cased and suffixed, so "Rare" becomes RARE_RANK. StringToEnum's
			// result is not tested, so only ITEMID and COUNT decide the return value.
			XMLUtil.StringToEnum<eITEM_RANK>(string.Format("{0}_RANK", sValue.ToUpper()), ref m_ItemGrade);
			sValue = xe.GetAttribute("COUNT");
			m_nCount = int.Parse(sValue);
		}
		catch(Exception ex)
		{
			Singleton<LogManager>.Instance.LogError("CombineItemInfo Parse error!!" + ex);
			return false;
		}

		return true;
	}
}


/// <summary>
/// One tip for a page type, with its order and text key.
/// </summary>
public class EnchantRollingTip
{
	public string mPageType;
	public int mTipID;
	public int mTipOrder;
	public string mTipDescKey;

	public EnchantRollingTip(string PageType, int TipID, int TipOrder, string TipDesc)
	{
		mPageType = PageType;
		mTipID = TipID;
		mTipOrder = TipOrder;
		mTipDescKey = TipDesc;
	}
}
