/*
 * Reads one enchant material row: the material's item rank, its enchant level and the experience
 * it adds. ParseInfo converts the three attributes in order and stops with a logged error and
 * false at the first one that fails.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 강화 재료정보.
/// </summary>
public class EnchantMaterialInfo
{
    private eITEM_RANK m_eRank;
    private int m_iEnchantedLv;
    private int m_iAddEnchantEXP;
    public EnchantMaterialInfo()
    {
    }

    public eITEM_RANK Rank { get { return m_eRank; } }
    public int EnchantedLv { get { return m_iEnchantedLv; } }
    public int AddEnchantEXP { get { return m_iAddEnchantEXP; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        // Item_Grade is upper-cased and given a "_RANK" suffix before conversion, the same way the
        // other rank tables in this document read that attribute.
        if (!gs.XMLUtil.StringToEnum<eITEM_RANK>(string.Format("{0}_RANK", xe.GetAttribute("Item_Grade").ToUpper()), ref m_eRank))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantMaterialInfo Parse error!! - Item_Grade is " + xe.GetAttribute("Item_Grade"));
            return false;
        }

        // GetAttribute returns an empty string for a missing attribute, and int.TryParse rejects
        // both empty text and decimals, so either case fails here.
        if (!int.TryParse(xe.GetAttribute("Enchant_Level"), out m_iEnchantedLv))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantMaterialInfo Parse error!! - Enchant_Level is " + xe.GetAttribute("Enchant_Level"));
            return false;
        }

        if (!int.TryParse(xe.GetAttribute("EXP_VALUE"), out m_iAddEnchantEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantMaterialInfo Parse error!! - EXP_VALUE is " + xe.GetAttribute("EXP_VALUE"));
            return false;
        }
        return true;
    }
}
