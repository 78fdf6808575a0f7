using System;
using System.Xml;
using NetMessage;

/// <summary>
/// One trophy of GAMEDATA/TrophyScript (/db/Trophy_Reward_Set/Trophy_Reward_Info): what it pays
/// every waiting interval, how many payouts it can hold, and when and to whom it is offered.
/// </summary>
public class TrophyXmlData
{
	public enum TrophyType
	{
		Normal,
		Repeat,
		Renewal,
	}

	public int trophyID;
	public string trophyName = string.Empty;
	public string trophyDesc = string.Empty;
	public string imgName = string.Empty;
	public TrophyType trophyType = TrophyType.Normal;
	public int locationTrophy;

	// 보상 (rewardType1: "Item", "GP", "STAR", "PAIDGP", "PAIDSP")
	public string rewardType1 = string.Empty;
	public int rewardID1;
	public int rewardCount1;
	public int MaxAccumulate;

	// Minutes between payouts for each trophy count (upgrade step), the first for one trophy.
	private int[] m_arrWaitingTime = new int[0];

	// How long after the first gain rewards can be taken; MinValue means until the sale ends.
	public TimeSpan mRewardTakeTime = TimeSpan.Zero;
	public DateTime mLimitedStartTime = DateTime.MinValue;
	public DateTime mLimitedEndTime = DateTime.MaxValue;

	// 활성 조건
	public int sLevel;
	public int eLevel;
	public int sGrade;
	public int eGrade;

	// 획득 가능 조건
	public bool m_bGetable;
	public int sLevelcheck;
	public int eLevelcheck;
	public int sGradecheck;
	public int eGradecheck;

	public TrophyXmlData(XmlNode node)
	{
		XmlElement xe = node as XmlElement;

		trophyID = int.Parse(xe.GetAttribute("nTrophyID"));
		trophyName = xe.GetAttribute("Name_Key");
		trophyDesc = xe.GetAttribute("Desc_Key");
		imgName = xe.GetAttribute("Img_Name");
		gs.XMLUtil.StringToEnum<TrophyType>(xe.GetAttribute("Type"), ref trophyType);
		int.TryParse(xe.GetAttribute("Location"), out locationTrophy);

		rewardType1 = xe.GetAttribute("Reward_Type1");
		int.TryParse(xe.GetAttribute("Reward_ID1"), out rewardID1);
		int.TryParse(xe.GetAttribute("Reward_Count1"), out rewardCount1);
		int.TryParse(xe.GetAttribute("Max_Accumulate"), out MaxAccumulate);

		string[] waiting = xe.GetAttribute("Waiting_Time").Split(',');
		m_arrWaitingTime = new int[waiting.Length];
		for (int i = 0; i < waiting.Length; i++)
			int.TryParse(waiting[i], out m_arrWaitingTime[i]);

		int takeMinutes = 0;
		if (int.TryParse(xe.GetAttribute("Reward_Take_Time"), out takeMinutes))
			mRewardTakeTime = (takeMinutes < 0) ? TimeSpan.MinValue : new TimeSpan(0, takeMinutes, 0);

		DateTime time;
		if (DateTime.TryParse(xe.GetAttribute("Start_Time"), out time))
			mLimitedStartTime = time;
		if (DateTime.TryParse(xe.GetAttribute("End_Time"), out time))
			mLimitedEndTime = time;

		sLevel = ParseOr(xe.GetAttribute("Min_Level"), 0);
		eLevel = ParseOr(xe.GetAttribute("Max_Level"), int.MaxValue);
		sGrade = ParseOr(xe.GetAttribute("Min_Grade"), 0);
		eGrade = ParseOr(xe.GetAttribute("Max_Grade"), int.MaxValue);

		m_bGetable = gs.XMLUtil.ParseBool(xe.GetAttribute("Getable"));
		sLevelcheck = ParseOr(xe.GetAttribute("Get_Min_Level"), 0);
		eLevelcheck = ParseOr(xe.GetAttribute("Get_Max_Level"), int.MaxValue);
		sGradecheck = ParseOr(xe.GetAttribute("Get_Min_Grade"), 0);
		eGradecheck = ParseOr(xe.GetAttribute("Get_Max_Grade"), int.MaxValue);
	}

	/// <summary>
	/// Minutes between payouts with trophyCount trophies; counts past the table use its last step,
	/// and no trophy gives 0.
	/// </summary>
	public int GetWaitingTime(int trophyCount)
	{
		if (trophyCount <= 0 || m_arrWaitingTime.Length == 0)
			return 0;
		if (trophyCount > m_arrWaitingTime.Length)
			return m_arrWaitingTime[m_arrWaitingTime.Length - 1];
		return m_arrWaitingTime[trophyCount - 1];
	}

	private static int ParseOr(string value, int defaultValue)
	{
		int result;
		return int.TryParse(value, out result) ? result : defaultValue;
	}
}
