/// <summary>
/// One member of a guild's member list, with the member's guild war state when a war is on.
/// </summary>
public class GuildMemberListData
{
    public long m_nHubUniqueId;
    public char[] m_strLoginId = new char[0];
    public string m_strNatinalCode = string.Empty;
    public byte m_btGrade;
    public byte m_btGuildGrade;
    public byte m_btLevel;
    public int m_nIconId;
    public int m_nFame;
    public int m_nWeeklyFame;
    public int m_nLastWeekRank;

    public bool m_bIsJoinGuildWar;
    public int m_nGuildWarPoint;
    public int m_nGuildWarScore;
    public int m_nGuildWarMatchState;
    public int m_nGuildWarRemainMedalCount;
    public int m_nGuildWarTakingMedalCount;
    public int m_nGuildWarLoseCount;
    public int m_nGuildwarRoundingCourseIndex;
    public byte m_nGuildwarRoundingTee;
    public NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE m_eRandState;
}
