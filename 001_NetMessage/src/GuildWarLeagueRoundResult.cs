/// <summary>
/// One match of a guild war league round (GUILD_WAR_LEAGUE_ROUND_INFO answer).
/// </summary>
public class GuildWarLeagueRoundResult
{
    public TexInfo m_LeftEmblem;
    public TexInfo m_RightEmblem;
    public string m_strLeftGuildName = string.Empty;
    public string m_strRightGuildName = string.Empty;
    public int m_nLeftMedal;
    public int m_nRightMedal;
    public eGUILD_WAR_LEAGUE_ROUND_RESULT m_eRoundResult;
}
