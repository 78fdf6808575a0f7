/*
 * Reads one per-hole reward row from XML: its own id, the Match_ID of the round it belongs to, a
 * reward type enum, and the reward counts for a win and for a loss. The id, match id and type are
 * checked, and a failure is logged and returns false. The two counts use int.Parse and throw when
 * they are missing or not numeric.
 */
using UnityEngine;
using System;
using System.Xml;

// 홀별 보상 데이터
public class GambleMatchSkinsRewardData
{
	private int m_iIndex = 0;
	private int m_iMatchIndex = 0;

	public gs.GAMBLE_REWARD_TYPE mRewardType = gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_MAX;
	public int mWinRewardCnt = 0;
	public int mLoseRewardCnt = 0;	

	public GambleMatchSkinsRewardData()
	{
		
	}

	public int Index
	{
		get { return m_iIndex; }
	}

	public int MatchIndex
	{
		get { return m_iMatchIndex; }
	}

	public bool ParseData( XmlElement xe )
	{		
		if ( !System.Int32.TryParse( xe.GetAttribute( "Skins_Reward_ID" ), out m_iIndex ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Skins_Reward_ID is invalid! Skins_Reward_ID = " + xe.GetAttribute( "Skins_Reward_ID" ) );
			return false;
		}

		if ( !System.Int32.TryParse( xe.GetAttribute( "Match_ID" ), out m_iMatchIndex ) )
		{
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Match_ID is invalid! Match_ID = " + xe.GetAttribute( "Match_ID" ) );
			return false;
		}

		// The type name is built as GAMBLE_REWARD_TYPE_ plus the upper-cased attribute, so "abc"
		// is looked up as GAMBLE_REWARD_TYPE_ABC.
		if ( !gs.XMLUtil.StringToEnum( "GAMBLE_REWARD_TYPE_" + xe.GetAttribute( "Reward_Type" ).ToUpper(), ref mRewardType ) )
		{			
			Singleton<LogManager>.Instance.LogError( "ParseData Error] Hole_Reward_Type is invalid! Hole_Reward_Type = " + xe.GetAttribute( "Hole_Reward_Type" ) );
			return false;
		}
        

		mWinRewardCnt =  int.Parse(xe.Attributes["Win_Reward_Count"].Value);
		mLoseRewardCnt = int.Parse(xe.Attributes["Lose_Reward_Count"].Value);
		
		return true;
	}	  
}
