/// <summary>
/// One round row of the guild war league history; the left side is the player's own guild.
/// </summary>
public class GuildWarResultHistory
{
    public int m_nGuildWarID;
    public int m_nRoundID;
    public NetMessage.eGUILDWAR_RESULT m_eGuildWarHistoryResult;
    public string m_strLeftGuildName = string.Empty;
    public string m_strRightGuildName = string.Empty;
    public int m_nLeftGuildMedalCount;
    public int m_nRightGuildMedalCount;
    public int m_nOpponentEmblemID;
}
