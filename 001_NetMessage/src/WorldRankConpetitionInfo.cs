using System;
using System.Xml;
using UnityEngine;
using gs;
using System.Globalization;

/// <summary>
/// One round (competition) of the world rank week: when it runs (minutes from the week's start),
/// its course set, fee and reward tables, and the player's result in it.
/// </summary>
public class WorldRankConpetitionInfo
{
	public int m_iConpetitionID;
	public string m_strTitleName = string.Empty;
	public string m_strDesc = string.Empty;
	public DateTime m_StartTime;
	public DateTime m_EndTime;
	public double m_StartTimeSpan;
	public double m_EndTimeSpan;
	public int m_iCourseSetID;
	public Tournament m_Tournament;
	public int m_iFeeAmount;
	public int m_iRewardIdx;
	public int m_iBunusRewardIdx;
	public int m_iTotalReward;

	public bool m_bBookMark;
	public bool m_bPlay;
	public int m_iRank;
	public int m_iScore;
	public int m_iReward;

	public bool Parse(XmlElement kElement)
	{
		if (!int.TryParse(kElement.GetAttribute("WorldRanking_ID"), out m_iConpetitionID))
		{
			Debug.LogError("WorldRanking_ID parsing error");
			return false;
		}

		m_strTitleName = kElement.GetAttribute("Title_KEY");
		m_strDesc = kElement.GetAttribute("Desc_KEY");

		// Entry offsets are in minutes from the week start; see SetTime.
		double.TryParse(kElement.GetAttribute("Entry_S_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_StartTimeSpan);
		double.TryParse(kElement.GetAttribute("Entry_E_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_EndTimeSpan);

		int.TryParse(kElement.GetAttribute("CourseSet_ID"), out m_iCourseSetID);
		int.TryParse(kElement.GetAttribute("Entry_Fee_Count"), out m_iFeeAmount);
		int.TryParse(kElement.GetAttribute("Round_Reward_ID"), out m_iRewardIdx);
		int.TryParse(kElement.GetAttribute("Bonus_Reward_ID"), out m_iBunusRewardIdx);
		return true;
	}

	public void SetTime(DateTime TitleStartTime)
	{
		m_StartTime = TitleStartTime.AddMinutes(m_StartTimeSpan);
		m_EndTime = TitleStartTime.AddMinutes(m_EndTimeSpan);
	}
}
