using System.Xml;

/// <summary>
/// One reward of a level package: given free or with the package's in-app purchase (eGiveType),
/// taken from the given level on. ListIndex is its place in the package's list of that kind (the
/// bit of the taken rewards the server keeps).
/// </summary>
public class LevelPackageItem
{
    public enum eGiveType
    {
        FREE = 0,
        INAPP = 1,
    }

    public int PackageIndex;
    public eGiveType GiveType;
    public int ListIndex;
    public int Level;
    public gs.eREWARD_TYPE RewardType;
    public int RewardValue;
    public int RewardCount;

    public bool Parse(XmlElement element)
    {
        if (!int.TryParse(element.GetAttribute("Package_Index"), out PackageIndex))
        {
            return false;
        }
        if (!gs.XMLUtil.StringToEnum(element.GetAttribute("Give_Type").ToUpper(), ref GiveType))
        {
            return false;
        }
        int.TryParse(element.GetAttribute("List_Index"), out ListIndex);
        int.TryParse(element.GetAttribute("Level"), out Level);
        gs.XMLUtil.StringToEnum(element.GetAttribute("Reward_Type"), ref RewardType);
        int.TryParse(element.GetAttribute("Reward_Value"), out RewardValue);
        int.TryParse(element.GetAttribute("Reward_Count"), out RewardCount);
        return true;
    }
}
