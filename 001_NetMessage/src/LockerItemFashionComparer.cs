/*
 * Orders fashion items for the locker list. The set that InvenManager reports as equipped sorts
 * first, then items ascend by grade, then by the total of their m_iABT_Value entries, then by
 * m_iSetID; null arguments or the same object compare as equal.
 */
using System.Collections.Generic;

public class LockerItemFashionComparer : IComparer<ItemFashion>
{
	public int Compare(ItemFashion a, ItemFashion b)
	{
		if (a == null || b == null || a == b)
		{
			return 0;
		}
		if (a.m_iSetID == Singleton<InvenManager>.Instance.GetEquipFashion())
		{
			return -1;
		}
		if (b.m_iSetID == Singleton<InvenManager>.Instance.GetEquipFashion())
		{
			return 1;
		}
		if (a.m_eItemGrade > b.m_eItemGrade)
		{
			return 1;
		}
		if (a.m_eItemGrade < b.m_eItemGrade)
		{
			return -1;
		}
		int num = 0;
		// Sums every attribute value of each item; for example, values {3, 5, 2} give 10.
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
			return 1;
		}
		if (num < num2)
		{
			return -1;
		}
		if (a.m_iSetID > b.m_iSetID)
		{
			return 1;
		}
		if (a.m_iSetID < b.m_iSetID)
		{
			return -1;
		}
		return 0;
	}
}
