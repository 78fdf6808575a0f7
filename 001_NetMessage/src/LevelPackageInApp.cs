using System.Xml;

/// <summary>
/// The paid part of a level package: the in-app goods (ShopID) that open it.
/// </summary>
public class LevelPackageInApp
{
	public int PackageIndex;
	public int ShopID;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("PackageIndex"), out PackageIndex))
			return false;
		int.TryParse(kElement.GetAttribute("ShopID"), out ShopID);
		return true;
	}
}
