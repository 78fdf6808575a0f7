using System.Xml;

/// <summary>
/// The daily bonus reminder notice, for players with or without a bought ticket.
/// </summary>
public class DailyPushData
{
	public bool m_bBuyTicket;
	public bool m_bActive;
	public string m_sPushTextKey = string.Empty;
	public int m_nPushHour;

	public void Decode(XmlElement kElement)
	{
		m_bActive = gs.XMLUtil.ParseBool(kElement.GetAttribute("ACTIVE"));
		m_bBuyTicket = gs.XMLUtil.ParseBool(kElement.GetAttribute("BUY_TICKET"));
		m_sPushTextKey = kElement.GetAttribute("PUSH_TEXT");
		int.TryParse(kElement.GetAttribute("PUSH_HOUR"), out m_nPushHour);
	}
}
