/*
 * Holds one box's settings read from a single XML element: index, maximum count, a time limit and
 * a reset time (both given in minutes), the type and amount of the reset cost, a drop series id,
 * and the box and mail strings. ParseData fills the fields in one pass. The checked attributes log
 * and return false on the first failure. The other attributes are read with int.Parse or direct
 * attribute access, which throw instead of returning false.
 */
using UnityEngine;
using System;
using System.Xml;


public class GambleMatchBoxControlData
{
	public int mBoxIndex = 0;
	private int m_MAX_COUNT = 0;
	public TimeSpan mLimiteTime = TimeSpan.Zero;
	/// <summary>
	/// Keeps TimeSpan.MaxValue until a call to ParseData gets past the Reset_Time check.
	/// </summary>
	private TimeSpan m_ResetTime = TimeSpan.MaxValue;
	public gs.GAMBLE_FEE_TYPE m_eResetCostType = gs.GAMBLE_FEE_TYPE.FEE_TYPE_MAX;
	private int m_iResetCostAmount = 0;
	public int mDropSeriesID = 0;

	public string mBoxName = string.Empty;
	public string mBoxImg = string.Empty;
	public string mMailTitle = string.Empty;
	public string mMailText = string.Empty;

	public GambleMatchBoxControlData()
	{
		
	}

	public int MAX_COUNT
	{
		get { return m_MAX_COUNT; }
	}

	public TimeSpan ResetTime
	{
		get { return m_ResetTime; }
	}

	public int ResetCost
	{
		get { return m_iResetCostAmount; }
	}

	public bool ParseData(XmlElement xe)
	{
		// If Box_Index is missing, Attributes returns null and this line throws. mBoxIndex keeps
		// its new value even if a later check returns false.
		mBoxIndex = int.Parse(xe.Attributes["Box_Index"].Value);

		// GetAttribute yields an empty string for a missing attribute, so TryParse fails, sets
		// m_MAX_COUNT to 0 and this returns false.
		if ( !System.Int32.TryParse( xe.GetAttribute( "Max_Count" ), out m_MAX_COUNT ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Max_Count is invalid! Max_Count = " + xe.GetAttribute( "Max_Count" ) );
			return false;
		}

		int iLimiteTime = 0;
		iLimiteTime = int.Parse(xe.Attributes["Limite_Time"].Value);
		// The value is a minute count split into hours and minutes: 90 gives 1 hour 30 minutes,
		// and 150 gives 2 hours 30 minutes.
		mLimiteTime = new TimeSpan(iLimiteTime / 60, iLimiteTime % 60, 0);

		int iResetTime = 0;
		if ( !System.Int32.TryParse( xe.GetAttribute( "Reset_Time" ), out iResetTime ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Reset_Time is invalid! Reset_Time = " + xe.GetAttribute( "Reset_Time" ) );
			return false;
		}

		m_ResetTime = new TimeSpan( iResetTime / 60, iResetTime % 60, 0 );


		// The attribute is upper-cased and prefixed, so "abc" is looked up as FEE_TYPE_ABC.
		if ( !gs.XMLUtil.StringToEnum( "FEE_TYPE_" + xe.GetAttribute( "Reset_Cost_Type" ).ToUpper(), ref m_eResetCostType ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Reset_Cost_Type is invalid! Reset_Cost_Type = " + xe.GetAttribute( "Reset_Cost_Type" ) );
			return false;
		}

		if ( !System.Int32.TryParse( xe.GetAttribute( "Reset_Cost_Count" ), out m_iResetCostAmount ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Reset_Cost_Count is invalid! Reset_Cost_Count = " + xe.GetAttribute( "Reset_Cost_Count" ) );
			return false;
		}

		mDropSeriesID = int.Parse(xe.Attributes["DROPSERIES_ID"].Value);

		mBoxName = xe.Attributes["Box_Name"].Value;
		mBoxImg = xe.Attributes["Box_Image"].Value;
		mMailTitle = xe.Attributes["Mail_Title"].Value;
		mMailText = xe.Attributes["Mail_Text"].Value;
		return true;
	}
}
