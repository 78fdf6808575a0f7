/// <summary>
/// The result of a guild league match seen from the left guild.
/// </summary>
public enum eGUILD_WAR_LEAGUE_ROUND_RESULT
{
    NOTHING = 0,
    LEFT_WIN = 1,
    RIGHT_WIN = 2,
    DRAW = 3,
}
