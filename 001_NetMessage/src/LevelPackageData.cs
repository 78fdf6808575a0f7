using System.Xml;

/// <summary>A level package: its tab (Index), the levels it is for (S_Level to E_Level, both in) and its texts.</summary>
public class LevelPackageData
{
    public int Index;
    public int S_Level;
    public int E_Level;
    public string LevelPackage_Title = string.Empty;
    public string LevelPackage_Name = string.Empty;

    public bool Parse(XmlElement element)
    {
        if (!int.TryParse(element.GetAttribute("Index"), out Index))
        {
            return false;
        }
        int.TryParse(element.GetAttribute("S_Level"), out S_Level);
        int.TryParse(element.GetAttribute("E_Level"), out E_Level);
        LevelPackage_Title = element.GetAttribute("Title");
        LevelPackage_Name = element.GetAttribute("Name");
        return true;
    }
}
