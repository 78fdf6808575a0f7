using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;
using NetMessage;

/// <summary>
/// Win-streak and block-streak thresholds read once from the versus reward table.
/// </summary>
public class PVPStreakInfoManager : Singleton<PVPStreakInfoManager>
{

    public enum WINSTREAK_TYPE
    {
        WINSTREAK_TYPE_FIRST = 0,
        WINSTREAK_TYPE_NEXT,
        WINSTREAK_TYPE_MAX
    }
    
    private List<int> m_lstWinningStreak = new List<int>();
    private List<int> m_lstBlockStreak = new List<int>();

    // The ladder (1:1 PvP) grades by points, and the weekly ranking rewards.

    public int m_FeeCount = 0;                  // hearts a match costs
    public int DailyRewardRecvLimit = 0;        // wins a day that pay the daily reward
    public int RankingDelay = 0;                // hours the weekly ranking rests after its reset
    public int RankingStartPVPPoint = 0;        // ladder points of a new player
    public int RankingResetPVPPoint = 0;        // ladder points the weekly reset sets back to
    private DayOfWeek m_eResetDay = DayOfWeek.Monday;
    private TimeSpan m_ResetHour = TimeSpan.Zero;

    public DateTime NextweekResetTime = DateTime.MinValue;
    private DateTime m_LastweekResetTime = DateTime.MinValue;
    private DateTime m_NextDailyResetTime = DateTime.MinValue;

    // The player's day, from the match info answer
    public int DailyIncount = 0;
    public int MyPlayCount = 0;
    public int MyWinCount = 0;
    public int DailyRewardRecv = 0;

    public bool isEnterMainPage = false;        // the match info answer opens the PvP main page

    // The versus grades (point bands) and weekly ranking rewards, and the last match's ladder result.
    private List<VersusGrade> m_lstGrade = new List<VersusGrade>();
    private List<VersusRankingReward> m_lstRankingReward = new List<VersusRankingReward>();

    public PVPMatchResultEach EachResult = null;

    public PVPStreakInfoManager()
    {
        Parse();
    }

    /// <summary>
    /// Calling Parse again appends to the lists instead of replacing them.
    /// </summary>
    public bool Parse()
    {
        XMLDoc kXML = new XMLDoc("GAMEDATA/VersusRewardData");
        XmlNodeList cNodeList = kXML.SelectNodes("/db/VersusWinReward_Set/WinningStreak");

        int nWinningStreak = 0;

        foreach (XmlNode xn in cNodeList)
        {
            XmlElement xe = xn as XmlElement;

            // Rows without a numeric threshold are skipped, so list order follows document order.
            if (!int.TryParse(xe.GetAttribute("nWinningStreak"), out nWinningStreak))
                continue;

            m_lstWinningStreak.Add(nWinningStreak);          
        }

        cNodeList = kXML.SelectNodes("/db/VersusBlockReward_Set/WinningBlock");

        foreach (XmlNode xn in cNodeList)
        {
            XmlElement xe = xn as XmlElement;

            if (!int.TryParse(xe.GetAttribute("nWinningBlock"), out nWinningStreak))
                continue;

            m_lstBlockStreak.Add(nWinningStreak);
        }

        foreach (XmlNode xn in kXML.SelectNodes("/db/VersusControl_Set/VersusControl"))
        {
            XmlElement xe = xn as XmlElement;
            int.TryParse(xe.GetAttribute("nFee_Heart"), out m_FeeCount);
            int.TryParse(xe.GetAttribute("nDailyReward_Limit"), out DailyRewardRecvLimit);
            int.TryParse(xe.GetAttribute("nRanking_Delay"), out RankingDelay);
            int.TryParse(xe.GetAttribute("nStart_PVPPoint"), out RankingStartPVPPoint);
            int.TryParse(xe.GetAttribute("nReset_PVPPoint"), out RankingResetPVPPoint);
            Enum.TryParse<DayOfWeek>(xe.GetAttribute("stReset_Day"), true, out m_eResetDay);
            TimeSpan.TryParse(xe.GetAttribute("stReset_Time"), out m_ResetHour);
        }

        foreach (XmlNode xn in kXML.SelectNodes("/db/VersusGrade_Set/VersusGrade"))
        {
            VersusGrade kGrade = new VersusGrade();
            if (kGrade.ParseData(xn as XmlElement))
                m_lstGrade.Add(kGrade);
        }

        foreach (XmlNode xn in kXML.SelectNodes("/db/VersusRankingReward_Set/RankingReward"))
        {
            VersusRankingReward kReward = new VersusRankingReward();
            if (kReward.Parse(xn))
                m_lstRankingReward.Add(kReward);
        }

        return true;
    }

    /// <summary>
    /// "NONE", an empty or an unknown name give ATTACH_NONE; e.g. "GP" gives ATTACH_GP.
    /// </summary>
    public static eATTACH_ITEM_TYPE ParseItemType(string strType)
    {
        eATTACH_ITEM_TYPE eItemType = eATTACH_ITEM_TYPE.ATTACH_NONE;
        if (string.IsNullOrEmpty(strType))
            return eItemType;
        if (!gs.XMLUtil.StringToEnum<eATTACH_ITEM_TYPE>("ATTACH_" + strType.ToUpper(), ref eItemType))
            eItemType = eATTACH_ITEM_TYPE.ATTACH_NONE;
        return eItemType;
    }

