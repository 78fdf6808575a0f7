/*
 * Reads one transcend material row: an item rank, a transcend grade and the experience it adds.
 * ParseInfo converts the attributes in order, logging and returning false at the first failure,
 * and the read-only properties expose the parsed values.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// 초월 재료 정보.
/// </summary>
public class EnchantOverflowInfo
{
    private eITEM_RANK m_eRank;
    private int m_iOverflowGrade;
    private int m_iAddEnchantEXP;
    public EnchantOverflowInfo()
    {
    }

    public eITEM_RANK Rank { get { return m_eRank; } }
    public int OverflowGrade { get { return m_iOverflowGrade; } }
    public int AddEnchantEXP { get { return m_iAddEnchantEXP; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        // An Item_Grade of "abc" becomes "ABC_RANK" before the enum lookup. A failed lookup ends
        // the parse before the grade and experience are read.
        if (!gs.XMLUtil.StringToEnum<NetMessage.eITEM_RANK>(string.Format("{0}_RANK", xe.GetAttribute("Item_Grade").ToUpper()), ref m_eRank))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantOverflowInfo Parse error!! - Item_Grade is " + xe.GetAttribute("Item_Grade"));
            return false;
        }

        // Transcend_Grade is kept here as a plain integer, whereas OverflowBaseInfo casts the same
        // attribute to eOVERFLOW_GRADE.
        if (!int.TryParse(xe.GetAttribute("Transcend_Grade"), out m_iOverflowGrade))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantOverflowInfo Parse error!! - Transcend_Grade is " + xe.GetAttribute("Transcend_Grade"));
            return false;
        }

        if (!int.TryParse(xe.GetAttribute("EXP_VALUE"), out m_iAddEnchantEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantOverflowInfo Parse error!! - EXP_VALUE is " + xe.GetAttribute("EXP_VALUE"));
            return false;
        }
        return true;
    }
}
