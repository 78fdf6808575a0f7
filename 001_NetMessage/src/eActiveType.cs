/// <summary>
/// Which list the hall of fame shows.
/// </summary>
public enum eActiveType
{
    FAME = 0,
    RECORD = 1,
}
