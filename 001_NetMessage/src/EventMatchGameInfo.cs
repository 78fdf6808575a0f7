/*
 * Holds the data for event match competitions, reward tiers and ranking rows. The two Parse
 * methods read one XML element's attributes into fields. Parse fails only on the identifying
 * attributes, and most other attributes fall back to 0, empty text or a NONE/MAX enum. Competition
 * times come either as absolute Event_S/E_Time values or as minute offsets that SetTime applies to
 * a title start time. Player rows come from a server rank record, the server's personal cache or
 * bare numbers for the local player, and each stores rank divided by user count as a fraction.
 */
using System;
using System.Xml;
using UnityEngine;
using NetMessage;
using gs;
using System.Globalization;
using Mathf = UnityEngine.Mathf;
using math = UnityEngine.Mathf;

public class EventMatchCompetitionInfo
{
	public int m_iSort;
	public int m_iTournamentIndex;
	public bool m_bActive;
	public bool m_bScheduleHidden;
	public int m_iScheduleHiddenStart;
	public int m_iScheduleHiddenEnd;
	public string m_strTitleKey;
	public EVENTMATCH_EVENT_GRADE m_eEventGrade;
	public DateTime m_StartTime;
	public DateTime m_EndTime;
	public double m_StartTimeSpan;
	public double m_EndTimeSpan;
	public int m_iEntryCount;
	public EVENTMATCH_GAME_TYPE m_eGameType;
	public EVENTMATCH_EVENT_MODE m_eEventMode;
	public string m_strEventMode;
	public eCHAR_GRADE m_eStartGrade;
	public EVENTMATCH_FEE_TYPE m_eFeeType;
	public string m_strEntryFeeValue;
	public int m_iEntryFeeCount;
	public int m_iRewardIndex;
	public bool m_bPlay;
	public bool m_bBookMark;
	public Tournament m_Tournament;
	public int m_iTotalReward;
	public int m_iAutoStartTime;
	public int m_iAutoStartPlayer;
	public int m_iRank;
	public int m_iScore;
	public int m_iReward;
	public int m_iMatchHole;
	public int m_iMatchStartHole;
	public int m_iOpenRoomPeople;
	public int m_iOpenRoomDelay;
	public bool m_bOpenroom_Ch_Active;

	public int m_iPlayCount;
	public int m_iUserCount = 0;

	public bool m_bAlwaysOpen;

	public eCHAR_GRADE m_eLimitedGrade = eCHAR_GRADE.MAX;

	public byte m_bIsReceiveReward;

	public string m_strMapImgFileName = string.Empty;
	public string m_strEventTeeMin = string.Empty;
	public string m_strEventTeeMax = string.Empty;
	public bool m_bMapCustom;
	public bool m_bTeeCustom;

	public EventMatchCompetitionInfo()
	{
	}

