/*
 * Loads the team event, team mission and individual goal tables from one XML file into three
 * lists, and answers lookups over them by event index, round and current time. It also holds the
 * player's live event state: team, claimed goal index, points, rank and team info. These are
 * public fields that other code writes and the reward buttons read. Parse must run before any
 * lookup. Until then every list is empty, so the list getters return empty lists and the single
 * lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class TeamEventManager : Singleton<TeamEventManager>
{
    //보여줄 회차 정보.
    private TeamMissionSet mRound;
    public TeamMissionSet ShowRound;

    private List<TeamEventSet> mTeamEventList = new List<TeamEventSet>();

    private List<TeamMissionSet> mTeamMissionList = new List<TeamMissionSet>();

    private List<IndividualGoalSet> mIndividualGoalList = new List<IndividualGoalSet>();

    public TeamMissionSet CurRound
    {
        get { return mRound; }
        set { mRound = value; }
    }


    //내 팀
    public NetMessage.eSLOT_TEAM mMyTeam;

    //개인 미션 정보
    public int mIndividualGoalIndex;        //개인 처리현황 (받은 미션(인덱스))

    //팀 미션 정보
    public int mMissionPoint;
    /// <summary>
    /// The reward buttons compare each goal's mPoint against this total. A goal counts as reached
    /// once its threshold is at or below this value.
    /// </summary>
    public int mTotalPoint;
    public int mMyRank;

    public NetMessage.TEAM_EVENT_TEAM_INFO mTeamEventTeamInfo = null;

    //진행중 미션 정보
    public int mProceedingMissionPoint;
    public NetMessage.TEAM_EVENT_TEAM_INFO mProceedingTeamInfo = null;

    //팝업
    public TeamEvent mTeamEventPopup;

    //수신 체크
    public bool mTeamEventInfoReceiveComplete;

    /// <summary>
    /// The three sections are parsed in order. If any row throws, the exception is logged and Parse
    /// returns false, and rows added before that stay in the lists. Nothing clears the lists, so a
    /// second call appends another copy of every row.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);
        // A set FileNotFount flag returns false before any list is touched.
        if (doc.FileNotFount)
            return false;

        XmlNodeList xmlNodeColList;

        //TeamEvent_Set
        xmlNodeColList = doc.SelectNodes("/db/TeamEvent_Set/TeamEvent_Info");
        try
        {
            foreach (XmlNode iter in xmlNodeColList)
            {
                TeamEventSet pData = new TeamEventSet(iter);
                mTeamEventList.Add(pData);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("TeamEventScript TeamEvent_Set Parse Exception : " + e);
            return false;
        }

        //TeamMission_Set
        xmlNodeColList = doc.SelectNodes("/db/TeamMission_Set/TeamMission_Info");
        try
        {
            foreach (XmlNode iter in xmlNodeColList)
            {
                TeamMissionSet pData = new TeamMissionSet(iter);
                mTeamMissionList.Add(pData);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("TeamEventScript TeamMission_Set Parse Exception : " + e);
            return false;
        }

        //IndividualGoal_Set
        xmlNodeColList = doc.SelectNodes("/db/IndividualGoal_Set/IndividualGoal_Info");
        try
        {
            foreach (XmlNode iter in xmlNodeColList)
            {
                IndividualGoalSet pData = new IndividualGoalSet(iter);
                mIndividualGoalList.Add(pData);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("TeamEventScript IndividualGoal_Set Parse Exception : " + e);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns the first event whose window contains the current time, with the start inclusive and
    /// the end exclusive. When windows overlap, list order decides. Null means no event is running.
    /// </summary>
    public TeamEventSet CurTeamEvent()
    {
        TeamEventSet result = null;

        DateTime currentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        foreach (TeamEventSet set in mTeamEventList)
        {
            if (set.mSTime <= currentTime && set.mETime > currentTime)
            {
                result = set;
                break;
            }
        }

        return result;
    }

    public List<TeamMissionSet> GetTeamMissionList(int eventIdx)
    {
        List<TeamMissionSet> result = new List<TeamMissionSet>();
        foreach (TeamMissionSet set in mTeamMissionList)
        {
            if (set.mEventIndex == eventIdx)
            {
                result.Add(set);
            }
        }
        return result;
    }

    /// <summary>
    /// The round argument is matched against mSequence, and the first match in list order wins.
    /// </summary>
    public TeamMissionSet GetTeamMission(int eventIdx, int round)
    {
        TeamMissionSet result = null;
        foreach (TeamMissionSet set in mTeamMissionList)
        {
            if (set.mEventIndex == eventIdx && set.mSequence == round)
            {
                result = set;
                break;
            }
        }
        return result;
    }

    public TeamMissionSet GetCurTeamMission(int eventIdx)
    {
        TeamMissionSet result = null;
        foreach (TeamMissionSet set in mTeamMissionList)
        {
            // The end is extended by 30 minutes, so a mission still counts as current for half an
            // hour after mETime. For example, an end of 20:00 still matches at 20:29 but not at
            // 20:30. An end parsed as tick 0 never matches.
            if (set.mEventIndex == eventIdx && set.mSTime <= Singleton<TimeManager>.Instance.GetCurrentTime() && set.mETime.AddMinutes(30) > Singleton<TimeManager>.Instance.GetCurrentTime())
            {
                result = set;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Unlike the other lookups, this loop does not break. It keeps the last started mission in
    /// list order, which is the most recent one only if the rows are in start order.
    /// </summary>
    public TeamMissionSet GetLatelyTeamMission(int eventIdx)
    {
        TeamMissionSet result = null;
        foreach (TeamMissionSet set in mTeamMissionList)
        {
            if (set.mEventIndex == eventIdx && set.mSTime <= Singleton<TimeManager>.Instance.GetCurrentTime())
            {
                result = set;
            }
        }
        return result;
    }

    /// <summary>
    /// Goals are matched on their mTeamEvent field.
    /// </summary>
    public List<IndividualGoalSet> GetIndividualGoalList(int eventIdx)
    {
        List<IndividualGoalSet> result = new List<IndividualGoalSet>();
        foreach (IndividualGoalSet set in mIndividualGoalList)
        {
            if (set.mTeamEvent == eventIdx)
            {
                result.Add(set);
            }
        }
        return result;
    }
}
