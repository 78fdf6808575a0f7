/// <summary>
/// One row of the leaderboard's rate table. The server sends ten rank bounds, one for each tenth
/// of the field: row n covers the top (n+1)*10 percent, from the rank after the row above down
/// to its bound.
/// </summary>
public class WorldRankPlayerRate
{
    public int m_iPercent;
    public int m_iMinRank;
    public int m_iMaxRank;
    public int m_iRoundPoint;

    // Rows are made in order into the manager's table, which the row reads its place from.
    public WorldRankPlayerRate(int iMaxRank)
    {
        System.Collections.Generic.List<WorldRankPlayerRate> lstRate = Singleton<WorldRankManager>.Instance.PlayerRate;
        m_iPercent = (lstRate.Count + 1) * 10;
        m_iMinRank = (lstRate.Count == 0) ? 1 : lstRate[lstRate.Count - 1].m_iMaxRank + 1;
        m_iMaxRank = iMaxRank;
    }
}
