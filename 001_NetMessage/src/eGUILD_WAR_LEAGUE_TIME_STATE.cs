/// <summary>
/// The steps of one guild war league cycle in order; each name is also the
/// GuildWar_League_Control_info attribute that holds its length in minutes.
/// </summary>
public enum eGUILD_WAR_LEAGUE_TIME_STATE
{
    STEP1,
    STEP2,
    League_Round_Time,
    MAX,
}
