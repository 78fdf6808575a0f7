/*
 * Reads one transcend reset row: an item type and rank, a transcend grade, the maximum number of
 * resets, and three comma-separated lists (revision material amounts, money types and costs). Each
 * list is stored in an array whose length is Reset_Max. Parse wraps every step in one try block,
 * so an exception from a bad number or an over-long list is logged and becomes false, with fields
 * set before it left in place. The enum conversion results are not checked, so an unknown item
 * type, rank or money type does not stop the parse.
 */
using System;
using System.Xml;
using UnityEngine;

using NetMessage;

/// <summary>
/// 초월 리셋정보.
/// </summary>
public class OverflowResetInfo
{
    public OverflowResetInfo()
    {

    }

    /// <summary>
    /// ITEM_TYPEMAX and RANK_COUNT are the starting values, and they remain unless a conversion in
    /// Parse replaces them.
    /// </summary>
    private eITEM_TYPE m_eItemType = eITEM_TYPE.ITEM_TYPEMAX;
    public eITEM_TYPE ItemType
    {
        get
        {
            return m_eItemType;
        }
    }

    private eITEM_RANK m_eItemGrade = eITEM_RANK.RANK_COUNT;
    public eITEM_RANK ItemGrade
    {
        get
        {
            return m_eItemGrade;
        }
    }

    private int m_nOverflowGrade;
    public int nOverflowGrade
    {
        get
        {
            return m_nOverflowGrade;
        }
    }
    private int m_nOverflowResetMAX;
    public int nOverflowResetMAX
    {
        get
        {
            return m_nOverflowResetMAX;
        }
    }
    /// <summary>
    /// The three arrays are indexed by reset step and sized to Reset_Max by Parse. They stay null
    /// until Parse reaches them.
    /// </summary>
    private int[] m_nRevisionMaterial;
    public int[] nRevisionMaterial
    {
        get
        {
            return m_nRevisionMaterial;
        }
    }
    private eMONEY_TYPE[]   m_ePriceType;
    public eMONEY_TYPE[]   PriceType
    {
        get
        {
            return m_ePriceType;
        }
    }
    private int[] m_nCostPrice;
    public int[] nCostPrice
    {
        get
        {
            return m_nCostPrice;
        }
    }

    public bool Parse(XmlElement xe)
    {
        try
        {
            string strItemType = xe.GetAttribute("Item_Type");
            gs.XMLUtil.StringToEnum<eITEM_TYPE>(string.Format("ITEM_TYPE_{0}", strItemType.ToUpper()), ref m_eItemType);

            string strItemGrade = xe.GetAttribute("Item_Grade");
            gs.XMLUtil.StringToEnum<eITEM_RANK>(string.Format("{0}_RANK", strItemGrade.ToUpper()), ref m_eItemGrade);

            string strOverflowGrade = xe.GetAttribute("Transcend_Grade");
            // int.Parse throws on empty or non-integer text, and the catch below turns the
            // exception into a false result.
            m_nOverflowGrade = int.Parse(strOverflowGrade);

            string strOverflowResetMAX = xe.GetAttribute("Reset_Max");
            // A negative Reset_Max makes the array allocations below throw OverflowException,
            // which the catch also turns into false.
            m_nOverflowResetMAX = int.Parse(strOverflowResetMAX);

            string strRevisionMaterial = xe.GetAttribute("Revision_Material");
            string[] strTypeTemp = strRevisionMaterial.Split(',');
            // Entries are filled by position. Example: Reset_Max 3 with Revision_Material "5,10"
            // gives [5, 10, 0], the last slot keeping the int default. "5,10,15,20" throws
            // IndexOutOfRangeException on the fourth value, and Parse returns false.
            m_nRevisionMaterial = new int[m_nOverflowResetMAX];
            for (int i = 0; i < strTypeTemp.Length; i++)
                m_nRevisionMaterial[i] = int.Parse(strTypeTemp[i]);

            // Each money type is written by ref straight into its array slot. With fewer types
            // than Reset_Max, the remaining slots keep the enum's zero value.
            m_ePriceType = new eMONEY_TYPE[m_nOverflowResetMAX];
            string strPriceType = xe.GetAttribute("Cost_Type");
            strTypeTemp = strPriceType.Split(',');
            for (int i = 0; i < strTypeTemp.Length; i++)
                gs.XMLUtil.StringToEnum<eMONEY_TYPE>(string.Format("MONEY_TYPE_{0}", strTypeTemp[i].ToUpper()), ref m_ePriceType[i]);

            // The cost list follows the same rules as the material list: a shorter list leaves
            // zeros and a longer one throws.
            m_nCostPrice = new int[m_nOverflowResetMAX];
            string strCostPrice = xe.GetAttribute("Cost_Count");
            strTypeTemp = strCostPrice.Split(',');
            for (int i=0; i< strTypeTemp.Length; i++)
                m_nCostPrice[i] = int.Parse(strTypeTemp[i]);
        }
        catch(Exception e)
        {
            // Concatenating the exception calls its ToString, so the log carries the exception
            // type, message and stack trace.
            Singleton<LogManager>.Instance.LogError("OverflowResetInfo Error" + e);
            return false;
        }

        return true;
    }
}
