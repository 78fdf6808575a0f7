/*
 * Reads one transcend renewal row: for an item rank and transcend grade, it stores a money cost, a
 * material item with the amount needed, and a limit count. ParseData converts the attributes in a
 * fixed order and returns false after logging the first failure, keeping whatever was converted
 * before it. The material item is looked up through ItemManager during parsing, so the stored
 * reference is whatever ItemManager returns at that moment.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 초월 리뉴얼 정보.
/// </summary>
public class OverflowRenewalInfo
{
    public OverflowRenewalInfo()
    {
    }

    private eITEM_RANK m_eItemRank = eITEM_RANK.RANK_COUNT;
    public eITEM_RANK Grade { get { return m_eItemRank; } }

    private eOVERFLOW_GRADE m_eOverflowGrade = eOVERFLOW_GRADE.OVERFLOW_GRADE_MAX;
    public eOVERFLOW_GRADE OverflowGrade { get { return m_eOverflowGrade; } }

    private eMONEY_TYPE m_eCostType;
    public eMONEY_TYPE CostType { get { return m_eCostType; } }

    private int m_iCostPrice;
    public int CostPrice { get { return m_iCostPrice; } }

    /// <summary>
    /// Holds the item object rather than its id; the id read from Revision_Material_Itemid is not
    /// kept after the lookup.
    /// </summary>
    private ItemUse m_CostItem;
    public ItemUse CostItem { get { return m_CostItem; } }

    private int m_iCostItemNeedAmount;
    public int CostItemNeedAmount { get { return m_iCostItemNeedAmount; } }


    /// <summary>
    /// The default of 10 only lasts when ParseData stops before Revision_Max_Count. A failed parse
    /// of that attribute sets it to 0.
    /// </summary>
    private int m_iLimitCount = 10;
    public int LimitCount { get { return m_iLimitCount; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseData(XmlElement xe)
    {
        if( false == gs.XMLUtil.StringToEnum<eITEM_RANK>( string.Format( "{0}_RANK", xe.GetAttribute( "Item_Grade" ).ToUpper() ), ref m_eItemRank ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Item_Grade is " + xe.GetAttribute( "Item_Grade" ) );
            return false;
        }

        // Any integer is cast to eOVERFLOW_GRADE without a range check.
        int iOverflowGrade = 0;
        if( false == int.TryParse( xe.GetAttribute( "Transcend_Grade" ), out iOverflowGrade ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Transcend_Grade is " + xe.GetAttribute( "Transcend_Grade" ) );
            return false;
        }
        m_eOverflowGrade = (eOVERFLOW_GRADE)iOverflowGrade;

        // A Revision_Cost_Type of "abc" is looked up as "MONEY_TYPE_ABC".
        if( false == gs.XMLUtil.StringToEnum<eMONEY_TYPE>( string.Format( "MONEY_TYPE_{0}", xe.GetAttribute( "Revision_Cost_Type" ).ToUpper() ), ref m_eCostType ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Revision_Cost_Type is " + xe.GetAttribute( "Revision_Cost_Type" ) );
            return false;
        }

        if( false == int.TryParse( xe.GetAttribute( "Revision_Cost_Count" ), out m_iCostPrice ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Revision_Cost_Count is " + xe.GetAttribute( "Revision_Cost_Count" ) );
            return false;
        }

        if( false == int.TryParse( xe.GetAttribute( "Revision_Material_Count" ), out m_iCostItemNeedAmount ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Revision_Material_Count is " + xe.GetAttribute( "Revision_Material_Count" ) );
            return false;
        }

        // costid is used only for the lookup below. An id that is not an integer ends the parse
        // before the lookup runs.
        int costid = -1;
        if( false == int.TryParse( xe.GetAttribute( "Revision_Material_Itemid" ), out costid ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Revision_Material_Itemid is " + xe.GetAttribute( "Revision_Material_Itemid" ) );
            return false;
        }
        // The "as" cast yields null when the returned item is not an ItemUse or when GetItem
        // returns null. Parsing continues either way, leaving CostItem null in those cases.
        this.m_CostItem = Singleton<ItemManager>.Instance.GetItem( costid ) as ItemUse;

        if( false == int.TryParse( xe.GetAttribute( "Revision_Max_Count" ), out m_iLimitCount ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Control_Info renewal Parse error!! - Revision_Max_Count is " + xe.GetAttribute( "Revision_Max_Count" ) );
            return false;
        }
        return true;
    }
}
