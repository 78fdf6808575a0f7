/*
 * Loads free-rounding course settings from an XML file into one record per course, keyed by course
 * index, and offers lookup by index plus a first/next walk over all records.
 * FreeRoundingScript.Parse selects every Course_Info element and reads Course_Index itself. It
 * then hands the element to FreeRoundingScriptData.Parse, which fills the preset, the tee range,
 * the server course index and five tiers of tee value, button ID, reward type and reward amount,
 * each keyed 1 to 5. GetFirstData has to be called before GetNextData, since both share one
 * enumerator field.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using gs;

public class FreeRoundingScriptData
{
    public int m_nCourseIndex;  //코스번호
    public int m_nPresetID;     //프리셋 아이디

    public int m_nStartTeePos;  //Tee위치
    public int m_nEndTeePos;    // Tee위치

    public int m_nServerDataCourseIndex;    //server와 통신에서 사용되는 코스인덱스

    public int m_nFreeOpen;     //프리라운딩 오픈/미오픈 여부 (0: 미오픈 1: 오픈)

    //tee 레벨 value값(proper=1, Advanced=2, Professional =3)
    public Dictionary<int, int> m_arrTeeOpenValue = new Dictionary<int, int>();
    public Dictionary<int, int> m_arrFunctionBtnID = new Dictionary<int, int>();

    //보상 MONEY_TYPE(enumm , C#에 global MONEY_TYPE (CS용) , *.pb.cs 로 들어가 있는건 protocol RECV, SEND용)
    //보상 수량
    public Dictionary<int, NetMessage.eMONEY_TYPE> m_arrRewardType = new Dictionary<int, NetMessage.eMONEY_TYPE>();
    public Dictionary<int, int> m_arrRewardValue = new Dictionary<int, int>();

    public FreeRoundingScriptData()
    {
    }

    public bool Parse(XmlElement kElement)
    {       
        // A missing or non-numeric attribute makes Convert.ToInt32 throw, so this Parse either
        // returns true or throws; it never returns false.
        m_nPresetID = Convert.ToInt32(kElement.GetAttribute("Preset_ID"));

        string strTeeVal = kElement.GetAttribute("Open_Tee");
        // Open_Tee is read as two comma-separated numbers, e.g. "1,3" gives start 1 and end 3.
        // Extra parts are ignored, and fewer than two parts makes the indexing below throw.
        string[] vectorTeeVal = strTeeVal.Split(',');
        m_nStartTeePos = Convert.ToInt32(vectorTeeVal[0]);
        m_nEndTeePos   = Convert.ToInt32(vectorTeeVal[1]);
        m_nServerDataCourseIndex= Convert.ToInt32(kElement.GetAttribute("Course_UniqueID"));                    

        //max 5단계 reward
        for (int i = 1; i < 6; i++)
        {
            string strNode;

            // Freerourding Tee Open value
            strNode = "Tee" + i.ToString() + "_Value";
            // Dictionary.Add throws on a repeated key, so Parse can fill a given instance only
            // once.
            m_arrTeeOpenValue.Add( i , Convert.ToInt32(kElement.GetAttribute(strNode)));

            // Free Rounding button ID
            strNode = "Tee" + i.ToString() + "_ButtonID";
            m_arrFunctionBtnID.Add(i, Convert.ToInt32(kElement.GetAttribute(strNode)));

            // Free Rounding Reward Setting
            strNode = "Tee" + i.ToString() + "_Reward_Type";
            // GP stays as the reward type whenever the attribute is empty or names no defined
            // member, because StringToEnum leaves eMoney untouched when it returns false.
            NetMessage.eMONEY_TYPE eMoney = NetMessage.eMONEY_TYPE.MONEY_TYPE_GP;
            string strName = kElement.GetAttribute(strNode);
            // An attribute value X is looked up as "MONEY_TYPE_X", and the match is
            // case-sensitive.
            XMLUtil.StringToEnum<NetMessage.eMONEY_TYPE>("MONEY_TYPE_" + strName, ref eMoney);
            m_arrRewardType.Add(i, eMoney);

            //route reward 
            strNode = "Tee" + i.ToString() + "_Gain_Star";
            m_arrRewardValue.Add(i, Convert.ToInt32(kElement.GetAttribute(strNode)));
        }

        return true;
    }
}

public class FreeRoundingScript
{
    /// <summary>
    /// The cursor shared by GetFirstData and GetNextData. Adding to the dictionary between those
    /// calls makes MoveNext throw.
    /// </summary>
    Dictionary<int, FreeRoundingScriptData>.Enumerator mIterData;
    Dictionary<int, FreeRoundingScriptData> mDicFreeRoundingScriptData = new Dictionary<int, FreeRoundingScriptData>();

    public FreeRoundingScript()
    {
    }

    public bool Parse(string strFile)
    {
        XMLDoc kDoc = new XMLDoc(strFile);

        XmlNodeList nodes = kDoc.SelectNodes("/db/Course_Set/Course_Info");
        foreach (XmlNode node in nodes)
        {
            XmlElement element = node as XmlElement;
            FreeRoundingScriptData kData = new FreeRoundingScriptData();
            kData.m_nCourseIndex = Convert.ToInt32(element.GetAttribute("Course_Index"));
            if (kData.Parse(element))
            {
                // A repeated Course_Index in the file makes Add throw and stops the load part way.
                mDicFreeRoundingScriptData.Add(kData.m_nCourseIndex, kData);
            }
        }

        return true;
    }

    public FreeRoundingScriptData GetFirstData()
    {
        // Restarts the walk from the first entry in the dictionary's enumeration order.
        mIterData = mDicFreeRoundingScriptData.GetEnumerator();
        if (mIterData.MoveNext())
            return mIterData.Current.Value;
        return null;
    }

    public FreeRoundingScriptData GetNextData()
    {
        // Returns null once the walk has passed the last record.
        if (mIterData.MoveNext())
            return mIterData.Current.Value;
        return null;
    }

    public FreeRoundingScriptData GetData(int nCourseIndex)
    {
        // Returns null for an index that no Course_Info element supplied.
        if (mDicFreeRoundingScriptData.ContainsKey(nCourseIndex))
            return mDicFreeRoundingScriptData[nCourseIndex];
        else
            return null;
    }
}
