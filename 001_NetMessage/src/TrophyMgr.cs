/*
 * Keeps the trophy definitions read from XML when the manager is first created, stored by id,
 * along with the player's trophy records built from them. ClearTrophyList must run after a
 * successful parse: it creates one unowned record per definition, and the update methods only
 * change records that already exist, silently ignoring unknown ids. The records are filtered into
 * lists for display, and the money rewards that have built up are summed by currency. The last
 * list filter chosen is saved in PlayerPrefs as a small XML document and read back by
 * LoadFile_TrophyFilter.
 */
using System;
using System.Collections.Generic;
using gs;
using NetMessage;
using System.IO;
using System.Xml;
using UnityEngine;

public class TrophyMgr : Singleton<TrophyMgr>
{
    /// <summary>
    /// Holds the open trophy room, which sets this field on creation and clears it on destroy.
    /// </summary>
    public UI_TrophyRoom mTrophyRoom;
    /// <summary>
    /// Holds the last filter passed to GetTrophyList, which is what gets saved and loaded.
    /// </summary>
    public TROPHY_LIST_FILTER mTrophyListFilter;
    private Dictionary<int, TrophyXmlData> mDic = new Dictionary<int, TrophyXmlData>();
    public Dictionary<int, TrophyBase> mTrophyList = new Dictionary<int, TrophyBase>();

    public TrophyMgr()
    {
        Parse("GAMEDATA/TrophyScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);
        // When the file is missing, the method returns before mDic is cleared, so earlier
        // definitions stay.
        if (doc.FileNotFount)
        {
            Debug.LogError("VVVVVFVFVF:");
            return false;
        }
        XmlNodeList list = doc.SelectNodes("/db/Trophy_Reward_Set/Trophy_Reward_Info");

        mDic.Clear();
        try
        {
            foreach (XmlNode node in list)
            {
                // A duplicate nTrophyID makes Add throw, and so does a missing attribute; either
                // is logged and the method returns false, keeping the entries read before the
                // failure.
                int index = int.Parse(node.Attributes["nTrophyID"].Value);
                mDic.Add(index, new TrophyXmlData(node));
            }
        }
        catch (Exception exception)
        {
            Singleton<LogManager>.Instance.LogUnity("TrophyMgr Parse Exception : " + exception);
            return false;
        }
        return true;
    }

    public bool RemainReward()
    {
        // True as soon as any record can be collected, per TrophyBase.IsCompleted.
        foreach (KeyValuePair<int, TrophyBase> pair in this.mTrophyList)
        {
            if (pair.Value.IsCompleted())
            {
                return true;
            }
        }
        return false;
    }

    public TrophyXmlData GetData(int trophyid)
    {
        if (this.mDic.ContainsKey(trophyid))
        {
            return this.mDic[trophyid];
        }
        // Null for an unknown id; TrophyBase methods test for this before using a definition.
        return null;
    }

    public void AddTrophy(int trophyID)
    {
        if (this.mTrophyList.ContainsKey(trophyID))
        {
            // Only records that already exist are counted up; a trophy that is not in the list is
            // ignored.
            this.mTrophyList[trophyID].mTrophyInfo.trophyCount++;
        }
    }

    public void SetTrophy(TROPHY_INFO info)
    {
        // The whole server record is replaced, but only for ids that ClearTrophyList has already
        // seeded.
        if (mTrophyList.ContainsKey(info.trophyId))
        {
            TrophyBase trophy = mTrophyList[info.trophyId];
            trophy.mTrophyInfo = info;
        }
    }

    public void ChangeTrophyInfo(TROPHY_INFO info)
    {
        if (mTrophyList.ContainsKey(info.trophyId))
        {
            // Only the collection time changes, which restarts interval counting in
            // CountAccumulate for that trophy.
            mTrophyList[info.trophyId].mTrophyInfo.recvRewardTime = info.recvRewardTime;
        }
    }

    public void InitDBTime(DBTIMESTAMP timestamp)
    {
        // Sets the timestamp to 1900-01-01 12:00:00.
        timestamp.year = 0x76c;
        timestamp.month = 1;
        timestamp.day = 1;
        timestamp.hour = 12;
        timestamp.minute = 0;
        timestamp.second = 0;
    }

    public void ClearTrophyList()
    {
        // The records are rebuilt from the definitions, so this relies on a prior Parse; each
        // trophy starts with count 0, which the TrophyBase checks treat as not owned.
        mTrophyList.Clear();
        using (Dictionary<int, TrophyXmlData>.Enumerator enumerator = mDic.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                TROPHY_INFO info = new TROPHY_INFO();
                info.trophyId = enumerator.Current.Value.trophyID;
                info.trophyCount = 0;
                info.recvRewardTime = new DBTIMESTAMP();
                info.firstGainTime = new DBTIMESTAMP();
                info.rewardEndTime = new DBTIMESTAMP();
                InitDBTime(info.recvRewardTime);
                InitDBTime(info.firstGainTime);
                InitDBTime(info.rewardEndTime);
                TrophyBase base2 = new TrophyBase(info);
                mTrophyList.Add(enumerator.Current.Value.trophyID, base2);
            }
        }
    }

