/*
 * Plain data holders: star values in a multi-sorted int dictionary, per-tee lock flags, and a min,
 * max and ratio triple.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;

//-----------------------------------------------------------------------------
public class FreeRoundingStarInfo
{
    public MultiSortedDictionary<int, int> m_StarInfo = new MultiSortedDictionary<int, int>();

    public Dictionary<int, bool> m_TeeLock = new Dictionary<int, bool>();
}

public class FreeRoundingLiveShotData
{
    public float m_fMin;
    public float m_fMax;
    public float m_fRatio;
}
