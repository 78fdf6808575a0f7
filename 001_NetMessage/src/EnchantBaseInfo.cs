/*
 * Reads one enchant base table row: an item rank, an enchant level and the enchant experience that
 * level needs, tagged with an item type supplied by the caller. ParseInfo fills the private fields
 * from XML attributes and the read-only properties expose them.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 강화 베이스정보.
/// </summary>
public class EnchantBaseInfo
{
    private eITEM_RANK m_eRank;
    private int m_iEnchantLv;
    private int m_iNeedEnchantEXP;
    private gs.ITEM_TYPE m_eItemType;
    public EnchantBaseInfo()
    {
    }

    public eITEM_RANK Rank { get { return m_eRank; } }
    public int EnchantLv { get { return m_iEnchantLv; } }
    public int NeedEnchantEXP { get { return m_iNeedEnchantEXP; } }
    public gs.ITEM_TYPE ItemType { get { return m_eItemType; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe, gs.ITEM_TYPE type)
    {
        // The item type is stored before any attribute is checked, so it is set even when parsing
        // fails.
        m_eItemType = type;
        // The grade text is upper-cased and given a "_RANK" suffix before the enum lookup, so an
        // Item_Grade of "abc" is looked up as "ABC_RANK".
        if (!gs.XMLUtil.StringToEnum<eITEM_RANK>(string.Format("{0}_RANK", xe.GetAttribute("Item_Grade").ToUpper()), ref m_eRank))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantBaseInfo Parse error!! - Item_Grade is " + xe.GetAttribute("Item_Grade"));
            return false;
        }

        // When int.TryParse fails it sets its out field to 0, and fields read earlier keep their
        // parsed values, so a false result leaves the object only partly filled.
        if (!int.TryParse(xe.GetAttribute("Enchant_Level"), out m_iEnchantLv))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantBaseInfo Parse error!! - Enchant_Level is " + xe.GetAttribute("Enchant_Level"));
            return false;
        }

        if (!int.TryParse(xe.GetAttribute("EXP_VALUE"), out m_iNeedEnchantEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantBaseInfo Parse error!! - EXP_VALUE is " + xe.GetAttribute("EXP_VALUE"));
            return false;
        }
        return true;
    }
}
