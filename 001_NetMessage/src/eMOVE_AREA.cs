/// <summary>
/// Where a banner or a mission button takes the player (the data's Move_Area, upper case).
/// </summary>
public enum eMOVE_AREA
{
    NONE = 0,
    PACKAGE,
    LIMITEDPACKAGE,
    LOCKERCLUB,
    LOCKERFASHION,
    LOCKERUSE,
    MYINFO_STAT,
}
