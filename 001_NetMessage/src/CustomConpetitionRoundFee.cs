using System;
using System.Xml;
using UnityEngine;

/// <summary>
/// The round fee row of a custom competition scale (PlayCost_Set); the manager finds it by scale.
/// </summary>
public class CustomConpetitionRoundFee
{
	private gs.CUSTOMCONPETITION_SCALE							m_eGrade							= gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_MAX;

	public gs.CUSTOMCONPETITION_SCALE							Grade																{ get { return m_eGrade;						} }

	public bool ParseData( XmlElement xe )
	{
		int iGrade													= 0;
		if( !int.TryParse( xe.GetAttribute( "ScaleID" ), out iGrade ) )								{ Singleton<LogManager>.Instance.LogError( "CustomConpetitionRoundFee - ScaleID : " + xe.GetAttribute( "ScaleID" ) ); return false; }
		m_eGrade													= ( gs.CUSTOMCONPETITION_SCALE )iGrade;
		return true;
	}
}
