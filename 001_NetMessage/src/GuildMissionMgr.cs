/*
 * Plain data holders for guild missions, with no logic of their own. GuildMissionData is the
 * record that GuildMissionBase matches to mission nodes by m_nMissionGroup.
 */
using UnityEngine;
using gs;

public class GuildMissionCompleteInfo
{	
	public int m_nMissionIndex = 0;
	public int m_nMissionCompleteCount = 0;
	public string m_strMissionTitleKey = string.Empty;

	public GuildMissionCompleteInfo()
	{
	}
}

public class GuildMissionGroupData
{
	/// <summary>
	/// Both the grade and the reward type start at -1, and the reward type is cast from that
	/// integer.
	/// </summary>
	public int m_nGroupGrade = -1;
	public eGUILD_REWARD_TYPE m_eGuildRewardType = (eGUILD_REWARD_TYPE) (-1);
	public int m_nRewardValue = 10000;
	public int m_nMemberMinCount = 0;
	public int m_nMemberMaxCount = 0;
	public int[] m_nArrayMissionIndex = null;
	public int[] m_nArrayOpenGroupIndex = null;
	public int m_nRewardCount = 0;
	public int m_nBestRewardCount = 0;

	public GuildMissionGroupData()
	{
	}
}

public class GuildMissionData
{
	public eGUILD_MISSION_STATE m_eGuildMissionDataState;
	public int m_nMissionGroup = 0;
	public int m_nMissionIndex;
	public int m_nMissionSuccessCount = 0;
	public int m_nMissionMaxSuccessCount = 0;
	public int m_nBestScore = 0;
	public string m_strBestMemberLoginID = string.Empty;	
	public bool m_bRcvReward = false;
	
	public string m_strMissionTitle = string.Empty;		// 미션 이름
	public int m_nMissionCompleteCount = 0;			// 미션 클리어 횟수    N/M 중 M   

	public GuildMissionData()
	{
	}
}
