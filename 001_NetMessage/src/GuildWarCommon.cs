using UnityEngine;
using NetMessage;
using gs;

/// <summary>
/// 길드 대전에서 사용되는 보상 정보
/// </summary>
public struct GuildWarRewardType
{
	public bool	m_bStar;					// 별로 보상을 주는지 확인.
	public int 	m_nValue;					// 실제 보상 값.
	public int 	m_nTicketValue;				// 입장권 등급 보십.
	public bool m_bPlayerCountCondition;	// 플레이어 인원에 따른 결과 보상 확인.
	public float m_fPerfectBonus;			// 퍼팩트 보너스
};

/// <summary>
/// 길드 대전에서 사용되는 시간에 대한 정보 타입
/// </summary>
public enum eGUILD_WAR_TIME_STATE
{
	/// <summary>
	/// Each round runs matching, defense, offense, reward and cleaning phases in this order; code
	/// comparing phases may depend on these ordinal values.
	/// </summary>
	Round1_Matching_Time			,
	Round1_MatchingSelect_Time		,
	Round1_MatchingClean_Time		,
	Round1_Defense_Time				,	
	Round1_DefenseClose_Time		,
	Round1_DefenseClean_Time		,
	Round1_Offense_Time				,
	Round1_OffenseClose_Time		,
	Round1_Reward_Time				,
	Round1_Cleaning_Time			,	
	Round2_Matching_Time			,
	Round2_MatchingSelect_Time		,
	Round2_MatchingClean_Time		,
	Round2_Defense_Time				,
	Round2_DefenseClose_Time		,
	Round2_DefenseClean_Time		,	
	Round2_Offense_Time				,
	Round2_OffenseClose_Time		,
	Round2_Reward_Time				,
	Round2_Cleaning_Time			,
	/// <summary>
	/// MAX counts the phases (20) and is not itself a phase.
	/// </summary>
	MAX					,
};
