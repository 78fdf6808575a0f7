/*
 * Reads one enchant option row: an option type and the float multiplier it applies to enchant
 * experience. ParseInfo converts Type to an enum name and EXP_MULTI to a float, and stops with a
 * logged error and false at the first failure.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 강화시 부가옵션 정보.
/// </summary>
public class EnchantTypeOptionalInfo
{
    private ENCHANT_OPTION_TYPE m_eOption;
    private float m_iMultiEnchantEXP;
    public EnchantTypeOptionalInfo()
    {
    }

    public ENCHANT_OPTION_TYPE Option { get { return m_eOption; } }
    public float MultiEnchantEXP { get { return m_iMultiEnchantEXP; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        // A Type of "abc" is upper-cased and prefixed, giving "ENCHANT_OPTION_TYPE_ABC" for the
        // lookup.
        if (!gs.XMLUtil.StringToEnum<ENCHANT_OPTION_TYPE>(string.Format("ENCHANT_OPTION_TYPE_{0}", xe.GetAttribute("Type").ToUpper()), ref m_eOption))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantTypeOptionalInfo Parse error!! - Type is " + xe.GetAttribute("Type"));
            return false;
        }

        // With the invariant culture and thousands separators allowed, "1.5" parses as 1.5 under
        // any locale and "1,000" parses as 1000.
        if (!float.TryParse(xe.GetAttribute("EXP_MULTI"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_iMultiEnchantEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantTypeOptionalInfo Parse error!! - EXP_MULTI is " + xe.GetAttribute("EXP_MULTI"));
            return false;
        }
        return true;
    }
}
