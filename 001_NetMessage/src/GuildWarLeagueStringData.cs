/// <summary>
/// A GuildWar_League_info row: the text key of a league grade's name.
/// </summary>
public class GuildWarLeagueStringData
{
    public int m_nLeagueGrade;
    public string m_nLeagueNameKey = string.Empty;
}