    /// <summary>
    /// Item icons are drawn at half size beside the money marks.
    /// </summary>
    public Vector2 GetScale(eATTACH_ITEM_TYPE eItemType)
    {
        switch (eItemType)
        {
            case eATTACH_ITEM_TYPE.ATTACH_GP:
            case eATTACH_ITEM_TYPE.ATTACH_STAR:
            case eATTACH_ITEM_TYPE.ATTACH_HEART:
            case eATTACH_ITEM_TYPE.ATTACH_CHIP:
                return Vector2.one;
        }
        return new Vector2(0.5f, 0.5f);
    }

    /// <summary>
    /// The weekly ranking resets on the reset day at the reset hour: the last reset not after now
    /// and the next one.
    /// </summary>
    public void SetLastweekResetTime()
    {
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        int iBack = ((int)kNow.DayOfWeek - (int)m_eResetDay + 7) % 7;
        m_LastweekResetTime = kNow.Date.AddDays(-iBack).Add(m_ResetHour);
        if (m_LastweekResetTime > kNow)
            m_LastweekResetTime = m_LastweekResetTime.AddDays(-7);
        NextweekResetTime = m_LastweekResetTime.AddDays(7);
    }

    /// <summary>
    /// True in the hours after the weekly reset while the ranking rests.
    /// </summary>
    public bool IsDelayTime()
    {
        SetLastweekResetTime();
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        return kNow < m_LastweekResetTime.AddHours(RankingDelay);
    }

    /// <summary>
    /// The day's counts start again at the next midnight.
    /// </summary>
    public void SetTime(int iLastRewardKey)
    {
        DailyIncount = iLastRewardKey;
        m_NextDailyResetTime = Singleton<TimeManager>.Instance.GetCurrentTime().Date.AddDays(1);
    }

    public TimeSpan GetLeftTime()
    {
        TimeSpan kLeft = m_NextDailyResetTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        return (kLeft.Ticks > 0) ? kLeft : TimeSpan.Zero;
    }

    public void SetMyInfo(int iPlayCount, int iWinCount, int iWinRewardCount)
    {
        MyPlayCount = iPlayCount;
        MyWinCount = iWinCount;
        DailyRewardRecv = iWinRewardCount;
    }

    /// <summary>
    /// Returns the first threshold above iCur through iNext, in file order, so the table is
    /// expected to be ascending.
    /// </summary>
    public WINSTREAK_TYPE GetNextWinningStreak(int iCur, ref int iNext)
    {
        bool bResult = false;
        foreach (int iWinningStreak in m_lstWinningStreak)
        {
            iNext = iWinningStreak;
            if (iWinningStreak > iCur)
            {
                bResult = true;
                break;
            }
        }

        // When nothing is larger, iNext is left holding the last threshold and MAX is returned.
        if (bResult)
        {
            // FIRST means the next target is the first table entry, for example iCur 0 with
            // thresholds 3,5 gives 3.
            if (0 < m_lstWinningStreak.Count && m_lstWinningStreak[0] == iNext)
                return WINSTREAK_TYPE.WINSTREAK_TYPE_FIRST; 
            return WINSTREAK_TYPE.WINSTREAK_TYPE_NEXT;
        }
        return WINSTREAK_TYPE.WINSTREAK_TYPE_MAX;
    }

    //블락 연승 기록중에서 현재 연승기록이 몇개 이상일경우 트루
    public bool IsEnableBlock(int iCur)
    {
        // True as soon as any block threshold is reached; an empty table always gives false.
        foreach (int iWinningStreak in m_lstBlockStreak)
        {
            if (iWinningStreak <= iCur)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The grade whose point range (both ends inclusive) holds the ladder points; null if none.
    /// </summary>
    public VersusGrade GetGradeIndex(int iLadderPoint)
    {
        return m_lstGrade.Find(rx => rx.MinPoint <= iLadderPoint && iLadderPoint <= rx.MaxPoint);
    }

    public VersusGrade GetGradeIndexID(int iGrade)
    {
        return m_lstGrade.Find(rx => rx.Grade == iGrade);
    }

    public int VersusRankingRewardListCnt
    {
        get { return m_lstRankingReward.Count; }
    }

    /// <summary>
    /// The reward of the rank under the condition; both ends of a row's range inclusive.
    /// </summary>
    public VersusRankingReward GetRankingReward(int iRank, VersusRankingReward.eRewardCondition eCondition)
    {
        return m_lstRankingReward.Find(rx => rx.Condition == eCondition && rx.Min <= iRank && iRank <= rx.Max);
    }


    /// <summary>
    /// The match result keeps the grade of the points the player had before it.
    /// </summary>
    public void SetEachResult(int iLadderPoint)
    {
        EachResult = new PVPMatchResultEach(iLadderPoint);
    }
}
