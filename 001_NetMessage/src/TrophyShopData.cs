using System.Xml;

/// <summary>
/// A trophy on sale for game money: buying it (nTrophyCount 0) or upgrading an owned one from
/// nTrophyCount trophies.
/// </summary>
public class TrophyShopData
{
	public int nShopID;
	public int nTrophyID;
	public int nTrophyCount;
	public string strMoneyType = string.Empty;
	public int nMoneyCount;
	public string strTrophyOption = string.Empty;

	public bool Parse(XmlElement xe)
	{
		if (!int.TryParse(xe.GetAttribute("nShopID"), out nShopID))
			return false;
		if (!int.TryParse(xe.GetAttribute("nTrophyID"), out nTrophyID))
			return false;
		int.TryParse(xe.GetAttribute("nTrophyCount"), out nTrophyCount);
		strMoneyType = xe.GetAttribute("strMoneyType");
		int.TryParse(xe.GetAttribute("nMoneyCount"), out nMoneyCount);
		strTrophyOption = xe.GetAttribute("strTrophyOption");
		return true;
	}
}
