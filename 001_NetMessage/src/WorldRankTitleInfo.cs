using System;
using System.Collections.Generic;
using System.Xml;
using gs;
using NetMessage;
using System.Globalization;

/// <summary>
/// A world rank season: when it started, how long a week runs (m_ResetTimeSpan minutes), when in
/// the week the rounds close and the rewards come, who may play, and its tables.
/// </summary>
public class WorldRankTitleInfo
{
	public string m_strTitleID = string.Empty;
	public WORLDRANKP_TITLE_TYPE m_eType = WORLDRANKP_TITLE_TYPE.TITLE_TYPE_WORLDRANK;
	public int m_iID;
	public DateTime m_StartTime;
	public double m_ResetTimeSpan;      // minutes of one week
	public double m_EndTimeSpan;        // minutes from the week start to the close
	public double m_RewardTime;         // minutes from the week start to the reward
	public int m_WaitingTime;           // seconds before a round's start alarm
	public eCHAR_GRADE m_eLimitedGrade = eCHAR_GRADE.CHAR_ALL;
	public int m_iWeek;

	public Dictionary<int, WorldRankConpetitionInfo> m_DicCompetition = new Dictionary<int, WorldRankConpetitionInfo>();
	public Dictionary<int, WorldRankCourseSetInfo> m_DicCourseSet = new Dictionary<int, WorldRankCourseSetInfo>();
	public List<WorldRankNPCSetInfo> m_lstNPCSet = new List<WorldRankNPCSetInfo>();
	public Dictionary<int, List<WorldRankRewardRound>> m_DicRewardRound = new Dictionary<int, List<WorldRankRewardRound>>();
	public Dictionary<int, List<WorldRankBonusRewardRound>> m_DicBonusRewardRound = new Dictionary<int, List<WorldRankBonusRewardRound>>();
	public List<WorldRankRewardTitle> m_lstRewardTotal = new List<WorldRankRewardTitle>();

	public bool Parse(XmlElement kElement)
	{
		int.TryParse(kElement.GetAttribute("WorldRanking_Control_ID"), out m_iID);
		if (!DateTime.TryParse(kElement.GetAttribute("Start_Time"), out m_StartTime))
			return false;
		if (!double.TryParse(kElement.GetAttribute("Reset_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_ResetTimeSpan) || m_ResetTimeSpan <= 0)
			return false;
		double.TryParse(kElement.GetAttribute("End_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_EndTimeSpan);
		double.TryParse(kElement.GetAttribute("Reward_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_RewardTime);
		int.TryParse(kElement.GetAttribute("Waiting_Time"), out m_WaitingTime);

		string strGrade = kElement.GetAttribute("Limited_Grade");
		if (!string.IsNullOrEmpty(strGrade) && strGrade.ToUpper() != "NONE")
			m_eLimitedGrade = Constants.GetStrToGrade(strGrade);
		return true;
	}
}
