/*
 * Holds one row of the team reward table: its index, team player count and team rank, plus a
 * reward type, value and count for each of win, lose and draw. Parse fills all of these from one
 * XML element's attributes, and the properties expose them read-only.
 */
using System.Xml;
using gs;

/// <summary>
/// Team 순위에 따른 보상값 정보
/// </summary>
public class TeamRewardData
{
	public class TeamReward
	{
		public eREWARD_TYPE rewardType;
		public int rewardValue;
		public int rewardCount;
		
		/// <summary>
		/// Defaults apply until Parse overwrites them.
		/// </summary>
		public TeamReward()
		{
			rewardType = eREWARD_TYPE.REWARD_NONE;
			rewardValue = 0;
			rewardCount = 0;
		}
	}
	
	private int m_iIndex; // 리워드 Index
	private int m_iPlayerCnt; // Team player 수
	private int m_iRank; // 팀 순위
	
	/// <summary>
	/// These stay null until Parse runs.
	/// </summary>
	private TeamReward m_tRewardWin;
	private TeamReward m_tRewardLose;
	private TeamReward m_tRewardDraw;

	public TeamRewardData()
	{
	}
	
	
	public int Index
	{
		get
		{
			return m_iIndex;
		}
	}
	
	public int PlayerCount
	{
		get
		{
			return m_iPlayerCnt;
		}
	}

	public int TeamRank
	{
		get
		{
			return m_iRank;
		}
	}

	public TeamReward Reward_Win
	{
		get
		{
			return m_tRewardWin;
		}
	}
	
	public TeamReward Reward_Lose
	{
		get
		{
			return m_tRewardLose;
		}
	}
	
	public TeamReward Reward_Draw
	{
		get
		{
			return m_tRewardDraw;
		}
	}
	
	
	/// <summary>
	/// Always returns true. Each missing or bad field is logged and left at its default of 0 or
	/// REWARD_NONE.
	/// </summary>
	public bool Parse(XmlElement xe)
	{
		// GetAttribute returns an empty string for a missing attribute, so TryParse fails and the
		// error is logged.
		if(!int.TryParse(xe.GetAttribute("Reward_Index"), out m_iIndex))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Index");

		if(!int.TryParse(xe.GetAttribute("Player_Count"), out m_iPlayerCnt))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : PlayerCount");
		
		if(!int.TryParse(xe.GetAttribute("Team_Rank"), out m_iRank))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Rank");
		
		// Each parse creates new objects, so earlier values never carry over.
		m_tRewardWin = new TeamReward();
		// HasAttribute is checked first so that a missing type is logged instead of looked up; a
		// present value is upper-cased and prefixed, e.g. "abc" becomes "REWARD_ABC".
		if(!xe.HasAttribute("Win_Reward_Type") || !XMLUtil.StringToEnum<eREWARD_TYPE>(string.Format("REWARD_{0}", xe.GetAttribute("Win_Reward_Type").ToUpper()), ref m_tRewardWin.rewardType))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Win_RewardType");

		if(!int.TryParse(xe.GetAttribute("Win_Reward_Value"), out m_tRewardWin.rewardValue))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Win_RewardValue");
		
		if(!int.TryParse(xe.GetAttribute("Win_Reward_Count"), out m_tRewardWin.rewardCount))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Win_RewardValue");

		// Lose and draw rewards follow the same steps as win.
		m_tRewardLose = new TeamReward();
		if(!xe.HasAttribute("Lose_Reward_Type") || !XMLUtil.StringToEnum<eREWARD_TYPE>(string.Format("REWARD_{0}", xe.GetAttribute("Lose_Reward_Type").ToUpper()), ref m_tRewardLose.rewardType))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Lose_RewardType");
		
		if(!int.TryParse(xe.GetAttribute("Lose_Reward_Value"), out m_tRewardLose.rewardValue))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Lose_RewardValue");
		
		if(!int.TryParse(xe.GetAttribute("Lose_Reward_Count"), out m_tRewardLose.rewardCount))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Lose_RewardValue");
		
		m_tRewardDraw = new TeamReward();
		if(!xe.HasAttribute("Draw_Reward_Type") || !XMLUtil.StringToEnum<eREWARD_TYPE>(string.Format("REWARD_{0}", xe.GetAttribute("Draw_Reward_Type").ToUpper()), ref m_tRewardDraw.rewardType))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Draw_RewardType");
		
		if(!int.TryParse(xe.GetAttribute("Draw_Reward_Value"), out m_tRewardDraw.rewardValue))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Draw_RewardValue");
		
		if(!int.TryParse(xe.GetAttribute("Draw_Reward_Count"), out m_tRewardDraw.rewardCount))
			LogManager.Instance.LogError("TeamRewardData Parseing Error : Draw_RewardValue");

		return true;
	}
}
