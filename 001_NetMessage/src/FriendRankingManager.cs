using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The weekly friend ranking: when the week's ranking resets, the window after the reset when
/// last week's result is fetched, the score and point weights each course, tee and hole count
/// adds to a round, and how long a friend waits between two invitations.
/// </summary>
public class FriendRankingManager : Singleton<FriendRankingManager>
{
	/// <summary>
	/// One Course_Weight_Info row.
	/// </summary>
	private class CourseWeight
	{
		public int m_nCourseIndex;
		public int m_nTee;
		public int m_nHoleCount;
		public int m_nScoreWeight;
		public int m_nPointWeight;
	}

	public DayOfWeek m_eResetDayOfWeek = DayOfWeek.Monday;
	public int m_nResetHour = 0;
	public int m_nLastWeekWindowHour = 9;
	/// <summary>
	/// Hours a friend waits after an invitation before the next one.
	/// </summary>
	public int nInvitationPeriod = 24;

	public bool LastWeekRankingTimePassesInGame = false;

	/// <summary>
	/// The player's last round with its handicap added, as GetHandicapedInfo last ranked it.
	/// </summary>
	public NetMessage.RANK_INFO RecentMyRankData = null;

	private List<CourseWeight> m_listCourseWeight = new List<CourseWeight>();

	public FriendRankingManager()
	{
		Parse("GAMEDATA/FriendRankingScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xml = new XMLDoc(strFile, false);
		if (xml.FileNotFount)
			return false;

		try
		{
			foreach (XmlNode xn in xml.SelectNodes("/db/Ranking_Control_Set/Ranking_Control_Info"))
			{
				m_eResetDayOfWeek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), xn.Attributes["Reset_DayOfWeek"].Value, true);
				m_nResetHour = int.Parse(xn.Attributes["Reset_Hour"].Value);
				m_nLastWeekWindowHour = int.Parse(xn.Attributes["LastWeek_Window_Hour"].Value);
				nInvitationPeriod = int.Parse(xn.Attributes["Invitation_Period"].Value);
			}

			m_listCourseWeight.Clear();
			foreach (XmlNode xn in xml.SelectNodes("/db/Course_Weight_Set/Course_Weight_Info"))
			{
				CourseWeight weight = new CourseWeight();
				weight.m_nCourseIndex = int.Parse(xn.Attributes["Course_Index"].Value);
				weight.m_nTee = int.Parse(xn.Attributes["Tee"].Value);
				weight.m_nHoleCount = int.Parse(xn.Attributes["Hole_Count"].Value);
				weight.m_nScoreWeight = int.Parse(xn.Attributes["Score_Weight"].Value);
				weight.m_nPointWeight = int.Parse(xn.Attributes["Point_Weight"].Value);
				m_listCourseWeight.Add(weight);
			}
		}
		catch (Exception e)
		{
			Singleton<LogManager>.Instance.LogError("FriendRankingScript Parse Exception : " + e);
			return false;
		}
		return true;
	}

	/// <summary>
	/// The weights a round on this course, tee and hole count adds to its score and points; a
	/// round with no weight row adds nothing.
	/// </summary>
	public void GetCourseWeightValue(int courseIndex, int tee, int holeCount, out int scoreWeight, out int pointWeight)
	{
		CourseWeight weight = m_listCourseWeight.Find(rx => rx.m_nCourseIndex == courseIndex && rx.m_nTee == tee && rx.m_nHoleCount == holeCount);
		scoreWeight = (weight != null) ? weight.m_nScoreWeight : 0;
		pointWeight = (weight != null) ? weight.m_nPointWeight : 0;
	}

	/// <summary>
	/// The handicap of a round: the weights its course, tee and hole count add. The round with
	/// the handicap added is kept as RecentMyRankData.
	/// </summary>
	public NetMessage.RANK_INFO GetHandicapedInfo(NetMessage.RANK_INFO rankInfo, int holeCount)
	{
		int scoreWeight;
		int pointWeight;
		GetCourseWeightValue(rankInfo.courseIndex, rankInfo.teePos, holeCount, out scoreWeight, out pointWeight);

		NetMessage.RANK_INFO handicap = new NetMessage.RANK_INFO();
		handicap.courseIndex = rankInfo.courseIndex;
		handicap.teePos = rankInfo.teePos;
		handicap.score = scoreWeight;
		handicap.point = pointWeight;

		RecentMyRankData = new NetMessage.RANK_INFO();
		RecentMyRankData.courseIndex = rankInfo.courseIndex;
		RecentMyRankData.teePos = rankInfo.teePos;
		RecentMyRankData.score = rankInfo.score + scoreWeight;
		RecentMyRankData.point = rankInfo.point + pointWeight;

		return handicap;
	}

	/// <summary>
	/// The first weekly reset after the time given.
	/// </summary>
	public DateTime GetRankingResetTime(DateTime now)
	{
		DateTime reset = now.Date.AddHours(m_nResetHour);
		int days = ((int)m_eResetDayOfWeek - (int)reset.DayOfWeek + 7) % 7;
		reset = reset.AddDays(days);
		if (reset <= now)
		{
			reset = reset.AddDays(7);
		}
		return reset;
	}

	public TimeSpan GetRemainRankingResetTime(DateTime now)
	{
		return GetRankingResetTime(now) - now;
	}

	/// <summary>
	/// True from the weekly reset until m_nLastWeekWindowHour hours after it, while last week's
	/// result is fetched.
	/// </summary>
	public bool IsEnableLastWeekRankingWindow(DateTime now)
	{
		DateTime lastReset = GetRankingResetTime(now).AddDays(-7);
		return now >= lastReset && now < lastReset.AddHours(m_nLastWeekWindowHour);
	}
}
