/*
 * Defines three comparers with the same logic, one each for club, golf bag and cover items. Each
 * orders higher item grade first and breaks ties by higher enchant level. Each reads the level by
 * casting the item's m_Inven to EQUIPITEM.
 */
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using UnityEngine;

public class ClubMaterialCompare : IComparer<InvenClubItem>
{
	public	ClubMaterialCompare()
	{
	}

	public int  Compare(InvenClubItem a, InvenClubItem b)
	{
		// A null item, or an item compared with itself, counts as equal before any field is read.
		if(a == null || b == null || a == b)
		{
			return 0;
		}

		int nAGrade = (int)a.m_ItemBase.m_eItemGrade;
		int nBGrade = (int)b.m_ItemBase.m_eItemGrade;
		// The explicit cast throws InvalidCastException if m_Inven is not an EQUIPITEM.
		int nAEnchantLevel = ((EQUIPITEM)a.m_Inven).enchantInfo.enchantLevel;
		int nBEnchantLevel = ((EQUIPITEM)b.m_Inven).enchantInfo.enchantLevel;

		// Descending order: grade 3 against grade 2 returns -1, so the higher grade sorts first.
		if(nAGrade > nBGrade)
		{
			return -1;
		}

		if(nAGrade < nBGrade)
		{
			return 1;
		}

		// Reached only on equal grades. For example, level 7 against level 4 returns -1.
		if(nAEnchantLevel > nBEnchantLevel)
		{
			return -1;
		}

		if(nAEnchantLevel < nBEnchantLevel)
		{
			return 1;
		}

		return 0;
	}
}

public class GolfBagMaterialCompare : IComparer<InvenGolfBagItem>
{
	public	GolfBagMaterialCompare()
	{
	}

	public int  Compare(InvenGolfBagItem a, InvenGolfBagItem b)
	{
		if(a == null || b == null || a == b)
		{
			return 0;
		}
		
		int nAGrade = (int)a.m_ItemBase.m_eItemGrade;
		int nBGrade = (int)b.m_ItemBase.m_eItemGrade;
		int nAEnchantLevel = ((EQUIPITEM)a.m_Inven).enchantInfo.enchantLevel;
		int nBEnchantLevel = ((EQUIPITEM)b.m_Inven).enchantInfo.enchantLevel;
		
		if(nAGrade > nBGrade)
		{
			return -1;
		}
		
		if(nAGrade < nBGrade)
		{
			return 1;
		}
		
		if(nAEnchantLevel > nBEnchantLevel)
		{
			return -1;
		}
		
		if(nAEnchantLevel < nBEnchantLevel)
		{
			return 1;
		}
		
		return 0;
	}
}


public class CoverMaterialCompare : IComparer<InvenCoverItem>
{
    public CoverMaterialCompare()
    {
    }

    public int Compare(InvenCoverItem a, InvenCoverItem b)
    {
        if (a == null || b == null || a == b)
        {
            return 0;
        }

        int nAGrade = (int)a.m_ItemBase.m_eItemGrade;
        int nBGrade = (int)b.m_ItemBase.m_eItemGrade;
        int nAEnchantLevel = ((EQUIPITEM)a.m_Inven).enchantInfo.enchantLevel;
        int nBEnchantLevel = ((EQUIPITEM)b.m_Inven).enchantInfo.enchantLevel;

        if (nAGrade > nBGrade)
        {
            return -1;
        }

        if (nAGrade < nBGrade)
        {
            return 1;
        }

        if (nAEnchantLevel > nBEnchantLevel)
        {
            return -1;
        }

        if (nAEnchantLevel < nBEnchantLevel)
        {
            return 1;
        }

        return 0;
    }
}