    public int TrophyCount()
    {
        // The count includes inactive trophies.
        return mTrophyList.Count;
    }

    /// <summary>
    /// The key is a trophy id, not a list position.
    /// </summary>
    public TrophyBase GetInfo(int index)
    {
        if (mTrophyList.ContainsKey(index))
        {
            return mTrophyList[index];
        }
        return null;
    }

    public int GetTrophyCount(int trophyID)
    {
        if (mTrophyList.ContainsKey(trophyID))
        {
            return mTrophyList[trophyID].mTrophyInfo.trophyCount;
        }
        // -1 marks an unknown id, unlike 0, which means known but not owned.
        return -1;
    }

    public List<TrophyBase> GetTrophyList(TROPHY_LIST_FILTER filter)
    {
        // Each call also writes the filter to PlayerPrefs. Results follow dictionary order and are
        // not sorted.
        Singleton<TrophyMgr>.Instance.mTrophyListFilter = filter;
        SaveFile_TrophyFilter();
        List<TrophyBase> list = new List<TrophyBase>();
        list.Clear();
        using (Dictionary<int, TrophyBase>.Enumerator enumerator = mTrophyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                switch (filter)
                {
                    case TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_ALL:
                        if (enumerator.Current.Value.IsActive())
                        {
                            list.Add(enumerator.Current.Value);
                        }
                        break;

                    case TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_GETABLE:
                        {
                            TrophyXmlData data = GetData(enumerator.Current.Value.mTrophyInfo.trophyId);
                            if (data != null)
                            {
                                if (!enumerator.Current.Value.IsActive())
                                {
                                    continue;
                                }
                                // Getable also needs the definition's flag and the player's grade
                                // and level within the inclusive check ranges; entries without a
                                // definition are skipped.
                                if ((((data.m_bGetable && (data.sGradecheck <= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)) && ((data.eGradecheck >= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade) && (data.sLevelcheck <= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level))) && (data.eLevelcheck >= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level)))
                                {
                                    list.Add(enumerator.Current.Value);
                                }
                            }
                            break;
                        }
                    case TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_HAVE:
                        if (enumerator.Current.Value.IsActive() && (enumerator.Current.Value.mTrophyInfo.trophyCount > 0))
                        {
                            list.Add(enumerator.Current.Value);
                        }
                        break;
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Counts the active trophies of a currency that have at least one interval built up, and sums
    /// their rewards. STAR with PAIDSP, and GP with PAIDGP, count as one currency, while other
    /// types must match exactly. Example: two STAR trophies with 2 and 0 intervals and rewardCount1
    /// of 5 give trophyCount 1 and totalRewardCount 10. It always returns true.
    /// </summary>
    public bool GetTrophyAllReward(ePLUS_TYPE moneyType, ref int trophyCount, ref int totalRewardCount)
    {
        int num = 0;
        int num2 = 0;
        using (Dictionary<int, TrophyBase>.Enumerator enumerator = mTrophyList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                TrophyXmlData data = GetData(enumerator.Current.Value.mTrophyInfo.trophyId);
                if (data == null)
                {
                    continue;
                }
                if (!enumerator.Current.Value.IsActive())
                {
                    continue;
                }
                int num3 = 0;
                int num4 = 0;
                switch (moneyType)
                {
                    case ePLUS_TYPE.ePLUS_STAR:
                    case ePLUS_TYPE.ePLUS_PAIDSP:
                        if ((GetRewardType(data) == ePLUS_TYPE.ePLUS_STAR) || (GetRewardType(data) == ePLUS_TYPE.ePLUS_PAIDSP))
                        {
                            num3 = enumerator.Current.Value.CountAccumulate();
                            num4 = enumerator.Current.Value.CountRewardTotal();
                        }
                        break;

                    case ePLUS_TYPE.ePLUS_GP:
                    case ePLUS_TYPE.ePLUS_PAIDGP:
                        if ((GetRewardType(data) == ePLUS_TYPE.ePLUS_GP) || (GetRewardType(data) == ePLUS_TYPE.ePLUS_PAIDGP))
                        {
                            num3 = enumerator.Current.Value.CountAccumulate();
                            num4 = enumerator.Current.Value.CountRewardTotal();
                        }
                        break;

                    default:
                        if (GetRewardType(data) == moneyType)
                        {
                            num3 = enumerator.Current.Value.CountAccumulate();
                            num4 = enumerator.Current.Value.CountRewardTotal();
                        }
                        break;
                }
                if (num3 > 0)
                {
                    num++;
                    num2 += num4;
                }
            }
        }
        trophyCount = num;
        totalRewardCount = num2;
        return true;
    }

    public void SaveFile_TrophyFilter()
    {
        XmlDocument document = new XmlDocument();
        XmlDeclaration newChild = document.CreateXmlDeclaration("1.0", "UTF-8", null);
        XmlElement element = document.CreateElement("TrophyListFilter");
        document.AppendChild(element);
        XmlElement element2 = document.CreateElement("TrophyListFilterInfo");
        element.AppendChild(element2);
        string str = string.Empty;
        // The filter is stored without its TROPHY_LIST_FILTER_ prefix, which LoadFile_TrophyFilter
        // adds back before parsing.
        XMLUtil.EnumToString<TROPHY_LIST_FILTER>((int) mTrophyListFilter, ref str, "TROPHY_LIST_FILTER_");
        element2.SetAttribute("Filter", str);
        StringWriter writer = new StringWriter();
        XmlTextWriter w = new XmlTextWriter(writer);
        document.Save(w);
        // The key comes from SaveManager.MakeSaveKey, so the stored value depends on what that key
        // includes.
        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("TrophyListFilter_"), writer.ToString());
        PlayerPrefs.Save();
    }

    public void LoadFile_TrophyFilter()
    {
        // Resetting first means any failure below leaves the filter at ALL.
        ResetFile_TrophyFilter();
        XmlDocument document = new XmlDocument();
        string xml = PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("TrophyListFilter_"), string.Empty);
        try
        {
            // An empty stored string makes LoadXml throw, which resets the filter.
            document.LoadXml(xml);
        }
        catch (Exception)
        {
            ResetFile_TrophyFilter();
            return;
        }
        XmlElement element = document.SelectSingleNode("TrophyListFilter/TrophyListFilterInfo") as XmlElement;
        if (element == null)
        {
            Singleton<LogManager>.Instance.LogError(" mTrophyListFilterInfo LoadData Version is Null ");
            ResetFile_TrophyFilter();
        }
        else
        {
            string str3 = string.Empty;
            XMLUtil.StringToEnum<TROPHY_LIST_FILTER>("TROPHY_LIST_FILTER_" + element.GetAttribute("Filter"), ref mTrophyListFilter);
        }
    }

