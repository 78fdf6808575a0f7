/*
 * Holds the data types that BoostManager stores: rank-ranged reward tiers grouped into sets by
 * schedule ID, status entries for the player's own boosts and patronages, and rows for other
 * boosters. Reward tiers and sets parse themselves from XML attributes, logging bad values and
 * keeping defaults. The status and booster types are filled either from network message structs
 * or, through MakeDummy, from dummy XML. PatronInfoData.CheckRewardDate combines the schedule's
 * weekly open and close times with the last receive date to decide whether a patron reward can be
 * claimed today.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;

/// <summary>
/// One reward tier: an inclusive rank range plus up to two RewardData entries.
/// </summary>
public class BoostRewardData
{
    int                 m_iMinRank;
    int                 m_iMaxRank;

    public List<RewardData>  m_lstRewardData;

    public BoostRewardData()
    {
        m_lstRewardData = new List<RewardData>();
        m_lstRewardData.Clear();
    }

    public int MinRank
    {
        get { return m_iMinRank; }
    }

    public int MaxRank
    {
        get { return m_iMaxRank; }
    }

    /// <summary>
    /// A range bound that doesn't parse is logged and stays 0.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        // Min Max 확인
        if (!int.TryParse(xe.GetAttribute("Beneficiary_Min_Count"), out m_iMinRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] BoostRewardData - m_iMinRank : " + xe.GetAttribute("Beneficiary_Min_Count"));
        }

        if (!int.TryParse(xe.GetAttribute("Beneficiary_Max_Count"), out m_iMaxRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] BoostRewardData - m_iMaxRank : " + xe.GetAttribute("Beneficiary_Max_Count"));
        }

        // 보상 정보 읽기
        for (int i = 1; i < 3; ++i)
        {
            // The loop reads attribute suffixes 1 and 2 only, so a tier holds at most two rewards.
            gs.eREWARD_TYPE eType   = gs.eREWARD_TYPE.REWARD_STAR;
            int tValue  = 0;
            int tAmount = 0;

            // The text "STAR" maps directly to REWARD_STAR. Any other type text is upper-cased and
            // looked up as "REWARD_" plus that text, and a failed lookup logs an error and skips
            // the slot.
            if (xe.GetAttribute("RewardType_" + i.ToString()).ToUpper().Equals("STAR"))
            {
                eType   = gs.eREWARD_TYPE.REWARD_STAR;
            }
            else if (!gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>("REWARD_" + xe.GetAttribute("RewardType_" + i.ToString()).ToUpper(), ref eType))
            {   // 형히 맞지 않음.
                Singleton<LogManager>.Instance.LogError("velmelia] BoostRewardData - reward moneyType : " + xe.GetAttribute("RewardType_" + i.ToString()));
                continue;
            }

            // An enum value of 0 or less means the slot has no reward.
            if ((int)eType <= 0)
            {   // 보상 정보가 없는 경우
                continue;
            }

            // Value and count are parsed in turn; the reward is added only when both parse, and
            // otherwise the first failure is logged and the slot is dropped.
            if (!int.TryParse(xe.GetAttribute("RewardValue_" + i.ToString()), out tValue))
            {   // 형히 맞지 않음.
                Singleton<LogManager>.Instance.LogError("velmelia] BoostRewardData - reward tValue : " + xe.GetAttribute("RewardValue_" + i.ToString()));
            }
            else if (!int.TryParse(xe.GetAttribute("RewardCount_" + i.ToString()), out tAmount))
            {   // 형히 맞지 않음.
                Singleton<LogManager>.Instance.LogError("velmelia] BoostRewardData - reward tAmount : " + xe.GetAttribute("RewardCount_" + i.ToString()));
            }
            else
            {   // OK!
                RewardData data = new RewardData(eType, tValue, tAmount);
                m_lstRewardData.Add(data);
            }
        }

        // Returns true even when attributes failed, so the caller's check never skips a row.
        return true;
    }
}

/// <summary>
/// Tiers for one schedule ID, added one Reward_Info row at a time by BoostManager.Parse.
/// </summary>
public class BoostRewardSetData
{
    public int  m_iIndex;

    List<BoostRewardData>   m_lstBoostRewardData;

    public BoostRewardSetData()
    {
        m_lstBoostRewardData = new List<BoostRewardData>();
        m_lstBoostRewardData.Clear();
    }

    public List<BoostRewardData> BoostRewardData
    {
        get { return m_lstBoostRewardData; }
    }

    /// <summary>
    /// Returns the first tier whose inclusive range contains rank. For example, with tiers 1–3 and
    /// 4–10, rank 5 gets the second and rank 11 gets null. An empty set logs an error and returns
    /// null.
    /// </summary>
    public BoostRewardData GetReward(int rank)
    {
        if (m_lstBoostRewardData.Count > 0)
        {
            return m_lstBoostRewardData.Find(xn => xn.MinRank <= rank && xn.MaxRank >= rank);
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("BoostRewardSetData] Nothing is Correct Data");
        }

        return null;
    }

    /// <summary>
    /// An ID that doesn't parse is logged and leaves m_iIndex at 0, and the row is still accepted.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("ID"), out m_iIndex))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] PatronRewardSetData - m_iIndex : " + xe.GetAttribute("ID"));
        }

        return true;
    }

    public void AddRewardData(BoostRewardData data)
    {
        m_lstBoostRewardData.Add(data);
    }
}

/// <summary>
/// Fields shared by the boost and patron status entries, so BoostManager can return both kinds as
/// one list type.
/// </summary>
public class StatusInfoData
{
    public int      m_iScheduleID;
    public int[]    m_iRankingGraph;

    public bool     m_bReward;

    public int      m_iUID;
}

public class BoostInfoData : StatusInfoData
{
    public string   m_strNick;

    public int      m_iRank;
    public int      m_iInfo1;       // 등수
    public int      m_iInfo2;       // 점수
    public int      m_iInfo3;       // 패수
    public int      m_iInfo4;       // 레이팅

    public bool     m_bShowRewardPopup = true;
    public bool     m_bShowInfo = true;

    /// <summary>
    /// m_iInfo1 copies the current rank, and m_iInfo2 to m_iInfo4 come from the three rank points.
    /// reward is true only for entries from the reply's reward list.
    /// </summary>
    public void SetCurrentData(NetMessage.BOOST_CURRENT_INFO info, bool reward = false)
    {
        m_iScheduleID   = info.boostId;
        m_strNick       = CUtilPlugin.Instance.MakeString(info.loginId);

        m_iUID          = info.uniqueId;

        m_iRank         = info.currentRank;
        m_iInfo1        = m_iRank;
        m_iInfo2        = info.rankPoint1;
        m_iInfo3        = info.rankPoint2;
        m_iInfo4        = info.rankPoint3;

        m_bReward       = reward;
    }

    public void SetDailyData(NetMessage.BOOST_DAILY_INFO info)
    {
        // Clones the server array so that the entry keeps its own copy of the daily ranks.
        m_iRankingGraph = info.dailyRank.Clone() as int[];
    }

    /// <summary>
    /// Fills the entry from a dummy XML element. Each field that fails to parse is logged and keeps
    /// its default, and the method always returns true.
    /// </summary>
    public bool MakeDummy(XmlElement xe)
    {
        m_strNick       = xe.GetAttribute("Nick");

        if (!int.TryParse(xe.GetAttribute("ScheduleID"), out m_iScheduleID))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iScheduleID : " + xe.GetAttribute("ScheduleID"));
        }        

        
        // The rank history is comma-separated. An empty attribute yields one empty piece, so the
        // graph becomes [0].
        string[] sTemp = xe.GetAttribute("RankHistory").Split(new char[] { ',' });
        m_iRankingGraph = new int[sTemp.Length];
        for (int i = 0; i < sTemp.Length; ++i)
        {
            int nTemp = 0;
            // A piece that doesn't parse leaves a 0 at its position, so positions stay aligned;
            // for example "3,x,5" gives [3, 0, 5].
            if (!int.TryParse(sTemp[i], out nTemp))
            {
                continue;
            }
            m_iRankingGraph[i] = nTemp;
        }

        if (!bool.TryParse(xe.GetAttribute("Reward"), out m_bReward))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_bReward : " + xe.GetAttribute("Reward"));
        }

        if (!int.TryParse(xe.GetAttribute("Rank"), out m_iRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iRank : " + xe.GetAttribute("Rank"));
        }

        if (!int.TryParse(xe.GetAttribute("Info1"), out m_iInfo1))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo1 : " + xe.GetAttribute("Info1"));
        }

        if (!int.TryParse(xe.GetAttribute("Info2"), out m_iInfo2))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo2 : " + xe.GetAttribute("Info2"));
        }

        if (!int.TryParse(xe.GetAttribute("Info3"), out m_iInfo3))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo3 : " + xe.GetAttribute("Info3"));
        }

        if (!int.TryParse(xe.GetAttribute("Info4"), out m_iInfo4))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo4 : " + xe.GetAttribute("Info4"));
        }

        if (m_bReward)
        {
            m_bShowRewardPopup = true;
        }

        return true;
    }
}

/// <summary>
/// The player's patronage of one schedule: the rank figures, how many boosts it holds and when its
/// daily reward was last received.
/// </summary>
public class PatronInfoData : StatusInfoData
{
    public int      m_iBoostCnt;

    public int      m_iRank;
    public int      m_iInfo1;       // 등수
    public int      m_iInfo2;       // 점수
    public int      m_iInfo3;       // 패수

    public DateTime m_LastReceiveDate;

    public void SetCurrentData(NetMessage.BOOST_CURRENT_INFO info)
    {
        m_iScheduleID   = info.boostId;
        m_iUID          = info.uniqueId;
        m_iRank         = info.currentRank;
        m_iInfo1        = m_iRank;
        m_iInfo2        = info.rankPoint1;
        m_iInfo3        = info.rankPoint2;
    }

    /// <summary>
    /// Also overwrites the schedule ID with the one from the daily info.
    /// </summary>
    public void SetDailyData(NetMessage.BOOST_DAILY_INFO info)
    {
        m_iScheduleID   = info.boostId;
        m_iRankingGraph = info.dailyRank.Clone() as int[];
    }

    public void SetPatronDate(NetMessage.BOOST_PATRON_INFO info)
    {
        m_iBoostCnt = info.boostUserCount;
        SetLastReceiveDate(info.recvRewardDate);
    }

    /// <summary>
    /// True only outside the schedule's open window, when the boost count is positive and no reward
    /// was received since midnight today. An unknown schedule returns false.
    /// </summary>
    public bool CheckRewardDate()
    {
        BoostBaseData pBoostData = Singleton<BoostManager>.Instance.GetBoostDatawithID(m_iScheduleID);
        if (pBoostData == null)
            return false;

        int Divide = 6;
        PatronRewardData pReward = Singleton<BoostManager>.Instance.GetPatronRewardData(m_iScheduleID, m_iBoostCnt);
        if (pReward != null)
        {
            Divide = pReward.Daily_Divide;
        }

        DateTime dtNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        // dtCheck is midnight at the start of today, which the receive date is compared against
        // below.
        DateTime dtCheck = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day);
        
        // 오픈기간
        DateTime openCheck = pBoostData.m_OpenTimeWeek - new TimeSpan(7, 0, 0, 0);
        // CloseCheck is this week's close time moved back seven days, which gives last week's
        // close.
        DateTime CloseCheck = pBoostData.m_CloseTimeWeek - new TimeSpan(7, 0, 0, 0);
        // When this week's opening is still ahead and last week's close is also still ahead, the
        // previous window is still running, so no reward is given.
        if (pBoostData.m_OpenTimeWeek > dtNow)
        {   // 이번주 오픈 전
            if (CloseCheck > dtNow)
            {
                return false;
            }
        }
        else if (pBoostData.m_CloseTimeWeek > dtNow ||  // 이번주에 열린 상태
                pBoostData.m_NextOpenTimeWeek < dtNow)  // 극히 일부 기간 날짜 변경이 걸린경우.
        {
            // When the opening has passed, a close time still ahead means the window is open now,
            // and a next opening already passed means the weekly times are out of date; both cases
            // return false.
            return false;
        }

        // 월드매치 갯수가 없을 경우.
        if(m_iBoostCnt <= 0)
        {
            return false;
        }

        // For example, a reward received yesterday at 23:00 is before today's 00:00, so it returns
        // true; one received today at 08:00 returns false.
        if (m_LastReceiveDate < dtCheck)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts the server timestamp through TimeManager.SetTime.
    /// </summary>
    public void SetLastReceiveDate(NetMessage.DBTIMESTAMP time)
    {
        m_LastReceiveDate = Singleton<TimeManager>.Instance.SetTime(time);
    }

    /// <summary>
    /// Dummy loader for patron entries; it has no Info4 field, and bad values are logged and keep
    /// their defaults.
    /// </summary>
    public bool MakeDummy(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("BoostCount"), out m_iBoostCnt))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iBoostCnt : " + xe.GetAttribute("BoostCount"));
        }

        if (!int.TryParse(xe.GetAttribute("ScheduleID"), out m_iScheduleID))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - ScheduleID : " + xe.GetAttribute("ScheduleID"));
        }

        string[] sTemp = xe.GetAttribute("RankHistory").Split(new char[] { ',' });
        m_iRankingGraph = new int[sTemp.Length];
        for (int i = 0; i < sTemp.Length; ++i)
        {
            int nTemp = 0;
            if (!int.TryParse(sTemp[i], out nTemp))
            {
                continue;
            }
            m_iRankingGraph[i] = nTemp;
        }

        if (!bool.TryParse(xe.GetAttribute("Reward"), out m_bReward))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_bReward : " + xe.GetAttribute("Reward"));
        }

        if (!int.TryParse(xe.GetAttribute("Rank"), out m_iRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iRank : " + xe.GetAttribute("Rank"));
        }

        if (!int.TryParse(xe.GetAttribute("Info1"), out m_iInfo1))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo1 : " + xe.GetAttribute("Info1"));
        }

        if (!int.TryParse(xe.GetAttribute("Info2"), out m_iInfo2))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo2 : " + xe.GetAttribute("Info2"));
        }

        if (!int.TryParse(xe.GetAttribute("Info3"), out m_iInfo3))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iInfo3 : " + xe.GetAttribute("Info3"));
        }

        return true;
    }
}

/// <summary>
/// One row of the booster ranking list. BoostManager sorts these rows by m_iLastRank and sets
/// m_bBoosted from its boosted-ID list.
/// </summary>
public class BoosterInfoData
{
    public int      m_iBoostID;
    public long     m_lHubUID;
    public int      m_iUID;
    public string   m_strNick;
    public int      m_iCurrRank;
    public int      m_iLastRank;
    public DateTime m_LastConnect;
    public int      m_iPatronCnt;
    public bool     m_bBoosted;

    public BoosterInfoData()
    {

    }

    /// <summary>
    /// Copies a server rank row; the database unique ID is cast to int, and the last-login time is
    /// converted through TimeManager.
    /// </summary>
    public BoosterInfoData(NetMessage.BOOST_RANK_INFO info)
    {
        m_iBoostID      = info.boostId;
        m_iUID          = (int)info.dbUniqueId;
        m_lHubUID       = info.hubUniqueId;
        m_strNick       = CUtilPlugin.Instance.MakeString(info.loginId);
        m_iCurrRank     = info.currentRank;
        // The last rank comes from draftRank, and it is the key BoostManager sorts by.
        m_iLastRank     = info.draftRank;

        m_iPatronCnt    = info.boostUserCount;

        m_LastConnect = Singleton<TimeManager>.Instance.SetTime(info.lastLoginDate);
    }

    public void CheckBoosted(bool boosted = true)
    {
        m_bBoosted = boosted;
    }

    /// <summary>
    /// Reads the nickname, ranks, boosted flag and patron count. The hub and boost IDs are not
    /// read, so they stay 0.
    /// </summary>
    public bool MakeDummy(XmlElement xe)
    {
        m_strNick       = xe.GetAttribute("Nick");

        if (!int.TryParse(xe.GetAttribute("CurrRank"), out m_iCurrRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iCurrRank : " + xe.GetAttribute("CurrRank"));
        }

        if (!int.TryParse(xe.GetAttribute("LastRank"), out m_iLastRank))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iLastRank : " + xe.GetAttribute("LastRank"));
        }

        // The boosted flag is read from the "Reward" attribute.
        if (!bool.TryParse(xe.GetAttribute("Reward"), out m_bBoosted))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_bBoosted : " + xe.GetAttribute("Reward"));
        }

        if (!int.TryParse(xe.GetAttribute("PatronCnt"), out m_iPatronCnt))
        {   // 형히 맞지 않음.
            Singleton<LogManager>.Instance.LogError("velmelia] MakeDummy - m_iPatronCnt : " + xe.GetAttribute("PatronCnt"));
        }

        return true;
    }
}
