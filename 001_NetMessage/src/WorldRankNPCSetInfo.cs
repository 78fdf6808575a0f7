using System.Xml;

/// <summary>
/// An NPC of the world-rank leaderboard: its name and country.
/// </summary>
public class WorldRankNPCSetInfo
{
    public string m_strName = string.Empty;
    public string m_strNational = string.Empty;

    public bool Parse(XmlElement kElement)
    {
        m_strName = kElement.GetAttribute("NPC_Name");
        m_strNational = kElement.GetAttribute("Nation");
        return !string.IsNullOrEmpty(m_strName);
    }
}
