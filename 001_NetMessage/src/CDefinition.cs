/// <summary>
/// Client-side definitions shared by several managers.
/// </summary>
public static class CDefinition
{
    /// <summary>
    /// Guild war league grades as the server numbers them; COPPER is the lowest league.
    /// </summary>
    public enum eGUILDWAR_LEAGUE
    {
        NONE = 0,
        GOLD = 1,
        SILVER = 2,
        BRONZE = 3,
        COPPER = 4,
    }
}
