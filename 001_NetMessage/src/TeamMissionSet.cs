/*
 * Describes one round of team missions in an event, read from an XML row. It holds the event
 * index, its own index, a sequence number, start and end times, the mission type and detail, point
 * rules, a title and description, and six reward slots: two each for a win, a loss and a draw.
 * TeamEventManager keeps these rows and finds them by event index, sequence or time window. Every
 * attribute is required. A missing attribute or a non-numeric value throws, and the manager's
 * Parse catches that and stops loading.
 */
using System;
using System.Xml;

public class TeamMissionSet
{
    /// <summary>
    /// Members are matched against the upper-cased TeamMission_Type attribute, so their names must
    /// stay upper case.
    /// </summary>
    public enum TeamMissionType
    {
        NONE = 0,
        PLAY = 1,
        COUNT = 2,
        WIN = 3,
        SCORE = 4,
        USEBOX = 5,
        WINNINGPOINT = 6,
        LADDERPOINT = 7,
        GETPOINT = 8,
        ENCHANT = 9,
    }

    /// <summary>
    /// This enum is filled from the attribute named just TeamMission, not TeamMission_Type.
    /// </summary>
    public enum TeamMissionDetailType
    {
        NONE = 0,
        FRIENDLY_TEAM = 1,      /* 친선경기 팀 스트로크 */
        FRIENDLY_STROKE = 2,    /* 친선경기 개인 스트로크 */
        PVPMATCH = 3,           /* PVP경기 */
        PVPTOURNAMENT = 4,      /* PVP토너먼트 */
        WORLDRANKING = 5,       /* 래더 랭킹전 */
        TOUR = 6,               /* 투어경기 */
        STROKE = 7,             /* 원샷원킬 */
        SKINS = 8,              /* 스킨스 */
        CONGRATULATION = 9,     /* 축하파티 */
        OVERBIRDIE = 10,        /* 몇타 */
        MEETING = 11,           /* 쪽지모임 */
        PERFECTSHOT = 12,       /* 퍼펙트샷 */
        APPROACHSHOT = 13,      /* 오버샷 */
        DAILYMISSION = 14,      /* 일일미션 */
        CHANCE = 15,            /* 찬스 */
        GETPOINT = 16,          /* 포인트 획득(기본) */
        ITEMENCHANT = 17,       /* 아이템 강화버튼 */
        ITEMCOMPOSE = 18,       /* 아이템 합성 */
        ITEMCOMBINE = 19,       /* 아이템 조합 */
    }

    /// <summary>
    /// This links the mission to TeamEventSet.mIndex. Every manager lookup filters missions by this
    /// value.
    /// </summary>
    public int mEventIndex;
    public int mIndex;
    /// <summary>
    /// This is the round number inside the event, and GetTeamMission matches its round argument
    /// against it.
    /// </summary>
    public int mSequence;

    public DateTime mSTime;
    /// <summary>
    /// GetCurTeamMission adds 30 minutes to this end time before comparing it with the current
    /// time.
    /// </summary>
    public DateTime mETime;

    public TeamMissionType mType;
    public TeamMissionDetailType mDetailType;

    public int mGetPoint;
    public int mPointCondition;
    public int mMissionCondition;
    public int mMaxPoint;

    public string mTitle = string.Empty;
    public string mDesc = string.Empty;

    /// <summary>
    /// Each slot is a type, a value and a count. The reward buttons treat the value as an item or
    /// goods id only for the ITEM and PACKAGE types of this enum.
    /// </summary>
    public TeamEventSet.TeamEventRewardType mWinRewardType1;
    public int mWinRewardValue1;
    public int mWinRewardCount1;

    public TeamEventSet.TeamEventRewardType mWinRewardType2;
    public int mWinRewardValue2;
    public int mWinRewardCount2;

    public TeamEventSet.TeamEventRewardType mLoseRewardType1;
    public int mLoseRewardValue1;
    public int mLoseRewardCount1;

    public TeamEventSet.TeamEventRewardType mLoseRewardType2;
    public int mLoseRewardValue2;
    public int mLoseRewardCount2;

    public TeamEventSet.TeamEventRewardType mDrawRewardType1;
    public int mDrawRewardValue1;
    public int mDrawRewardCount1;

    public TeamEventSet.TeamEventRewardType mDrawRewardType2;
    public int mDrawRewardValue2;
    public int mDrawRewardCount2;

