/*
 * Loads fashion ability rows, each an ID plus four integers P, I, C and S, from an XML file into a
 * dictionary keyed by ID. Rows are looked up either by ID or by fashion slot and enchant level.
 * The constructor does not call Parse, so lookups return null until a caller loads a file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using System.Xml;

/// <summary>
/// 패션템의 옵션을 담는 스크립트
/// </summary>

public class FashionAbilityData
{
    public int m_ID;
    public int m_P;
    public int m_I;
    public int m_C;
    public int m_S;

    public FashionAbilityData()
    {

    }

    public bool Parse(XmlElement kElement)
    {
        // Convert.ToInt32 throws FormatException on a non-numeric attribute, so this Parse never
        // returns false.
        m_ID = System.Convert.ToInt32(kElement.GetAttribute("ABTID"));
        m_P = System.Convert.ToInt32(kElement.GetAttribute("P"));
        m_I = System.Convert.ToInt32(kElement.GetAttribute("I"));
        m_C = System.Convert.ToInt32(kElement.GetAttribute("C"));
        m_S = System.Convert.ToInt32(kElement.GetAttribute("S"));
        return true;
    }
}

public class FashionAbilityScript : Singleton<FashionAbilityScript>
{
	private Dictionary<int, FashionAbilityData> m_dicFashionAbilityData = new Dictionary<int, FashionAbilityData>();

    public FashionAbilityScript()
    {

    }


    public bool Parse(string strFile)
    {
        XMLDoc xml = new XMLDoc(strFile);
        XmlNodeList nodes = xml.SelectNodes("/db/Fashion_Ability_Id/Ability_Id");
        foreach (XmlNode node in nodes)
        {
            XmlElement element = node as XmlElement;
            FashionAbilityData data = new FashionAbilityData();
            if (data.Parse(element))
            {
                // Dictionary.Add throws ArgumentException on a repeated ABTID, which stops the
                // load partway.
                m_dicFashionAbilityData.Add(data.m_ID, data);
            }
        }
        return true;
    }

    //AbID 값으로 Dictionary를 뒤져서 효과를 찾아내는 함수
    public FashionAbilityData GetFashionAbilityData(int nID)
    {
        if (m_dicFashionAbilityData.ContainsKey(nID))
        {
            return m_dicFashionAbilityData[nID];
        }
        return null;
    }

    public FashionAbilityData GetFashionAbilityData(NetMessage.eEQ_FASHION_TYPE type, int nEnchantValue)
    {
        //AbID는 100 단위의 전체 옵션 패션 슬롯별 + nEnchant 값으로 구성된다..
        int nID = ((int)type + 1) * 100 + nEnchantValue;
        // Example: slot type value 2 with enchant 5 gives (2 + 1) * 100 + 5 = 305. An enchant of
        // 100 or more would land in the next slot's range.
        return GetFashionAbilityData(nID);
    }
}
