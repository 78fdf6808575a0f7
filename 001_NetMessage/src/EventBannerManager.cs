using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The time-limited events of GAMEDATA/EventBannerScript that the lobby and the locker show on
/// their banners. Lookups without a time give the event for the level whatever its time, so the
/// caller can show when it starts or ends.
/// </summary>
public class EventBannerManager : Singleton<EventBannerManager>
{
    private List<EventBannerData> m_listEventBanner = new List<EventBannerData>();

    public EventBannerManager()
    {
        Parse("GAMEDATA/EventBannerScript");
    }

    public bool Parse(string strFile)
    {
        XMLDoc kXMLDoc = new XMLDoc(strFile, false);
        if (kXMLDoc.FileNotFount)
            return false;

        foreach (XmlNode node in kXMLDoc.SelectNodes("/db/EventBanner_Set/EventBanner_Info"))
        {
            EventBannerData kData = new EventBannerData();
            if (kData.Parse(node as XmlElement))
                m_listEventBanner.Add(kData);
        }
        return true;
    }

    public EventBannerData GetEventBannerData(eEVENT_BANNER eType, int level)
    {
        return m_listEventBanner.Find(x => x.m_eType == eType && x.CheckLevelCondition(level));
    }

    public EventBannerData GetEventBannerData(eEVENT_BANNER eType, DateTime now, int level)
    {
        return m_listEventBanner.Find(x => x.m_eType == eType && x.CheckLevelCondition(level) && x.CheckDateCondition(now));
    }

    public EventBannerData GetEventBannerDataByType2(eEVENT_BANNER eType, int level, string strType2)
    {
        return m_listEventBanner.Find(x => x.m_eType == eType && x.CheckLevelCondition(level) && x.m_strType2 == strType2);
    }

    public EventBannerData GetEventBannerDataByType2(eEVENT_BANNER eType, DateTime now, int level, string strType2)
    {
        return m_listEventBanner.Find(x => x.m_eType == eType && x.CheckLevelCondition(level) && x.m_strType2 == strType2 && x.CheckDateCondition(now));
    }
}
