using System.Collections.Generic;

/// <summary>
/// Orders the trial ranking by tour points, most first.
/// </summary>
public class TourTrialRankCompare : IComparer<TourTrialRank>
{
    public int Compare(TourTrialRank x, TourTrialRank y)
    {
        return y.m_iTP.CompareTo(x.m_iTP);
    }
}
