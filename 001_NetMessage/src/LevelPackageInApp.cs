using System.Xml;

/// <summary>The in-app product (ShopID in the in-app data) that opens a level package's paid rewards.</summary>
public class LevelPackageInApp
{
    public int PackageIndex;
    public int ShopID;

    public bool Parse(XmlElement element)
    {
        if (!int.TryParse(element.GetAttribute("Package_Index"), out PackageIndex))
        {
            return false;
        }
        int.TryParse(element.GetAttribute("ShopID"), out ShopID);
        return true;
    }
}
