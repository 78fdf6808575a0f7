using System.Collections.Generic;

/// <summary>
/// The chance shop's box order: by PRIORITY (m_nOrder) ascending, then by series id, so boxes of
/// the same priority keep a fixed order.
/// </summary>
public class ChanceDropTypeCompare : IComparer<ChanceDropType>
{
    public int Compare(ChanceDropType x, ChanceDropType y)
    {
        if (x.m_nOrder != y.m_nOrder)
        {
            return x.m_nOrder.CompareTo(y.m_nOrder);
        }
        return x.m_nDropSeriesID.CompareTo(y.m_nDropSeriesID);
    }
}
