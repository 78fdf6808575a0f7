/*
 * Holds the daily-mission catalogue, which the constructor loads from one XML script. It also
 * holds the player's mission progress, which is pushed in from outside, and answers UI questions
 * about which missions to show, in what order and in what state. Parse fills the control flags,
 * the daily and regressor sets, one id-keyed mission dictionary built from three sections, and the
 * total rewards. Filtering reads the public fields dayOfWeek, vipActive, guildActive and grade, so
 * these must be set before the lists are requested. The push expiry is kept in PlayerPrefs so
 * SetDefaultPushState can schedule the push again after a restart.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;

public class DailyMissionMgr : Singleton<DailyMissionMgr>
{
    /// <summary>
    /// Push expiry moment, written by SetExpireDate or rebuilt from PlayerPrefs in
    /// SetDefaultPushState; GetRemainTotalSeconds measures from it.
    /// </summary>
    private DateTime mExpireDate;
    private bool m_IsActive = false;
    private int mTotalRewardID;
    public int mTotalMissionID;
    /// <summary>
    /// Push toggle mirrored from PlayerPrefs; SetDefaultPushState treats 1 as enabled.
    /// </summary>
    private int mCheckBox;
    public bool mCheckForMainBtn;
    public int dayOfWeek;
    public bool guildActive;
    public bool vipActive;
    public byte grade;
    public byte rewardCount;
    /// <summary>
    /// Minutes added to the regressor mission date in SetRegressorInfo to get the regressor
    /// deadline.
    /// </summary>
    private double m_Regressor_Mission_Peroid = 0;
    public double m_RegressorTerm = 0;
    public double m_Regressor_Push_Time = 0;

    /// <summary>
    /// Marker in a mission's mOpenDate meaning any day; it lies outside the 0–6 range of
    /// System.DayOfWeek, so it cannot clash with a real day.
    /// </summary>
    const int EVERY_DAY = 10;
    private DateTime m_RegressorRemainTime;
    /// <summary>
    /// Money, round and community missions share this one dictionary, so a mission id repeated in
    /// any of those sections makes Dictionary.Add throw and ends Parse.
    /// </summary>
    private Dictionary<int, DailyMissionItem> mMissionList = new Dictionary<int, DailyMissionItem>();
    private Dictionary<int, TotalReward> mTotalRewardList = new Dictionary<int, TotalReward>();
    public List<MissionInfo> mMyMissionList = new List<MissionInfo>();
    public List<DailyMissionSet> mDailySet = new List<DailyMissionSet>();
    public List<RegressorInfo> mRegressorList = new List<RegressorInfo>();
    public UInt16 mDailyMissionState2 = 999;

    const string DayOfWeekKey = "DailyMission_DayOfWeek";

    /// <summary>
    /// Player progress keyed by missionId; SetProgressDailyMission updates existing entries in
    /// place rather than replacing them.
    /// </summary>
    private Dictionary<int, MISSION_INFO> m_ProgressDailyMission = new Dictionary<int, MISSION_INFO>();
    private MISSION_INFO m_CurrentRegressorInfo = new MISSION_INFO();
    /// <summary>
    /// Loading happens when the singleton is first built; the bool from Parse is ignored, so any
    /// sections read before a failure stay loaded.
    /// </summary>
    public DailyMissionMgr()
    {
        Parse("GAMEDATA/DailyMissionScript");
    }

    public bool IsActive
    {
        get { return m_IsActive; }
    }

    /// <summary>
    /// Cancels any scheduled push, then, only when the toggle is 1, rebuilds the expiry from its
    /// saved parts and schedules it if more than 30 seconds remain; e.g. an expiry two minutes
    /// ahead gives 120 and is scheduled, while missing keys default to the current time, giving
    /// about 0, so nothing is scheduled.
    /// </summary>
    public void SetDefaultPushState()
    {
        Singleton<ScheduleMgr>.Instance.ClearDailyMissionPush();
        mCheckBox = PlayerPrefs.GetInt("DailyMissionPush", 0);
        if (mCheckBox == 1)
        {
            int year = PlayerPrefs.GetInt("DailyMissionPush_Year", Singleton<TimeManager>.Instance.GetCurrentTime().Year);
            // This key string must match the one SetExpireDate writes, or the month silently falls
            // back to the current month.
            int mout = PlayerPrefs.GetInt("DailyMissionPush_Monty", Singleton<TimeManager>.Instance.GetCurrentTime().Month);
            int day = PlayerPrefs.GetInt("DailyMissionPush_Day", Singleton<TimeManager>.Instance.GetCurrentTime().Day);
            int hour = PlayerPrefs.GetInt("DailyMissionPush_Hour", Singleton<TimeManager>.Instance.GetCurrentTime().Hour);
            int min = PlayerPrefs.GetInt("DailyMissionPush_Min", Singleton<TimeManager>.Instance.GetCurrentTime().Minute);
            int sec = PlayerPrefs.GetInt("DailyMissionPush_Sec", Singleton<TimeManager>.Instance.GetCurrentTime().Second);
            mExpireDate = new DateTime(year, mout, day, hour, min, sec);
            double Seconds = (mExpireDate - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
            if (Seconds > 30)
                Singleton<ScheduleMgr>.Instance.SetDailyMissionPush(Seconds);
        }
    }
    public int GetCheckState()
    {
        return mCheckBox;
    }
    /// <summary>
    /// Converts the server timestamp through TimeManager and stores it as six separate ints; it
    /// does not schedule anything itself, since SetDefaultPushState reads these keys later.
    /// </summary>
    public void SetExpireDate(DBTIMESTAMP expireDate)
    {
        mExpireDate = Singleton<TimeManager>.Instance.SetTime(expireDate);
        PlayerPrefs.SetInt("DailyMissionPush_Year", mExpireDate.Year);
        PlayerPrefs.SetInt("DailyMissionPush_Monty", mExpireDate.Month);
        PlayerPrefs.SetInt("DailyMissionPush_Day", mExpireDate.Day);
        PlayerPrefs.SetInt("DailyMissionPush_Hour", mExpireDate.Hour);
        PlayerPrefs.SetInt("DailyMissionPush_Min", mExpireDate.Minute);
        PlayerPrefs.SetInt("DailyMissionPush_Sec", mExpireDate.Second);
    }
    /// <summary>
    /// Positive while the expiry is ahead of TimeManager's current time, negative once it has
    /// passed.
    /// </summary>
    public double GetRemainTotalSeconds()
    {
        return (mExpireDate - Singleton<TimeManager>.Instance.GetCurrentTime()).TotalSeconds;
    }
    /// <summary>
    /// Saves the toggle and updates the cached value, but does not schedule or cancel a push.
    /// </summary>
    public void SetPush(int enable)
    {
        PlayerPrefs.SetInt("DailyMissionPush", enable);
        mCheckBox = enable;
    }
    public string GetTitle(int id)
    {
        if (mMissionList.ContainsKey(id))
            return Singleton<LocalizedMgr>.Instance.GetLocalText(mMissionList[id].mTitle);
        return string.Empty;
    }
    /// <summary>
    /// Multiplies only when vip is true and VIP data exists; e.g. a reward count of 5 with
    /// MissionsMulti 2 gives 10, and an unknown id gives 0.
    /// </summary>
    public int GetRewardCount(int id, bool vip = false)
    {
        if (mMissionList.ContainsKey(id))
        {
            VIPDailyRewardData vip_data = Singleton<VIPManager>.Instance.GetVIPDailyReward();
            if (vip_data == null)
                return mMissionList[id].mRewardCount;
            else
                return vip ? mMissionList[id].mRewardCount * vip_data.MissionsMulti : mMissionList[id].mRewardCount;
        }
        return 0;
    }
    public DailyMissionItem GetMission(int id)
    {
        if (mMissionList.ContainsKey(id))
            return mMissionList[id];
        return null;
    }
    /// <summary>
    /// mTotalMissionID is the id UI_DailyRewardAll sends when claiming the whole reward.
    /// </summary>
    public void SetTotalRewardID(int id, int missionID)
    {
        {
            mTotalRewardID = id;
            mTotalMissionID = missionID;
        }
    }
    /// <summary>
    /// Null when mTotalRewardID is not a key loaded from TotalReward_Set.
    /// </summary>
    public TotalReward GetTotalReward()
    {
        return GetTotalReward(mTotalRewardID);
    }

    /// <summary>
    /// True only if every entry has state 2; an empty list also returns true.
    /// </summary>
    public bool AllSubMissionComplete()
    {
        foreach (MissionInfo info in mMyMissionList)
        {
            if (info.state != 2)
                return false;
        }
        return true;
    }
    public TotalReward GetTotalReward(int id)
    {
        if (mTotalRewardList.ContainsKey(id))
            return mTotalRewardList[id];
        return null;
    }
    public void ClearList()
    {
        mMyMissionList.Clear();
    }
    public void AddList(MissionInfo info)
    {

        mMyMissionList.Add(info);
    }

    /// <summary>
    /// Reads the sections in a fixed order, each in its own try. The first exception is logged and
    /// makes it return false, which leaves every later section unloaded. A missing file returns
    /// false before anything is read.
    /// </summary>
    bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);
        if (doc.FileNotFount)
            return false;
        XmlNodeList nodes = doc.SelectNodes("/db/Daily_Control_Set/Daily_Info");
        try
        {
            // Only the first control node is used; if there is none, nodes[0] is null and the
            // resulting exception is caught below, as is bool.Parse on an empty attribute.
            XmlElement rx = nodes[0] as XmlElement;
            m_IsActive = bool.Parse(rx.GetAttribute("Active"));
            // InvariantCulture makes a value such as "1.5" parse the same on devices whose locale
            // uses a decimal comma.
            m_RegressorTerm = double.Parse(rx.GetAttribute("Regressor_Term"), CultureInfo.InvariantCulture);
            m_Regressor_Mission_Peroid = double.Parse(rx.GetAttribute("Regressor_Mission_Peroid"), CultureInfo.InvariantCulture);
            m_Regressor_Push_Time = double.Parse(rx.GetAttribute("Regressor_Push_Time"), CultureInfo.InvariantCulture);
        }
        catch (Exception e)
        {

            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript Parse Exception : " + e);
            return false;
        }

        nodes = doc.SelectNodes("/db/Daily_Set/Daily_Info");
        try
        {
            foreach (XmlNode rx in nodes)
            {
                DailyMissionSet t_info = new DailyMissionSet(rx);
                mDailySet.Add(t_info);
            }
        }
        catch (Exception e)
        {

            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript Parse Exception : " + e);
            return false;
        }


        nodes = doc.SelectNodes("/db/Regressor_Set/Regressor_Info");
        try
        {
            foreach (XmlNode rx in nodes)
            {
                RegressorInfo t_info = new RegressorInfo(rx);
                mRegressorList.Add(t_info);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript Parse Exception : " + e);
            return false;
        }
        //-----------------------------------------------
        // MoneyMission
        //-----------------------------------------------
        nodes = doc.SelectNodes("/db/MoneyMission_Set/MoneyMission_Info");

        try
        {
            foreach (XmlNode rx in nodes)
            {
                // A missing attribute makes Attributes[...] null, so .Value throws and the catch
                // ends parsing.
                int nMissionID = int.Parse(rx.Attributes["nMissionID"].Value);
                int nMissionCount = int.Parse(rx.Attributes["nMissionCount"].Value);
                int nRewardValue = int.Parse(rx.Attributes["nRewardValue"].Value);
                int nRewardCount = int.Parse(rx.Attributes["nRewardCount"].Value);

                string strMissionTitle = rx.Attributes["strMissionTitle"].Value;
                string strRewardType = rx.Attributes["strRewardType"].Value;

                mMissionList.Add(nMissionID, new DailyMissionItem(nMissionID, nMissionCount, nRewardValue, nRewardCount, strMissionTitle, strRewardType));
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript 1 Parse Exception : " + e);
            return false;
        }

        //-----------------------------------------------
        //RoundMission
        //-----------------------------------------------
        nodes = doc.SelectNodes("/db/RoundMission_Set/RoundMission_Info");
        try
        {
            foreach (XmlNode rx in nodes)
            {
                int nMissionID = int.Parse(rx.Attributes["nMissionID"].Value);
                int nMissionCount = int.Parse(rx.Attributes["nMissionCount"].Value);
                int nRewardValue = int.Parse(rx.Attributes["nRewardValue"].Value);
                int nRewardCount = int.Parse(rx.Attributes["nRewardCount"].Value);

                string strMissionTitle = rx.Attributes["strMissionTitle"].Value;
                string strRewardType = rx.Attributes["strRewardType"].Value;

                mMissionList.Add(nMissionID, new DailyMissionItem(nMissionID, nMissionCount, nRewardValue, nRewardCount, strMissionTitle, strRewardType));
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript 1 Parse Exception : " + e);
            return false;
        }

        //-----------------------------------------------
        //CommunityMission
        //-----------------------------------------------
        nodes = doc.SelectNodes("/db/CommunityMission_Set/CommunityMission_Info");
        try
        {
            foreach (XmlNode rx in nodes)
            {
                int nMissionID = int.Parse(rx.Attributes["nMissionID"].Value);
                int nMissionCount = int.Parse(rx.Attributes["nMissionCount"].Value);
                int nRewardValue = int.Parse(rx.Attributes["nRewardValue"].Value);
                int nRewardCount = int.Parse(rx.Attributes["nRewardCount"].Value);

                string strMissionTitle = rx.Attributes["strMissionTitle"].Value;
                string strRewardType = rx.Attributes["strRewardType"].Value;

                mMissionList.Add(nMissionID, new DailyMissionItem(nMissionID, nMissionCount, nRewardValue, nRewardCount, strMissionTitle, strRewardType));
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript 1 Parse Exception : " + e);
            return false;
        }

        // Only the first reward slot (the _1 attributes) of each total reward is read.
        nodes = doc.SelectNodes("/db/TotalReward_Set/TotalReward_Info");
        try
        {
            foreach (XmlNode rx in nodes)
            {
                int nTotalRewardID = int.Parse(rx.Attributes["nTotalRewardID"].Value);
                int nRewardValue = int.Parse(rx.Attributes["nRewardValue_1"].Value);
                int nRewardCount = int.Parse(rx.Attributes["nRewardCount_1"].Value);
                string strRewardType = rx.Attributes["strRewardType_1"].Value;

                mTotalRewardList.Add(nTotalRewardID, new TotalReward(nTotalRewardID, nRewardValue, nRewardCount, strRewardType));
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("DailyMissionScript 1 Parse Exception : " + e);
            return false;
        }
        return true;

    }

    /// <summary>
    /// Casts the externally set int, so 0 is Sunday; values outside 0–6 still cast without error.
    /// </summary>
    public DayOfWeek GetDayOfWeek()
    {
        return (DayOfWeek)dayOfWeek;
    }

    // ###################################
    // 변수
    // ###################################
    public Dictionary<int, MISSION_INFO> ProgressDailyMission
    {
        get { return m_ProgressDailyMission; }
    }

    /// <summary>
    /// Counts progress entries whose recvReward equals MissionPrograssState.NOT_GET_REWARD; an
    /// empty dictionary gives 0.
    /// </summary>
    public int GetDailyCompleteCount()
    {
        if (m_ProgressDailyMission.Count <= 0)
            return 0;

        Dictionary<int, MISSION_INFO>.Enumerator it = m_ProgressDailyMission.GetEnumerator();
        int nComplete = 0;
        while (it.MoveNext())
        {
            if (it.Current.Value.recvReward == (int)MissionPrograssState.NOT_GET_REWARD)
                ++nComplete;
        }
        return nComplete;
    }


    /// <summary>
    /// Copies the fields so later changes to the caller's object do not alter the stored state. A
    /// nonzero missionDate is read as ten digits in yyMMddHHmm form, and the period in minutes is
    /// added to get the deadline; e.g. with a period of 1440, the deadline is one day after the
    /// mission date. Zero gives DateTime.MinValue.
    /// </summary>
    public void SetRegressorInfo(MISSION_INFO info)
    {
        m_CurrentRegressorInfo.missionDate = info.missionDate;
        m_CurrentRegressorInfo.missionId = info.missionId;
        m_CurrentRegressorInfo.progressVal = info.progressVal;
        m_CurrentRegressorInfo.recvReward = info.recvReward;

        if (info.missionDate != 0)
        {
            IFormatProvider provider = new CultureInfo("ko-KR", true);
            // ParseExact throws FormatException if the number's digits do not fit the yyMMddHHmm
            // pattern exactly.
            m_RegressorRemainTime = System.DateTime.ParseExact(m_CurrentRegressorInfo.missionDate.ToString(), "yyMMddHHmm", provider);
            m_RegressorRemainTime = m_RegressorRemainTime + TimeSpan.FromMinutes(m_Regressor_Mission_Peroid);
        }
        else
            m_RegressorRemainTime = DateTime.MinValue;
    }
    public void ClearProgressDailyMission()
    {
        m_ProgressDailyMission.Clear();
    }

    public MISSION_INFO GetProgressDailyMission(int id)
    {
        if (!m_ProgressDailyMission.ContainsKey(id))
            return null;
        return m_ProgressDailyMission[id];
    }

    /// <summary>
    /// Progress 타입 미션 설정
    /// </summary>
    /// <param name="info"></param>
    public void SetProgressDailyMission(MISSION_INFO info)
    {
        if (m_ProgressDailyMission.ContainsKey(info.missionId))
        {
            m_ProgressDailyMission[info.missionId].missionDate = info.missionDate;
            m_ProgressDailyMission[info.missionId].missionId = info.missionId;
            m_ProgressDailyMission[info.missionId].progressVal = info.progressVal;
            m_ProgressDailyMission[info.missionId].recvReward = info.recvReward;
        }
        else
        {
            MISSION_INFO new_info = new MISSION_INFO();
            new_info.missionDate = info.missionDate;
            new_info.missionId = info.missionId;
            new_info.progressVal = info.progressVal;
            new_info.recvReward = info.recvReward;

            m_ProgressDailyMission.Add(new_info.missionId, new_info);
        }
    }

    /// <summary>
    /// Turns raw recvReward into a display state: Hold with any progress above 0 becomes Start, and
    /// a value outside the three handled cases falls back to Hold.
    /// </summary>
    public eRecvRewardState GetState(MISSION_INFO info)
    {
        switch ((eRecvRewardState)info.recvReward)
        {
            case eRecvRewardState.Hold:
                if (info.progressVal > 0)
                    return eRecvRewardState.Start;
                else
                    return eRecvRewardState.Hold;
            case eRecvRewardState.Complete: return eRecvRewardState.Complete;
            case eRecvRewardState.CompleteRecv: return eRecvRewardState.CompleteRecv;
        }
        return eRecvRewardState.Hold;
    }

    /// <summary>
    /// A mission with no progress entry counts as not started (Hold).
    /// </summary>
    public eRecvRewardState GetDailyCurrentState(DailyMissionSet mission)
    {
        if (!m_ProgressDailyMission.ContainsKey(mission.mMissionID))
            return eRecvRewardState.Hold;

        MISSION_INFO info = m_ProgressDailyMission[mission.mMissionID];
        return GetState(info);
    }

    public List<DailyMissionSet> GetDailyMissionList()
    {
        // The result keeps script order; each check below can only drop a mission.
        List<DailyMissionSet> t_mission = new List<DailyMissionSet>();
        for (int i = 0; i < mDailySet.Count; ++i)
        {
            // 비 활성화 된 미션
            if (mDailySet[i].mMissionActive == false)
                continue;

            // VIP 전용 미션
            if (mDailySet[i].mVIPActive == true && vipActive == false)
                continue;

            // 길드
            if (mDailySet[i].mGuildActive == true && guildActive == false)
                continue;

            // 등급
            if (mDailySet[i].mGradeActive > grade)
                continue;

            // 요일
            if (IsDayOfWeek(mDailySet[i]) == false)
                continue;

            t_mission.Add(mDailySet[i]);
        }

        return t_mission;
    }

    /// <summary>
    /// Sort keys per state: Complete is -101, Start is minus its percentage, Hold is 1 and
    /// CompleteRecv is 2. For example, progressVal 3 of mMissionCount 4 gives 75 and key -75.
    /// Truncation can turn a small share into 0, e.g. 1 of 200 gives key 0.
    /// </summary>
    public MultiSortedDictionary<int, DailyMissionSet> GetDailyMissionDic()
    {
        MultiSortedDictionary<int, DailyMissionSet> t_list = new MultiSortedDictionary<int, DailyMissionSet>();
        List<DailyMissionSet>.Enumerator it = GetDailyMissionList().GetEnumerator();
        while (it.MoveNext())
        {
            switch (GetDailyCurrentState(it.Current))
            {
                case eRecvRewardState.Complete:
                    t_list.Add(-101, it.Current);
                    break;
                case eRecvRewardState.Start: // 진행 중
                    int progress = 0;
                    MISSION_INFO info = GetProgressDailyMission(it.Current.mMissionID);
                    if (info != null)
                        progress = (int)((float)info.progressVal / (float)it.Current.mMissionCount * 100);

                    t_list.Add(-progress, it.Current);
                    break;
                case eRecvRewardState.Hold:
                    t_list.Add(1, it.Current);
                    break;
                case eRecvRewardState.CompleteRecv:
                    t_list.Add(2, it.Current);
                    break;
            }
        }
        return t_list;
    }

    /// <summary>
    /// True if any mOpenDate entry is EVERY_DAY or equals dayOfWeek; an empty mOpenDate hides the
    /// mission.
    /// </summary>
    bool IsDayOfWeek(DailyMissionSet mission)
    {
        for (int i = 0; i < mission.mOpenDate.Length; ++i)
        {
            // 매일
            if (mission.mOpenDate[i] == EVERY_DAY)
                return true;


            if (mission.mOpenDate[i] == dayOfWeek)
                return true;
        }
        return false;
    }


    //=================================================
    // REGRESSOR
    //=================================================
    public MISSION_INFO CurrentRegressorInfo
    {
        get { return m_CurrentRegressorInfo; }
    }

    public DateTime RegressorRemainTime
    {
        get { return m_RegressorRemainTime; }
    }

    /// <summary>
    /// A regressor mission counts as running whenever the stored missionDate is nonzero.
    /// </summary>
    public bool IsRegressor()
    {
        if (m_CurrentRegressorInfo.missionDate == 0)
            return false;
        return true;
    }

    /// <summary>
    /// Returns the active entries in script order; GetRegressorInfo searches only these.
    /// </summary>
    public List<RegressorInfo> GetRegressorList()
    {
        List<RegressorInfo> t_mission = new List<RegressorInfo>();
        for (int i = 0; i < mRegressorList.Count; ++i)
        {
            // 비 활성화 된 미션
            if (mRegressorList[i].mMission_Active == false)
                continue;

            t_mission.Add(mRegressorList[i]);
        }

        return t_mission;
    }

    /// <summary>
    /// List.Find returns null when no active entry has this id, including ids whose entry is
    /// inactive.
    /// </summary>
    public RegressorInfo GetRegressorInfo(int id)
    {
        List<RegressorInfo> list = GetRegressorList();
        return list.Find(rx => rx.mRmission_ID == id);
    }

    /// <summary>
    /// Regressor missions are treated as a sequence by id. With current id 3, ids 1 and 2 are
    /// CompleteRecv, id 3 takes GetState with Hold shown as Start, and id 4 onward is Hold.
    /// </summary>
    public eRecvRewardState GetRegressorState(RegressorInfo info)
    {
        if (info.mRmission_ID < m_CurrentRegressorInfo.missionId)
            return eRecvRewardState.CompleteRecv;
        else if (info.mRmission_ID == m_CurrentRegressorInfo.missionId)
        {
            eRecvRewardState state = GetState(m_CurrentRegressorInfo);
            if (state == eRecvRewardState.Hold)
                return eRecvRewardState.Start;
            return state;
        }
        return eRecvRewardState.Hold;
    }
    /// <summary>
    /// True until the current time passes the deadline from SetRegressorInfo; with
    /// DateTime.MinValue it is false.
    /// </summary>
    public bool IsRegressorLastTime()
    {
        if (Singleton<TimeManager>.Instance.GetCurrentTime() <= m_RegressorRemainTime)
            return true;
        return false;
    }

    /// <summary>
    /// Mirrors whether the notice manager currently shows the daily-mission icon.
    /// </summary>
    public bool IsDailyFreeStar()
    {
        if (Singleton<NoticeManager>.Instance.m_DailyMission.IsShowIcon() == false)
            return false;

        return true;
    }

    /// <summary>
    /// -1 means SaveDayOfWeek has never stored a value on this device.
    /// </summary>
    public int GetLoadDayOfWeek()
    {
        int nRet = PlayerPrefs.GetInt(DayOfWeekKey, -1);
        return nRet;
    }

    /// <summary>
    /// PlayerPrefs.Save writes to disk right away instead of waiting for the application to quit.
    /// </summary>
    public void SaveDayOfWeek()
    {
        PlayerPrefs.SetInt(DayOfWeekKey, dayOfWeek);
        PlayerPrefs.Save();
    }
}
