using System.Xml;

/// <summary>
/// A level package: its tab (Index), the levels it is open to (S_Level to E_Level, both inclusive)
/// and its title and name keys.
/// </summary>
public class LevelPackageData
{
	public int Index;
	public int S_Level;
	public int E_Level;
	public string LevelPackage_Title = string.Empty;
	public string LevelPackage_Name = string.Empty;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("Index"), out Index))
			return false;
		int.TryParse(kElement.GetAttribute("S_Level"), out S_Level);
		int.TryParse(kElement.GetAttribute("E_Level"), out E_Level);
		LevelPackage_Title = kElement.GetAttribute("LevelPackage_Title");
		LevelPackage_Name = kElement.GetAttribute("LevelPackage_Name");
		return true;
	}
}
