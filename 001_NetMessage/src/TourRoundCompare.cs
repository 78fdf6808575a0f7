using System;
using System.Collections.Generic;

/// <summary>
/// Orders the rounds of the week for selection: rounds not yet over first, by start time.
/// </summary>
public class TourRoundCompare : IComparer<TourRound>
{
    public int Compare(TourRound x, TourRound y)
    {
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        bool bXOver = x.m_EndTime < kNow;
        bool bYOver = y.m_EndTime < kNow;
        if (bXOver != bYOver)
            return bXOver ? 1 : -1;
        return x.m_StartTime.CompareTo(y.m_StartTime);
    }
}
