/// <summary>
/// A GuildWar_Reward_info row: the base reward of a league grade and ladder point range and the
/// rate each result multiplies it by.
/// </summary>
public class GuildWarRewardDescData
{
    public bool m_bStar;
    public int m_nGuildLadderPointMin;
    public int m_nGuildLadderPointMax;
    public int m_nLeagueGrade;
    public int m_nCountValue;
    public float m_fWinRate;
    public float m_fDrawRate;
    public float m_fLoseRate;
    public float m_fSpecialLoseRate;
    public float m_fSpecialLoseValueRate;
}
