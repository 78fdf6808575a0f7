/*
 * Reads one transcend control row: an item rank, a transcend grade, the money type and amount it
 * costs, and how many compose slots it opens. ParseData converts the attributes in a fixed order
 * and returns false after logging the first that fails. Values converted before that failure stay
 * in the fields. Fields start at defaults (RANK_COUNT, OVERFLOW_GRADE_MAX, one slot) that a
 * successful parse replaces.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 초월 베이스.
/// </summary>
public class OverflowBaseInfo
{
    public OverflowBaseInfo()
    {
    }

    /// <summary>
    /// Starts at RANK_COUNT, the bound that OverflowRateInfo's rank loop stops before, and keeps it
    /// until a conversion stores a rank.
    /// </summary>
    private eITEM_RANK m_eItemRank = eITEM_RANK.RANK_COUNT;
    public eITEM_RANK Grade { get { return m_eItemRank; } }

    private eOVERFLOW_GRADE m_eOverflowGrade = eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX;
    public eOVERFLOW_GRADE OverflowGrade { get { return m_eOverflowGrade; } }

    private eMONEY_TYPE m_eCostType;
    public eMONEY_TYPE CostType { get { return m_eCostType; } }

    private int m_iCostPrice;
    public int CostPrice { get { return m_iCostPrice; } }

    /// <summary>
    /// The default of one slot only lasts until ParseData reaches Compose_Slot_Open. If that
    /// attribute fails to parse, TryParse sets the field to 0 before the method returns false.
    /// </summary>
    private int m_iComposeSlotNum = 1;
    public int ComposeSlotNum { get { return m_iComposeSlotNum; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseData(XmlElement xe)
    {
        if( false == gs.XMLUtil.StringToEnum<eITEM_RANK>( string.Format( "{0}_RANK", xe.GetAttribute( "Item_Grade" ).ToUpper() ), ref m_eItemRank ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info Base Parse error!! - Item_Grade is " + xe.GetAttribute( "Item_Grade" ) );
            return false;
        }

        // The grade is parsed as an int and cast, so any integer is accepted, including values
        // with no named eOVERFLOW_GRADE member.
        int iOverflowGrade = 0;
        if( false == int.TryParse( xe.GetAttribute( "Transcend_Grade" ), out iOverflowGrade ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info Base Parse error!! - Transcend_Grade is " + xe.GetAttribute( "Transcend_Grade" ) );
            return false;
        }
        m_eOverflowGrade = (eOVERFLOW_GRADE)iOverflowGrade;

        // A Cost_Type of "abc" is looked up as "MONEY_TYPE_ABC".
        if( false == gs.XMLUtil.StringToEnum<eMONEY_TYPE>( string.Format( "MONEY_TYPE_{0}", xe.GetAttribute( "Cost_Type" ).ToUpper() ), ref m_eCostType ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info Base Parse error!! - Cost_Type is " + xe.GetAttribute( "Cost_Type" ) );
            return false;
        }

        if( false == int.TryParse( xe.GetAttribute( "Cost_Count" ), out m_iCostPrice ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info Base Parse error!! - Cost_Count is " + xe.GetAttribute( "Cost_Count" ) );
            return false;
        }

        // Compose_Slot_Open is read last, so a false result from this check leaves every other
        // field already filled.
        if( false == int.TryParse( xe.GetAttribute( "Compose_Slot_Open" ), out m_iComposeSlotNum ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info Base Parse error!! - Compose_Slot_OpenCount is " + xe.GetAttribute( "Compose_Slot_Open" ) );
            return false;
        }

        return true;
    }
}
