using System.Xml;

/// <summary>
/// A trophy sold for real money through a store (strMarket names its billing service).
/// </summary>
public class InappTrophyShopData
{
	public int nTrophyID;
	public int nInappShopID;
	public string strMarket = string.Empty;
	public string strTrophyshop_Popup_Desc = string.Empty;
	// The text shown when the trophy is bought again (renewed).
	public string strTrophyshop_Popup_Desc1 = string.Empty;

	public bool Parse(XmlElement xe)
	{
		if (!int.TryParse(xe.GetAttribute("nTrophyID"), out nTrophyID))
			return false;
		if (!int.TryParse(xe.GetAttribute("nInappShopID"), out nInappShopID))
			return false;
		strMarket = xe.GetAttribute("strMarket");
		strTrophyshop_Popup_Desc = xe.GetAttribute("strTrophyshop_Popup_Desc");
		strTrophyshop_Popup_Desc1 = xe.GetAttribute("strTrophyshop_Popup_Desc1");
		return true;
	}
}
