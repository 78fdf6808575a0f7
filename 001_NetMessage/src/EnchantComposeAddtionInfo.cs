/*
 * Reads one critical compose result row: an option grade and the enchant experience it adds.
 * ParseInfo converts both attributes and logs and returns false at the first failure, and the
 * properties expose the results.
 */
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 치명타합성 결과 확인용.
/// </summary>
public class EnchantComposeAddtionInfo
{
    private EnchantManager.eComposeOptionGrade m_eComposeGrade;
    private int m_iAddEnchantEXP;
    public EnchantComposeAddtionInfo()
    {
    }

    public EnchantManager.eComposeOptionGrade ComposeGrade { get { return m_eComposeGrade; } }
    public int AddEnchantEXP { get { return m_iAddEnchantEXP; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        int iGrade = 0;
        if (!int.TryParse(xe.GetAttribute("Option_Grade"), out iGrade))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantTypeOptionalInfo Parse error!! - Option_Grade is " + xe.GetAttribute("Option_Grade"));
            return false;
        }
        // The integer is cast straight to the grade enum, so any whole number is accepted,
        // including values that have no named member.
        m_eComposeGrade = (EnchantManager.eComposeOptionGrade)iGrade;

        // If EXP_VALUE fails to parse, the grade converted above stays set.
        if (!int.TryParse(xe.GetAttribute("EXP_VALUE"), out m_iAddEnchantEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantTypeOptionalInfo Parse error!! - EXP_VALUE is " + xe.GetAttribute("EXP_VALUE"));
            return false;
        }
        return true;
    }
}
