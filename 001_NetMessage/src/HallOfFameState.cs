/// <summary>
/// Which hall-of-fame list is open. The network handlers name the fame list FAME, the screens MAIN.
/// </summary>
public enum HallOfFameState
{
    NONE = 0,
    MAIN = 1,
    FAME = MAIN,
    RECORD = 2,
}
