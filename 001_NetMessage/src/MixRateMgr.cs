/*
 * Compose success rates live in six tables, one for each item kind (club, bag, cover) and each pay
 * kind; the _STAR adders fill the star tables. The Add methods append a rate to a grade's list in
 * call order, so the data must be loaded in enchant order. Each Get overload picks a table by
 * bStar, and GetRate turns the item's rank into its grade key and indexes the list by enchant
 * level.
 */
using System.Collections.Generic;

/// <summary>
/// Compose success rates (percent) by material grade, one list per item kind and pay kind: the
/// n-th rate of a grade, in the order of the data, is the rate of a material enchanted to +n.
/// </summary>
public class MixRateMgr : Singleton<MixRateMgr>
{
	/// <summary>
	/// The key is the grade name and the value holds the rates in the order they were added, so
	/// index n is the rate for +n.
	/// </summary>
	private Dictionary<string, List<double>> mClubRate = new Dictionary<string, List<double>>();
	private Dictionary<string, List<double>> mClubRateStar = new Dictionary<string, List<double>>();
	private Dictionary<string, List<double>> mBagRate = new Dictionary<string, List<double>>();
	private Dictionary<string, List<double>> mBagRateStar = new Dictionary<string, List<double>>();
	private Dictionary<string, List<double>> mCoverRate = new Dictionary<string, List<double>>();
	private Dictionary<string, List<double>> mCoverRateStar = new Dictionary<string, List<double>>();

	public void AddClubRate(string grade, double rate) { AddRate(mClubRate, grade, rate); }
	public void AddClubRate_STAR(string grade, double rate) { AddRate(mClubRateStar, grade, rate); }
	public void AddBagRate(string grade, double rate) { AddRate(mBagRate, grade, rate); }
	public void AddBagRate_STAR(string grade, double rate) { AddRate(mBagRateStar, grade, rate); }
	public void AddCoverRate(string grade, double rate) { AddRate(mCoverRate, grade, rate); }
	public void AddCoverRate_STAR(string grade, double rate) { AddRate(mCoverRateStar, grade, rate); }

	/// <summary>
	/// The enchant level comes from the item's own enchant info; the overload below takes a level
	/// the caller chooses instead.
	/// </summary>
	public int GetClubRate(InvenClubItem item, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mClubRateStar : mClubRate, item.m_ItemBase.m_eItemGrade, item.m_Inven.enchantInfo.enchantRank);
	}

	public int GetClubRate(InvenClubItem item, byte enchantGrade, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mClubRateStar : mClubRate, item.m_ItemBase.m_eItemGrade, enchantGrade);
	}

	public int GetGolfBagRate(InvenGolfBagItem item, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mBagRateStar : mBagRate, item.m_ItemBase.m_eItemGrade, item.m_Inven.enchantInfo.enchantRank);
	}

	public int GetGolfBagRate(InvenGolfBagItem item, byte enchantGrade, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mBagRateStar : mBagRate, item.m_ItemBase.m_eItemGrade, enchantGrade);
	}

	public int GetCoverRate(InvenCoverItem item, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mCoverRateStar : mCoverRate, item.m_ItemBase.m_eItemGrade, item.m_Inven.enchantInfo.enchantRank);
	}

	public int GetCoverRate(InvenCoverItem item, byte enchantGrade, bool bStar)
	{
		if (item == null || item.m_ItemBase == null)
			return 0;
		return GetRate(bStar ? mCoverRateStar : mCoverRate, item.m_ItemBase.m_eItemGrade, enchantGrade);
	}

	/// <summary>
	/// Each call appends: AddClubRate("A", 50) and then AddClubRate("A", 30) give [50, 30], so +0
	/// is 50 and +1 is 30. Loading the same data twice appends a second run rather than replacing
	/// the first.
	/// </summary>
	private void AddRate(Dictionary<string, List<double>> table, string grade, double rate)
	{
		if (!table.ContainsKey(grade))
			table.Add(grade, new List<double>());
		table[grade].Add(rate);
	}

	// A grade or enchant level the data has no rate for gives 0.
	private int GetRate(Dictionary<string, List<double>> table, NetMessage.eITEM_RANK rank, int enchantGrade)
	{
		string strGrade = string.Empty;
		// The rank becomes its key through EnumToString with the "_RANK" argument; a rank it
		// cannot name gives 0.
		if (!gs.XMLUtil.EnumToString<NetMessage.eITEM_RANK>((int)rank, ref strGrade, "_RANK"))
			return 0;

		List<double> list = null;
		if (!table.TryGetValue(strGrade, out list) || enchantGrade < 0 || enchantGrade >= list.Count)
			return 0;

		// The cast truncates, so a rate of 37.9 comes back as 37.
		return (int)list[enchantGrade];
	}
}
