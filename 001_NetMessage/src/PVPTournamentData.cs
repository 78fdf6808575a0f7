using System;
using System.Collections.Generic;
using System.Xml;
using gs;

/// <summary>
/// A PvP tournament schedule: the ladder points it is open to, the weeks and week days it runs,
/// the daily hours its rounds can be entered, its ticket, and its rounds by grade.
/// </summary>
public class PVPTournamentData
{
    public int m_iIndex;
    public int MinGrade;                // ladder points, both bounds inclusive
    public int MaxGrade;
    public int MaxWinnerEnterance;      // winners the final lets in
    public int TicketShopID;
    public eMoneyType MoneyType = eMoneyType.MONEY_TYPE_PAYMENT;
    public string m_strTicketImg = string.Empty;
    public string m_strTicketName = string.Empty;

    // The week the tournament runs: every m_iWeekCycle weeks counted from m_BaseWeek, from
    // m_OpenDay to m_CloseDay; on those days rounds can be entered from m_OpenHour to m_CloseHour.
    private DateTime m_BaseWeek;
    private int m_iWeekCycle = 1;
    private DayOfWeek m_OpenDay;
    private DayOfWeek m_CloseDay;
    private TimeSpan m_OpenHour;
    private TimeSpan m_CloseHour;

    public DateTime m_OpenTime;         // today's round window
    public DateTime m_CloseTime;
    public DateTime m_CloseTourTime;    // end of the running tournament
    public DateTime m_NextOpenTime;     // start of the next tournament

    private Dictionary<int, PVPTournamentRoundData> m_dicRound = new Dictionary<int, PVPTournamentRoundData>();

    public bool Parse(XmlElement kElement)
    {
        try
        {
            if (!int.TryParse(kElement.GetAttribute("Schedule_Index"), out m_iIndex))
                return false;
            int.TryParse(kElement.GetAttribute("Min_LadderPoint"), out MinGrade);
            int.TryParse(kElement.GetAttribute("Max_LadderPoint"), out MaxGrade);
            int.TryParse(kElement.GetAttribute("Max_Winner"), out MaxWinnerEnterance);
            int.TryParse(kElement.GetAttribute("Ticket_ShopID"), out TicketShopID);
            XMLUtil.StringToEnum<eMoneyType>(kElement.GetAttribute("Ticket_MoneyType").ToUpper(), ref MoneyType);
            m_strTicketImg = kElement.GetAttribute("Ticket_Image");
            m_strTicketName = kElement.GetAttribute("Ticket_Name_KEY");

            m_BaseWeek = DateTime.Parse(kElement.GetAttribute("Start_Week")).Date;
            int.TryParse(kElement.GetAttribute("Week_Cycle"), out m_iWeekCycle);
            if (m_iWeekCycle < 1)
                m_iWeekCycle = 1;
            m_OpenDay = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), kElement.GetAttribute("Open_Day"), true);
            m_CloseDay = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), kElement.GetAttribute("Close_Day"), true);
            m_OpenHour = TimeSpan.Parse(kElement.GetAttribute("Open_Time"));
            m_CloseHour = TimeSpan.Parse(kElement.GetAttribute("Close_Time"));
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("PVPTournamentData Exception : " + e);
            return false;
        }
        return true;
    }

    public void AddRound(int iGrade, PVPTournamentRoundData kRound)
    {
        m_dicRound[iGrade] = kRound;
    }

    public PVPTournamentRoundData GetRound(int iGrade)
    {
        PVPTournamentRoundData kRound = null;
        m_dicRound.TryGetValue(iGrade, out kRound);
        return kRound;
    }

    // The first day of the week (the open day) of the week holding kTime.
    private DateTime WeekStart(DateTime kTime)
    {
        int iBack = ((int)kTime.DayOfWeek - (int)m_OpenDay + 7) % 7;
        return kTime.Date.AddDays(-iBack);
    }

    private int CloseDayOffset
    {
        get { return ((int)m_CloseDay - (int)m_OpenDay + 7) % 7; }
    }

    /// <summary>
    /// True when kTime falls in a running week of the cycle, from the open day to the close day.
    /// </summary>
    public bool CheckWeek2(DateTime kTime)
    {
        DateTime kWeek = WeekStart(kTime);
        int iWeeks = (int)Math.Floor((kWeek - WeekStart(m_BaseWeek)).TotalDays / 7.0);
        if (iWeeks < 0 || iWeeks % m_iWeekCycle != 0)
            return false;
        return kTime < kWeek.AddDays(CloseDayOffset).Add(m_CloseHour);
    }

    /// <summary>
    /// Whether the tournament runs now; also sets its close time and the next open time. With
    /// bRound the day's round hours must hold too.
    /// </summary>
    public bool CheckTourOpenTime(bool bRound)
    {
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime kWeek = WeekStart(kNow);
        m_CloseTourTime = kWeek.AddDays(CloseDayOffset).Add(m_CloseHour);

        DateTime kNext = kWeek;
        while (kNext.Add(m_OpenHour) <= kNow || !CheckWeek2(kNext.Add(m_OpenHour)))
            kNext = kNext.AddDays(7);
        m_NextOpenTime = kNext.Add(m_OpenHour);

        bool bOpen = CheckWeek2(kNow) && kNow >= kWeek.Add(m_OpenHour);
        if (bOpen && bRound)
            return CheckOpenTime();
        return bOpen;
    }

    /// <summary>
    /// Whether a round can be entered now: a tournament day, within the day's hours.
    /// </summary>
    public bool CheckOpenTime()
    {
        DateTime kNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        m_OpenTime = kNow.Date.Add(m_OpenHour);
        m_CloseTime = kNow.Date.Add(m_CloseHour);
        if (!CheckWeek2(kNow))
            return false;
        return m_OpenTime <= kNow && kNow < m_CloseTime;
    }
}
