/// <summary>
/// One member's guild war attacks: the two defenders attacked and the medals taken.
/// </summary>
public class GuildWarMemberHistoryData
{
    public string m_strLoginID = string.Empty;
    public long m_nUId;
    public long[] m_nDefenderUId = new long[2];
    public string[] m_strDefenderID = new string[2];
    public int m_nTakingMedalCount;
}
