using UnityEngine;
using System;
using System.Xml;
using gs;
using NetMessage;

/// <summary>
/// One game mode of the lobby's mode board: whether it is shown, who may enter it (level, grade)
/// and when it is open (some weekdays only, some hours of the day only).
/// </summary>
public class GameModeInfo
{
    public enum eGAME_MODE_INFO
    {
        eGAME_MODE_CAREER,
        eGAME_MODE_PVPMATCH,
        eGAME_MODE_FRIENDSINVITE,
        eGAME_MODE_FRIEND,
        eGAME_MODE_TOUR,
        eGAME_MODE_WORLDRANKING,
        eGAME_MODE_FREEROUND,
        eGAME_MODE_PVP,
        eGAME_MODE_EVENTMATCH,
        eGAME_MODE_GAMBLEMATCH,
        eGAME_MODE_PVPTOURNAMENT,
        eGAME_MODE_FRIENDLYMATCH,
        eGAME_MODE_FRIENDLYMATCH_STROKE,
        eGAME_MODE_FRIENDLYMATCH_TEAM,
        eGAME_MODE_FRIENDLYMATCH_FOURSOME,
        eGAME_MODE_CUSTOM,
        eGAME_MODE_GUILDWAR,
        eGAME_MODE_GRANDCHAMPION,
        eGAME_MODE_10P,

        _eMAX,
        eGAME_MODE_COUNT = _eMAX,
    }

    public eGAME_MODE_INFO m_mode;
    public bool m_bActive;
    public bool m_bCompetition;         // 대회 (bottom) list, else the normal (top) list
    public int m_minLevel;
    public eCHAR_GRADE m_minGrade = eCHAR_GRADE.CHAR_ALL;
    public string m_strSubActive = string.Empty;
    public bool m_bHeartEvent;

    // Open on some weekdays only
    public bool m_bPartDay;
    private bool[] m_arrOpenDay = new bool[7];
    // Open in one span of the day only; the span may run past midnight
    public bool m_bPartTime;
    private TimeSpan m_OpenTime;
    private TimeSpan m_CloseTime;

    public bool Parse(XmlElement kElement)
    {
        try
        {
            if (!XMLUtil.StringToEnum<eGAME_MODE_INFO>("eGAME_MODE_" + kElement.GetAttribute("Mode").ToUpper(), ref m_mode))
                return false;

            m_bActive = XMLUtil.ParseBool(kElement.GetAttribute("Active"));
            m_bCompetition = XMLUtil.ParseBool(kElement.GetAttribute("Competition"));
            int.TryParse(kElement.GetAttribute("Min_Level"), out m_minLevel);
            string strGrade = kElement.GetAttribute("Min_Grade");
            if (!string.IsNullOrEmpty(strGrade) && strGrade.ToUpper() != "NONE")
                XMLUtil.StringToEnum<eCHAR_GRADE>("CHAR_" + strGrade.ToUpper(), ref m_minGrade);
            m_strSubActive = kElement.GetAttribute("Sub_Active_Text_KEY");
            m_bHeartEvent = XMLUtil.ParseBool(kElement.GetAttribute("Heart_Event"));

            string strDays = kElement.GetAttribute("Open_Day");
            m_bPartDay = !string.IsNullOrEmpty(strDays) && strDays.ToUpper() != "NONE";
            if (m_bPartDay)
            {
                foreach (string strDay in strDays.Split(','))
                {
                    DayOfWeek eDay;
                    if (Enum.TryParse<DayOfWeek>(strDay.Trim(), true, out eDay))
                        m_arrOpenDay[(int)eDay] = true;
                }
            }

            string strOpen = kElement.GetAttribute("Open_Time");
            string strClose = kElement.GetAttribute("Close_Time");
            m_bPartTime = TimeSpan.TryParse(strOpen, out m_OpenTime) && TimeSpan.TryParse(strClose, out m_CloseTime) && m_OpenTime != m_CloseTime;
        }
        catch (Exception e)
        {
            LogManager.Instance.LogUnityError("GameModeInfo Exception : " + e);
            return false;
        }
        return true;
    }

    private bool IsOpenDay(DateTime kTime)
    {
        return !m_bPartDay || m_arrOpenDay[(int)kTime.DayOfWeek];
    }

    private bool IsOpenHour(DateTime kTime)
    {
        if (!m_bPartTime)
            return true;

        TimeSpan kNow = kTime.TimeOfDay;
        if (m_OpenTime < m_CloseTime)
            return m_OpenTime <= kNow && kNow < m_CloseTime;
        return m_OpenTime <= kNow || kNow < m_CloseTime;
    }

    public bool CheckDateCondition(DateTime kTime)
    {
        return IsOpenDay(kTime) && IsOpenHour(kTime);
    }

    /// <summary>
    /// The mode is switched on in the data (an event entry for it shows only then).
    /// </summary>
    public bool IsModeCanWorking()
    {
        return m_bActive;
    }

    public bool CheckLevelCondition(int iLevel)
    {
        return iLevel >= m_minLevel;
    }

    public bool CheckGradeCondition(eCHAR_GRADE eGrade)
    {
        return eGrade >= m_minGrade;
    }

    public bool CheckCondition(DateTime kTime, int iLevel)
    {
        return CheckDateCondition(kTime) && CheckLevelCondition(iLevel);
    }

    /// <summary>
    /// While closed: the time until the mode opens again (zero if it never does).
    /// </summary>
    public TimeSpan GetRemainTime(DateTime kTime)
    {
        return GetTimeToChange(kTime, true);
    }

    /// <summary>
    /// While open: the time until it closes (zero for a mode that is always open).
    /// </summary>
    public TimeSpan GetRemainNextTime(DateTime kTime)
    {
        return GetTimeToChange(kTime, false);
    }

    // Walks minute by minute over one week to the first minute whose open state is bOpen.
    private TimeSpan GetTimeToChange(DateTime kTime, bool bOpen)
    {
        if (!m_bPartDay && !m_bPartTime)
            return new TimeSpan(0);

        DateTime kStart = new DateTime(kTime.Year, kTime.Month, kTime.Day, kTime.Hour, kTime.Minute, 0);
        for (int i = 1; i <= 7 * 24 * 60; ++i)
        {
            DateTime kNext = kStart.AddMinutes(i);
            if (CheckDateCondition(kNext) == bOpen)
                return kNext - kTime;
        }
        return new TimeSpan(0);
    }
}
