using System.Collections.Generic;
using System.Linq;
using System.Xml;

/// <summary>
/// The level packages (GAMEDATA/PackageScript: /db/LevelPackage_Set, LevelPackage_Item_Set,
/// LevelPackage_InApp_Set) and what the server says of them: one LEVEL_REWARD_INFO per package and
/// kind (free or bought), keyed by GetLevelPackageKey, whose recvReward holds one bit per reward
/// taken (bit ListIndex). A bought package has its INAPP record even before a reward is taken.
/// </summary>
public class LevelPackageMgr : Singleton<LevelPackageMgr>
{
    public const string SCRIPT = "GAMEDATA/PackageScript";

    public bool newReward;

    private List<LevelPackageData> m_PackageList = new List<LevelPackageData>();
    private List<LevelPackageItem> m_ItemList = new List<LevelPackageItem>();
    private List<LevelPackageInApp> m_InAppList = new List<LevelPackageInApp>();
    private Dictionary<int, NetMessage.LEVEL_REWARD_INFO> m_dicLevelReward = new Dictionary<int, NetMessage.LEVEL_REWARD_INFO>();

    public void Parse(string fileName)
    {
        Parse(new XMLDoc(fileName, false));
    }

    public void Parse(XMLDoc xml)
    {
        m_PackageList.Clear();
        m_ItemList.Clear();
        m_InAppList.Clear();
        foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_Set/LevelPackage_Info"))
        {
            LevelPackageData data = new LevelPackageData();
            if (data.Parse(node as XmlElement))
            {
                m_PackageList.Add(data);
            }
        }
        foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_Item_Set/LevelPackage_Item"))
        {
            LevelPackageItem item = new LevelPackageItem();
            if (item.Parse(node as XmlElement))
            {
                m_ItemList.Add(item);
            }
        }
        // Each kind's rewards in level order (ties keep the data's order).
        m_ItemList = m_ItemList.OrderBy(rx => rx.Level).ToList();
        foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_InApp_Set/LevelPackage_InApp"))
        {
            LevelPackageInApp inapp = new LevelPackageInApp();
            if (inapp.Parse(node as XmlElement))
            {
                m_InAppList.Add(inapp);
            }
        }
    }

    /// <summary>The key the server keeps a package's free or bought rewards under: package index * 10 + kind.</summary>
    public int GetLevelPackageKey(int packageIndex, LevelPackageItem.eGiveType type)
    {
        return packageIndex * 10 + (int)type;
    }

    public void ClearLevelReward()
    {
        m_dicLevelReward.Clear();
    }

    /// <summary>Keeps a record of the server's list; empty slots (reward type 0) are left out.</summary>
    public void SetLevelReward(NetMessage.LEVEL_REWARD_INFO info)
    {
        if (info == null || info.rewardType == 0)
        {
            return;
        }
        m_dicLevelReward[info.rewardType] = info;
    }

    public NetMessage.LEVEL_REWARD_INFO GetLevelReward(int packageIndex, LevelPackageItem.eGiveType type)
    {
        NetMessage.LEVEL_REWARD_INFO info;
        m_dicLevelReward.TryGetValue(GetLevelPackageKey(packageIndex, type), out info);
        return info;
    }

    /// <summary>The packages the player has reached: those starting at or below the level.</summary>
    public List<LevelPackageData> GetLevelPackageDataList(int level)
    {
        return m_PackageList.FindAll(rx => rx.S_Level <= level);
    }

    public LevelPackageInApp GetLevelPackageInAppData(int packageIndex)
    {
        return m_InAppList.Find(rx => rx.PackageIndex == packageIndex);
    }

    public List<LevelPackageItem> GetLevelPackageItemList(int packageIndex, LevelPackageItem.eGiveType type)
    {
        return m_ItemList.FindAll(rx => rx.PackageIndex == packageIndex && rx.GiveType == type);
    }

    /// <summary>
    /// Taken (its bit is set) is CompleteRecv; below its level it is Hold; a paid reward of a
    /// package not bought is NotRecvReward; otherwise it may be taken (Complete).
    /// </summary>
    public eRecvRewardState GetRecvRewardState(LevelPackageItem item)
    {
        NetMessage.LEVEL_REWARD_INFO info = GetLevelReward(item.PackageIndex, item.GiveType);
        if (info != null && (info.recvReward & (1 << item.ListIndex)) != 0)
        {
            return eRecvRewardState.CompleteRecv;
        }
        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < item.Level)
        {
            return eRecvRewardState.Hold;
        }
        if (item.GiveType == LevelPackageItem.eGiveType.INAPP && info == null)
        {
            return eRecvRewardState.NotRecvReward;
        }
        return eRecvRewardState.Complete;
    }

    /// <summary>True when a reward of a reached package may be taken now.</summary>
    public bool IsCompleteReward()
    {
        int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        foreach (LevelPackageData package in GetLevelPackageDataList(level))
        {
            foreach (LevelPackageItem item in m_ItemList)
            {
                if (item.PackageIndex == package.Index && GetRecvRewardState(item) == eRecvRewardState.Complete)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
