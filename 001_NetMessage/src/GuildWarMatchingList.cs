/// <summary>
/// One guild offered in the guild war matching list (GUILDWAR_MATCHING_LIST answer).
/// </summary>
public class GuildWarMatchingList
{
    public int m_nGuildUniqueId;
    public string m_strGuildName = string.Empty;
    public ushort m_sEmblemId;
    public int m_nGuildWarRank;
    public int m_nLadderPoint;
}