    public TeamMissionSet(XmlNode node) {

        mEventIndex = int.Parse(node.Attributes["TeamEvent_Index"].Value);
        mIndex = int.Parse(node.Attributes["TeamMission_Index"].Value);
        mSequence = int.Parse(node.Attributes["TeamMission_Sequence"].Value);

        // If the start is NONE, tick 0 passes every start-before-now check, so
        // GetLatelyTeamMission can pick that row. If the end is NONE, GetCurTeamMission never
        // returns the row.
        mSTime = ParseTime(node.Attributes["TeamMission_Start"].Value);
        mETime = ParseTime(node.Attributes["TeamMission_End"].Value);

        // The type strings are upper-cased first, so lower or mixed case in the XML still matches
        // the enum names.
        gs.XMLUtil.StringToEnum<TeamMissionType>(node.Attributes["TeamMission_Type"].Value.ToUpper(), ref mType);
        gs.XMLUtil.StringToEnum<TeamMissionDetailType>(node.Attributes["TeamMission"].Value.ToUpper(), ref mDetailType);

        mGetPoint = int.Parse(node.Attributes["TeamMission_GetPoint"].Value);
        mPointCondition = int.Parse(node.Attributes["Point_Condition"].Value);
        mMissionCondition = int.Parse(node.Attributes["Mission_Condition"].Value);
        mMaxPoint = int.Parse(node.Attributes["MaxPoint"].Value);

        mTitle = node.Attributes["TeamMission_Title"].Value;
        mDesc = node.Attributes["TeamMission_Desc"].Value;

        // The win, loss and draw slots are read in the same way as each other, so every one of
        // these twelve attributes must be present.
        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_WinRewardType_1"].Value.ToUpper(), ref mWinRewardType1);
        mWinRewardValue1 = int.Parse(node.Attributes["TeamMission_WinRewardValue_1"].Value);
        mWinRewardCount1 = int.Parse(node.Attributes["TeamMission_WinRewardCount_1"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_WinRewardType_2"].Value.ToUpper(), ref mWinRewardType2);
        mWinRewardValue2 = int.Parse(node.Attributes["TeamMission_WinRewardValue_2"].Value);
        mWinRewardCount2 = int.Parse(node.Attributes["TeamMission_WinRewardCount_2"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_LoseRewardType_1"].Value.ToUpper(), ref mLoseRewardType1);
        mLoseRewardValue1 = int.Parse(node.Attributes["TeamMission_LoseRewardValue_1"].Value);
        mLoseRewardCount1 = int.Parse(node.Attributes["TeamMission_LoseRewardCount_1"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_LoseRewardType_2"].Value.ToUpper(), ref mLoseRewardType2);
        mLoseRewardValue2 = int.Parse(node.Attributes["TeamMission_LoseRewardValue_2"].Value);
        mLoseRewardCount2 = int.Parse(node.Attributes["TeamMission_LoseRewardCount_2"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_DrawRewardType_1"].Value.ToUpper(), ref mDrawRewardType1);
        mDrawRewardValue1 = int.Parse(node.Attributes["TeamMission_DrawRewardValue_1"].Value);
        mDrawRewardCount1 = int.Parse(node.Attributes["TeamMission_DrawRewardCount_1"].Value);

        gs.XMLUtil.StringToEnum<TeamEventSet.TeamEventRewardType>(node.Attributes["TeamMission_DrawRewardType_2"].Value.ToUpper(), ref mDrawRewardType2);
        mDrawRewardValue2 = int.Parse(node.Attributes["TeamMission_DrawRewardValue_2"].Value);
        mDrawRewardCount2 = int.Parse(node.Attributes["TeamMission_DrawRewardCount_2"].Value);
    }

    /// <summary>
    /// This works the same way as TeamEventSet.ParseTime. Fields are split on space, underscore,
    /// colon or hyphen, and an hour of 24 to 47 moves to the next day. For example, day D at hour
    /// 24, minute 0 becomes day D+1 at 00:00.
    /// </summary>
    public DateTime ParseTime(string strTime) {
        // Equals is case sensitive, so a lowercase none does not return tick 0. It reaches
        // int.Parse and throws.
        if (strTime.Equals("NONE") || strTime.Equals("0") || strTime.Equals(string.Empty)) return new DateTime(0);

        char[] arr = { ' ', '_', ':', '-' };
        // Consecutive separators produce empty entries, and int.Parse throws on those. A string
        // with fewer than five fields throws when index 4 is read.
        string[] arr_ymdhm = strTime.Split(arr);

        int year = int.Parse(arr_ymdhm[0]);
        int month = int.Parse(arr_ymdhm[1]);
        int day = int.Parse(arr_ymdhm[2]);
        int hour = int.Parse(arr_ymdhm[3]);
        int minute = int.Parse(arr_ymdhm[4]);

        int addDay = 0;
        if (hour >= 24)
        {
            addDay++;
            hour -= 24;
        }

        return new DateTime(year, month, day, hour, minute, 0).AddDays(addDay);
    }
}
