using System.Collections.Generic;

/// <summary>
/// Orders the month ranking by tour points, most first, then by the server's rank.
/// </summary>
public class TourMonthRankCompare : IComparer<TourMonthRank>
{
    public int Compare(TourMonthRank x, TourMonthRank y)
    {
        if (x.m_iTP != y.m_iTP)
            return y.m_iTP.CompareTo(x.m_iTP);
        return x.m_iRank.CompareTo(y.m_iRank);
    }
}
