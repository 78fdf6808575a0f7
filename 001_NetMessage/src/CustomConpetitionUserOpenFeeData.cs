using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// What it costs a player to open a custom competition of one scale; the host picks one of the
/// listed fees (CostType_N / CostNum_N).
/// </summary>
public class CustomConpetitionUserOpenFeeData
{
	public class FeeData
	{
		public NetMessage.eMONEY_TYPE							FeeType;
		public int												FeeAmount;
	}

	private gs.CUSTOMCONPETITION_SCALE							m_eGradeID							= gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_MAX;
	private List<FeeData>										m_lstFee							= new List<FeeData>();

	public gs.CUSTOMCONPETITION_SCALE							GradeID																{ get { return m_eGradeID;						} }

	public bool ParseData( XmlElement xe )
	{
		int iGrade													= 0;
		if( !int.TryParse( xe.GetAttribute( "ScaleID" ), out iGrade ) )								{ Singleton<LogManager>.Instance.LogError( "CustomConpetitionUserOpenFeeData - ScaleID : " + xe.GetAttribute( "ScaleID" ) ); return false; }
		m_eGradeID													= ( gs.CUSTOMCONPETITION_SCALE )iGrade;

		for( int ii = 1; !string.IsNullOrEmpty( xe.GetAttribute( string.Format( "CostType_{0}", ii ) ) ); ++ii )
		{
			FeeData kFee											= new FeeData();
			if( !gs.XMLUtil.StringToEnum<NetMessage.eMONEY_TYPE>( "MONEY_TYPE_" + xe.GetAttribute( string.Format( "CostType_{0}", ii ) ).ToUpper(), ref kFee.FeeType ) )
																										{ Singleton<LogManager>.Instance.LogError( "CustomConpetitionUserOpenFeeData - CostType : " + xe.GetAttribute( string.Format( "CostType_{0}", ii ) ) ); continue; }
			int.TryParse( xe.GetAttribute( string.Format( "CostNum_{0}", ii ) ), out kFee.FeeAmount );
			m_lstFee.Add( kFee );
		}
		return true;
	}

	/// <summary>
	/// The idx-th fee choice; null past the list.
	/// </summary>
	public FeeData GetFeeData( int idx )
	{
		if( idx < 0 || idx >= m_lstFee.Count )															return null;
		return m_lstFee[ idx ];
	}
}
