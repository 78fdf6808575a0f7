using System.Collections.Generic;

/// <summary>
/// Orders world-rank competitions by start time, then by id.
/// </summary>
public class WorldRankCompetitionCompare_StartTime : IComparer<WorldRankConpetitionInfo>
{
    public int Compare(WorldRankConpetitionInfo x, WorldRankConpetitionInfo y)
    {
        int iResult = x.m_StartTime.CompareTo(y.m_StartTime);
        if (iResult != 0)
            return iResult;
        return x.m_iConpetitionID.CompareTo(y.m_iConpetitionID);
    }
}
