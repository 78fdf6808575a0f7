/// <summary>
/// The states of one guild war round in the order they follow each other; each name is also the
/// GuildWar_Control_info attribute that holds its length in minutes.
/// </summary>
public enum eGUILD_WAR_ROUND_TIME_STATE
{
    Round_Matching_Time,
    Round_Defense_Time,
    Round_DefenseClose_Time,
    Round_DefenseClean_Time,
    Round_Offense_Time,
    Round_OffenseClose_Time,
    Round_Reward_Time,
    Round_None_Time,
    MAX,
}
