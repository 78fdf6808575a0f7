using System;
using System.Xml;

/// <summary>
/// One event of GAMEDATA/EventBannerScript: its kind, the sub-kind it applies to (Type2: an enchant
/// slot or a money type), the levels and the time it runs, and its value (a percent or a factor).
/// </summary>
public class EventBannerData
{
    public int m_nIndex;
    public eEVENT_BANNER m_eType = eEVENT_BANNER.eEVENT_BANNER_NONE;
    public string m_strType2 = string.Empty;
    public int m_nMinLevel;
    public int m_nMaxLevel;
    public DateTime m_startTime;
    public DateTime m_endTime;
    public float m_value;

    public bool Parse(XmlElement kElement)
    {
        if (!gs.XMLUtil.ParseBool(kElement.GetAttribute("Active")))
            return false;
        if (!gs.XMLUtil.StringToEnum<eEVENT_BANNER>("eEVENT_BANNER_" + kElement.GetAttribute("Type"), ref m_eType))
            return false;

        int.TryParse(kElement.GetAttribute("Index"), out m_nIndex);
        m_strType2 = kElement.GetAttribute("Type2");
        int.TryParse(kElement.GetAttribute("Min_Level"), out m_nMinLevel);
        if (!int.TryParse(kElement.GetAttribute("Max_Level"), out m_nMaxLevel) || m_nMaxLevel <= 0)
            m_nMaxLevel = int.MaxValue;
        if (!DateTime.TryParse(kElement.GetAttribute("Start_Time"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out m_startTime))
            return false;
        if (!DateTime.TryParse(kElement.GetAttribute("End_Time"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out m_endTime))
            return false;
        float.TryParse(kElement.GetAttribute("Value"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m_value);
        return true;
    }

    /// <summary>
    /// True from the start time up to (not at) the end time.
    /// </summary>
    public bool CheckDateCondition(DateTime now)
    {
        return m_startTime <= now && now < m_endTime;
    }

    public bool CheckLevelCondition(int level)
    {
        return m_nMinLevel <= level && level <= m_nMaxLevel;
    }
}
