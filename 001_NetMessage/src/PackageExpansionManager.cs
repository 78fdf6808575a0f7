/*
 * Loads the package script once, in the constructor, into three groups. Limited packages go into a
 * list, link packages into a list sorted by PackageExpansionLinkDataCompare, and lucky packs into
 * dictionaries keyed by their ShopID. Lookups by shop id search these collections. Limited remain
 * counts and the last lucky-pack result come from server data through the Set methods, each of
 * which clears its collection first. IsConditionHide checks a limited package's sale window and
 * level range against the current time and the player's level.
 */
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Packages beyond the plain shop, from GAMEDATA/PackageScript: limited packages (a stock per
/// player and in total, the server's counts in m_ListLimitPackgeInfo), the link (upgrade) packages
/// bought level by level, and lucky packs that give one group of their goods.
/// </summary>
public class PackageExpansionManager : Singleton<PackageExpansionManager>
{
	private List<PackageExpansionData> m_ListLimitedPackageExpansion = new List<PackageExpansionData>();
	private List<PackageExpansionData> m_ListLinkPackageExpansion = new List<PackageExpansionData>();
	private Dictionary<int, LuckyPackData> m_dicLuckyPack = new Dictionary<int, LuckyPackData>();
	/// <summary>
	/// The goods shop ids a lucky pack can give, keyed by the lucky pack's ShopID.
	/// </summary>
	private Dictionary<int, List<int>> m_dicLuckyPackShopIDs = new Dictionary<int, List<int>>();
	/// <summary>
	/// The group sizes of a lucky pack, keyed the same way; GetMaxLuckyPackGroupCount takes the
	/// largest.
	/// </summary>
	private Dictionary<int, List<int>> m_dicLuckyPackGroupCounts = new Dictionary<int, List<int>>();
	/// <summary>
	/// Keyed by ShopID and rebuilt as a whole by SetListLimitPackgeInfo.
	/// </summary>
	private Dictionary<int, LimitPackgeRemainData> m_ListLimitPackgeInfo = new Dictionary<int, LimitPackgeRemainData>();

	// The goods the last lucky pack gave.
	public List<LuckPackResultGaindData> m_ListLuckPackResultGaindData = new List<LuckPackResultGaindData>();

	// 링크 패키지 상태 (the server's link info)
	public int m_nLinkShopSetID = 0;
	/// <summary>
	/// Parse leaves the level, buy time and active-level fields at these starting values. Only the
	/// set id, the maximum buy count and the remain count come from the script.
	/// </summary>
	public int m_nLinkShopActiveLevel = 1;
	public int m_nLinkShopLastBuyingLevel = 0;
	public int m_nLinkMaxBuyingAbleCount = 0;
	public int m_nLinkRemainCount = 0;
	public DateTime m_LinkLastBuyTime = DateTime.MinValue;

	public eShopPosition mOpeneShopPosition = eShopPosition.SHOP;
	public ePackageExpansionOpenType m_eOpenType = ePackageExpansionOpenType.NONE;

	public PackageExpansionManager()
	{
		// Runs when the singleton is first built; a missing file leaves every collection empty.
		Parse("GAMEDATA/PackageScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc doc = new XMLDoc(strFile, false);
		if (doc.FileNotFount)
			return false;

		foreach (XmlNode node in doc.SelectNodes("/db/PackageExpansion_Set/PackageExpansion_Info"))
		{
			PackageExpansionData data = ParseData(node as XmlElement);
			if (data != null)
				m_ListLimitedPackageExpansion.Add(data);
		}

		XmlNodeList linkSets = doc.SelectNodes("/db/LinkPackage_Set");
		// Each LinkPackage_Set overwrites the set id and the buy count, so with several sets the
		// last one's values stay, while the packages of all sets are pooled into one list.
		foreach (XmlNode set in linkSets)
		{
			XmlElement setElement = set as XmlElement;
			int.TryParse(setElement.GetAttribute("SetID"), out m_nLinkShopSetID);
			int.TryParse(setElement.GetAttribute("Max_Buy_Count"), out m_nLinkMaxBuyingAbleCount);
			// The remaining buy count starts at the maximum.
			m_nLinkRemainCount = m_nLinkMaxBuyingAbleCount;
			foreach (XmlNode node in set.SelectNodes("LinkPackage_Info"))
			{
				PackageExpansionData data = ParseData(node as XmlElement);
				if (data != null)
					m_ListLinkPackageExpansion.Add(data);
			}
		}
		// Sorted once, after every set is read, so GetListLinkPackageExpansion and the Find calls
		// below see the comparer's order.
		m_ListLinkPackageExpansion.Sort(new PackageExpansionLinkDataCompare());

		foreach (XmlNode node in doc.SelectNodes("/db/LuckyPack_Set/LuckyPack_Info"))
		{
			XmlElement xe = node as XmlElement;
			LuckyPackData lucky = new LuckyPackData();
			// Rows without a numeric ShopID are skipped, and a repeated ShopID replaces the
			// earlier row in all three dictionaries.
			if (!int.TryParse(xe.GetAttribute("ShopID"), out lucky.m_nShopID))
				continue;
			int.TryParse(xe.GetAttribute("Drop_Count"), out lucky.m_nDropConut);
			m_dicLuckyPack[lucky.m_nShopID] = lucky;
			m_dicLuckyPackShopIDs[lucky.m_nShopID] = ParseIntList(xe.GetAttribute("Item_ShopIDs"));
			m_dicLuckyPackGroupCounts[lucky.m_nShopID] = ParseIntList(xe.GetAttribute("Group_Counts"));
		}
		return true;
	}

	private PackageExpansionData ParseData(XmlElement xe)
	{
		PackageExpansionData data = new PackageExpansionData();
		// Returns null for a row without a numeric ShopID, and both callers drop it.
		if (!int.TryParse(xe.GetAttribute("ShopID"), out data.m_nShopID))
			return null;
		int.TryParse(xe.GetAttribute("LimitID"), out data.m_nLimitID);
		int.TryParse(xe.GetAttribute("Player_Max_Count"), out data.m_nPlayerPackageMaxRemainCount);
		int.TryParse(xe.GetAttribute("Total_Max_Count"), out data.m_nTotalPackageMaxRemainCount);
		data.m_bTimeCount = gs.XMLUtil.ParseBool(xe.GetAttribute("Time_Count"));
		data.m_bLuckyPack = gs.XMLUtil.ParseBool(xe.GetAttribute("Lucky_Pack"));
		// A missing or unparsable start or end time leaves that side of the window open, so
		// IsConditionHide never hides on that side.
		if (!DateTime.TryParse(xe.GetAttribute("Start_Time"), out data.mStartTime))
			data.mStartTime = DateTime.MinValue;
		if (!DateTime.TryParse(xe.GetAttribute("End_Time"), out data.mEndTime))
			data.mEndTime = DateTime.MaxValue;
		// A failed enum lookup leaves the field at its default.
		gs.XMLUtil.StringToEnum<NetMessage.eBILLING_SERVICE_TYPE>(xe.GetAttribute("Market"), ref data.m_eBllingType);
		data.m_eMoneyType = InAppData.ParseMoneyType(xe.GetAttribute("Money_Type"));
		byte.TryParse(xe.GetAttribute("Sell_Level"), out data.m_btSellLevel);
		int.TryParse(xe.GetAttribute("Renew_Buy_Log_Hour"), out data.m_RenewBuyLogHour);
		gs.XMLUtil.StringToEnum<eShopPosition>(xe.GetAttribute("Shop_Position"), ref data.m_eShopPosition);
		data.m_strNameKey = xe.GetAttribute("Name_Key");
		data.m_strNameCaptionKey = xe.GetAttribute("Name_Caption_Key");
		// The level range defaults to 1 through 100 when an attribute is missing.
		if (!int.TryParse(xe.GetAttribute("Min_Level"), out data.m_nMinLevel))
			data.m_nMinLevel = 1;
		if (!int.TryParse(xe.GetAttribute("Max_Level"), out data.m_nMaxLevel))
			data.m_nMaxLevel = 100;
		return data;
	}

	private static List<int> ParseIntList(string text)
	{
		List<int> list = new List<int>();
		// Blank and non-numeric parts are dropped, so "101, 102,,x" gives 101 and 102, and an
		// empty attribute gives an empty list.
		foreach (string part in text.Split(','))
		{
			int value;
			if (int.TryParse(part, out value))
				list.Add(value);
		}
		return list;
	}

	#region 한정 패키지
	public List<PackageExpansionData> GetListLimitedPackageExpansion()
	{
		return m_ListLimitedPackageExpansion;
	}

	public PackageExpansionData GetLimitedPackageExpansionData(int aShopID)
	{
		// Linear search; the first package with that id wins.
		return m_ListLimitedPackageExpansion.Find(x => x.m_nShopID == aShopID);
	}

	/// <summary>
	/// Where the goods are shown: a limited package's own position, else the plain shop.
	/// </summary>
	public eShopPosition GetGoodsPosition(int aShopID)
	{
		PackageExpansionData data = GetLimitedPackageExpansionData(aShopID);
		return (data == null) ? eShopPosition.SHOP : data.m_eShopPosition;
	}

	/// <summary>
	/// A limited package is hidden outside its sale time and outside its level range.
	/// </summary>
	public bool IsConditionHide(int aShopID)
	{
		// An id not in the limited list counts as hidden.
		PackageExpansionData data = GetLimitedPackageExpansionData(aShopID);
		if (data == null)
			return true;

		DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
		// Both bounds are inclusive, so the package still shows at exactly its start or end time.
		if (now < data.mStartTime || now > data.mEndTime)
			return true;

		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		// Sell_Level is a second lower bound: level 5 with range 1 to 100 and sell level 10 is
		// hidden.
		if (level < data.m_nMinLevel || level > data.m_nMaxLevel || level < data.m_btSellLevel)
			return true;

		return false;
	}

	public void SetListLimitPackgeInfo(NetMessage.LIMIT_PACKAGE_INFO[] aList, int aCount)
	{
		// The server's list replaces the previous one as a whole.
		m_ListLimitPackgeInfo.Clear();
		// Reads at most aCount entries and never past the array's end.
		for (int i = 0; i < aCount && i < aList.Length; i++)
		{
			LimitPackgeRemainData data = new LimitPackgeRemainData();
			data.m_nShopID = aList[i].shopId;
			data.m_nPlayerPackageRemainCount = aList[i].myRestCount;
			PackageExpansionData expansion = GetLimitedPackageExpansionData(aList[i].shopId);
			// The total remaining count is set to the script's total maximum, or 0 for an id with
			// no script row.
			data.m_nTotalPackageRemainCount = (expansion == null) ? 0 : expansion.m_nTotalPackageMaxRemainCount;
			// If shopId repeats, the later entry wins.
			m_ListLimitPackgeInfo[data.m_nShopID] = data;
		}
	}

	public LimitPackgeRemainData GetListLimitPackgeInfo(int aShopID)
	{
		LimitPackgeRemainData data = null;
		m_ListLimitPackgeInfo.TryGetValue(aShopID, out data);
		return data;
	}
	#endregion

	#region 링크 패키지
	public List<PackageExpansionData> GetListLinkPackageExpansion()
	{
		return m_ListLinkPackageExpansion;
	}

	public PackageExpansionData GetLinkPackageExpansionData(int aShopID)
	{
		return m_ListLinkPackageExpansion.Find(x => x.m_nShopID == aShopID);
	}

	/// <summary>
	/// The link package of the level bought last, or null before the first buy.
	/// </summary>
	public PackageExpansionData GetLinkPackageDataLastBuyLevel()
	{
		// Matches by sell level, not by shop id; the first package in sorted order with that level
		// is returned.
		return m_ListLinkPackageExpansion.Find(x => x.m_btSellLevel == m_nLinkShopLastBuyingLevel);
	}

	public bool IsUpgradePackage(int aShopID)
	{
		return GetLinkPackageExpansionData(aShopID) != null;
	}
	#endregion

	#region 럭키팩
	public bool IsLuckyPack(int aShopID)
	{
		return m_dicLuckyPack.ContainsKey(aShopID);
	}

	public LuckyPackData GetLuckyPackData(int aShopID)
	{
		LuckyPackData data = null;
		m_dicLuckyPack.TryGetValue(aShopID, out data);
		return data;
	}

	/// <summary>
	/// How many goods the largest group of the lucky pack gives (the room a buyer needs).
	/// </summary>
	public int GetMaxLuckyPackGroupCount(int aShopID)
	{
		List<int> counts = null;
		// A pack with no group counts gives 0.
		if (!m_dicLuckyPackGroupCounts.TryGetValue(aShopID, out counts) || counts.Count == 0)
			return 0;
		// Starting at 0 keeps the result at least 0: counts 2, 5 and 3 give 5.
		int max = 0;
		foreach (int count in counts)
			max = Math.Max(max, count);
		return max;
	}

	/// <summary>
	/// How many goods the lucky pack can give.
	/// </summary>
	public int GetLuckyPackShopIDListCount(int aShopID)
	{
		List<int> ids = null;
		return m_dicLuckyPackShopIDs.TryGetValue(aShopID, out ids) ? ids.Count : 0;
	}

	public void SetListLuckPackResultGaindData(NetMessage.ePLUS_TYPE[] aItemType, int[] aItemValue, int[] aItemCount)
	{
		m_ListLuckPackResultGaindData.Clear();
		// The length follows aItemType. A shorter value or count array gives 0 for the missing
		// entries, so three types with two counts leave the third count 0.
		for (int i = 0; i < aItemType.Length; i++)
		{
			LuckPackResultGaindData data = new LuckPackResultGaindData();
			data.m_eItemType = aItemType[i];
			data.m_nItemValue = (i < aItemValue.Length) ? aItemValue[i] : 0;
			data.m_nItemCount = (i < aItemCount.Length) ? aItemCount[i] : 0;
			m_ListLuckPackResultGaindData.Add(data);
		}
	}
	#endregion

	/// <summary>
	/// Whether the shop id is a store product rather than shop goods.
	/// </summary>
	public bool IsInApp(int aShopID)
	{
		return Singleton<InAppManager>.Instance.GetInAppData(aShopID) != null;
	}
}
