/*
 * Loads ad entries from an XML script into lists keyed by language code, and returns one ad at
 * random from those whose start-to-end window contains a given time. GalrarexAdData reads one
 * Ad_Set element and joins each date attribute with a time-of-day attribute into one DateTime.
 * AdvertisementManager reads its script once, when the singleton is built, and files each ad under
 * its country.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;

// 광고 데이터
public class GalrarexAdData
{
    NetMessage.eLANGUAGE_CODE   m_eCountry;
    System.DateTime             m_startDate;
    System.DateTime             m_endDate;

    public string m_strImgName  = null;
    public string m_url         = null;
    public bool   m_isUrlNone   = false;     //< URL이 NONE일때

    public GalrarexAdData() {
        m_startDate = new DateTime();
        m_endDate = new DateTime();
    }

    public void Parse(XmlElement pElement) {
        if(pElement == null)
            return;

        // The COUNTRY value is prefixed with LOCALE_ to form the enum member name, so COUNTRY X is
        // looked up as LOCALE_X.
        gs.XMLUtil.StringToEnum<NetMessage.eLANGUAGE_CODE>("LOCALE_" + pElement.GetAttribute("COUNTRY"), ref m_eCountry);
        m_strImgName    = pElement.GetAttribute("IMG");
        m_url           = pElement.GetAttribute("Android_URL");

        if(m_url.CompareTo("NONE") == 0)
            m_isUrlNone = true;

        TimeSpan startTimeSpan  = new TimeSpan();
        TimeSpan endTimeSpan    = new TimeSpan();

        // A failed date parse leaves the field at DateTime.MinValue, and a failed time parse
        // leaves the span at zero. The span is then added as an offset, so S_TIME 09:30 moves the
        // start to 9:30 on S_DATE.
        DateTime.TryParse   (pElement.GetAttribute("S_DATE"), out m_startDate);
        DateTime.TryParse   (pElement.GetAttribute("E_DATE"), out m_endDate);
        TimeSpan.TryParse   (pElement.GetAttribute("S_TIME"), out startTimeSpan);
        TimeSpan.TryParse   (pElement.GetAttribute("E_TIME"), out endTimeSpan);

        m_startDate = m_startDate.AddTicks(startTimeSpan.Ticks);
        m_endDate   = m_endDate.AddTicks(endTimeSpan.Ticks);
    }

    // 유효기간이 지났는지 확인
    public bool IsConditionOK(DateTime currentTime) {
        // 현재시간이 시작시간보다 작으면..
        if(m_startDate.Ticks > currentTime.Ticks) 
            return false;

        // 현재시간이 종료시간보다 크면..
        if(m_endDate.Ticks < currentTime.Ticks) 
            return false;

        // Both bounds are inclusive, so a time equal to the start or end still counts as valid.
        return true;
    }

    public NetMessage.eLANGUAGE_CODE GetCountry() {
        return m_eCountry;
    }

    public void OpenURL() {
        // GetAttribute gives an empty string, not null, when Android_URL is missing, so this check
        // covers a missing attribute.
        if(m_url == string.Empty) {
            return;
        }

        Application.OpenURL(m_url);
    }
}

// 광고 관련 매니저
public class AdvertisementManager : Singleton<AdvertisementManager>
{
    private gs.MultiSortedDictionary<int, GalrarexAdData> m_multiDicGalrarexAdData = new gs.MultiSortedDictionary<int, GalrarexAdData>();
    
    public AdvertisementManager() {
        Parse("GAMEDATA/AdScript");
    }

    public void Parse(string strFile) {
        XMLDoc    pScriptDoc = new XMLDoc(strFile, false);
        XmlNodeList pNodeList = pScriptDoc.SelectNodes("/db/Ad_Info/Ad_Set");

        GalrarexAdData adData;

        foreach(XmlNode pNode in pNodeList) {
            XmlElement pElement = pNode as XmlElement;

            adData = new GalrarexAdData();
            adData.Parse(pElement);

            // Several ads can share one country key; they are kept together as the list that
            // GetGalrarexAdData reads back.
            m_multiDicGalrarexAdData.Add((int)adData.GetCountry(), adData);
        }
    }

    public GalrarexAdData GetGalrarexAdData(NetMessage.eLANGUAGE_CODE currentLanguage, DateTime currentTime) {
        int nLocale = (int)currentLanguage;

        if(!m_multiDicGalrarexAdData.ContainsKey(nLocale)) {
            return null;
        }
        
        List<GalrarexAdData> pList = m_multiDicGalrarexAdData[nLocale];

        if(pList == null || pList.Count <= 0)
            return null;

        // Only ads whose window holds currentTime are kept. Random.Range with int bounds excludes
        // the maximum, so with three valid ads the result is index 0, 1 or 2, each equally likely.
        List<GalrarexAdData> pRealValidList = new List<GalrarexAdData>();

        foreach(GalrarexAdData data in pList) {
            // 유요기간이 지났는지?
            if(data != null && data.IsConditionOK(currentTime) == true) {
                pRealValidList.Add(data);
            }
        }

        int nCount = pRealValidList.Count;

        if(nCount <= 0) {
            return null;
        }

        // 랜덤하게 반환..
        return pRealValidList[UnityEngine.Random.Range(0, nCount)];
    }
}
