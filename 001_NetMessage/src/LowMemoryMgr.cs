/*
 * Holds low-memory settings read from XML when the singleton is built, and shows a popup on
 * devices with little memory. The constructor parses the script, and the getters expose the parsed
 * flag and minimum. SetEndTime adds the parsed show time to a given moment, which EndTime reads
 * back.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
public class LowMemoryMgr : Singleton<LowMemoryMgr>
{
    protected int m_nMinimumAvailMem = 10;      // 최소 사용가능 메모리 
    protected bool m_bLowMemoryCheck = false;   // 메모리 체크 할건지 
    protected bool m_bCheck = false;            // checking LowMemory flag

    string m_text = string.Empty;
    string m_sTextKey = string.Empty;      // text key
    bool m_bShow = false;

    public int m_checkFrameNum = 2000;

    double m_iShowTime = 3f;                       // UI 노출 시간
    DateTime m_EndTime = DateTime.MinValue;         // UI 노출 시간

    public LowMemoryMgr()
    {
        Parse("GAMEDATA/LowMemoryScript");
        Singleton<LogManager>.Instance.LogUnity("[les] LowMemoryMgr");
    }

    public string LowMemoryText
    {
        get 
        {
            // The localized text is fetched once and cached; an empty result is fetched again on
            // the next read.
            if (string.IsNullOrEmpty(m_text))
            {
                 m_text = Singleton<LocalizedMgr>.Instance.GetLocalText(m_sTextKey, false);
            }
            return m_text;
        }
    }

    #region Parsing

    public bool Parse(string strFile)
    {
        XMLDoc kXML = new XMLDoc(strFile);        

        // Every LowMemory_Info row overwrites the same fields, so the last row wins.
        XmlNodeList kChildList = kXML.SelectNodes("/db/LowMemory_set/LowMemory_Info");
        foreach (XmlNode kChild in kChildList)
        {
            XmlElement kElement = kChild as XmlElement;


            if (kElement.GetAttribute("Active").ToLower().Equals("true"))
                m_bLowMemoryCheck = true;
            else
                m_bLowMemoryCheck = false;

            // A failed TryParse sets the out value to 0, so a missing MinimumMem becomes 0 and a
            // missing Time becomes 0 seconds rather than the defaults. Time is read with the
            // invariant culture, so "3.5" means three and a half seconds in every locale.
            int.TryParse(kElement.GetAttribute("MinimumMem"),out m_nMinimumAvailMem);
            m_sTextKey = kElement.GetAttribute("Text");
            double.TryParse(kElement.GetAttribute("Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iShowTime);            

        }
       


        return true;
    }
    #endregion


    #region getter
    // 최소 사용가능 메모리
    public int MinAvailMem
    {
        get { return m_nMinimumAvailMem; }
    }

    // 메모리 체크 할건지 
    public bool IsLowMemoryCheck
    {
        get { return m_bLowMemoryCheck; }
        set { m_bLowMemoryCheck = value; }
    }

    
    // UI show flag
    public bool IsShow
    {
        get
        {
            return this.m_bShow;
        }
        set
        {
            this.m_bShow = value;
        }
    }

    // UI 노출 끝 시간
    public DateTime EndTime
    {
        get { return m_EndTime; }
    }
                                                                    
    #endregion
    #region Methods


    // lowMemory 체크
    public void CheckAvailMem()
    {
        // systemMemorySize is in megabytes, and the popup is built only at or below 513. The new
        // popup is not kept here.
        if (SystemInfo.systemMemorySize <= 513)
        {
            new UI_LowMemory();            
        }
    }
    
    public void SetEndTime( DateTime m_time)
    {
        // With the default of 3 seconds, a start time T gives an end time of T plus 3 seconds.
        this.m_EndTime = m_time.AddSeconds( m_iShowTime );
    }

    #endregion

}
