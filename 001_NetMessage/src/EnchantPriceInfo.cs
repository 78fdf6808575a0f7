/*
 * Reads one enchant price row: an item rank, a money type and a float price multiplier. ParseInfo
 * maps both text attributes onto enum names and then parses the multiplier. It returns false with
 * a logged error at the first attribute that fails, and the properties expose the results.
 */
using System;
using System.Globalization;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 강화비용 계산정보.
/// </summary>
public class EnchantPriceInfo
{
    private eITEM_RANK m_eRank;
    private eMONEY_TYPE m_ePriceType;
    private float m_fPriceRatio;
    public EnchantPriceInfo()
    {
    }

    public eITEM_RANK Rank { get { return m_eRank; } }

    public eMONEY_TYPE PriceType { get { return m_ePriceType; } }

    public float PriceRatio { get { return m_fPriceRatio; } }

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
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantPriceInfo Parse error!! - Item_Grade is " + xe.GetAttribute("Item_Grade"));
            return false;
        }

        // PRICE_TYPE is upper-cased and given a "MONEY_TYPE_" prefix, so "abc" is looked up as
        // "MONEY_TYPE_ABC".
        if (!gs.XMLUtil.StringToEnum<eMONEY_TYPE>(string.Format("MONEY_TYPE_{0}", xe.GetAttribute("PRICE_TYPE").ToUpper()), ref m_ePriceType))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantPriceInfo Parse error!! - PRICE_TYPE is " + xe.GetAttribute("PRICE_TYPE"));
            return false;
        }

        // TryParse uses the invariant culture, so the decimal separator in PRICE_MULTI does not
        // depend on the runtime locale.
        if (!float.TryParse(xe.GetAttribute("PRICE_MULTI"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fPriceRatio))
        {
            // AllowThousands lets a value such as "1,250.5" parse as 1250.5. Text that still
            // fails, including an empty attribute, leaves PriceRatio at 0 and ends the parse here.
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantPriceInfo Parse error!! - PRICE_MULTI is " + xe.GetAttribute("PRICE_MULTI"));
            return false;
        }
        return true;
    }
}
