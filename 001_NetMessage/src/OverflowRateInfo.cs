/*
 * Reads one transcend rate set for a given item rank. For every rank index below RANK_COUNT it
 * stores a success rate and a bonus rate in a dictionary keyed by rank, reading attributes whose
 * names are built from that rank's enum name. GetSuccessRate and GetBonusRate then look up a rank
 * and return 0 when it is absent. Parsing stops at the first rate that is not a float, and the
 * entries added before it stay in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using NetMessage;
using System.Globalization;

/// <summary>
/// 초월 확률 정보.
/// </summary>
public class OverflowRateInfo
{
    #region member class
    /// <summary>
    /// 등급별 성공 확률.
    /// </summary>
    public class SuccessRateInfo
    {
        public SuccessRateInfo()
        {

        }

        public SuccessRateInfo( float successRate, float bonusRate )
        {
            m_fSuccessRate = successRate;
            m_fBonusRate = bonusRate;
        }

        private float m_fSuccessRate;
        public float SuccessRate { get { return m_fSuccessRate; } }

        private float m_fBonusRate;
        public float BonusRate { get { return m_fBonusRate; } }

        /// <summary>
        /// Set replaces both rates together, whereas ParseData creates a fresh instance through the
        /// two-argument constructor for each rank.
        /// </summary>
        public void Set( float successRate, float bonusRate )
        {
            m_fSuccessRate = successRate;
            m_fBonusRate = bonusRate;
        }
    }
    #endregion

    public OverflowRateInfo()
    {
        // The dictionary is created here and never replaced, so DICSuccessRateInfos hands out the
        // same live instance that ParseData fills and that callers can modify.
        m_dicSuccessRateInfos = new Dictionary<eITEM_RANK, SuccessRateInfo>();
        m_dicSuccessRateInfos.Clear();
    }

    private eITEM_RANK m_eItemGrade = eITEM_RANK.RANK_COUNT;
    public eITEM_RANK ItemGrade { get { return m_eItemGrade; } }

    private Dictionary<eITEM_RANK, SuccessRateInfo> m_dicSuccessRateInfos;
    public Dictionary<eITEM_RANK, SuccessRateInfo> DICSuccessRateInfos { get { return m_dicSuccessRateInfos; } }

    /// <summary>
    /// XmlElement에서 정보를 입력받는다.
    /// </summary>
    /// <param name="xe">XmlElement</param>
    /// <returns></returns>
    public bool ParseData(XmlElement xe)
    {
        if( false == gs.XMLUtil.StringToEnum<eITEM_RANK>( string.Format( "{0}_RANK", xe.GetAttribute( "Item_Grade" ).ToUpper() ), ref m_eItemGrade ) )
        {
            Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Rate_Set Base Parse error!! - Item_Grade is " + xe.GetAttribute( "Item_Grade" ) );
            return false;
        }
        
        // grade parse
        for( int i = 0; i < (int)eITEM_RANK.RANK_COUNT; i++ )
        {
            // Each rank index i from 0 up to RANK_COUNT - 1 is turned into its enum name. When
            // that succeeds, "_RANK" is removed, so a rank named "ABC_RANK" reads the attributes
            // "ABC_Rate" and "ABC_Bonus_Rate".
            string strGrade = string.Empty;

            if( gs.XMLUtil.EnumToString<eITEM_RANK>( i, ref strGrade, "_RANK" ) )
            {
                strGrade = strGrade.Replace( "_RANK", string.Empty );
            }

            float fRate = 0.0f;
            // A missing attribute comes back as an empty string, which TryParse rejects, so the
            // row needs both rate attributes for every rank index in the loop to parse.
            if( false == float.TryParse( xe.GetAttribute( string.Format( "{0}_Rate", strGrade) ), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fRate ) )
            {
                Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Rate_Info Base Parse error!! - Compose_Slot_OpenCount is " + xe.GetAttribute( "Compose_Slot_Open" ) );
                return false;
            }
            float fBonusRate = 0.0f;
            if( false == float.TryParse( xe.GetAttribute( string.Format( "{0}_Bonus_Rate", strGrade ) ), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fBonusRate ) )
            {
                Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Rate_Info Base Parse error!! - Compose_Slot_OpenCount is " + xe.GetAttribute( "Compose_Slot_Open" ) );
                return false;
            }

            SuccessRateInfo successRateInfo = new SuccessRateInfo( fRate, fBonusRate );
            // Each index is distinct within one call, so this branch is only reached when
            // ParseData runs again on the same object. The first rank is already present, and the
            // second parse returns false.
            if( false == m_dicSuccessRateInfos.ContainsKey( (eITEM_RANK)i ) )
            {
                m_dicSuccessRateInfos.Add( (eITEM_RANK)i, successRateInfo );
            }
            else
            {
                Singleton<LogManager>.Instance.LogError( "jdoe] Transcend_Rate_Info Base Parse error!! - strGrade is contained : " + strGrade );
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 해당 등급 성공확률 반환.
    /// </summary>
    /// <param name="grade">등급</param>
    /// <returns>성공확률</returns>
    public float  GetSuccessRate( eITEM_RANK grade )
    {
        // A rank with no stored entry, such as RANK_COUNT or a rank skipped by a failed parse,
        // returns 0 instead of throwing.
        if( m_dicSuccessRateInfos.ContainsKey( grade ) )
        {
            return m_dicSuccessRateInfos[grade].SuccessRate;
        }

        return 0.0f;
    }

    /// <summary>
    /// 해당 등급 보너스확률 반환.
    /// </summary>
    /// <param name="grade">등급</param>
    /// <returns>보너스확률</returns>
    public float GetBonusRate( eITEM_RANK grade )
    {
        // Uses the same lookup as GetSuccessRate, returning the bonus rate or 0.
        if( m_dicSuccessRateInfos.ContainsKey( grade ) )
        {
            return m_dicSuccessRateInfos[grade].BonusRate;
        }

        return 0.0f;
    }
}