    public bool ResetFile_TrophyFilter()
    {
        mTrophyListFilter = TROPHY_LIST_FILTER.TROPHY_LIST_FILTER_ALL;
        return true;
    }

    /// <summary>
    /// Matches rewardType1 without regard to case; ITEM counts only when ItemManager knows
    /// rewardID1, and any unmatched text gives NONE.
    /// </summary>
    public ePLUS_TYPE GetRewardType(TrophyXmlData m_Xmldata)
    {
        if (m_Xmldata == null)
        {
            return ePLUS_TYPE.ePLUS_NONE;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "ITEM")
        {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_Xmldata.rewardID1);
            if (item == null)
            {
                return ePLUS_TYPE.ePLUS_NONE;
            }
            return ePLUS_TYPE.ePLUS_ITEM;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "STAR")
        {
            return ePLUS_TYPE.ePLUS_STAR;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "GP")
        {
            return ePLUS_TYPE.ePLUS_GP;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "PAIDSP")
        {
            return ePLUS_TYPE.ePLUS_PAIDSP;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "PAIDGP")
        {
            return ePLUS_TYPE.ePLUS_PAIDGP;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "CHIP")
        {
            return ePLUS_TYPE.ePLUS_CHIP;
        }
        if (m_Xmldata.rewardType1.ToUpper() == "HEART")
        {
            return ePLUS_TYPE.ePLUS_HEART;
        }
        return ePLUS_TYPE.ePLUS_NONE;
    }

    /// <summary>
    /// Uses the same mapping as the overload above for a given type string; ITEM with the default
    /// id of -1 gives NONE unless ItemManager has an item -1.
    /// </summary>
    public ePLUS_TYPE GetRewardType(string type, int itemID = -1)
    {
        if (type.ToUpper() == "ITEM")
        {
            ItemBase item = Singleton<ItemManager>.Instance.GetItem(itemID);
            if (item == null)
            {
                return ePLUS_TYPE.ePLUS_NONE;
            }
            return ePLUS_TYPE.ePLUS_ITEM;
        }
        if (type.ToUpper() == "STAR")
        {
            return ePLUS_TYPE.ePLUS_STAR;
        }
        if (type.ToUpper() == "GP")
        {
            return ePLUS_TYPE.ePLUS_GP;
        }
        if (type.ToUpper() == "PAIDSP")
        {
            return ePLUS_TYPE.ePLUS_PAIDSP;
        }
        if (type.ToUpper() == "PAIDGP")
        {
            return ePLUS_TYPE.ePLUS_PAIDGP;
        }
        if (type.ToUpper() == "CHIP")
        {
            return ePLUS_TYPE.ePLUS_CHIP;
        }
        if (type.ToUpper() == "HEART")
        {
            return ePLUS_TYPE.ePLUS_HEART;
        }
        return ePLUS_TYPE.ePLUS_NONE;
    }
}
