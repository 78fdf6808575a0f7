using System.Xml;

/// <summary>
/// One reward of a level package, given free or to those who bought the package (eGiveType): the
/// level it opens at, its place in its list (ListIndex, the bit of the server's received mask) and
/// what it gives.
/// </summary>
public class LevelPackageItem
{
	public enum eGiveType
	{
		FREE = 0,
		INAPP = 1,
	}

	public int PackageIndex;
	public eGiveType GiveType = eGiveType.FREE;
	public int ListIndex;
	public int Level;
	public gs.eREWARD_TYPE RewardType = gs.eREWARD_TYPE.REWARD_GP;
	public int RewardValue;
	public int RewardCount;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("PackageIndex"), out PackageIndex))
			return false;
		gs.XMLUtil.StringToEnum<eGiveType>(kElement.GetAttribute("GiveType").ToUpper(), ref GiveType);
		int.TryParse(kElement.GetAttribute("ListIndex"), out ListIndex);
		int.TryParse(kElement.GetAttribute("Level"), out Level);
		gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>(kElement.GetAttribute("RewardType").ToUpper(), ref RewardType);
		int.TryParse(kElement.GetAttribute("RewardValue"), out RewardValue);
		int.TryParse(kElement.GetAttribute("RewardCount"), out RewardCount);
		return true;
	}
}
