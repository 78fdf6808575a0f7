/*
 * Orders link package data by ascending sell level for List.Sort; entries with equal levels
 * compare as 0, so List.Sort does not keep their original order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PackageExpansionLinkDataCompare : IComparer<PackageExpansionData>
{
    public PackageExpansionLinkDataCompare()
    {
    }
    public int Compare(PackageExpansionData a, PackageExpansionData b)
    {
        if (a.m_btSellLevel > b.m_btSellLevel) { return 1; }
        if (a.m_btSellLevel < b.m_btSellLevel) { return -1; }

        return 0;
    }
}
