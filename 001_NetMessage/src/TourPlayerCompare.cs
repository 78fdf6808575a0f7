using System.Collections.Generic;

/// <summary>
/// Orders a round's players: those who played first, then by score (fewer strokes first), then
/// by points (more first).
/// </summary>
public class TourPlayerCompare : IComparer<TourRoundPlayer>
{
    public int Compare(TourRoundPlayer x, TourRoundPlayer y)
    {
        if (x.m_bPlay != y.m_bPlay)
            return x.m_bPlay ? -1 : 1;
        if (x.m_iScore != y.m_iScore)
            return x.m_iScore.CompareTo(y.m_iScore);
        return y.m_iPoint.CompareTo(x.m_iPoint);
    }
}
