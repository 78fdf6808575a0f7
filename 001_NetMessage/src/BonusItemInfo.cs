using System.Xml;

/// <summary>
/// A store product (InappShopID) and the shop goods it brings with it as a bonus (ItemShopID).
/// </summary>
public class BonusItemInfo
{
	public int InappShopID;
	public int ItemShopID;

	public bool Parse(XmlElement xe)
	{
		if (!int.TryParse(xe.GetAttribute("InappShopID"), out InappShopID))
			return false;
		int.TryParse(xe.GetAttribute("ItemShopID"), out ItemShopID);
		return true;
	}
}
