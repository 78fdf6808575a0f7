using System.Xml;

/// <summary>
/// The reminder notice sent to a player who has been away the given number of days.
/// </summary>
public class ComebackPushData
{
	public int m_nComebackDay;
	public bool m_bActive;
	public string m_sPushTextKey = string.Empty;

	public void Decode(XmlElement kElement)
	{
		m_bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("ACTIVE"));
		int.TryParse(kElement.GetAttribute("COMEBACK_DAY"), out m_nComebackDay);
		m_sPushTextKey = kElement.GetAttribute("PUSH_TEXT");
	}
}
