/// <summary>
/// The special rule of a round.
/// </summary>
public enum eGAME_RULE
{
    NORMAL = 0,
    BASIC_RULE = NORMAL,
    LONG_PUTTING = 1,
    NEAR_PIN = 2,
}
