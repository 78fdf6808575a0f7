using System;
using System.Xml;

/// <summary>
/// One world match schedule of GAMEDATA/Boost_Script: its game mode, the weekday and hours it is
/// open, how many players may be boosted and how many patrons it takes, and this week's open,
/// close and next open times (SetStartTime).
/// </summary>
public class BoostBaseData
{
    public int m_iIndex;
    public NetMessage.eGAME_MODE_ m_eGameMode;

    DayOfWeek m_eOpenWeek;
    int m_iOpenHour;
    int m_iCloseHour;
    int m_iMaxBoost;
    int m_iMaxPatron;
    int m_iCurrBoost;
    string m_strTitle = string.Empty;

    public DateTime m_OpenTimeWeek;
    public DateTime m_CloseTimeWeek;
    public DateTime m_NextOpenTimeWeek;

    public DayOfWeek OpenWeek
    {
        get { return m_eOpenWeek; }
    }

    public int MaxBoost
    {
        get { return m_iMaxBoost; }
    }

    public int MaxPatron
    {
        get { return m_iMaxPatron; }
    }

    public int CurrBoost
    {
        get { return m_iCurrBoost; }
        set { m_iCurrBoost = value; }
    }

    public string GetTitle()
    {
        return m_strTitle;
    }

    public bool ParseData(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("ID"), out m_iIndex))
        {
            Singleton<LogManager>.Instance.LogError("BoostBaseData - m_iIndex : " + xe.GetAttribute("ID"));
            return false;
        }

        if (!gs.XMLUtil.StringToEnum<NetMessage.eGAME_MODE_>(xe.GetAttribute("Game_Mode").ToUpper(), ref m_eGameMode))
        {
            Singleton<LogManager>.Instance.LogError("BoostBaseData - m_eGameMode : " + xe.GetAttribute("Game_Mode"));
        }

        if (!Enum.TryParse(xe.GetAttribute("Open_Week"), true, out m_eOpenWeek))
        {
            Singleton<LogManager>.Instance.LogError("BoostBaseData - m_eOpenWeek : " + xe.GetAttribute("Open_Week"));
        }

        int.TryParse(xe.GetAttribute("Open_Hour"), out m_iOpenHour);
        int.TryParse(xe.GetAttribute("Close_Hour"), out m_iCloseHour);
        int.TryParse(xe.GetAttribute("Max_Boost"), out m_iMaxBoost);
        int.TryParse(xe.GetAttribute("Max_Patron"), out m_iMaxPatron);
        m_strTitle = xe.GetAttribute("Title");

        SetStartTime();
        return true;
    }

    /// <summary>
    /// This week's opening (the open weekday of the week that holds now, the week starting on
    /// Sunday), its close the same day, and the opening a week later.
    /// </summary>
    public void SetStartTime()
    {
        DateTime dtNow = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime dtWeekStart = dtNow.Date.AddDays(-(int)dtNow.DayOfWeek);
        DateTime dtOpenDay = dtWeekStart.AddDays((int)m_eOpenWeek);

        m_OpenTimeWeek = dtOpenDay.AddHours(m_iOpenHour);
        m_CloseTimeWeek = dtOpenDay.AddHours(m_iCloseHour > m_iOpenHour ? m_iCloseHour : 24);
        m_NextOpenTimeWeek = m_OpenTimeWeek.AddDays(7);
    }
}
