using System.Globalization;

/// <summary>
/// What is known about the connection: the country the game server reports for the player, and
/// the window (first and last time) of a planned server check.
/// </summary>
public class ConnectMgr : Singleton<ConnectMgr>
{
    public string m_strGameServerCountry = string.Empty;

    public string FirstTime = string.Empty;
    public string LastTime = string.Empty;

    /// <summary>
    /// The two-letter country code of the device's region, e.g. "KR".
    /// </summary>
    public string GetCountryCode()
    {
        try
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
        catch (System.ArgumentException)
        {
            return string.Empty;
        }
    }
}
