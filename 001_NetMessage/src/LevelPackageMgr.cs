using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The level packages of GAMEDATA/LevelPackageScript (their level bands, their paid goods and their
/// free and paid rewards) and what the server says was received: one record per package and give
/// kind, keyed by GetLevelPackageKey, whose recvReward holds a bit per received reward. The server
/// sends the paid record only once the package is bought.
/// </summary>
public class LevelPackageMgr : Singleton<LevelPackageMgr>
{
	public bool newReward;

	private List<LevelPackageData> m_listPackage = new List<LevelPackageData>();
	private List<LevelPackageInApp> m_listInApp = new List<LevelPackageInApp>();
	private List<LevelPackageItem> m_listItem = new List<LevelPackageItem>();
	private List<NetMessage.LEVEL_REWARD_INFO> m_listLevelReward = new List<NetMessage.LEVEL_REWARD_INFO>();

	public LevelPackageMgr()
	{
		Parse("GAMEDATA/LevelPackageScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xml = new XMLDoc(strFile);
		if (xml.FileNotFount)
			return false;

		foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_Set/LevelPackage_Info"))
		{
			LevelPackageData data = new LevelPackageData();
			if (data.Parse(node as XmlElement))
				m_listPackage.Add(data);
		}
		foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_InApp_Set/InApp_Info"))
		{
			LevelPackageInApp data = new LevelPackageInApp();
			if (data.Parse(node as XmlElement))
				m_listInApp.Add(data);
		}
		foreach (XmlNode node in xml.SelectNodes("/db/LevelPackage_Item_Set/Item_Info"))
		{
			LevelPackageItem data = new LevelPackageItem();
			if (data.Parse(node as XmlElement))
				m_listItem.Add(data);
		}
		m_listItem.Sort((a, b) => a.Level != b.Level ? a.Level.CompareTo(b.Level) : a.ListIndex.CompareTo(b.ListIndex));
		return true;
	}

	// the packages opened at the level
	public List<LevelPackageData> GetLevelPackageDataList(int level)
	{
		return m_listPackage.FindAll(rx => rx.S_Level <= level);
	}

	public LevelPackageInApp GetLevelPackageInAppData(int packageIndex)
	{
		return m_listInApp.Find(rx => rx.PackageIndex == packageIndex);
	}

	public List<LevelPackageItem> GetLevelPackageItemList(int packageIndex, LevelPackageItem.eGiveType type)
	{
		return m_listItem.FindAll(rx => rx.PackageIndex == packageIndex && rx.GiveType == type);
	}

	// the server's name of a package's free or paid list
	public int GetLevelPackageKey(int packageIndex, LevelPackageItem.eGiveType type)
	{
		return packageIndex * 10 + (int)type;
	}

	public void ClearLevelReward()
	{
		m_listLevelReward.Clear();
	}

	public void SetLevelReward(NetMessage.LEVEL_REWARD_INFO info)
	{
		// the answer's unused slots are empty (key 0)
		if (info == null || info.rewardType == 0)
			return;
		m_listLevelReward.Add(info);
	}

	public NetMessage.LEVEL_REWARD_INFO GetLevelReward(int packageIndex, LevelPackageItem.eGiveType type)
	{
		int key = GetLevelPackageKey(packageIndex, type);
		return m_listLevelReward.Find(rx => rx.rewardType == key);
	}

	// received; reached (a paid one only when bought, else NotRecvReward); or not yet reached
	public eRecvRewardState GetRecvRewardState(LevelPackageItem item)
	{
		NetMessage.LEVEL_REWARD_INFO info = GetLevelReward(item.PackageIndex, item.GiveType);
		if (info != null && (info.recvReward & (1 << item.ListIndex)) != 0)
			return eRecvRewardState.CompleteRecv;

		if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level < item.Level)
			return eRecvRewardState.Hold;

		if (item.GiveType == LevelPackageItem.eGiveType.INAPP && info == null)
			return eRecvRewardState.NotRecvReward;

		return eRecvRewardState.Complete;
	}

	// a reward waits to be received
	public bool IsCompleteReward()
	{
		if (newReward)
			return true;

		int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		foreach (LevelPackageData data in GetLevelPackageDataList(level))
		{
			foreach (LevelPackageItem item in m_listItem)
			{
				if (item.PackageIndex == data.Index && GetRecvRewardState(item) == eRecvRewardState.Complete)
					return true;
			}
		}
		return false;
	}
}
