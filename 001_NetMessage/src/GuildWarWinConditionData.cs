/// <summary>
/// A GuildWar_Win_Condition_info row: the stars a guild of m_nPlayerCount members needs to win.
/// </summary>
public class GuildWarWinConditionData
{
    public int m_nNormalCondition;
    public int m_nPerfectCondition;
    public int m_nPlayerCount;
}
