/*
 * Reads one material item row that maps an item id directly to an experience value, with no rank
 * or level involved. ParseInfo fills both integers from ITEMID and EXP_VALUE and returns false
 * after logging the first value that is not a whole number.
 */
using System.Xml;
using UnityEngine;

/// <summary>
/// 강화에 들어가는 재료 아이템 정보.
/// </summary>
public class EnchantMaterialItemOnlyInfo
{
    private int m_iItemID;
    private int m_iEXP;
    public EnchantMaterialItemOnlyInfo()
    {
    }

    public int ItemID { get { return m_iItemID; } }
    public int EXP { get { return m_iEXP; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("ITEMID"), out m_iItemID))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantMaterialItemOnlyInfo Parse error!! - ITEMID is " + xe.GetAttribute("ITEMID"));
            return false;
        }

        // When this fails, ItemID already holds the parsed id while EXP is 0.
        if (!int.TryParse(xe.GetAttribute("EXP_VALUE"), out m_iEXP))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantMaterialItemOnlyInfo Parse error!! - EXP_VALUE is " + xe.GetAttribute("EXP_VALUE"));
            return false;
        }

        return true;
    }
}
