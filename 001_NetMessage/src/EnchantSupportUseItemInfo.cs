/*
 * Reads one support item row: an item id and whether that item is active. ParseInfo parses ITEMID
 * as an integer and Active as a boolean, and returns false after logging the first value that
 * fails.
 */
using System.Xml;
using UnityEngine;

/// <summary>
/// 강화에 들어가는 강화 수치 상승용 아이템.
/// </summary>
public class EnchantSupportUseItemInfo
{
    private int m_ItemID;
    private bool m_bActive;
    public EnchantSupportUseItemInfo()
    {
    }

    public int ItemID { get { return m_ItemID; } }
    public bool Active { get { return m_bActive; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseInfo(XmlElement xe)
    {
        if (!int.TryParse(xe.GetAttribute("ITEMID"), out m_ItemID))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantSupportUseItemInfo Parse error!! - ITEMID is " + xe.GetAttribute("ITEMID"));
            return false;
        }

        // bool.TryParse accepts only "true" or "false", ignoring case and surrounding white space.
        // Values such as "1", "0", "yes" or an empty attribute fail and leave Active false.
        if (!bool.TryParse(xe.GetAttribute("Active"), out m_bActive))
        {
            Singleton<LogManager>.Instance.LogError("jdoe] EnchantSupportUseItemInfo Parse error!! - Active is " + xe.GetAttribute("Active"));
            return false;
        }
        return true;
    }
}
