/*
 * Holds one transcend-stat row read from XML. ParseData fills the item grade, stat grade, growth
 * value and star image from the element's attributes in that order. It logs the attribute and
 * returns false at the first field that fails, and fields parsed before the failure keep their new
 * values.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;
using System.Globalization;

/// <summary>
/// 초월 스탯 정보: the stat an item of a grade gains at a transcend stat grade (a share of its
/// first ability) and the star shown for it.
/// </summary>
public class OverflowStatInfo
{
    public OverflowStatInfo()
    {
    }

    /// <summary>
    /// RANK_COUNT here and OVERFLOW_STAT_GRADE_NONE below mark a record that has not been parsed
    /// yet.
    /// </summary>
    private eITEM_RANK m_eItemGrade = eITEM_RANK.RANK_COUNT;
    public eITEM_RANK ItemGrade { get { return m_eItemGrade; } }

    private eOVERFLOW_STAT_GRADE m_eStatGrade = eOVERFLOW_STAT_GRADE.OVERFLOW_STAT_GRADE_NONE;
    public eOVERFLOW_STAT_GRADE StatGrade { get { return m_eStatGrade; } }

    private float m_fGrowthValue;
    public float GrowthValue { get { return m_fGrowthValue; } }

    public string m_strStarImage = string.Empty;

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    public bool ParseData(XmlElement xe)
    {
        // The attribute is upper-cased and suffixed before the enum lookup, so "x" is looked up as
        // "X_RANK".
        if( false == gs.XMLUtil.StringToEnum<eITEM_RANK>( string.Format( "{0}_RANK", xe.GetAttribute( "Item_Grade" ).ToUpper() ), ref m_eItemGrade ) )
        {
            Singleton<LogManager>.Instance.LogError( "Transcend_stat_Info Parse error!! - Item_Grade is " + xe.GetAttribute( "Item_Grade" ) );
            return false;
        }

        int iStatGrade = 0;
        if( false == int.TryParse( xe.GetAttribute( "Stat_Grade" ), out iStatGrade ) )
        {
            Singleton<LogManager>.Instance.LogError( "Transcend_stat_Info Parse error!! - Stat_Grade is " + xe.GetAttribute( "Stat_Grade" ) );
            return false;
        }
        // The number is cast directly to the enum, without a name lookup.
        m_eStatGrade = (eOVERFLOW_STAT_GRADE)iStatGrade;

        // Invariant culture with thousands separators allowed, so "1,250.5" gives 1250.5; a failed
        // parse leaves the field 0.
        if( false == float.TryParse( xe.GetAttribute( "Growth_Value" ), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fGrowthValue ) )
        {
            Singleton<LogManager>.Instance.LogError( "Transcend_stat_Info Parse error!! - Growth_Value is " + xe.GetAttribute( "Growth_Value" ) );
            return false;
        }

        // A missing Star_Image attribute gives the empty string, not null.
        m_strStarImage = xe.GetAttribute( "Star_Image" );
        return true;
    }
}
