/*
 * Reads free-round course settings from XML into one record per Course_Index.
 * FreeRoundingScript.Parse loads the file through XMLDoc, builds a FreeRoundingScriptData from
 * each Course_Info element and stores it by index. Callers then fetch a record by index or walk
 * all records with GetFirstData followed by repeated GetNextData calls, which share one stored
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class FreeRoundingScriptData
{
    public int m_nCourseIndex = 0;
    public int m_nPresetID = 0;
    public int m_nStartTeePos = 0;
    public int m_nEndTeePos = 0;
    public int m_nServerDataCourseIndex = 0;
    public Dictionary<int,int> m_arrTeeOpenValue = new Dictionary<int, int>();
    public Dictionary<int, int> m_arrFunctionBtnID = new Dictionary<int, int>();

    public bool Parse(XmlElement kElement)
    {
        // A missing attribute reads as an empty string, and Convert.ToInt32 throws on that.
        m_nPresetID = Convert.ToInt32(kElement.GetAttribute("Preset_ID"));
        string strOpenTee = kElement.GetAttribute("Open_Tee");
        // Open_Tee holds the first and last tee. For example, "3,7" gives start 3 and end 7; a
        // value with no comma makes strTee[1] out of range.
        string[] strTee = strOpenTee.Split(',');
        m_nStartTeePos = Convert.ToInt32(strTee[0]);
        m_nEndTeePos = Convert.ToInt32(strTee[1]);
        m_nServerDataCourseIndex = Convert.ToInt32(kElement.GetAttribute("Course_UniqueID"));

        // Reads Tee1 through Tee5, keyed 1 to 5. A second Parse on the same object throws, because
        // the keys already exist.
        for (int nIndex = 1; nIndex < 6; ++nIndex)
        {
            string teeKeyName = "Tee" + nIndex.ToString() + "_Value";
            m_arrTeeOpenValue.Add(nIndex, Convert.ToInt32(kElement.GetAttribute(teeKeyName)));
            teeKeyName = "Tee" + nIndex.ToString() + "_ButtonID";
            m_arrFunctionBtnID.Add(nIndex, Convert.ToInt32(kElement.GetAttribute(teeKeyName)));
        }

        return true;
    }
}

public class FreeRoundingScript
{
    /// <summary>
    /// The cursor is shared, so a GetFirstData call restarts any walk in progress. Changing the
    /// dictionary makes it invalid.
    /// </summary>
    private Dictionary<int, FreeRoundingScriptData>.Enumerator m_IterData;
    private Dictionary<int, FreeRoundingScriptData> m_dicFreeRoundingScriptData = new Dictionary<int, FreeRoundingScriptData>();

    public bool Parse(string strFile)
    {
        // A missing file leaves an empty document, so no records are added and Parse still returns
        // true.
        XMLDoc xml = new XMLDoc(strFile, false);

        XmlNodeList xmlNodeList = xml.SelectNodes("/db/Course_Set/Course_Info");
        foreach(XmlNode node in xmlNodeList)
        {

            XmlElement eCourseInfo = node as XmlElement;
            FreeRoundingScriptData _info = new FreeRoundingScriptData();

            _info.m_nCourseIndex = Convert.ToInt32(eCourseInfo.GetAttribute("Course_Index"));
            if (_info.Parse(eCourseInfo))
            {
                // A repeated Course_Index makes Add throw, which stops the rest of the parse.
                m_dicFreeRoundingScriptData.Add(_info.m_nCourseIndex, _info);
            }
        }

        return true;
    }

    public FreeRoundingScriptData GetFirstData()
    {
        m_IterData = m_dicFreeRoundingScriptData.GetEnumerator();
        if (m_IterData.MoveNext())
            return m_IterData.Current.Value;

        return null;
    }

    public FreeRoundingScriptData GetNextData()
    {
        // Needs an earlier GetFirstData to set up the cursor. Returns null once the records run
        // out.
        if (m_IterData.MoveNext())
            return m_IterData.Current.Value;

        return null;
    }

    public FreeRoundingScriptData GetData(int nCourseIndex)
    {
        if (m_dicFreeRoundingScriptData.ContainsKey(nCourseIndex))
        {
            return m_dicFreeRoundingScriptData[nCourseIndex];
        }
        return null;
    }
}
