/// <summary>
/// The unit a hall-of-record value is shown in.
/// </summary>
public enum HALLOFFAME_RECORD_UNIT
{
    NONE = 0,
    DISTANCE = 1,
    COUNT = 2,
    PERCENT = 3,
}