	public bool Parse(XmlElement kElement)
	{
		// Convert.ToBoolean accepts only "true"/"false" text, in any case; any other text,
		// including the empty string GetAttribute returns for a missing attribute, throws
		// FormatException rather than returning false.
		m_bActive = Convert.ToBoolean(kElement.GetAttribute("ListActive").ToString());

		// Sort and Tournament_Index are the only attributes whose parse failure rejects the
		// element; most later numeric fields silently become 0 when missing or malformed.
		if (int.TryParse(kElement.GetAttribute("Sort"), out m_iSort) == false)
		{
			UnityEngine.Debug.LogError("Sort parisng error");
			return false;
		}

		if (int.TryParse(kElement.GetAttribute("Tournament_Index"), out m_iTournamentIndex) == false)
		{
			UnityEngine.Debug.LogError("Tournament_Index parisng error");
			return false;
		}

		m_bScheduleHidden = Convert.ToBoolean(kElement.GetAttribute("ScheduleHidden"));
		int.TryParse(kElement.GetAttribute("ScheduleHiddenFirst"), out m_iScheduleHiddenStart);
		int.TryParse(kElement.GetAttribute("ScheduleHiddenLast"), out m_iScheduleHiddenEnd);

		int iValue = 0;

		m_strTitleKey = kElement.GetAttribute("EventTitle_KEY");

		// iValue is reused for several enums, and TryParse writes 0 on failure, so a bad attribute
		// yields enum value 0 rather than the previous field's value.
		int.TryParse(kElement.GetAttribute("EventGrade"), out iValue);
		m_eEventGrade = (EVENTMATCH_EVENT_GRADE)iValue;


		// A failed DateTime.TryParse leaves DateTime.MinValue, whose year is 1, so a missing or
		// unreadable time pair also satisfies the check below.
		DateTime.TryParse(kElement.GetAttribute("Event_S_Time"), out m_StartTime);
		DateTime.TryParse(kElement.GetAttribute("Event_E_Time"), out m_EndTime);

		// Both years must be below 10; a real start with a placeholder end is not treated as
		// always open.
		if (m_StartTime.Year < 10 && m_EndTime.Year < 10) // 1.1.1 / 2.2.2
		{
			m_bAlwaysOpen = true;
		}

		// These are minute offsets that SetTime adds to a title start. Invariant culture with
		// AllowThousands makes "1,440" read as 1440 and "1.5" as 1.5 on any device locale.
		double.TryParse(kElement.GetAttribute("Entry_S_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_StartTimeSpan);
		double.TryParse(kElement.GetAttribute("Entry_E_Time"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_EndTimeSpan);

		int.TryParse(kElement.GetAttribute("Entry_Count"), out m_iEntryCount);
		// The enum name is built from a prefix plus the upper-cased attribute, so a value x looks
		// up GAME_TYPE_X. An unknown value is logged and falls back, but Parse still returns true.
		if (false == XMLUtil.StringToEnum("GAME_TYPE_" + kElement.GetAttribute("Game_Type").ToUpper(), ref m_eGameType))
		{
			m_eGameType = EVENTMATCH_GAME_TYPE.GAME_TYPE_NONE;
			Singleton<LogManager>.Instance.LogError("EventMatchScript - Game_Type isn't existed : " + kElement.GetAttribute("Game_Type"));
		}

		if (false == XMLUtil.StringToEnum("EVENT_MODE_" + kElement.GetAttribute("Event_Mode").ToUpper(), ref m_eEventMode))
		{
			m_eEventMode = EVENTMATCH_EVENT_MODE.EVENT_MODE_NONE;
			Singleton<LogManager>.Instance.LogError("EventMatchScript - Event_Mode isn't existed : " + kElement.GetAttribute("Event_Mode"));
		}

		// The raw Event_Mode text is kept beside the enum, so it is still available when the enum
		// lookup fell back to EVENT_MODE_NONE.
		m_strEventMode = kElement.GetAttribute("Event_Mode");

		int.TryParse(kElement.GetAttribute("S_Grade"), out iValue);
		m_eStartGrade = (eCHAR_GRADE)iValue;

		// This overwrites the MAX initializer even when E_Grade is missing, leaving grade 0.
		int.TryParse(kElement.GetAttribute("E_Grade"), out iValue);
		m_eLimitedGrade = (eCHAR_GRADE)iValue;

		// Unlike game type and mode, an unknown fee type falls back to the MAX member rather than
		// a NONE member.
		if (false == XMLUtil.StringToEnum("FEE_TYPE_" + kElement.GetAttribute("Entry_Fee_Type").ToUpper(), ref m_eFeeType))
		{
			m_eFeeType = EVENTMATCH_FEE_TYPE.FEE_TYPE_MAX;
			Singleton<LogManager>.Instance.LogError("EventMatchScript - FEE_TYPE isn't existed : " + kElement.GetAttribute("Entry_Fee_Type"));
		}

		m_strEntryFeeValue = kElement.GetAttribute("Entry_Fee_Value");
		int.TryParse(kElement.GetAttribute("Entry_Fee_Count"), out m_iEntryFeeCount);

		int.TryParse(kElement.GetAttribute("Reward_Index"), out m_iRewardIndex);
		int.TryParse(kElement.GetAttribute("Total_Reward"), out m_iTotalReward);
		int.TryParse(kElement.GetAttribute("AutoStart_Time"), out m_iAutoStartTime);
		int.TryParse(kElement.GetAttribute("AutoStart_Player"), out m_iAutoStartPlayer);

		m_strMapImgFileName = kElement.GetAttribute("Event_Map");

		m_strEventTeeMin = kElement.GetAttribute("Event_Tee_Min");
		m_strEventTeeMax = kElement.GetAttribute("Event_Tee_Max");

		// The two custom flags go through XMLUtil.ParseBool instead of Convert.ToBoolean.
		m_bMapCustom = XMLUtil.ParseBool(kElement.GetAttribute("Map_Custom"));
		m_bTeeCustom = XMLUtil.ParseBool(kElement.GetAttribute("Tee_Custom"));

		return true;
	}

	/// <summary>
	/// Overwrites any times Parse read from Event_S/E_Time. Example: a title start of 10:00 with
	/// spans 30 and 90 gives 10:30 to 11:30.
	/// </summary>
	public void SetTime(DateTime TitleStartTime)
	{
		m_StartTime = TitleStartTime.AddMinutes(m_StartTimeSpan);
		m_EndTime = TitleStartTime.AddMinutes(m_EndTimeSpan);
	}
}

public class EventMatchRewardInfo
{
	public int m_iRewardIndex;
	public EVENTMATCH_REWARD_RANK_TYPE m_eRewardRankType;
	public int m_iStartRank;
	public int m_iEndRank;
	public float m_fStartPercent;
	public float m_fEndPercent;
	public EVENTMATCH_REWARD_TYPE m_eRewardType1 = EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
	public EVENTMATCH_REWARD_TYPE m_eRewardType2 = EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
	public EVENTMATCH_REWARD_TYPE m_eRewardType3 = EVENTMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
	public int m_iRewardValue1;
	public int m_iRewardValue2;
	public int m_iRewardValue3;
	public int m_iRewardCount1;
	public int m_iRewardCount2;
	public int m_iRewardCount3;
	public string m_strMailHead;
	public string m_strMailBody;

	public EventMatchRewardInfo()
	{
	}

	public bool Parse(XmlElement kElement)
	{
		// Reward_Index is the only required attribute here. The StringToEnum results below are
		// ignored, so unknown names are not logged.
		if (int.TryParse(kElement.GetAttribute("Reward_Index"), out m_iRewardIndex) == false)
		{
			UnityEngine.Debug.LogError("Reward_Index parisng error");
			return false;
		}

		XMLUtil.StringToEnum("REWARD_RANK_TYPE_" + kElement.GetAttribute("strRank_Type").ToUpper(), ref m_eRewardRankType);

		// The same nS_Rank/nE_Rank attributes are read as whole ranks or as percents depending on
		// rank type; for any other type both pairs stay 0.
		if (m_eRewardRankType == EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_NUM)
		{
			int.TryParse(kElement.GetAttribute("nS_Rank"), out m_iStartRank);
			int.TryParse(kElement.GetAttribute("nE_Rank"), out m_iEndRank);
		}
		else if (m_eRewardRankType == EVENTMATCH_REWARD_RANK_TYPE.REWARD_RANK_TYPE_PERCENT)
		{
			float.TryParse(kElement.GetAttribute("nS_Rank"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fStartPercent);
			float.TryParse(kElement.GetAttribute("nE_Rank"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fEndPercent);
		}

		// The three reward type fields start at REWARD_TYPE_MAX before these lookups.
		XMLUtil.StringToEnum("REWARD_TYPE_" + kElement.GetAttribute("strReward_Type_1").ToUpper(), ref m_eRewardType1);
		XMLUtil.StringToEnum("REWARD_TYPE_" + kElement.GetAttribute("strReward_Type_2").ToUpper(), ref m_eRewardType2);
		XMLUtil.StringToEnum("REWARD_TYPE_" + kElement.GetAttribute("strReward_Type_3").ToUpper(), ref m_eRewardType3);

		int.TryParse(kElement.GetAttribute("nReward_Value_1"), out m_iRewardValue1);
		int.TryParse(kElement.GetAttribute("nReward_Value_2"), out m_iRewardValue2);
		int.TryParse(kElement.GetAttribute("nReward_Value_3"), out m_iRewardValue3);
		int.TryParse(kElement.GetAttribute("nReward_Count_1"), out m_iRewardCount1);
		int.TryParse(kElement.GetAttribute("nReward_Count_2"), out m_iRewardCount2);
		int.TryParse(kElement.GetAttribute("nReward_Count_3"), out m_iRewardCount3);

		m_strMailHead = kElement.GetAttribute("strMail_Head");
		m_strMailBody = kElement.GetAttribute("strMail_Body");

		return true;
	}
}

public class EventMatchPlayerInfo
{
	public long m_UID;
	public string m_strNick;
	public string m_strNational = string.Empty;
	public byte m_byLevel;
	public eCHAR_GRADE m_eGrade;
	public int m_iRank;
	public float m_fRankRange;
	public int m_iScore;
	public int m_iPoint;
	public bool m_bPlay;
	public bool m_bTie;
	public int m_nIconId;

	public EventMatchPlayerInfo()
	{
	}

	/// <summary>
	///  player rank info
	/// </summary>
	public EventMatchPlayerInfo(EVENTMATCH_RANK kChar, int userCount)
	{
		m_strNational = string.Empty;
		m_UID = kChar.hubUniqueId;
		m_byLevel = kChar.level;
		m_eGrade = (eCHAR_GRADE)kChar.grade;

		// The nickname is built from the record's loginId through CUtilPlugin.MakeString, while
		// the local-player constructors take LoginID directly.
		m_strNick = CUtilPlugin.Instance.MakeString(kChar.loginId);

		m_iRank = kChar.rank;
		m_fRankRange = (float)kChar.rank / (float)userCount;
		m_iScore = kChar.score;
		m_iPoint = kChar.point;

		m_nIconId = kChar.iconId;
	}

	/// <summary>
	/// my rank info
	/// </summary>
	public EventMatchPlayerInfo(EVENTMATCH_PERSONAL_CACHE kChar, int userCount)
	{
		m_strNational = string.Empty;
		m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
		m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		m_eGrade = (eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		m_strNick = Singleton<RoomManager>.Instance.MyPlayer.LoginID;

		m_iRank = kChar.rank;
		m_fRankRange = (float)kChar.rank / (float)userCount;
		m_iScore = kChar.score;
		m_iPoint = kChar.point;

        // The currently equipped icon takes priority over the equipIconId stored in the player
        // info.
        if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
        {
            m_nIconId = Singleton<IconManager>.Instance.m_EquipedIconData.m_Index;
        }
        else
        {
            m_nIconId = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId;
        }
    }


	/// <summary>
	/// Unlike the other constructors, this one never assigns m_nIconId, so it stays 0.
	/// </summary>
	public EventMatchPlayerInfo(int myRank, int myScore, int myPoint, int userCount)
	{
		m_strNational = string.Empty;
		m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
		m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
		m_eGrade = (eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;

		m_strNick = Singleton<RoomManager>.Instance.MyPlayer.LoginID;

		m_iRank = myRank;
		m_fRankRange = (float)myRank / (float)userCount;
		m_iScore = myScore;
		m_iPoint = myPoint;
	}

	public bool Parse()
	{
		return true;
	}
}
