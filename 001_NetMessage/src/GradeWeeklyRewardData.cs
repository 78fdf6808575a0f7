/*
 * Holds the per-grade reward table and the reward cycle timing, and answers whether the grade
 * reward can be claimed and how long until the next one. ParseGradeInfo and ParseTime fill the
 * table and the tour cycle from XML. IsReceiveState compares the start of the current cycle with
 * the last receive time, and GetRemainNextRewardTime gives the countdown GradeWeeklyReward
 * displays; both step through whole cycles counted from m_GradeBonusStartTime, with tour or boost
 * timing chosen by ticket type. The manager also holds the open GradeWeeklyReward panel and the
 * main screen buttons so the panel can refresh them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

//=================================================================================
// 등급별 보상 데이터 클래스
public class GradeBonusInfoData
{
    /// <summary>
    /// Looked up by GetMyGradeBonusInfoData and by the panel's grade rows.
    /// </summary>
    public int m_nGrade;
    public eQUEST_REWARD m_eRewardType;
    public int m_nItemValue;
    /// <summary>
    /// Added to the held count in the panel's cap check against m_nItemCountMax.
    /// </summary>
    public int m_nItemBonusCount;
    public int m_nItemCountMax;
    public string m_nGradeImageName;
}

public class GradeBonusTimeData
{
	public DateTime m_GradeBonusStartTime;
	/// <summary>
	/// Cycle length in seconds, converted from minutes by ParseTime; 0 makes the time methods
	/// return no time left and the base start time.
	/// </summary>
	public int m_nOneCycleSec;
}

//=================================================================================
public class GradeWeeklyRewardManager : Singleton<GradeWeeklyRewardManager>
{
    public GradeWeeklyReward m_CurrentGradeWeeklyReward = null;

    /// <summary>
    /// A reward is claimable while the matching time is earlier than the current cycle start.
    /// </summary>
    public DateTime m_LastRewardReceivedTime_Tour;
    public DateTime m_LastRewardReceivedTime_Boost;

    public List<GradeBonusInfoData> m_ListGradeBonusInfoData = new List<GradeBonusInfoData>();

    public GradeBonusTimeData m_GradeBonusTimeData = new GradeBonusTimeData();
    /// <summary>
    /// ParseTime fills only m_GradeBonusTimeData, and this field holds the boost timing.
    /// </summary>
    public GradeBonusTimeData m_GredeBoostTimeData = new GradeBonusTimeData();
    public UI_EtcBuff m_CurrentMainButtons;
    public int m_nDropseriesID = 0;

    public GradeBonusInfoData GetMyGradeBonusInfoData()
    {
        // Null when no row matches the player's grade.
        GradeBonusInfoData lData = Singleton<GradeWeeklyRewardManager>.Instance.m_ListGradeBonusInfoData.Find(rx => rx.m_nGrade == (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade());

        return lData;
    }
	public BoostGradeTicketData GetMyBoostTicketInfoData(){
		
		BoostGradeTicketData lData = Singleton<BoostManager>.Instance.GetBoostGradeTicketData (Singleton<RoomManager>.Instance.MyPlayer.GetGrade());
		
		return lData;
	}
    //-------------------------------------------------------------------
    public bool IsReceiveState(GradeWeek.GRADEWEEK_TICKET_TYPE ticket = GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR)
    {
        DateTime lCheckTime = GetThisCycleStartTime(ticket);
        DateTime LastRewardReceivedTime = DateTime.MinValue;

        switch(ticket)
        {
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR:
                LastRewardReceivedTime = m_LastRewardReceivedTime_Tour;
            break;
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST:
                LastRewardReceivedTime = m_LastRewardReceivedTime_Boost;
            break;
        }

        // The comparison is strict, so a receive time equal to the cycle start counts as claimed.
        // With a cycle starting at 12:00, a last receive at 11:59 gives true, and one at 12:00 or
        // later gives false until the next cycle starts.
        if (DateTime.Compare(lCheckTime, LastRewardReceivedTime) > 0)
        {
            return true;
        }
        return false;
    }

    public TimeSpan GetRemainNextRewardTime(GradeWeek.GRADEWEEK_TICKET_TYPE ticket = GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR)
    {
        GradeBonusTimeData TimeManager;
        switch (ticket)
        {
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST:
                TimeManager = m_GredeBoostTimeData;
                break;
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR:
                TimeManager = m_GradeBonusTimeData;
                break;
            default:
                TimeManager = m_GradeBonusTimeData;
                break;
        }
        // 현재 시간
        TimeSpan lTempTime = Singleton<TimeManager>.Instance.GetCurrentTime() - TimeManager.m_GradeBonusStartTime;
        
        // Subtracts whole cycles until the value goes negative. Its absolute value is then the
        // time left. Example: a 600 s cycle at 1450 s elapsed gives 1450 - 1800 = -350, so 350 s
        // remain. A cycle length of 0 gives no time left.
        if (TimeManager.m_nOneCycleSec == 0)
        {
            return TimeSpan.Zero;
        }
        int lCurrentSeconds = (int)lTempTime.TotalSeconds;
        for (; ; )
        {
            // On an exact boundary the full cycle is returned: 1200 s elapsed with 600 s cycles
            // goes 600, 0, -600, giving 600 s rather than 0.
            lCurrentSeconds -= TimeManager.m_nOneCycleSec;

            if (lCurrentSeconds < 0)
            {
                lCurrentSeconds = Math.Abs(lCurrentSeconds);
                break;
            }
        }

        //-------------------------------------------------------------
        TimeSpan lResultTime = new TimeSpan(0, 0, lCurrentSeconds);
        return lResultTime;
    }

    public DateTime GetThisCycleStartTime(GradeWeek.GRADEWEEK_TICKET_TYPE ticket = GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR)
    {
        GradeBonusTimeData TimeManager;
        switch (ticket)
        {
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_BOOST:
                TimeManager = m_GredeBoostTimeData;
                break;
            case GradeWeek.GRADEWEEK_TICKET_TYPE.GRADEWEEK_TICKET_TYPE_TOUR:
                TimeManager = m_GradeBonusTimeData;
                break;
            default:
                TimeManager = m_GradeBonusTimeData;
                break;
        }

        // 현재 시간
        TimeSpan lTempTime = Singleton<TimeManager>.Instance.GetCurrentTime() - TimeManager.m_GradeBonusStartTime;
        
        // Removes whole cycles and keeps the remainder. Subtracting that remainder from the
        // elapsed time gives the start of the current cycle. Example: 1450 s elapsed with a 600 s
        // cycle leaves 250, so the cycle started 1200 s after the base time. A cycle length of 0
        // gives the base time.
        int lCurrentSeconds = (int)lTempTime.TotalSeconds;
        for (; ; )
        {
            // When elapsed time is negative the loop stops at once, so the result is essentially
            // the base time.
            if (TimeManager.m_nOneCycleSec == 0 || lCurrentSeconds - TimeManager.m_nOneCycleSec < 0)
            {
                break;
            }

            lCurrentSeconds -= TimeManager.m_nOneCycleSec;
        }


        //-------------------------------------------------------------
        TimeSpan lResultTime		= new TimeSpan(0, 0, lCurrentSeconds);
        TimeSpan lCurrentCycleTime	= lTempTime - lResultTime;

        return (TimeManager.m_GradeBonusStartTime + lCurrentCycleTime);
    }

    //-------------------------------------------------------------------
    public void ParseGradeInfo(XmlNodeList xnList)
    {
        // Clearing first makes each parse replace the table; a non-element node stops parsing and
        // keeps the rows read so far.
        m_ListGradeBonusInfoData.Clear();

        foreach (XmlNode xn0 in xnList)
        {
            XmlElement xe = xn0 as XmlElement;

            if (xe == null)
            {
                Singleton<LogManager>.Instance.LogError("Grade_Bonus_Reward_Set/Grade_Bonus_Info null");
                return;
            }

            GradeBonusInfoData lData = new GradeBonusInfoData();

            // The type is upper-cased; "NONE" maps to NANI, and any other value is converted from
            // "QUEST_REWARD_" followed by that text.
            string lData00 = xe.GetAttribute("Grade_Bonus_Type").ToUpper();
            if (lData00.Equals("NONE"))
            {
                lData.m_eRewardType = eQUEST_REWARD.NANI;
            }
            else
            {
                gs.XMLUtil.StringToEnum<eQUEST_REWARD>("QUEST_REWARD_" + lData00, ref lData.m_eRewardType);
            }

            // TryParse leaves 0 for missing or non-numeric attributes.
            int.TryParse(xe.GetAttribute("Grade"), out lData.m_nGrade);
            int.TryParse(xe.GetAttribute("Grade_Bonus_Count"), out lData.m_nItemBonusCount);
            int.TryParse(xe.GetAttribute("Grade_Bonus_Value"), out lData.m_nItemValue);
            int.TryParse(xe.GetAttribute("Grade_Bonus_Max"), out lData.m_nItemCountMax);
            lData.m_nGradeImageName = xe.GetAttribute("Grade_Bonus_Icon");


            m_ListGradeBonusInfoData.Add(lData);
        }
    }

    public void ParseTime(XmlNodeList xnList)
    {
        // Only the first node is read.
        XmlElement lElement = xnList[0] as XmlElement;

        if (lElement == null)
        {
            Singleton<LogManager>.Instance.LogError("Grade_Bonus_Time_Set/Grade_Bonus_Info null");
            return;
        }

        int lData = 0;
        int.TryParse(lElement.GetAttribute("Grade_Bonus_ResetTime"), out lData);

        // Minutes become seconds, so 1440 becomes 86400; a missing or invalid value gives 0.
        m_GradeBonusTimeData.m_nOneCycleSec = lData * 60;

        // If parsing fails, the start time becomes DateTime.MinValue.
        DateTime.TryParse(lElement.GetAttribute("Grade_Bonus_StartTime"), out m_GradeBonusTimeData.m_GradeBonusStartTime);
    }
}
