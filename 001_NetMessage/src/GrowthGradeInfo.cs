/*
 * Reads one growth row: an item rank and its float growth rate. ParseInfo converts Item_Grade to a
 * rank name and Growth_Value to a float, logging and returning false at the first failure.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 성장비율 스팩확인용.
/// </summary>
public class GrowthGradeInfo
{
    private eITEM_RANK m_eRank;
    private float m_fGrowthRate;
    public GrowthGradeInfo()
    {
    }

    public eITEM_RANK Rank { get { return m_eRank; } }
    public float GrowthRate { get { return m_fGrowthRate; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        // An Item_Grade of "abc" is looked up as "ABC_RANK".
        if (!gs.XMLUtil.StringToEnum<eITEM_RANK>(string.Format("{0}_RANK", xe.GetAttribute("Item_Grade").ToUpper()), ref m_eRank))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] GrowthGradeInfo Parse error!! - Item_Grade is " + xe.GetAttribute("Item_Grade"));
            return false;
        }

        // Growth_Value is parsed as an invariant-culture float.
        if (!float.TryParse(xe.GetAttribute("Growth_Value"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m_fGrowthRate))
        {
            // NumberStyles.Float does not include AllowThousands, unlike the price and option
            // tables, so a value with a comma group separator such as "1,000" fails and reaches
            // this log.
            Singleton<LogManager>.Instance.LogError("jdoe] GrowthGradeInfo Parse error!! - Growth_Value is " + xe.GetAttribute("Growth_Value"));
            return false;
        }
        return true;
    }
}
