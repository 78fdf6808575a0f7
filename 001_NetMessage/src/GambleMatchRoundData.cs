/*
 * Parses one match round from an XML element: the id, whether it is listed, whether gambling is
 * allowed, the entry fee type and count, then the intro text, images and grade and level bounds.
 * The checked attributes come first, and each failure logs and returns false with the earlier
 * fields already overwritten. The grade and level reads use int.Parse and throw on a missing or
 * bad value. The text and image reads take an empty string when the attribute is absent.
 */
using UnityEngine;
using System;
using System.Xml;

// 한라운드의 기본 정보
public class GambleMatchRoundData
{
	private int m_iIndex = 0;
	private gs.GAMBLE_FEE_TYPE m_eFeeType = gs.GAMBLE_FEE_TYPE.FEE_TYPE_MAX;
	private int m_iFee = int.MaxValue;	

	public bool isActive = true;
	public bool Gamble_Possible = true;	
	public string str_Title = string.Empty;
	public string m_strImgBG = string.Empty;
	public string m_strImgReward = string.Empty;
	public int mMinGrade = 0;
	public int mMaxGrade = 0;
	public int mMinLevel = 0;
	public int mMaxLevel = 0;

	public GambleMatchRoundData()
	{
		m_iIndex = 0;
		// This overrides the int.MaxValue initializer, so a round that has not been parsed reports
		// a fee of 0.
		m_iFee = 0;
	}

	public int Index
	{
		get { return m_iIndex; }
	}

	public gs.GAMBLE_FEE_TYPE FeeType
	{
		get { return m_eFeeType; }
	}

	public int Fee
	{
		get { return m_iFee; }
	}
	
	public bool ParseData( XmlElement xe )
	{		
		if ( !System.Int32.TryParse( xe.GetAttribute( "Match_ID" ), out m_iIndex ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Match_ID is invalid! m_iIndex = " + xe.GetAttribute( "Match_ID" ) );
			return false;
		}

		// Boolean.TryParse ignores case, so the upper-casing is harmless. A missing attribute
		// reads as an empty string and fails.
		if ( !System.Boolean.TryParse( xe.GetAttribute( "List_Active" ).ToUpper(), out isActive ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] List_Active is invalid! isActive = " + xe.GetAttribute( "List_Active" ) );
			return false;
		}
		if ( !System.Boolean.TryParse( xe.GetAttribute( "Gamble_Possible" ).ToUpper(), out Gamble_Possible ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Gamble_Possible is invalid! Gamble_Possible = " + xe.GetAttribute( "Gamble_Possible" ) );
			return false;
		}
		// The fee type name is the prefix plus the upper-cased attribute, so "abc" is looked up as
		// FEE_TYPE_ABC.
		if (!gs.XMLUtil.StringToEnum("FEE_TYPE_" + xe.GetAttribute("Entry_Fee_Type").ToUpper(), ref m_eFeeType))
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] GAMBLE_FEE_TYPE is invalid! GAMBLE_FEE_TYPE = " + xe.GetAttribute( "Entry_Fee_Type" ) );
			return false;
		}
		if ( !System.Int32.TryParse( xe.GetAttribute( "Entry_Fee_Count" ), out m_iFee ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Entry_Fee_Count is invalid! m_iFee = " + xe.GetAttribute( "Entry_Fee_Count" ) );
			return false;
		}		

		//인트로 UI
		str_Title = xe.GetAttribute("Title_Text");		
		mMinGrade = int.Parse(xe.Attributes["Min_Grade"].Value);
		mMaxGrade = int.Parse(xe.Attributes["Max_Grade"].Value);
		mMinLevel = int.Parse(xe.Attributes["Min_Level"].Value);
		mMaxLevel = int.Parse(xe.Attributes["Max_Level"].Value);
		m_strImgBG = xe.GetAttribute("List_Image");
		m_strImgReward = xe.GetAttribute("Reward_Image");

		return true;
	}			
}
