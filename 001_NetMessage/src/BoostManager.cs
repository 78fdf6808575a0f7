/*
 * Keeps the client's boost data: the schedule, reward and grade-ticket tables are read from the
 * GAMEDATA/Boost_Script XML when the singleton is built, and the player's own boost, patron and
 * booster lists are overwritten by server replies. Init must run first, because Parse fills the
 * reward and schedule dictionaries that Init creates but never resets them. ParseTicket builds its
 * own ticket table and pushes the ticket timing into GradeWeeklyRewardManager. Server handlers
 * such as SetMyBoostInfo, SetMyPatronInfo and SetBoosterInfo clear their list and rebuild it,
 * dropping entries whose ID is 0. SetBoosterBoosted updates local state before asking the server
 * for fresh rank data, and the MakeDummy family fills the same lists from a separate dummy XML
 * file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class BoostManager : Singleton<BoostManager>
{
    /// <summary>
    /// Schedule entries keyed by their parsed m_iIndex; when two rows share an index, the first one
    /// read is kept.
    /// </summary>
    Dictionary<int, BoostBaseData>          m_dicBoostBaseDatas;            
    Dictionary<int, PatronRewardSetData>    m_dicPatronRewardSetDatas;  // 후원자 상점
    Dictionary<int, BoostRewardSetData>     m_dicBoostRewardSetDatas;   // 월드매치 상점
    /// <summary>
    /// Ticket rows keyed by character grade as an int; GetBoostGradeTicketData and
    /// GetMyBoostGradeTicketData look them up by casting the grade enum.
    /// </summary>
    Dictionary<int, BoostGradeTicketData>   m_dicBoostGradeTicketDatas;
    List<BoostInfoData>                     m_lstCurrentBoostInfoDatas; // 내 월드매치 정보
    List<PatronInfoData>                    m_lstCurrentPatronInfoDatas;// 내 후원 정보
    List<BoosterInfoData>                   m_lstBoosterInfos;          // 내 후원 리스트
    /// <summary>
    /// Hub unique IDs of boosters the player has already boosted. Its count is written into the
    /// schedule's CurrBoost, and it is created lazily on the first SetBoosterInfo call.
    /// </summary>
    List<long>                              m_lstBoosterBoosted;
    int                                     m_iMyBoostTicket;           // 내가 받을 수 있는 티켓 개수
    BoostBaseData                           m_CurrBoostData;            // 현제 열려있는 월드매치 정보
    bool                                    m_bMyAttend;
    PatronInfoData                          m_SendPatronRewardInfo;     // 보상 요청을 한 후원 정보
    
    /// <summary>
    /// Runs Init, so every table is loaded as soon as the singleton is first built.
    /// </summary>
    public BoostManager()
    {
        Init();
    }

    public int MyBoostTicket
    {
        get { return m_iMyBoostTicket; }
        set { m_iMyBoostTicket = value; }
    }

    public BoostBaseData CurrBoostData
    {
        get { return m_CurrBoostData; }
    }

    public bool MyAttend
    {
        get { return m_bMyAttend; }
        set { m_bMyAttend = value; }
    }

    public PatronInfoData SendPatronRewardInfo
    {
        get { return m_SendPatronRewardInfo; }
        set { m_SendPatronRewardInfo = value; }
    }

    /// <summary>
    /// Recreates the schedule and reward dictionaries and the two status lists, then parses the
    /// script. The booster lists are not created here; they are created lazily where they are first
    /// filled.
    /// </summary>
    public void Init()
    {
        m_dicBoostBaseDatas = new Dictionary<int, BoostBaseData>();
        m_dicBoostBaseDatas.Clear();

        m_dicPatronRewardSetDatas = new Dictionary<int, PatronRewardSetData>();
        m_dicPatronRewardSetDatas.Clear();

        m_dicBoostRewardSetDatas = new Dictionary<int, BoostRewardSetData>();
        m_dicBoostRewardSetDatas.Clear();

        m_lstCurrentBoostInfoDatas = new List<BoostInfoData>();
        m_lstCurrentBoostInfoDatas.Clear();

        m_lstCurrentPatronInfoDatas = new List<PatronInfoData>();
        m_lstCurrentPatronInfoDatas.Clear();

        // Both parsers read the same file, and each reports a missing file by returning false;
        // that return value is not checked here.
        Parse("GAMEDATA/Boost_Script");
        ParseTicket("GAMEDATA/Boost_Script");
    }

    /// <summary>
    /// Replaces the grade-ticket table with a new dictionary, then reads the ticket timing from the
    /// same document.
    /// </summary>
    public bool ParseTicket(string FileName)
    {        
        // Boost Ticket Data 
        m_dicBoostGradeTicketDatas = new Dictionary<int, BoostGradeTicketData>();
        m_dicBoostGradeTicketDatas.Clear();
        
        XMLDoc xmlDoc = new XMLDoc(FileName);
        // When the file is missing, this returns before ParseTime runs, so the weekly timing in
        // GradeWeeklyRewardManager is left unchanged.
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList list = xmlDoc.SelectNodes("/db/Ticket_Set/Ticket_Info");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            BoostGradeTicketData data = new BoostGradeTicketData();
            if (!data.ParseData(xe))
                continue;

            // A repeated grade keeps the first row and ignores the later ones.
            if (m_dicBoostGradeTicketDatas.ContainsKey(data.m_nGrade))
                continue;

            m_dicBoostGradeTicketDatas.Add(data.m_nGrade, data);
        }

        // Ticket 지급 날짜 및 시간 정보
        ParseTime(xmlDoc.SelectNodes("/db/Ticket_Time_Set/Ticket_Time_Info"));
        return true;
    }


    /// <summary>
    /// Only the first Ticket_Time_Info node is read; any later ones are ignored.
    /// </summary>
    public void ParseTime(XmlNodeList xnList)
    {   
        // The XmlNodeList indexer returns null for an index past the end, so an empty list reaches
        // the error branch instead of throwing.
        var xTimeInfo1 = xnList[0] as System.Xml.XmlElement;
        
        if (xTimeInfo1 == null)
        {
            Singleton<LogManager>.Instance.LogError("Ticket_Time_Set/Ticket_Time_Info null");
            return;
        }

        int min = 0;
        
        // The attribute is in minutes and is stored as seconds, for example 1440 becomes 86400. A
        // value that doesn't parse leaves min at 0, so the cycle becomes 0.
        int.TryParse(xTimeInfo1.GetAttribute("Grade_Bonus_ResetTime"), out min);
        Singleton<GradeWeeklyRewardManager>.Instance.m_GredeBoostTimeData.m_nOneCycleSec = min * 60;
      
        // If the text doesn't parse, DateTime.TryParse writes DateTime.MinValue into the start
        // time.
        DateTime.TryParse(xTimeInfo1.GetAttribute("Grade_Bonus_StartTime"), out Singleton<GradeWeeklyRewardManager>.Instance.m_GredeBoostTimeData.m_GradeBonusStartTime);
    }

    /// <summary>
    /// Adds three sections to the dictionaries Init created: the schedules, then the patron reward
    /// rows, then the beneficiary reward rows.
    /// </summary>
    public bool Parse(string FileName)
    {
        XMLDoc xmlDoc = new XMLDoc(FileName);
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList list = xmlDoc.SelectNodes("/db/Schedule_Set/Schedule_Info");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            BoostBaseData data = new BoostBaseData();
            if (!data.ParseData(xe))
                continue;

            if (m_dicBoostBaseDatas.ContainsKey(data.m_iIndex))
                continue;

            m_dicBoostBaseDatas.Add(data.m_iIndex, data);
        }

        // Each Reward_Info row carries a set ID and one reward tier, so several rows with the same
        // ID build up one set.
        list = xmlDoc.SelectNodes("/db/Patron_Set/Reward_Info");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            PatronRewardSetData setData = new PatronRewardSetData();
            if (setData.ParseData(xe))
            {
                // The first row with a given ID creates the set; later rows with that ID add only
                // their tier to it.
                if (!m_dicPatronRewardSetDatas.ContainsKey(setData.m_iIndex))
                {
                    m_dicPatronRewardSetDatas.Add(setData.m_iIndex, setData);
                }
                    
                // The same element is parsed a second time as a tier and appended to whichever set
                // is stored under that ID.
                PatronRewardData data = new PatronRewardData();
                if (data.ParseData(xe))
                {
                    if(m_dicPatronRewardSetDatas.ContainsKey(setData.m_iIndex))
                        m_dicPatronRewardSetDatas[setData.m_iIndex].AddRewardData(data);
                }
            }
        }

        // Built the same way as the patron rows above, but keyed into the world-match reward sets,
        // whose tiers are chosen by rank.
        list = xmlDoc.SelectNodes("/db/Beneficiary_Set/Reward_Info");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            BoostRewardSetData setData = new BoostRewardSetData();
            if (setData.ParseData(xe))
            {
                if (!m_dicBoostRewardSetDatas.ContainsKey(setData.m_iIndex))
                {
                    m_dicBoostRewardSetDatas.Add(setData.m_iIndex, setData);
                }

                BoostRewardData data = new BoostRewardData();
                if (data.ParseData(xe))
                {
                    if (m_dicBoostRewardSetDatas.ContainsKey(setData.m_iIndex))
                        m_dicBoostRewardSetDatas[setData.m_iIndex].AddRewardData(data);
                }
            }
        }

        return true;
    }   

    /// <summary>
    /// Calls SetStartTime on every loaded schedule and skips null entries.
    /// </summary>
    public void SetScheduleTime()
    {
        foreach (var item in m_dicBoostBaseDatas)
        {
            if (item.Value == null)
                continue;

            item.Value.SetStartTime();
        }
    }

    /// <summary>
    /// Sets the current schedule to null when the ID is unknown.
    /// </summary>
    public void SetBoostBase(int schduleID)
    {
        m_CurrBoostData = GetBoostDatawithID(schduleID);
    }

    public BoostBaseData GetBoostDatawithID(int schduleID)
    {
        if (m_dicBoostBaseDatas.ContainsKey(schduleID))
            return m_dicBoostBaseDatas[schduleID];

        return null;
    }

    /// <summary>
    /// Returns the first schedule whose OpenWeek matches. If several schedules share a weekday,
    /// which one is returned follows dictionary enumeration order.
    /// </summary>
    public BoostBaseData GetBoostDatawithWeekDay(DayOfWeek WeekDay)
    {
        foreach (var item in m_dicBoostBaseDatas)
        {
            if (item.Value == null)
                continue;

            if (item.Value.OpenWeek == WeekDay)
            {
                return item.Value;
            }
        }
        return null;
    }

    public BoostGradeTicketData GetBoostGradeTicketData(NetMessage.eCHAR_GRADE grade)
    {
        if (m_dicBoostGradeTicketDatas.ContainsKey((int)grade))
            return m_dicBoostGradeTicketDatas[(int)grade];

        return null;
    }

    /// <summary>
    /// Looks the ticket row up by the local player's grade from RoomManager; returns null when that
    /// grade has no row.
    /// </summary>
    public BoostGradeTicketData GetMyBoostGradeTicketData()
    {
        if (m_dicBoostGradeTicketDatas.ContainsKey((int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade()))
            return m_dicBoostGradeTicketDatas[(int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade()];

        return null;
    }

    /// <summary>
    /// True while the current schedule still has room, that is while CurrBoost is below MaxBoost.
    /// </summary>
    public bool CheckBoostMax()
    {
        return CurrBoostData.CurrBoost < CurrBoostData.MaxBoost;
    }

    /// <summary>
    /// Returns null when no set exists for the schedule; otherwise the set picks the tier that
    /// matches boostCnt.
    /// </summary>
    public PatronRewardData GetPatronRewardData(int schduleID, int boostCnt)
    {
        if (m_dicPatronRewardSetDatas.ContainsKey(schduleID))
        {
            return m_dicPatronRewardSetDatas[schduleID].GetReward(boostCnt);
        }

        return null;
    }

    public PatronRewardSetData GetPatronRewardSet(int schduleID)
    {
        if (m_dicPatronRewardSetDatas.ContainsKey(schduleID))
        {
            return m_dicPatronRewardSetDatas[schduleID];
        }

        return null;
    }

    /// <summary>
    /// Returns null for an unknown schedule; otherwise the tier whose inclusive rank range contains
    /// rank.
    /// </summary>
    public BoostRewardData GetBoostRewardData(int schduleID, int rank)
    {
        if (m_dicBoostRewardSetDatas.ContainsKey(schduleID))
        {
            return m_dicBoostRewardSetDatas[schduleID].GetReward(rank);
        }

        return null;
    }

    public BoostRewardSetData GetBoostRewardSet(int schduleID)
    {
        if (m_dicBoostRewardSetDatas.ContainsKey(schduleID))
        {
            return m_dicBoostRewardSetDatas[schduleID];
        }

        return null;
    }

    // 서버로 부터 받은 개인 정보
    public void SetMyBoostInfo(NetMessage.sGAME_ANS_BOOST_INFO serverData)
    {
        m_lstCurrentBoostInfoDatas.Clear();

        // Entries from rewardBoostInfo are added first with the reward flag set, so they come
        // before the current entries in the list.
        foreach (var BoostInfo in serverData.rewardBoostInfo)
        {
            // A uniqueId of 0 marks an empty slot in the reply.
            if (BoostInfo.currentInfo.uniqueId == 0)
            {
                continue;
            }

            BoostInfoData data = new BoostInfoData();
            data.SetCurrentData(BoostInfo.currentInfo, true);
            data.SetDailyData(BoostInfo.dailyInfo);

            m_lstCurrentBoostInfoDatas.Add(data);
        }

        // Current entries follow with the reward flag false.
        foreach (var BoostInfo in serverData.currentBoostInfo)
        {
            if (BoostInfo.currentInfo.uniqueId == 0)
            {
                continue;
            }

            BoostInfoData data = new BoostInfoData();
            data.SetCurrentData(BoostInfo.currentInfo);
            data.SetDailyData(BoostInfo.dailyInfo);

            m_lstCurrentBoostInfoDatas.Add(data);
        }
    }

    /// <summary>
    /// Rebuilds the boosted-ID list and the booster list from a rank reply, then sorts the boosters
    /// by last rank.
    /// </summary>
    public void SetBoosterInfo(NetMessage.sGAME_ANS_BOOST_RANK_INFO serverData)
    {        
        if (m_lstBoosterBoosted == null)
            m_lstBoosterBoosted = new List<long>();

        m_lstBoosterBoosted.Clear();
        foreach (var item in serverData.patronHubUniqueId)
        {
            if (item == 0)
                continue;

            m_lstBoosterBoosted.Add(item);
        }

        if(CurrBoostData != null)
        {
            // The boost count is the number of non-zero IDs; for example, IDs [5, 0, 9] give
            // CurrBoost 2.
            CurrBoostData.CurrBoost = m_lstBoosterBoosted.Count;
        }

        if (m_lstBoosterInfos == null)
            m_lstBoosterInfos = new List<BoosterInfoData>();

        m_lstBoosterInfos.Clear();
        foreach (var Info in serverData.rankInfo)
        {
            if (Info.hubUniqueId == 0)
            {
                continue;
            }

            BoosterInfoData Data = new BoosterInfoData(Info);
            // A booster is flagged when its hub ID appears in the boosted list built just above,
            // so the two loops must run in this order.
            Data.m_bBoosted = m_lstBoosterBoosted.Contains(Info.hubUniqueId);

            m_lstBoosterInfos.Add(Data);
        }

        // 최종 등수 순위로 정렬한다
        m_lstBoosterInfos.Sort(delegate (BoosterInfoData a, BoosterInfoData b)
        {
            // A null entry compares as equal to everything, so it stays roughly where it was.
            if (a == null || b == null)
                return 0;

            // Sorts ascending by m_iLastRank, so rank 1 comes first. List.Sort is not stable, so
            // boosters with equal ranks may swap places.
            if (a.m_iLastRank > b.m_iLastRank)
                return 1;
            else if (a.m_iLastRank < b.m_iLastRank)
                return -1;
            else
                return 0;
        });
    }

    /// <summary>
    /// Does nothing unless a booster matches both the hub ID and the boost ID. On a match it marks
    /// the booster, refreshes the count, keeps the list UI from resetting its position and asks the
    /// server for new rank data.
    /// </summary>
    public void SetBoosterBoosted(long hubID, int boostID)
    {
        var findInfo = m_lstBoosterInfos.Find(xn => xn.m_lHubUID == hubID && xn.m_iBoostID == boostID);

        if(findInfo != null)
        {
            // The Contains check keeps a hub ID from being counted twice.
            if (!m_lstBoosterBoosted.Contains(hubID))
            {
                m_lstBoosterBoosted.Add(hubID);
            }

            findInfo.m_bBoosted = true;

            if (m_dicBoostBaseDatas.ContainsKey(boostID))
            {
                // Writes the count into the schedule named by boostID, which need not be
                // CurrBoostData.
                m_dicBoostBaseDatas[boostID].CurrBoost = m_lstBoosterBoosted.Count;
            }

            var boostList = UIManager.Instance.GetUIBase<UI_BoostListMain>();
            if(boostList != null)
            {
                // Clears ResetPos on the open list UI so that the coming refresh keeps the current
                // scroll position.
                boostList.ResetPos = false;
            }

            Singleton<CNetwork>.Instance.GAME_REQ_BOOST_RANK_INFO(boostID);
        }
    }

    /// <summary>
    /// Replaces the patron list with the server's entries and skips slots whose uniqueId is 0.
    /// </summary>
    public void SetMyPatronInfo(NetMessage.sGAME_ANS_BOOST_MY_PATRON_INFO serverData)
    {
        m_lstCurrentPatronInfoDatas.Clear();

        foreach (var Patron in serverData.myPatronInfo)
        {
            if (Patron.currentInfo.uniqueId == 0)
            {
                continue;
            }

            PatronInfoData data = new PatronInfoData();
            data.SetCurrentData(Patron.currentInfo);
            data.SetDailyData(Patron.dailyInfo);
            data.SetPatronDate(Patron.patronInfo);

            m_lstCurrentPatronInfoDatas.Add(data);
        }
    }

    /// <summary>
    /// Marks the patron entry for the schedule as rewarded, stores the receive time and refreshes
    /// the UI. If no entry matches, it returns without refreshing.
    /// </summary>
    public void TakePatronReward(int boostID, DateTime receiveTime)
    {
        // Only the first entry with this schedule ID is updated.
        var patron = m_lstCurrentPatronInfoDatas.Find(xn => xn.m_iScheduleID == boostID);

        if (patron == null)
            return;

        patron.m_bReward = true;
        patron.m_LastReceiveDate = receiveTime;

        UIManager.Instance.OnReflesh();
    }

    public void RefreshBoosterList()
    {
        // The booster list shown stays until SetBoosterInfo replaces it when the reply is applied.
        Singleton<CNetwork>.Instance.GAME_REQ_BOOST_RANK_INFO(CurrBoostData.m_iIndex);
    }

    /// <summary>
    /// Only the boost and patron statuses send a request; any other status does nothing.
    /// </summary>
    public void RefreshStatus(gs.BOOST_STATUS status)
    {
        switch(status)
        {
            case gs.BOOST_STATUS.BOOST_STATUS_BOOST:
                Singleton<CNetwork>.Instance.GAME_REQ_BOOST_INFO();
                break;
            case gs.BOOST_STATUS.BOOST_STATUS_PATRON:
                Singleton<CNetwork>.Instance.GAME_REQ_BOOST_MY_PATRON_INFO();
                break;
        }
    }

    /// <summary>
    /// Builds a new list on each call, so callers may change the list itself, but its items are the
    /// same objects stored here. The cast always succeeds for BoostInfoData, so only null entries
    /// are dropped.
    /// </summary>
    public List<StatusInfoData> GetStatusBoostInfoDatas()
    {
        List<StatusInfoData> _list = new List<StatusInfoData>();
        _list.Clear();

        foreach (var info in m_lstCurrentBoostInfoDatas)
        {
            StatusInfoData infoData = info as StatusInfoData;

            if (infoData != null)
            {
                _list.Add(infoData);
            }
        }

        return _list;
    }

    public List<StatusInfoData> GetStatusPatronInfoDatas()
    {
        List<StatusInfoData> _list = new List<StatusInfoData>();
        _list.Clear();

        foreach (var info in m_lstCurrentPatronInfoDatas)
        {
            StatusInfoData infoData = info as StatusInfoData;

            if (infoData != null)
            {
                _list.Add(infoData);
            }
        }

        return _list;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy; it is null until SetBoosterInfo or
    /// SetBoosterDummyInfo has run.
    /// </summary>
    public List<BoosterInfoData> GetBoosterInfoDatas()
    {
        return m_lstBoosterInfos;
    }

    /// <summary>
    /// Fills all three player lists from GAMEDATA/Boost_Dummy_Script and ignores each loader's
    /// result.
    /// </summary>
    public void MakeDummy()
    {
        SetMyBoostDummyInfo();
        SetMyPatronDummyInfo();
        SetBoosterDummyInfo();
    }

    /// <summary>
    /// The list is cleared before the file check, so a missing file leaves it empty and returns
    /// false.
    /// </summary>
    public bool SetMyBoostDummyInfo()
    {
        m_lstCurrentBoostInfoDatas.Clear();

        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/Boost_Dummy_Script");
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList list = xmlDoc.SelectNodes("/db/BoostInfoSet/BoostInfo");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            BoostInfoData data = new BoostInfoData();
            if (!data.MakeDummy(xe))
                continue;

            m_lstCurrentBoostInfoDatas.Add(data);
        }

        return true;
    }

    public bool SetMyPatronDummyInfo()
    {
        m_lstCurrentPatronInfoDatas.Clear();

        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/Boost_Dummy_Script");
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList list = xmlDoc.SelectNodes("/db/PatronInfoSet/PatronInfo");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            PatronInfoData data = new PatronInfoData();
            if (!data.MakeDummy(xe))
                continue;

            m_lstCurrentPatronInfoDatas.Add(data);
        }

        return true;
    }

    /// <summary>
    /// Creates the booster list if needed and clears it before loading, in the same way as the
    /// other two dummy loaders.
    /// </summary>
    public bool SetBoosterDummyInfo()
    {
        if (m_lstBoosterInfos == null)
            m_lstBoosterInfos = new List<BoosterInfoData>();

        m_lstBoosterInfos.Clear();

        XMLDoc xmlDoc = new XMLDoc("GAMEDATA/Boost_Dummy_Script");
        if (xmlDoc.FileNotFount)
            return false;

        XmlNodeList list = xmlDoc.SelectNodes("/db/BoosterInfoSet/BoosterInfo");
        foreach (XmlNode node in list)
        {
            var xe = node as System.Xml.XmlElement;

            BoosterInfoData data = new BoosterInfoData();
            if (!data.MakeDummy(xe))
                continue;

            m_lstBoosterInfos.Add(data);
        }

        return true;
    }
}
