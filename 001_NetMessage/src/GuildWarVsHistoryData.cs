/// <summary>
/// One attack of the guild war versus history, from either side.
/// </summary>
public class GuildWarVsHistoryData
{
    public long m_nAttackerUid;
    public long m_nDefenderUid;
    public string m_strAttackerLoginID = string.Empty;
    public string m_strDefenderLoginID = string.Empty;
    public int m_nAttackerScore;
    public int m_nDefenderScore;
    public int m_nAttackerPoint;
    public int m_nDefenderPoint;
    public int m_nPlayerNumber;
    public byte m_btResult;
    public bool m_bEnemy;
}
