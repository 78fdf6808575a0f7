using System.Xml;

/// <summary>
/// The prize set a tournament names by key (Tournament_Prize); the tournament keeps it beside its
/// round prize.
/// </summary>
public class TournamentPrize
{
	private string m_strID;

	public string ID
	{
		get { return m_strID; }
	}

	public bool Parse(XmlElement kElement)
	{
		// Stored upper-cased, as the round prizes are.
		m_strID = kElement.GetAttribute("TournamentPrize_Index").ToUpper();
		return !string.IsNullOrEmpty(m_strID);
	}
}
