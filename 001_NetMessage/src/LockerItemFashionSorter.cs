/*
 * Sorts fashion items by grade, then by attribute total, then by m_iSetID, in the direction set by
 * m_SortOption; the equipped set gets no priority here.
 */
using System.Collections.Generic;

public class LockerItemFashionSorter : IComparer<ItemFashion>
{
	public eSortOption m_SortOption;

	private int lSortValue = 1;

	public int Compare(ItemFashion a, ItemFashion b)
	{
		// lSortValue is set again on each call: ASC gives 1, DSC gives -1, and any other option
		// keeps the last value, which starts at 1. With DSC, grade 3 against grade 2 returns -1,
		// so the higher grade comes first.
		if (m_SortOption == eSortOption.ASC)
		{
			lSortValue = 1;
		}
		else if (m_SortOption == eSortOption.DSC)
		{
			lSortValue = -1;
		}
		if (a == null || b == null || a == b)
		{
			return 0;
		}
		if (a.m_eItemGrade > b.m_eItemGrade)
		{
			return lSortValue;
		}
		if (a.m_eItemGrade < b.m_eItemGrade)
		{
			return -1 * lSortValue;
		}
		int num = 0;
		for (int i = 0; i < a.m_iABT_Value.GetLength(0); i++)
		{
			num += a.m_iABT_Value[i];
		}
		int num2 = 0;
		for (int j = 0; j < b.m_iABT_Value.GetLength(0); j++)
		{
			num2 += b.m_iABT_Value[j];
		}
		if (num > num2)
		{
			return lSortValue;
		}
		if (num < num2)
		{
			return -1 * lSortValue;
		}
		if (a.m_iSetID > b.m_iSetID)
		{
			return lSortValue;
		}
		if (a.m_iSetID < b.m_iSetID)
		{
			return -1 * lSortValue;
		}
		return 0;
	}
}
