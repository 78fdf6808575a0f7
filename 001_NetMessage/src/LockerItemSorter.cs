using System.Collections.Generic;
using NetMessage;

/// <summary>
/// Orders the locker's clubs, bags and covers by the chosen key: ASC puts the lower value first,
/// DSC the higher. Equal keys keep no order (List.Sort is not stable).
/// </summary>
public class LockerItemSorter : IComparer<SortingItemInfo>
{
	public eSortOption m_eSortOption;
	public eSortType m_eSortType;

	public int Compare(SortingItemInfo a, SortingItemInfo b)
	{
		int _nSort = 1;	// eSortOption.ASC
		if (m_eSortOption == eSortOption.DSC)
			_nSort = -1;

		if (a == null || b == null || a == b)
			return 0;

		int nValueA = GetSortValue(a);
		int nValueB = GetSortValue(b);

		if (nValueA > nValueB)
			return 1 * _nSort;
		else if (nValueA < nValueB)
			return -1 * _nSort;

		return 0;
	}

	private int GetSortValue(SortingItemInfo info)
	{
		switch (m_eSortType)
		{
			case eSortType.ITEM_GRADE:
				return info.m_btItemRank;
			case eSortType.ENCHANT_LEVEL:
				return info.m_enchantInfo == null ? 0 : info.m_enchantInfo.enchantLevel;
			case eSortType.OPTION_GRADE:
				{
					int nSum = 0;
					for (int i = 0; i < info.m_iOptionGrade.Length; ++i)
						nSum += info.m_iOptionGrade[i];
					return nSum;
				}
			case eSortType.ITEM_SKILLPOINT:
				return GetSkillPoint(info);
			case eSortType.ITEM_MAX_STAT:
				return info.m_nMaxStat;
		}
		return 0;
	}

	// The key holds no skill points: they are read from the item in the inventory.
	private int GetSkillPoint(SortingItemInfo info)
	{
		InvenEquipmentItem item = null;
		if (info.m_eItemType == eITEM_TYPE.ITEM_TYPE_CLUB)
			item = Singleton<InvenManager>.Instance.GetClubItem(info.m_btInventoryIndex);
		else if (info.m_eItemType == eITEM_TYPE.ITEM_TYPE_GOLFBAG)
			item = Singleton<InvenManager>.Instance.GetGolfBagItem(info.m_btInventoryIndex);
		else if (info.m_eItemType == eITEM_TYPE.ITEM_TYPE_CORVER)
			item = Singleton<InvenManager>.Instance.GetCoverItem(info.m_btInventoryIndex);

		if (item == null || item.m_EquipInven == null)
			return 0;

		return item.m_EquipInven.skill1Point + item.m_EquipInven.skill2Point + item.m_EquipInven.skill3Point;
	}
}
