/*
 * Holds the client-side state for a weekly ranked competition. Parse loads one XML game-data file
 * into a title (season) keyed by the file name and selects it as CurrentTitle. MakeConpetition
 * then works out the week number, each competition's absolute start and end times, its tournament,
 * its prize total and the percent-to-rank reward brackets, and schedules start alarms. MakePlayer,
 * MakeLastWeekPlayer and MakeRoundPlayer fill the player lists from server answers and request
 * profiles, whose country codes arrive later through RcvHubProfile. Most getters read through
 * CurrentTitle, so a title must be selected first. Bookmarks, the week, help flags and the last
 * rewarded week are stored in PlayerPrefs as small XML strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reached through Singleton&lt;WorldRankManager&gt;.Instance; several methods below, such as
/// CallWorldRankSection and CheckRoundReward, go through that instance rather than this, which is
/// the same object when the singleton holds this instance.
/// </summary>
public class WorldRankManager : Singleton<WorldRankManager>
{
    /// <summary>
    /// MakeConpetition(msg) sets this to msg.prCount; the overload without a message sets it to 0.
    /// </summary>
    private int m_iTicket;
    /// <summary>
    /// Titles keyed by the data path after its first '/': "GAMEDATA/WorldRankingScript" gives
    /// "WorldRankingScript". ParseTitle keeps at most one title per key, and every other Parse*
    /// method looks its target title up here by that same key.
    /// </summary>
    private Dictionary<string, WorldRankTitleInfo> m_DicTitle = new Dictionary<string, WorldRankTitleInfo>();
    /// <summary>
    /// Chosen by SetWorldRankTitle; CompetitionDic, CourseSetDic, NPCSetList, RewardRoundSetDic and
    /// RewardTitleList all dereference it.
    /// </summary>
    private WorldRankTitleInfo m_CurrentTitle;
    private WorldRankConpetitionInfo m_CurrentConpetition;
    /// <summary>
    /// CallWorldRankSection sets this back to null in every play state except PLAY_STATE_ALRAM and
    /// PLAY_STATE_NONE.
    /// </summary>
    private WorldRankConpetitionInfo m_GotoConpetition;
    /// <summary>
    /// Current leaderboard page. MakePlayer appends to it and may insert m_MyPlayerInfo at its rank
    /// position; it is emptied only by PlayerListClear.
    /// </summary>
    private List<WorldRankPlayerInfo> m_lstPlayer = new List<WorldRankPlayerInfo>();
    private List<WorldRankPlayerInfo> m_lstLastWeekPlayer = new List<WorldRankPlayerInfo>();
    /// <summary>
    /// Players in the coming round, in start order after SortRoundPlayer. The setter swaps the
    /// whole list, so a reference held from an earlier read may point to an old list.
    /// </summary>
    private List<WorldRankPlayerInfo> m_lstRoundPlayer = new List<WorldRankPlayerInfo>();

    /// <summary>
    /// Rate table from the server; MakePlayerRate refills it with exactly ten entries.
    /// CalRewardPercent, CalMyRankWithRate and CalMyRank read it in its stored order, taking the
    /// first entry that matches.
    /// </summary>
    private List<WorldRankPlayerRate> m_lstPlayerRate = new List<WorldRankPlayerRate>();
    /// <summary>
    /// Rebuilt by MakeConpetition with each competition that received a tournament;
    /// GetConpetitionInfoByStartTime sorts it by start time in place before indexing.
    /// </summary>
    private List<WorldRankConpetitionInfo> m_sortedlstConpetition = new List<WorldRankConpetitionInfo>();

    /// <summary>
    /// This one instance is also added to RoundPlayerList by MakeRoundPlayer and may be inserted
    /// into m_lstPlayer, so a change to it shows in those lists too.
    /// </summary>
    private WorldRankPlayerInfo m_MyPlayerInfo = new WorldRankPlayerInfo();
    private WorldRankPlayerInfo m_LastWeekMyPlayerInfo = new WorldRankPlayerInfo();
    public List<NetMessage.WORLDRANK_RANK> mWorldChampionsInfoList = new List<NetMessage.WORLDRANK_RANK>();
    /// <summary>
    /// Player UIDs checked by IsWorldChampion with a linear Contains.
    /// </summary>
    public List<Int64> mWorldChampionsList = new List<Int64>();

    /// <summary>
    /// CheckRoundReward replaces this with the round reward whose m_iRank equals the result rank,
    /// or with null when no entry has that rank.
    /// </summary>
    private WorldRankRewardRound m_CurrentReward = new WorldRankRewardRound();
    /// <summary>
    /// SetTitleReward replaces this only when a bracket matches; otherwise the earlier choice
    /// stays.
    /// </summary>
    private WorldRankRewardTitle m_CurrentRewardTitle = new WorldRankRewardTitle();

    /// <summary>
    /// CheckRoundReward clears this and then adds at most one bonus per hole it inspects.
    /// </summary>
    private List<WorldRankBonusRewardRound> m_lstCurrBonusReward = new List<WorldRankBonusRewardRound>();

    /// <summary>
    /// Copied from the title's m_StartTime by SetWorldRankTitle; week windows count from it. With
    /// m_ResetTimeSpan 10080 and week 3, MakeConpetition sets m_TitleStartTime to this plus 20160
    /// minutes and m_NextStartTime to this plus 30240 minutes.
    /// </summary>
    public DateTime m_FirstStartTime = DateTime.MinValue;
    public DateTime m_TitleStartTime = DateTime.MinValue;
    public DateTime m_RealStartTime = DateTime.MinValue;
    public DateTime m_NextStartTime = DateTime.MinValue;
    /// <summary>
    /// MaxValue until MakeConpetition sets it to the week's start plus the title's m_EndTimeSpan
    /// minutes.
    /// </summary>
    public DateTime m_TitleCloseTime = DateTime.MaxValue;

    /// <summary>
    /// Earliest competition start and latest competition end of the current week; MakeConpetition
    /// starts them from MaxValue and MinValue so the first competition replaces both.
    /// </summary>
    public DateTime m_CurrentStartTime = DateTime.MinValue;
    public DateTime m_CurrnetEndTime = DateTime.MinValue;

    /// <summary>
    /// int.MinValue marks that no week has been saved or loaded; SetLastWorldRankResultDate sets it
    /// in memory and SaveLocalRewardData stores it.
    /// </summary>
    private int m_iLocalWeek = int.MinValue;
    private bool m_bRestart = false;
    private int m_iRestartHole = 0;

    /// <summary>
    /// Linear search, so cost grows with the number of stored champion UIDs.
    /// </summary>
    public bool IsWorldChampion(Int64 uid)
    {
        return mWorldChampionsList.Contains(uid);
    }
    /// <summary>
    /// Filled by MakeConpetition(msg) from msg.recvReward == 1; IsEnableRequestWorldRankResult
    /// reads it.
    /// </summary>
    public bool RecvReward
    {
        get
        {
            return m_bRecvReward;
        }
        set
        {
            m_bRecvReward = value;
        }
    }

    /// <summary>
    /// CallWorldRankSection branches on this value and then resets it to PLAY_STATE_NONE, so it has
    /// to be set before each round-info request whose answer should trigger a screen change.
    /// </summary>
    public gs.WORLDRANK_PLAY_STATE ActSelectGameMode { get { return m_bSelectMode; } set { m_bSelectMode = value; } }

    public bool RestartFlag { get { return m_bRestart; } set { m_bRestart = value; } }
    public int RestartHole { get { return m_iRestartHole; } set { m_iRestartHole = value; } }

    //------------------------------------------------------------------
    //---- Getter function
    //------------------------------------------------------------------

    public gs.WORLDRANKP_TITLE_TYPE eEventType
    {
        get
        {
            return m_EventType;
        }
        set
        {
            m_EventType = value;
        }
    }

    public Dictionary<string, WorldRankTitleInfo> TitleDic
    {
        get
        {
            return m_DicTitle;
        }
    }

    /// <summary>
    /// Throws NullReferenceException when no title is selected, as do the four getters that follow
    /// it.
    /// </summary>
    public Dictionary<int, WorldRankConpetitionInfo> CompetitionDic
    {
        get
        {
            return CurrentTitle.m_DicCompetition;
        }
    }

    public Dictionary<int, WorldRankCourseSetInfo> CourseSetDic
    {
        get
        {
            return CurrentTitle.m_DicCourseSet;
        }
    }

    public List<WorldRankNPCSetInfo> NPCSetList
    {
        get
        {
            return CurrentTitle.m_lstNPCSet;
        }
    }

    public Dictionary<int, List<WorldRankRewardRound>> RewardRoundSetDic
    {
        get
        {
            return CurrentTitle.m_DicRewardRound;
        }
    }

    public List<WorldRankRewardTitle> RewardTitleList
    {
        get
        {
            return CurrentTitle.m_lstRewardTotal;
        }
    }

    public List<WorldRankPlayerInfo> PlayerList
    {
        get
        {
            return m_lstPlayer;
        }
    }

    public List<WorldRankPlayerInfo> LastWeekPlayerList
    {
        get
        {
            return m_lstLastWeekPlayer;
        }
    }

    /// <summary>
    /// MakeRoundPlayer and SortRoundPlayer replace the list through this setter instead of editing
    /// it in place.
    /// </summary>
    public List<WorldRankPlayerInfo> RoundPlayerList
    {
        get
        {
            return m_lstRoundPlayer;
        }
        set
        {
            m_lstRoundPlayer = value;
        }
    }

    public List<WorldRankPlayerRate> PlayerRate
    {
        get
        {
            return m_lstPlayerRate;
        }
    }

    public WorldRankPlayerInfo MyPlayer
    {
        get
        {
            return m_MyPlayerInfo;
        }
    }

    public WorldRankPlayerInfo LastWeekMyPlayer
    {
        get
        {
            return m_LastWeekMyPlayerInfo;
        }
    }

    /// <summary>
    /// Ticket count from the last MakeConpetition call; the setter lets callers adjust it locally.
    /// </summary>
    public int Ticket
    {
        get
        {
            return m_iTicket;
        }
        set
        {
            m_iTicket = value;
        }
    }

    public WorldRankConpetitionInfo CurrentConpetition
    {
        get
        {
            return m_CurrentConpetition;
        }
        set
        {
            m_CurrentConpetition = value;
        }
    }

    public WorldRankTitleInfo CurrentTitle
    {
        get
        {
            return m_CurrentTitle;
        }
        set
        {
            m_CurrentTitle = value;
        }
    }

    public WorldRankRewardRound CurrentRewardRound
    {
        get
        {
            return m_CurrentReward;
        }
        set
        {
            m_CurrentReward = value;
        }
    }

    public List<WorldRankBonusRewardRound> CurrentListBonusReward
    {
        get
        {
            return m_lstCurrBonusReward;
        }
    }

    public WorldRankRewardTitle CurrentRewardTitle
    {
        get
        {
            return m_CurrentRewardTitle;
        }
        set
        {
            m_CurrentRewardTitle = value;
        }
    }

    public WorldRankConpetitionInfo GoConpetition
    {
        get
        {
            return m_GotoConpetition;
        }
        set
        {
            m_GotoConpetition = value;
        }
    }

    private gs.WORLDRANK_PLAY_STATE m_bSelectMode;

    private gs.WORLDRANKP_TITLE_TYPE m_EventType;
    /// <summary>
    /// Caches the last result of GetPlayableState; true until that is first computed.
    /// </summary>
    private bool m_bFlagAblePlay = true;

    //if true - world ranking start
    public bool m_bIsHelpFirstShow = true;
    /// <summary>
    /// IsEnableRequestWorldRankResult sets this to true whenever a reward is waiting to be
    /// received.
    /// </summary>
    public bool m_bIsHelpResetTicket = false;
    public bool m_bShowSupportHelp = false;
    public bool m_bIsHelpFirstClick = true;

    /// <summary>
    /// Once true, CheckStartedConpetition returns at once; no method in this class sets it back to
    /// false, so that bulk alarm scheduling happens at most once for this instance.
    /// </summary>
    private bool m_bFlagSetAlarm = false;

    private bool m_bRecvReward = false;

    /// <summary>
    /// Compares the grade enums as integers: the title is playable when its m_eLimitedGrade value
    /// is at most the player's grade value. A limit of 3 and a player grade of 2 give false. The
    /// result is also cached in m_bFlagAblePlay.
    /// </summary>
    public bool GetPlayableState()
    {
        if (CurrentTitle == null)
            return false;

        m_bFlagAblePlay = (int)CurrentTitle.m_eLimitedGrade <= (int)Singleton<RoomManager>.Instance.MyPlayer.GetGrade();
        return m_bFlagAblePlay;
    }

    /// <summary>
    /// Uses the indexer, so an unknown key throws KeyNotFoundException rather than returning null.
    /// </summary>
    public WorldRankTitleInfo GetWorldRandTitle(string key)
    {
        return m_DicTitle[key];
    }

    /// <summary>
    /// 현재 시공으로 진행되는 월드챔피언쉽을 체크
    /// </summary>
    /// <returns>결과값: true - 진행됨. false - 진행되지 않음.</returns>
    public bool SetWorldRankTitle(string KEY)
    {
        // With no titles loaded it returns false and leaves m_CurrentTitle and m_FirstStartTime
        // unchanged.
        if (m_DicTitle.Count == 0)
            return false;

        // An unknown key or a null entry falls back to the "WorldRankingScript" title and returns
        // false without touching m_FirstStartTime, so that key has to be in the dictionary for
        // these paths.
        if (m_DicTitle.ContainsKey(KEY))
        {
            if (m_DicTitle[KEY] == null)
            {
                m_CurrentTitle = m_DicTitle["WorldRankingScript"];
                return false;
            }

            m_CurrentTitle = m_DicTitle[KEY];
            m_FirstStartTime = m_CurrentTitle.m_StartTime;
            return true;
        }

        m_CurrentTitle = m_DicTitle["WorldRankingScript"];
        return false;
    }

    /// <summary>
    /// Clearing first makes a repeated Parse start from an empty dictionary. ParseMain has to run
    /// before SetWorldRankTitle, which needs the loaded title. The method returns true whatever
    /// ParseMain or SetWorldRankTitle report.
    /// </summary>
    public bool Parse()
    {

        m_DicTitle.Clear();
        ParseMain("GAMEDATA/WorldRankingScript");
        SetWorldRankTitle("WorldRankingScript");

        return true;
    }

    public bool ParseMain(string filename)
    {
        // When the file cannot be found nothing is parsed and m_DicTitle stays as it was.
        XMLDoc doc = new XMLDoc(filename, false);
        if (doc.FileNotFount)
            return false;

        // IndexOf returns -1 when there is no '/', so the +1 makes the key the whole file name in
        // that case.
        string KEY = filename.Substring(filename.IndexOf('/') + 1);

        //titlte Setting file
        ParseTitle(doc.SelectNodes("/db/WorldRanking_Control_Set/WorldRanking_Control_Info"), KEY);

        //competition Setting file
        ParseConpetition(doc.SelectNodes("/db/WorldRanking_Set/WorldRanking_Info"), KEY);

        //coursse Setting file
        ParseCourseSet(doc.SelectNodes("/db/Course_Set/Course_Info"), KEY);

        //competition NPC Setting file
        ParseNPCSet(doc.SelectNodes("/db/WorldRanking_NPC_Set/WorldRanking_NPC_Info"), KEY);

        //round reward table
        ParseRewardRound(doc.SelectNodes("/db/Round_Reward_Set/Round_Reward_Info"), KEY);

        //round bonus reward table
        ParseBonusRewardRound(doc.SelectNodes("/db/Bonus_Reward_Set/Bonus_Reward_Info"), KEY);

        //total(season) reward table
        ParseRewardTitle(doc.SelectNodes("/db/WorldRanking_Reward_Set/WorldRanking_Reward_Info"), KEY);

        // Returns true even when some sections failed; those failures are only logged or shown in
        // debug boxes.
        return true;
    }

    /// <summary>
    /// 세계선수권대회의 이번 시즌.. 이라고 불러야되나...
    /// </summary>
    public bool ParseTitle(System.Xml.XmlNodeList xnList, string KEY)
    {
        // Every node is stored under the same KEY, so only the first node that parses is kept and
        // each later one is logged as a duplicate.
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRaking_Control_Set/WorldRaking_Control_Info Error");
            return false;
        }

        // Only the first node is checked for being an XmlElement; any other node that is not one
        // is passed to Parse as null.
        XmlElement lastTitle = xnList[0] as System.Xml.XmlElement;

        if (lastTitle == null)
        {
            Singleton<LogManager>.Instance.LogError("WorldRaking_Control_Set/WorldRaking_Control_Info Error");
            return false;
        }

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankTitleInfo pInfo = new WorldRankTitleInfo();
            pInfo.m_strTitleID = KEY;

            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                Singleton<LogManager>.Instance.LogError("WorldRanking - title Parse Error!!");
                continue;
            }

            // The key alone decides the title type: "WorldRankingScript" gives
            // TITLE_TYPE_WORLDRANK, any other key TITLE_TYPE_ADVEN.
            pInfo.m_eType = (KEY == "WorldRankingScript") ? gs.WORLDRANKP_TITLE_TYPE.TITLE_TYPE_WORLDRANK : gs.WORLDRANKP_TITLE_TYPE.TITLE_TYPE_ADVEN;

            string filename = KEY;
            if (m_DicTitle.ContainsKey(filename))
            {
                Singleton<LogManager>.Instance.LogError("WorldRanking - this title is duplicate : " + filename);
                continue;
            }
            m_DicTitle.Add(filename, pInfo);
        }
        return true;
    }

    ///Conpetition을 나타내는function.
    public bool ParseConpetition(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking_Set/WorldRanking_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // The title's own dictionary is cleared and refilled in place, so references to it held
        // elsewhere see the new entries.
        Dictionary<int, WorldRankConpetitionInfo> pConpetitions = m_DicTitle[KEY].m_DicCompetition;
        pConpetitions.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankConpetitionInfo pInfo = new WorldRankConpetitionInfo();
            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                Singleton<LogManager>.Instance.LogError("WorldRanking - Conpetition Parse Error!!");
                continue;
            }

            // A repeated m_iConpetitionID keeps the first parsed entry and logs the later one.
            if (pConpetitions.ContainsKey(pInfo.m_iConpetitionID))
            {
                Singleton<LogManager>.Instance.LogError("WorldRanking - this conpetition is duplicate : " + pInfo.m_iConpetitionID);
                continue;
            }
            // Gives each competition times relative to the title start; MakeConpetition and
            // ResetConpetitionTime recompute them later from a week start.
            pInfo.SetTime(m_DicTitle[KEY].m_StartTime);
            pConpetitions.Add(pInfo.m_iConpetitionID, pInfo);
        }
        return true;
    }

    /// <summary>
    /// 세계선수권에서 사용할 코스들을 정해주는 세팅
    /// 코스는 시즌마다 시간마다 다른  5가지중에 4가지가 사용되게 판이 짜여짐
    /// </summary>
    public bool ParseCourseSet(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("Course_Set/Course_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // Each course set maps an ID to up to five tournaments; MakeConpetition picks one per week
        // by position in m_lstTournament.
        Dictionary<int, WorldRankCourseSetInfo> pCourses = m_DicTitle[KEY].m_DicCourseSet;
        pCourses.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            System.Xml.XmlElement element = node as System.Xml.XmlElement;
            WorldRankCourseSetInfo pInfo = new WorldRankCourseSetInfo();
            
            // TryParse writes straight into m_iID, which holds 0 after a failed parse, so the
            // debug message shows 0.
            if (!int.TryParse(element.GetAttribute("nCourseSet_ID"), out pInfo.m_iID))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This course Set is Parsing Error - " + pInfo.m_iID, ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                continue;
            }
            if (pCourses.ContainsKey(pInfo.m_iID))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This course Set is Duplicated - " + pInfo.m_iID, ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                continue;
            }
            // Reads attributes nCourse_1 to nCourse_5. A 0 or unparsable value and an unknown
            // tournament are all skipped, so the list can hold fewer than five entries and later
            // courses move up a position.
            for (int i = 1; i < 6; i++)
            {
                int iTournamentID = 0;
                if (!int.TryParse(element.GetAttribute("nCourse_" + i), out iTournamentID))
                {
                    CUtil.Instance.CreateDebugMessageBoxOK("This iTournamentID is Parsing Error - " + iTournamentID, ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                    continue;
                }
                if (iTournamentID == 0)
                {
                    continue;
                }

                Tournament pTournament = Singleton<DivisionManager>.Instance.GetTournament(iTournamentID);
                if (pTournament == null)
                {
                    CUtil.Instance.CreateDebugMessageBoxOK(Singleton<LogManager>.Instance.MakeLog("Invalid Tour TournamentID" + "1 ID[" + iTournamentID + "]"), ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                    continue;
                }
                pInfo.AddTournament(pTournament);
            }
            // Writes to the same dictionary as pCourses; a set is added even when none of its
            // courses resolved.
            m_DicTitle[KEY].m_DicCourseSet.Add(pInfo.m_iID, pInfo);
        }

        return true;
    }

    /// <summary>
    /// 세계선수권 리더보드에 표시될 NPC 셋팅(NPC이름 & 국가)
    /// </summary>
    public bool ParseNPCSet(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - WorldRanking_NPC_Set/WorldRanking_NPC_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // Entries whose Parse fails are still added, so the list keeps one entry per XML node.
        List<WorldRankNPCSetInfo> pNPCSet = m_DicTitle[KEY].m_lstNPCSet;
        pNPCSet.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankNPCSetInfo pInfo = new WorldRankNPCSetInfo();
            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This pNPCSet is Parsing Error - ", ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
            }
            pNPCSet.Add(pInfo);
        }

        return true;
    }

    /// <summary>
    /// 세계선수권 라운드(Tour)의 Tier(나누어지는 그룹) 및 각 Tier 별 상금의 비율
    /// </summary>
    public bool ParseRewardRound(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - Round_Reward_Set/Round_Reward_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // Rewards are grouped by m_iRewardID in file order. GetWorldRankRoundReward reads position
        // rank-1, so the file order inside a group has to match rank order.
        Dictionary<int, List<WorldRankRewardRound>> pRewardRound = m_DicTitle[KEY].m_DicRewardRound;
        pRewardRound.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankRewardRound pInfo = new WorldRankRewardRound();
            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This pRewardRound is Parsing Error - ", ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                continue;
            }

            if (pRewardRound.ContainsKey(pInfo.m_iRewardID))
            {
                pRewardRound[pInfo.m_iRewardID].Add(pInfo);
            }
            else
            {
                pRewardRound.Add(pInfo.m_iRewardID, new List<WorldRankRewardRound>());
                pRewardRound[pInfo.m_iRewardID].Add(pInfo);
            }
        }
        return true;
    }

    /// <summary>
    /// 세계선수권 라운드(Tour) 우승자의 라운드 한해(year)의 중 베스트게임 사이클(Par n 기준, 1주, 5주, 25주)
    /// </summary>
    public bool ParseBonusRewardRound(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - Bonus_Reward_Set/Bonus_Reward_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // Grouped the same way as the round rewards; CheckRoundReward and GetWorldRankBonusReward
        // look a group up by the competition's m_iBunusRewardIdx.
        Dictionary<int, List<WorldRankBonusRewardRound>> pRewardBonusRound = m_DicTitle[KEY].m_DicBonusRewardRound;
        pRewardBonusRound.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankBonusRewardRound pInfo = new WorldRankBonusRewardRound();
            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This pRewardRound is Parsing Error - ", ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
                continue;
            }

            if (pRewardBonusRound.ContainsKey(pInfo.m_iRewardID))
            {
                pRewardBonusRound[pInfo.m_iRewardID].Add(pInfo);
            }
            else
            {
                pRewardBonusRound.Add(pInfo.m_iRewardID, new List<WorldRankBonusRewardRound>());
                pRewardBonusRound[pInfo.m_iRewardID].Add(pInfo);
            }
        }
        return true;
    }

    /// <summary>
    /// 세계선수권 라운드(Tour)에 1라운드 이상 참여를 할 경우
    /// 리더보드 상의 랭킹에 따른 상금을 받게 하고, 그에 받는 상금과 관련된 세팅(그와 별개로 10라운드 이상 참여 시 추가지급)
    /// </summary>
    public bool ParseRewardTitle(System.Xml.XmlNodeList xnList, string KEY)
    {
        if (xnList.Count == 0)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking -WorldRanking_Reward_Set/WorldRanking_Reward_Info Error");
            return false;
        }

        if (!m_DicTitle.ContainsKey(KEY))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - this m_DicTitle[\"" + KEY + "\"] isn't existed");
            return false;
        }

        // Entries whose Parse fails are still added. The list order matters: SetTitleReward takes
        // the first bracket that matches, and CalRewardPercent derives each bracket's minimum rank
        // from the bracket before it.
        List<WorldRankRewardTitle> pRewardTitle = m_DicTitle[KEY].m_lstRewardTotal;
        pRewardTitle.Clear();

        foreach (System.Xml.XmlNode node in xnList)
        {
            WorldRankRewardTitle pInfo = new WorldRankRewardTitle();
            if (!pInfo.Parse(node as System.Xml.XmlElement))
            {
                CUtil.Instance.CreateDebugMessageBoxOK("This pRewardTitle is Parsing Error - ", ConstEHeader.EHTYPE.EH_TYPE_IGNORE);
            }
            pRewardTitle.Add(pInfo);

        }
        return true;
    }

    /// <summary>
    /// The do/while(false) block lets each guard break out to a shared null return. For rank 3 in a
    /// group of five entries it returns the entry at index 2; a group of two entries, or a rank of
    /// 0 or less, gives null.
    /// </summary>
    public WorldRankRewardRound GetWorldRankRoundReward(int p_iRank)
    {
        do
        {
            if (CurrentTitle == null || CurrentConpetition == null)
                break;
            if (CurrentTitle.m_DicRewardRound.Count <= 0 || p_iRank <= 0)
                break;
            if (!CurrentTitle.m_DicRewardRound.ContainsKey(CurrentConpetition.m_iRewardIdx))
                break;
            if (CurrentTitle.m_DicRewardRound[CurrentConpetition.m_iRewardIdx].Count <= (p_iRank - 1))
                break;

            return CurrentTitle.m_DicRewardRound[CurrentConpetition.m_iRewardIdx][p_iRank - 1];
        } while (false);
        return null;
    }

    /// <summary>
    /// Returns null when no title or competition is set, the competition's bonus group is missing,
    /// or the result is not one of the three cases below. Par 4 with score -3 gives 1 and so a
    /// hole-in-one; par 5 with score -3 gives 2 and so an albatross; par 4 with score -2 gives an
    /// eagle. Find returns null when the group has no entry of that type.
    /// </summary>
    public WorldRankBonusRewardRound GetWorldRankBonusReward(int HolePar, int score)
    {
        do
        {
            if (CurrentTitle == null || CurrentConpetition == null)
                break;
            if (CurrentTitle.m_DicBonusRewardRound.Count <= 0)
                break;
            if (!CurrentTitle.m_DicBonusRewardRound.ContainsKey(CurrentConpetition.m_iBunusRewardIdx))
                break;

            List<WorldRankBonusRewardRound> pBonusRewards = CurrentTitle.m_DicBonusRewardRound[CurrentConpetition.m_iBunusRewardIdx];
            // HolePar + score == 1 holds when the hole took a single stroke. Unlike
            // CheckRoundReward, this overload treats `score` as strokes relative to par in every
            // branch. The hole-in-one test is checked first, so it wins over albatross and
            // eagle.
            if (HolePar + score == 1)
            {
                return pBonusRewards.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLEINONE);
            }
            else if (score == -3)
            {
                return pBonusRewards.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS);
            }
            else if (score == -2)
            {
                return pBonusRewards.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE);
            }
            else
            {
                break;
            }

        }
        while (false);
        return null;
    }

    /// <summary>
    /// Converts each competition's minute offsets into times from the given start: a start of 10:00
    /// with spans 60 and 180 gives 11:00 to 13:00. The guard reads CurrentTitle, so a title must be
    /// selected.
    /// </summary>
    public void ResetConpetitionTime(DateTime StartTime)
    {
        if (CurrentTitle.m_DicCompetition.Count == 0)
        {
            return;
        }

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                continue;
            }

            iter.Current.Value.m_StartTime = StartTime.AddMinutes(iter.Current.Value.m_StartTimeSpan);
            iter.Current.Value.m_EndTime = StartTime.AddMinutes(iter.Current.Value.m_EndTimeSpan);
        }
    }

    /// <summary>
    /// Keeps competitions not yet played whose window strictly contains the current time, then
    /// sorts them with ConpetitionSort, latest end first. Returns null when there is no title or no
    /// competition, and an empty list when none is open.
    /// </summary>
    public List<WorldRankConpetitionInfo> GetProgressConpetition()
    {
        if (CurrentTitle == null)
        {
            return null;
        }
        if (CurrentTitle.m_DicCompetition.Count == 0)
        {
            return null;
        }

        List<WorldRankConpetitionInfo> sortedList = new List<WorldRankConpetitionInfo>();
        DateTime CurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                continue;
            }

            WorldRankConpetitionInfo pConp = iter.Current.Value;
            if (pConp == null)
            {
                continue;
            }
            // m_bPlay comes from SetPlayableConpetition, so a round already tried this week drops
            // out of both this list and GetNextConpetition.
            if (pConp.m_bPlay)
                continue;
            if (pConp.m_StartTime < CurrentTime && pConp.m_EndTime > CurrentTime)
            {
                sortedList.Add(pConp);
            }
        }

        sortedList.Sort(ConpetitionSort);
        return sortedList;
    }
    /// <summary>
    /// Same filter as GetProgressConpetition but for rounds that have not started yet; the end-time
    /// test only matters when an end lies before its start.
    /// </summary>
    public List<WorldRankConpetitionInfo> GetNextConpetition()
    {
        if (CurrentTitle == null)
        {
            return null;
        }

        if (CurrentTitle.m_DicCompetition.Count == 0)
        {
            return null;
        }

        List<WorldRankConpetitionInfo> sortedList = new List<WorldRankConpetitionInfo>();
        DateTime CurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                continue;
            }

            WorldRankConpetitionInfo pConp = iter.Current.Value;
            if (pConp == null)
            {
                continue;
            }
            if (pConp.m_bPlay)
                continue;
            if (pConp.m_StartTime > CurrentTime && pConp.m_EndTime > CurrentTime)
            {
                sortedList.Add(pConp);
            }
        }
        sortedList.Sort(ConpetitionSort);

        return sortedList;
    }

    /// <summary>
    /// Orders by end time, descending: ends of 12:00 and 14:00 put the 14:00 competition first.
    /// Equal ends compare as 0, and List.Sort does not keep their earlier order.
    /// </summary>
    private Int32 ConpetitionSort(WorldRankConpetitionInfo a, WorldRankConpetitionInfo b)
    {
        if (a.m_EndTime < b.m_EndTime)
        {
            return 1;
        }
        else if (a.m_EndTime == b.m_EndTime)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 현재 진행중인 요소 중 가장 마지막 요소를 반환한다.
    /// </summary>
    public WorldRankConpetitionInfo GetLastestConpetition()
    {
        if (CurrentTitle == null)
        {
            return null;
        }
        DateTime currnetTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime end = DateTime.MaxValue.Date;
        WorldRankConpetitionInfo Result = null;

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value.m_EndTime < currnetTime || iter.Current.Value.m_StartTime > currnetTime)
                continue;
            if (end > iter.Current.Value.m_EndTime)
            {
                Result = iter.Current.Value;
                end = iter.Current.Value.m_EndTime;
            }
        }
        return Result;
    }

    /// <summary>
    /// 다음에 진행될 것, 혹은 현재 진행중인 것 중 가장 마지막 요소를 반환한다.
    /// </summary>
    public WorldRankConpetitionInfo GetLastestConpetition(List<WorldRankConpetitionInfo> pList)
    {
        if (CurrentTitle == null)
        {
            return null;
        }
        DateTime currnetTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime end = DateTime.MaxValue;
        WorldRankConpetitionInfo Result = null;

        List<WorldRankConpetitionInfo>.Enumerator iter = pList.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.m_EndTime < currnetTime || iter.Current.m_StartTime > currnetTime)
                continue;
            if (end > iter.Current.m_EndTime)
            {
                Result = iter.Current;
                end = iter.Current.m_EndTime;
            }
        }
        return Result;
    }

    /// <summary>
    /// 다음에 진행될 것 중 가장 빠른 요소를 반환한다.
    /// </summary>
    public WorldRankConpetitionInfo GetFastestConpetition(List<WorldRankConpetitionInfo> pList)
    {
        if (CurrentTitle == null)
        {
            return null;
        }
        DateTime currnetTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime start = DateTime.MaxValue;
        WorldRankConpetitionInfo Result = null;

        List<WorldRankConpetitionInfo>.Enumerator iter = pList.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.m_EndTime < currnetTime)
                continue;
            if (start > iter.Current.m_StartTime)
            {
                Result = iter.Current;
                start = iter.Current.m_StartTime;
            }
        }
        return Result;
    }

    //미리보기 안내 메시지를 띄우기 위함. 날짜 및 라운드 이름을 출력하기 위함.
    public WorldRankConpetitionInfo GetLastEndConpetition()
    {
        if (CurrentTitle == null)
        {
            return null;
        }

        DateTime nowdate = Singleton<TimeManager>.Instance.GetCurrentTime();
        WorldRankConpetitionInfo Result = null;

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value.m_EndTime < nowdate)
            {
                Result = iter.Current.Value;
            }
        }
        return Result;
    }

    /// <summary>
    /// Keeps competitions whose start and end both lie at or before the given time and returns the
    /// latest-ending one: at 13:00, rounds ended at 10:00 and 12:00 give the 12:00 round. Returns
    /// null when none has ended.
    /// </summary>
    public WorldRankConpetitionInfo GetLastestConpetition(DateTime CurrentTime)
    {
        if (CurrentTitle == null)
        {
            return null;
        }

        DateTime end = DateTime.MinValue;
        WorldRankConpetitionInfo Result = null;

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value.m_EndTime > CurrentTime || iter.Current.Value.m_StartTime > CurrentTime)
                continue;
            if (end < iter.Current.Value.m_EndTime)
            {
                Result = iter.Current.Value;
                end = iter.Current.Value.m_EndTime;
            }
        }
        return Result;
    }

    /// <summary>
    /// Schedules ShowInGameMassage for each bookmarked competition that has not ended and has not
    /// started yet; a bookmarked round already running gets no alarm here.
    /// </summary>
    public void CheckStartedConpetition()
    {
        if (m_bFlagSetAlarm)
            return;

        if (CurrentTitle == null)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - CheckStartedConpetition - CurrentTitle is null!");
            return;
        }

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                continue;
            }

            if (iter.Current.Value.m_bBookMark == false)
            {
                continue;
            }

            if (iter.Current.Value.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime())
            {
                continue;
            }

            int milisec = 0;
            if (Singleton<TimeManager>.Instance.GetCurrentTime() < iter.Current.Value.m_StartTime)
            {
                TimeSpan time = iter.Current.Value.m_StartTime - Singleton<TimeManager>.Instance.GetCurrentTime();
                // Seconds are truncated before the multiply, so 90.7 seconds becomes 90000 ms; the
                // int product only fits for delays under about 24.8 days.
                milisec = (int)time.TotalSeconds * 1000;
                Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFuncArg1(ShowInGameMassage), milisec, false, iter.Current.Value.m_iConpetitionID);
            }
        }
        // The flag is set even when nothing was scheduled, which blocks every later bulk pass.
        m_bFlagSetAlarm = true;
    }

    /// <summary>
    /// Schedules one alarm for one competition under the same rules, but without the
    /// m_bFlagSetAlarm check, so each call adds another scheduled callback.
    /// </summary>
    public void SetStartedConpetition(WorldRankConpetitionInfo pConpetition)
    {
        if (pConpetition.m_bBookMark == false)
        {
            return;
        }

        if (pConpetition.m_EndTime < Singleton<TimeManager>.Instance.GetCurrentTime())
        {
            return;
        }

        int milisec = 0;
        if (Singleton<TimeManager>.Instance.GetCurrentTime() < pConpetition.m_StartTime)
        {
            TimeSpan time = pConpetition.m_StartTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            milisec = (int)time.TotalSeconds * 1000;
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFuncArg1(ShowInGameMassage), milisec, false, pConpetition.m_iConpetitionID);
        }
    }

    /// <summary>
    /// Runs when an alarm fires, possibly long after scheduling, so it checks everything again:
    /// only on the "MainMenu" scene, only for a known and still bookmarked competition, not while
    /// an old-style alarm screen is on the canvas, and not while any of the three room managers has
    /// a game type set.
    /// </summary>
    public void ShowInGameMassage(int pConpetitionID)
    {
        if (CSceneMgr.Instance.CurrentScene.SceneResourceName != "MainMenu")
        {
            return;
        }

        if (CurrentTitle == null)
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - ShowInGameMassage - CurrentTitle is null!");
            return;
        }

        if (!CurrentTitle.m_DicCompetition.ContainsKey(pConpetitionID))
        {
            Singleton<LogManager>.Instance.LogError("WorldRanking - ShowInGameMassage - pConpetitionID is null! " + pConpetitionID);
            return;
        }

        WorldRankConpetitionInfo pConpetition = CurrentTitle.m_DicCompetition[pConpetitionID];
        if (pConpetition.m_bBookMark == false)
        {
            return;
        }

        // Scans the canvas children so a second old-style alarm is not stacked over an existing
        // one.
        for (int i = 0; i < GuiManager.Instance.Canvas.GetChildControlCount(); ++i)
        {
            UI_AlarmWorldRankStart pLastScreen = GuiManager.Instance.Canvas.GetChildControl(i) as UI_AlarmWorldRankStart;
            if (pLastScreen != null)
            {
                return;
            }
        }

        if (Singleton<CustomConpetitionRoomManager>.Instance.CurGameType != null
            || Singleton<RealRoomManager>.Instance.CurGameType != null
            || Singleton<RoomManager>.Instance.CurGameType != null)
        {
            return;
        }

        // The old GUI builds the alarm directly on the canvas; the other GUI pushes a prefab
        // through UIManager and fills it only when the push returned a screen.
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_AlarmWorldRankStart(GuiManager.Instance.Canvas, pConpetition, true);
        }
        else
        {
            UI_AlarmWorldChampStart pScreen = UIManager.Instance.Push<UI_AlarmWorldChampStart>("Alarm/AlarmWorldChampStart", false, true);
            if (pScreen != null)
                pScreen.InitExclusive(pConpetition, null, null, 1);
        }
    }

    /// <summary>
    /// Each of these list helpers always returns true; the Count test just skips clearing an empty
    /// list.
    /// </summary>
    public bool RoundPlayerListClear()
    {
        if (m_lstRoundPlayer.Count > 0)
            m_lstRoundPlayer.Clear();
        return true;
    }
    public bool PlayerListClear()
    {
        if (m_lstPlayer.Count > 0)
            m_lstPlayer.Clear();
        return true;
    }

    public bool LastWeekPlayerListClear()
    {
        if (m_lstLastWeekPlayer.Count > 0)
            m_lstLastWeekPlayer.Clear();
        return true;
    }

    /// <summary>
    /// Appends without removing duplicates and returns the new total, so repeated pages build up
    /// until PlayerListClear is called.
    /// </summary>
    public int PlayerListAdd(List<WorldRankPlayerInfo> addPlayerList)
    {
        if (addPlayerList.Count <= 0)
            return m_lstPlayer.Count;

        foreach (WorldRankPlayerInfo pList in addPlayerList)
        {
            m_lstPlayer.Add(pList);
        }

        return m_lstPlayer.Count;
    }

    public int LastWeekPlayerListAdd(List<WorldRankPlayerInfo> addPlayerList)
    {
        if (addPlayerList.Count <= 0)
            return m_lstLastWeekPlayer.Count;

        foreach (WorldRankPlayerInfo pList in addPlayerList)
        {
            m_lstLastWeekPlayer.Add(pList);
        }

        return m_lstLastWeekPlayer.Count;
    }

    /// <summary>
    /// 지난주 리더보드 리스트 세팅
    /// </summary>
    public bool MakeLastWeekPlayer(NetMessage.sGAME_ANS_WORLDRANK_BEFORE_RANK_INFO msg)
    {
        List<WorldRankPlayerInfo> addPlayerList = new List<WorldRankPlayerInfo>();
        List<long> ListUID = new List<long>();
        for (int i = 0; i < 25; i++)
        {
            WorldRankPlayerInfo pInfo = new WorldRankPlayerInfo(msg.worldRankRank[i]);
            if (pInfo.m_UID == 0)
            {
                continue;
            }
            ListUID.Add(pInfo.m_UID);
            addPlayerList.Add(pInfo);
        }

        GetProfile(ListUID);

        LastWeekPlayerListAdd(addPlayerList);
        // Tie flags are set on PlayerList, not on the last-week list filled just above.
        CheckPlayerTieInfo();
        return true;
    }

    /// <summary>
    /// Removes the entry whose UID equals the room manager's own player, then inserts the given
    /// info at index rank-1 when that index lies inside the list. Rank 3 in a list of 10 goes to
    /// index 2; rank 0, or rank 12 in a list of 10, is appended at the end.
    /// </summary>
    public void PlayerListMyPosition(WorldRankPlayerInfo myPlayerInfo)
    {
        int MyIdx = m_lstPlayer.FindIndex(x => x.m_UID == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId);
        if (MyIdx >= 0)
            m_lstPlayer.RemoveAt(MyIdx);

        if (0 <= (myPlayerInfo.m_iWorldRank - 1)
            && m_lstPlayer.Count > (myPlayerInfo.m_iWorldRank - 1)
            && myPlayerInfo.m_iWorldRank <= 2147483647)
        { m_lstPlayer.Insert((int)(myPlayerInfo.m_iWorldRank - 1), myPlayerInfo); }
        else
            m_lstPlayer.Add(myPlayerInfo);

        Singleton<LogManager>.Instance.Log("WorldRanking - PlayerListMyPosition - myPlayerInfo(MyIdx) : " + MyIdx);

    }

    /// <summary>
    /// Turns percent brackets into rank brackets with the rate table. A m_MaxPercent of 0.1 gives
    /// 10, and the first rate entry whose m_iPercent is at least 10 supplies m_MaxRank; without
    /// such an entry the rank is 0. A bracket whose m_MinPersent is 0 starts at the previous
    /// bracket's m_MaxRank plus 1. lastRank follows every bracket, rank-type ones included. Needs
    /// CurrentTitle and must run after MakePlayerRate.
    /// </summary>
    public void CalRewardPercent()
    {
        List<WorldRankRewardTitle>.Enumerator iter = CurrentTitle.m_lstRewardTotal.GetEnumerator();
        double lastRank = 0;
        while (iter.MoveNext())
        {
            if (iter.Current.m_eGetType == gs.WORLDRANK_REWARD_GET_TYPE.REWARD_GET_TYPE_PERCENT)
            {
                int temp = Mathf.FloorToInt(iter.Current.m_MaxPercent * 100);
                WorldRankPlayerRate rate = PlayerRate.Find(x => x.m_iPercent >= temp);
                if (rate == null)
                {
                    iter.Current.m_MaxRank = 0;
                }
                else
                {
                    iter.Current.m_MaxRank = rate.m_iMaxRank;
                }
                temp = Mathf.FloorToInt(iter.Current.m_MinPersent * 100);
                rate = PlayerRate.Find(x => x.m_iPercent >= temp);
                if (rate == null)
                {
                    iter.Current.m_MinRank = 0;
                }
                else
                {
                    iter.Current.m_MinRank = rate.m_iMinRank;
                }

                if (iter.Current.m_MinPersent == 0)
                {
                    iter.Current.m_MinRank = lastRank + 1;
                }
            }
            lastRank = iter.Current.m_MaxRank;
        }
    }

    /// <summary>
    ///  경기 시작전 Ticket & 이전 Hole 정보 요청후 호출되는 함수
    ///  이 함수는 message handler에서 호출 된다
    ///  action은 GetWorldRankRoundInfo 을 통해 얻어짐
    /// </summary>
    public void CallWorldRankSection(NetMessage.sGAME_ANS_WORLDRANK_ROUND_INFO msg)
    {
        //결과 전 인포 정보 갱신용
        Singleton<WorldRankManager>.Instance.SetPlayableConpetition(msg);

        //게임메뉴 select 경유
        if (Singleton<WorldRankManager>.Instance.ActSelectGameMode == gs.WORLDRANK_PLAY_STATE.PLAY_STATE_SELECTMODE)
        {
            if (msg.err == 0 || msg.err == 299)
            {
                Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
                Singleton<WorldRankManager>.Instance.GoConpetition = null;
                CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_TYPE_WORLDRANKING, "aavvv");
            }
        }
        else if (Singleton<WorldRankManager>.Instance.ActSelectGameMode == gs.WORLDRANK_PLAY_STATE.PLAY_STATE_MAINMODE)
        {
            Singleton<WorldRankManager>.Instance.GoConpetition = null;
        }
        // 스타트 버튼 누르고 바로 경기 할 때 진입
        else if (Singleton<WorldRankManager>.Instance.ActSelectGameMode == gs.WORLDRANK_PLAY_STATE.PLAY_STATE_GAMEFINISH)
        {

            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
            Singleton<WorldRankManager>.Instance.GoConpetition = null;
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_TYPE_WORLDRANKING, "aavvv");
        }
        // 알림에서 dialog 눌러서 미리보기 확인하는 경우
        else if (Singleton<WorldRankManager>.Instance.ActSelectGameMode == gs.WORLDRANK_PLAY_STATE.PLAY_STATE_ALRAM)
        {
            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_TYPE_WORLDRANKING, "aavvv");
        }
        else if (Singleton<WorldRankManager>.Instance.ActSelectGameMode == gs.WORLDRANK_PLAY_STATE.PLAY_STATE_RESULT)
        {
            Singleton<WorldRankManager>.Instance.GoConpetition = null;
            Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RANK_INFO(1);
        }

        Singleton<WorldRankManager>.Instance.ActSelectGameMode = gs.WORLDRANK_PLAY_STATE.PLAY_STATE_NONE;
    }

    /// <summary>
    /// Builds the week locally from the clock instead of a server message. Elapsed minutes divided
    /// by m_ResetTimeSpan, truncated, plus one gives the week: 23040 minutes with a span of 10080
    /// is 2.28, so week 3, and course index 3 % 5 + 1 = 4. The player's stats are zeroed and the
    /// tickets set to 0.
    /// </summary>
    public void MakeConpetition()
    {
        if (CurrentTitle == null)
        {
            CUtil.Instance.CreateMessageBoxOK("CurrentTitle is Null!", ConstEHeader.EHTYPE.EH_TYPE_IGNORE, null);
            return;
        }

        // 시즌과 시간에 따른 코스 적용
        double timeg = (Singleton<TimeManager>.Instance.GetCurrentTime() - CurrentTitle.m_StartTime).TotalMinutes / CurrentTitle.m_ResetTimeSpan;
        int Inumber = (int)timeg;

        // Truncation goes toward zero, so a clock up to one span before the title start still
        // gives week 1.
        CurrentTitle.m_iWeek = Inumber + 1;
        int courseIdx = CurrentTitle.m_iWeek % 5 + 1;

        //리더보드 세팅
        m_iTicket = 0;
        m_MyPlayerInfo.m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
        m_MyPlayerInfo.m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        m_MyPlayerInfo.m_eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        m_MyPlayerInfo.m_strNational = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
        m_MyPlayerInfo.m_strNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
        m_MyPlayerInfo.m_iWorldRank = 0;
        m_MyPlayerInfo.m_iParticipate = 0;
        m_MyPlayerInfo.m_iToprank = 0;
        m_MyPlayerInfo.m_iWinAmount = 0;
        m_MyPlayerInfo.m_iRankPoint = 0;

        // Week start, reward time, next week start and closing time all count from
        // m_FirstStartTime, so SetWorldRankTitle must have set it for this title.
        m_TitleStartTime = m_FirstStartTime.AddMinutes((CurrentTitle.m_iWeek - 1) * CurrentTitle.m_ResetTimeSpan);
        m_RealStartTime = m_TitleStartTime.AddMinutes(CurrentTitle.m_RewardTime);
        m_NextStartTime = m_FirstStartTime.AddMinutes(CurrentTitle.m_iWeek * CurrentTitle.m_ResetTimeSpan);
        m_TitleCloseTime = m_TitleStartTime.AddMinutes(CurrentTitle.m_EndTimeSpan);

        m_CurrentStartTime = DateTime.MaxValue;
        m_CurrnetEndTime = DateTime.MinValue;
        m_sortedlstConpetition.Clear();
        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.m_StartTime = m_TitleStartTime.AddMinutes(iter.Current.Value.m_StartTimeSpan);
            iter.Current.Value.m_EndTime = m_TitleStartTime.AddMinutes(iter.Current.Value.m_EndTimeSpan);

            if (m_CurrentStartTime > iter.Current.Value.m_StartTime)
            {
                m_CurrentStartTime = iter.Current.Value.m_StartTime;
            }
            if (m_CurrnetEndTime < iter.Current.Value.m_EndTime)
            {
                m_CurrnetEndTime = iter.Current.Value.m_EndTime;
            }

            // A competition whose course set is missing, or has fewer tournaments than courseIdx,
            // keeps its earlier tournament and stays out of m_sortedlstConpetition, though its
            // times already went into m_CurrentStartTime and m_CurrnetEndTime.
            if (!CurrentTitle.m_DicCourseSet.ContainsKey(iter.Current.Value.m_iCourseSetID))
            {
                Singleton<LogManager>.Instance.LogError("CourseSetID[" + iter.Current.Value.m_iCourseSetID + "] isn't Existed!");
                continue;
            }
            else if ((CurrentTitle.m_DicCourseSet[iter.Current.Value.m_iCourseSetID].m_lstTournament.Count < courseIdx) || (0 > courseIdx))
            {
                Singleton<LogManager>.Instance.LogError("CourseSetID[" + iter.Current.Value.m_iCourseSetID + "] /courseIdx[" + courseIdx + "] isn't Existed!");
                continue;
            }

            iter.Current.Value.m_Tournament = CurrentTitle.m_DicCourseSet[iter.Current.Value.m_iCourseSetID].m_lstTournament[courseIdx - 1];
            // Recomputes the GP total now that the competition is confirmed for this week.
            CalTotalReward(iter.Current.Value);
            if (!m_sortedlstConpetition.Contains(iter.Current.Value))
            {
                m_sortedlstConpetition.Add(iter.Current.Value);
            }
        }


    }

    /// <summary>
    /// 현재 주 챔피언쉽의 상황을 주 챔피언쉽서버로부터 얻은 정보를 바탕으로 MAKE 해줌
    /// 일정확인, 내 랭킹, 대회 참가 여부, 획득 스코어 등
    /// </summary>
    public bool MakeConpetition(NetMessage.sGAME_ANS_WORLDRANK_INFO msg)
    {
        if (CurrentTitle == null)
        {
            CUtil.Instance.CreateMessageBoxOK("CurrentTitle is Null!", ConstEHeader.EHTYPE.EH_TYPE_IGNORE, null);
            return false;
        }

        LoadLocalPlayerInfoData(CurrentTitle.m_strTitleID);
        if (CurrentTitle.m_iWeek != msg.worldRankId)
        {
            ResetPlayerConpetition(CurrentTitle.m_strTitleID);
            SaveLocalPlayerInfoData(CurrentTitle.m_strTitleID);
        }

        // 시즌과 시간에 따른 코스 적용
        CurrentTitle.m_iWeek = msg.worldRankId;
        // Weeks cycle through course positions 2, 3, 4, 5, 1: week 4 gives 5 and week 10 gives 1.
        int courseIdx = CurrentTitle.m_iWeek % 5 + 1;

        //리더보드 세팅
        m_iTicket = msg.prCount;
        m_MyPlayerInfo.m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
        m_MyPlayerInfo.m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        m_MyPlayerInfo.m_eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        m_MyPlayerInfo.m_strNational = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
        m_MyPlayerInfo.m_strNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
        m_MyPlayerInfo.m_nIconId = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId;
        m_MyPlayerInfo.m_iWorldRank = msg.myRank;
        m_MyPlayerInfo.m_iParticipate = msg.playRoundCount;
        m_MyPlayerInfo.m_iToprank = msg.top3Count;
        m_MyPlayerInfo.m_iWinAmount = msg.top1Count;
        m_MyPlayerInfo.m_iRankPoint = msg.rankPoint;

        m_TitleStartTime = m_FirstStartTime.AddMinutes((CurrentTitle.m_iWeek - 1) * CurrentTitle.m_ResetTimeSpan);
        m_RealStartTime = m_TitleStartTime.AddMinutes(CurrentTitle.m_RewardTime);
        m_NextStartTime = m_FirstStartTime.AddMinutes(CurrentTitle.m_iWeek * CurrentTitle.m_ResetTimeSpan);
        m_TitleCloseTime = m_TitleStartTime.AddMinutes(CurrentTitle.m_EndTimeSpan);

        m_CurrentStartTime = DateTime.MaxValue;
        m_CurrnetEndTime = DateTime.MinValue;

        m_bRecvReward = ((msg.recvReward) == 1) ? true : false;

        m_sortedlstConpetition.Clear();
        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.m_StartTime = m_TitleStartTime.AddMinutes(iter.Current.Value.m_StartTimeSpan);
            iter.Current.Value.m_EndTime = m_TitleStartTime.AddMinutes(iter.Current.Value.m_EndTimeSpan);

            if (m_CurrentStartTime > iter.Current.Value.m_StartTime)
            {
                m_CurrentStartTime = iter.Current.Value.m_StartTime;
            }
            if (m_CurrnetEndTime < iter.Current.Value.m_EndTime)
            {
                m_CurrnetEndTime = iter.Current.Value.m_EndTime;
            }

            if (!CurrentTitle.m_DicCourseSet.ContainsKey(iter.Current.Value.m_iCourseSetID))
            {
                Singleton<LogManager>.Instance.LogError("CourseSetID[" + iter.Current.Value.m_iCourseSetID + "] isn't Existed!");
                continue;
            }
            else if ((CurrentTitle.m_DicCourseSet[iter.Current.Value.m_iCourseSetID].m_lstTournament.Count < courseIdx) || (0 > courseIdx))
            {
                Singleton<LogManager>.Instance.LogError("CourseSetID[" + iter.Current.Value.m_iCourseSetID + "] /courseIdx[" + courseIdx + "] isn't Existed!");
                continue;
            }

            iter.Current.Value.m_Tournament = CurrentTitle.m_DicCourseSet[iter.Current.Value.m_iCourseSetID].m_lstTournament[courseIdx - 1];
            CalTotalReward(iter.Current.Value);
            if (!m_sortedlstConpetition.Contains(iter.Current.Value))
            {
                m_sortedlstConpetition.Add(iter.Current.Value);
            }
        }

        //대회 순위 및 트로피 종류 셋팅
        MakePlayerRate(msg);
        CalRewardPercent();
        CheckStartedConpetition();
        SaveLocalPlayerInfoData(CurrentTitle.m_strTitleID);
        return true;
    }

    /// <summary>
    /// The bounds check runs before sorting, and each call sorts the shared list in place, so an
    /// index always means position in start-time order. A negative or out-of-range index gives
    /// null.
    /// </summary>
    public WorldRankConpetitionInfo GetConpetitionInfoByStartTime(int index)
    {
        if (index < 0)
            return null;
        if (m_sortedlstConpetition.Count <= index)
            return null;

        m_sortedlstConpetition.Sort(new WorldRankCompetitionCompare_StartTime());

        return m_sortedlstConpetition[index];
    }

    /// <summary>
    /// Adds up every GP amount across all rank entries of the competition's reward group: GP of
    /// 500, 300 and 100 for ranks 1 to 3 give 900. The total is reset to 0 first so repeated calls
    /// do not add up, and stays 0 when the group is missing.
    /// </summary>
    public void CalTotalReward(WorldRankConpetitionInfo pConpetition)
    {
        pConpetition.m_iTotalReward = 0;
        if (pConpetition == null)
            return;
        if (!CurrentTitle.m_DicRewardRound.ContainsKey(pConpetition.m_iRewardIdx))
            return;
        foreach (WorldRankRewardRound roundReward in CurrentTitle.m_DicRewardRound[pConpetition.m_iRewardIdx])
        {
            foreach (WorldRankRewardBase.sRewardStruct pReward in roundReward.m_sReward)
            {
                if (pReward.m_etype == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP)
                {
                    pConpetition.m_iTotalReward += pReward.m_iAmount;
                }
            }
        }
    }
    /// <summary>
    /// Picks the round reward for the finishing rank and collects per-hole bonuses for up to nine
    /// holes of the finished round. It reads CurrentTitle without a null test, so a title must be
    /// selected.
    /// </summary>
    public void CheckRoundReward(NetMessage.sGAME_NOT_GAME_RESULT pResultData)
    {
        if (pResultData == null)
        {
            Singleton<LogManager>.Instance.LogError("Result Data is null!!");
            return;
        }
        if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicCompetition.ContainsKey(pResultData.additionalId))
        {
            int round_reward_index = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicCompetition[pResultData.additionalId].m_iRewardIdx;
            if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicRewardRound.ContainsKey(round_reward_index))
            {
                Singleton<WorldRankManager>.Instance.CurrentRewardRound = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicRewardRound[round_reward_index].Find(x => x.m_iRank == pResultData.data.rank);
                if (Singleton<WorldRankManager>.Instance.CurrentRewardRound == null)
                {
                    CUtil.Instance.CreateMessageBoxOK("not Reward!", ConstEHeader.EHTYPE.EH_TYPE_IGNORE, null);
                }
            }
        }

        Singleton<WorldRankManager>.Instance.CurrentListBonusReward.Clear();
        // When the competition is unknown the bonus group key stays 0, so a group configured under
        // ID 0 still applies.
        int round_bonus_reward = 0; //non reward
        if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicCompetition.ContainsKey(pResultData.additionalId))
        {
            round_bonus_reward = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicCompetition[pResultData.additionalId].m_iBunusRewardIdx;
        }
        if (Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicBonusRewardRound.ContainsKey(round_bonus_reward))
        {
            List<WorldRankBonusRewardRound> listBonus = Singleton<WorldRankManager>.Instance.CurrentTitle.m_DicBonusRewardRound[round_bonus_reward];
            // Without a tour in ResultViewData the method returns with the bonus list already
            // cleared.
            if (Singleton<ResultViewData>.Instance.mTour == null)
                return;
            Int32 holeCount = Singleton<ResultViewData>.Instance.mTour.m_kCourse.m_nHoleCount;
            Int32 startHole = Singleton<ResultViewData>.Instance.StartHole;
            for (int i = 1; i <= 9; ++i)
            {
                // Walks nine holes from the start hole and wraps past the last one. With 18 holes
                // and start hole 12, steps 8 and 9 give (19 % 19) + 19 / 19 = 1 and (20 % 19) + 1
                // = 2, so the sequence is 12 to 18, then 1 and 2.
                Int32 hole = (startHole + i - 1) % (holeCount + 1) + (startHole + i - 1) / (holeCount + 1);

                if (Singleton<ResultViewData>.Instance.UseHole.Count <= (hole - 1))
                    continue;

                if (Singleton<ResultViewData>.Instance.UseHole[hole - 1] == false)
                    continue;

                Int32 holePar = CCourseData.Instance.GetParNumberByCourseIndex(Singleton<ResultViewData>.Instance.CourseIndex, hole);
                // HoleScore holds strokes relative to par, so adding the par gives the stroke
                // count; score == 1 is a hole-in-one, and score - holePar turns it back into the
                // relative value used by the next two tests.
                Int32 score = Singleton<ResultViewData>.Instance.HoleScore[hole - 1].score + holePar;
                // At most one bonus is added per hole. When the better bonus type has no
                // configured reward the hole falls through: a par-4 ace with no hole-in-one reward
                // takes the albatross reward, and without that the eagle reward.
                if (score == 1)
                {
                    var reward = listBonus.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_HOLEINONE);
                    if (reward != null)
                    {
                        Singleton<WorldRankManager>.Instance.CurrentListBonusReward.Add(reward);
                        continue;
                    }
                }
                if (score - holePar < -2)
                {
                    var reward = listBonus.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_ALBATROSS);
                    if (reward != null)
                    {
                        Singleton<WorldRankManager>.Instance.CurrentListBonusReward.Add(reward);
                        continue;
                    }
                }
                if (score - holePar < -1)
                {
                    var reward = listBonus.Find(x => x.eType == gs.WORLDRANK_REWARD_BONUS_TYPE.REWARD_BONUS_TYPE_EAGLE);
                    if (reward != null)
                    {
                        Singleton<WorldRankManager>.Instance.CurrentListBonusReward.Add(reward);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets every competition's played flag, rank, score and reward, then applies the server
    /// rounds; round IDs missing from the title are ignored. A tryCount above 0 marks the round as
    /// played. Bookmarks and week are saved afterwards.
    /// </summary>
    public void SetPlayableConpetition(NetMessage.sGAME_ANS_WORLDRANK_ROUND_INFO msg)
    {
        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = CurrentTitle.m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                continue;
            }
            iter.Current.Value.m_bPlay = false;

            iter.Current.Value.m_iRank = 0;
            iter.Current.Value.m_iScore = 0;
            iter.Current.Value.m_iReward = 0;
        }

        foreach (NetMessage.WORLDRANK_ROUND conpetition in msg.worldRankRound)
        {
            if (CurrentTitle.m_DicCompetition.ContainsKey(conpetition.worldRankRoundId))
            {
                CurrentTitle.m_DicCompetition[conpetition.worldRankRoundId].m_bPlay = (conpetition.tryCount > 0) ? true : false;

                CurrentTitle.m_DicCompetition[conpetition.worldRankRoundId].m_iRank = conpetition.rank;
                CurrentTitle.m_DicCompetition[conpetition.worldRankRoundId].m_iScore = conpetition.score;
                // 랭킹 포인트 추가
                CurrentTitle.m_DicCompetition[conpetition.worldRankRoundId].m_iReward = conpetition.rankPoint;
            }
        }

        SaveLocalPlayerInfoData(CurrentTitle.m_strTitleID);

        return;
    }

    /// <summary>
    /// Player 등수로 비율 대조하여 등수 얻기 (보완되므로 사용하면 안됩니다.)
    /// </summary>
    public double CalMyRankWithRate(int RankPoint)
    {
        if (PlayerRate.Count == 0)
            return 0;

        double rank = 0;

        int idx = PlayerRate.FindIndex(x => x.m_iRoundPoint <= RankPoint);
        int preIdx = idx - 1;


        if (idx < 0)
        {
            // 뒤에 없다 ㅜㅜ 못찾았다!
            return 0;
        }

        if (preIdx < 0)
        {
            // 앞에 없을때 0으로 한다.
            preIdx = 0;
        }

        double a = PlayerRate[preIdx].m_iRoundPoint;
        double a2 = PlayerRate[idx].m_iRoundPoint;

        double ar = PlayerRate[preIdx].m_iMinRank;
        double ar2 = PlayerRate[idx].m_iMinRank;

        rank = ((a - RankPoint) / (a - a2)) * (ar2 - ar) + ar;

        return Math.Round(rank);
    }

    /// <summary>
    /// Player 등수 얻기
    /// </summary>
    public double CalMyRank(int RankPoint)
    {
        double rank = 0;

        if (PlayerList.Count == 0)
        {
            return rank = 0;
        }

        WorldRankPlayerInfo info = PlayerList.Find(x => x.m_iRankPoint <= RankPoint && x.m_UID != MyPlayer.m_UID);
        if (info != null)
        {
            double value = Int32.MaxValue;
            WorldRankPlayerInfo MyInfo = PlayerList.Find(x => x.m_UID == MyPlayer.m_UID);

            if (MyInfo == null)
            {
                // When our own entry is missing from the list, a rank of 0 is replaced with
                // Int32.MaxValue before the other player's rank is returned.
                if (MyPlayer.m_iWorldRank == 0)
                    MyPlayer.m_iWorldRank = Int32.MaxValue;
                value = info.m_iWorldRank;
            }
            else
            {
                MyPlayer.m_iWorldRank = MyInfo.m_iWorldRank;

                if (((PlayerList.IndexOf(info) - 1 >= 0) && (PlayerList.IndexOf(info) - 1 == PlayerList.IndexOf(MyInfo)) && (info.m_iWorldRank > MyPlayer.m_iWorldRank)))
                    value = MyPlayer.m_iWorldRank;
                else
                    value = info.m_iWorldRank;
            }
            rank = value;
            if (rank != 0)
                return rank;
        }

        /*
         * ex) me m_RankPoint : 84860
         * after) double rank = 10.765;
         */
        int NextIdx = PlayerRate.FindIndex(x => x.m_iRoundPoint <= RankPoint);
        int PreIdx = NextIdx - 1;

        if (NextIdx < 0)
        {
            // 뒤에 없다 ㅜㅜ 못찾았다!
            return 0;
        }

        if (PreIdx < 0)
        {
            // 앞에 없을때 0으로 한다.
            PreIdx = 0;
        }

        double a;
        double a2;
        double ar;
        double ar2;
        // When even the first rate entry qualifies, interpolation runs between the top listed
        // player and that entry: 50000 points at rank 1, a first entry of 40000 at rank 11, and
        // 45000 own points give 0.5 * 10 + 1 = 6.
        if (NextIdx == 0 && PreIdx == 0)
        {
            a = PlayerList[0].m_iRankPoint;
            a2 = PlayerRate[NextIdx].m_iRoundPoint;

            ar = Mathf.RoundToInt((float)PlayerList[0].m_iWorldRank);
            ar2 = PlayerRate[NextIdx].m_iMinRank;
        }
        else
        {
            a = PlayerRate[PreIdx].m_iRoundPoint;
            a2 = PlayerRate[NextIdx].m_iRoundPoint;

            ar = PlayerRate[PreIdx].m_iMinRank;
            ar2 = PlayerRate[NextIdx].m_iMinRank;
        }
        rank = ((a - RankPoint) / (a - a2)) * (ar2 - ar) + ar;

        return Math.Round(rank);
    }

    /// <summary>
    /// 서버로부터 받은 Player 리스트로 월드선수권 리스트를 채움
    /// </summary>
    public bool SortPlayerList()
    {
        int iRankPoint = 0;
        double worldRank = 0;

        foreach (WorldRankPlayerInfo player in PlayerList)
        {
            //자신보다 낮은 애들은 값 보정하지 않음
            if (player.m_UID == MyPlayer.m_UID && MyPlayer.m_iWorldRank > PlayerList.Count - 1)
                continue;

            // iRankPoint starts at 0, so a first player with 0 points keeps rank 0.
            if (iRankPoint != player.m_iRankPoint)
            {
                worldRank = PlayerList.IndexOf(player) + 1;
            }

            player.m_iWorldRank = worldRank;
            iRankPoint = player.m_iRankPoint;
        }
        return true;
    }

    /// <summary>
    /// 월드선수권 결과 리스트의 랭킹을 채우고 MyRank값을 채움
    /// </summary>
    public bool MakePlayerRate(NetMessage.sGAME_ANS_WORLDRANK_INFO msg)
    {
        m_lstPlayerRate.Clear();
        Int32 i = 0;
        for (i = 0; i < 10; i++)
        {
            WorldRankPlayerRate pUser = new WorldRankPlayerRate(msg.worldRankStandard[i]);
            m_lstPlayerRate.Add(pUser);
        }

        return true;
    }

    /// <summary>
    /// 다음에 할 라운드에 같이 참여하는 상대들의 정보를 셋팅
    /// </summary>
    public bool MakeRoundPlayer(NetMessage.sGAME_ANS_WORLDRANK_ROOM_RANK_INFO msg)
    {
        RoundPlayerList.Clear();
        if (msg.err != 0)
        {
            return false;
        }

        List<WorldRankPlayerInfo> lstTemp = new List<WorldRankPlayerInfo>();
        List<long> ListUID = new List<long>();

        foreach (var p in msg.worldRankRank)
        {
            WorldRankPlayerInfo pPlayer = new WorldRankPlayerInfo();
            if (p.uId == 0)
            {
                continue;
            }

            if (m_MyPlayerInfo.m_UID == p.uId)
            {
                continue;
            }

            pPlayer.m_UID = p.uId;

            NetPlayerBase pTarget = Singleton<RoomManager>.Instance.GetPlayerByHubUniqueId(p.uId);
            if (pTarget == null)
                continue;

            pPlayer.m_byLevel = pTarget.GetJoinInfo().level;
            pPlayer.m_eGrade = (NetMessage.eCHAR_GRADE)pTarget.GetJoinInfo().grade;
            pPlayer.m_strNational = pTarget.m_strNatinalCode;
            pPlayer.m_strNick = pTarget.m_strNick;

            pPlayer.m_iWorldRank = p.rankPoint;
            pPlayer.m_iParticipate = p.playRoundCount;
            pPlayer.m_iToprank = p.top3Count;
            pPlayer.m_iWinAmount = p.top1Count;
            pPlayer.m_iRankPoint = p.rankPoint;

            lstTemp.Add(pPlayer);
            ListUID.Add(pPlayer.m_UID);
        }

        // Our own entry is the shared m_MyPlayerInfo instance, added after the other players and
        // before the AI players.
        lstTemp.Add(m_MyPlayerInfo);
        
        GetProfile(ListUID);
        

        RoundPlayerList = lstTemp;

        //npc set
        SetNPCRoundPlayer();

        // SortRoundPlayer keeps only players matched to a room player, so entries without a match
        // are dropped here.
        SortRoundPlayer();
        return true;
    }

    /// <summary>
    /// NPC로 추가되는 Player의 경우에 대해서도 Sort 적용 필요
    /// </summary>
    public bool SetNPCRoundPlayer()
    {
        System.Collections.IDictionaryEnumerator iter = Singleton<RoomManager>.Instance.GetPlayerEnumerator();
        while (iter.MoveNext())
        {
            NetAIPlayer pTarget = iter.Entry.Value as NetAIPlayer;
            if (pTarget == null)
                continue;

            WorldRankPlayerInfo pUserInfo = new WorldRankPlayerInfo();
            pUserInfo.m_byLevel = pTarget.GetJoinInfo().level;
            pUserInfo.m_eGrade = (NetMessage.eCHAR_GRADE)pTarget.GetJoinInfo().grade;
            pUserInfo.m_strNational = pTarget.m_strNatinalCode;
            pUserInfo.m_strNick = pTarget.m_strNick;

            pUserInfo.m_iWorldRank = 0;
            pUserInfo.m_iParticipate = 0;
            pUserInfo.m_iToprank = 0;
            pUserInfo.m_iWinAmount = 0;
            pUserInfo.m_iRankPoint = 0;
            RoundPlayerList.Add(pUserInfo);
        }
        return true;
    }


    /// <summary>
    /// Tour 내 Player 스타트 순서를 sort 해 줌
    /// </summary>
    public bool SortRoundPlayer()
    {
        List<WorldRankPlayerInfo> lstTemp = new List<WorldRankPlayerInfo>();


        HoleResult prev = null;

        prev = Singleton<GameHistoryManager>.Instance.GetHoleResult(Singleton<GameHistoryManager>.Instance.GetPrevHole(CEngine.Instance.m_nHoleNumber));

        if (prev != null)
        {

            // 마지막에 플레이한 라운드에 player 가 있을 경우
            HoleResultData px = prev.GetFirstRank();

            if (px != null)
            {
                while (px != null)
                {
                    NetPlayerBase netplayer = Singleton<RoomManager>.Instance.GetPlayerByLoginId(px.loginId);

                    if (netplayer != null)
                    {
                        WorldRankPlayerInfo info = RoundPlayerList.Find(x => x.m_strNick == netplayer.LoginID);
                        if (info != null)
                        {
                            lstTemp.Add(info);
                        }
                    }
                    else
                    {
                        Singleton<LogManager>.Instance.LogError("[Error]Player List null exception player id: " + px.loginId);
                    }
                    // GetFirstRank and GetNextRank walk an iterator kept inside the HoleResult, so
                    // the loop ends when GetNextRank returns null.
                    px = prev.GetNextRank();
                }// while
            }
        }
        else
        {
            // 마지막에 플레이한 라운드가 없을 경우
            NetPlayerBase kPlayer = Singleton<RoomManager>.Instance.GetFirstPlayerIndex();
            while (kPlayer != null)
            {
                WorldRankPlayerInfo pPlayer = RoundPlayerList.Find(x => x.m_strNick == kPlayer.LoginID);
                if (pPlayer != null)
                {
                    lstTemp.Add(pPlayer);
                }
                else
                {
                    Singleton<LogManager>.Instance.LogError("[Error]Player List null exception player id: " + kPlayer.LoginID);
                }

                kPlayer = Singleton<RoomManager>.Instance.GetNextPlayerIndex();
            }// while
        }

        RoundPlayerList.Clear();
        RoundPlayerList = lstTemp;

        return true;
    }

    /// <summary>
    /// 서버로부터 리더보드 리스트를 받아 클랜보드에 채워줌
    /// </summary>
    public bool MakePlayer(NetMessage.sGAME_ANS_WORLDRANK_RANK_INFO msg)
    {
        List<WorldRankPlayerInfo> addPlayerList = new List<WorldRankPlayerInfo>();

        List<long> ListUID = new List<long>();

        for (Int32 i = 0; i < 25; i++)
        {
            WorldRankPlayerInfo pInfo = new WorldRankPlayerInfo(msg.worldRankRank[i]);
            if (pInfo.m_UID == 0)
            {
                continue;
            }
            ListUID.Add(pInfo.m_UID);
            addPlayerList.Add(pInfo);
        }
        
        GetProfile(ListUID);
        

        PlayerListAdd(addPlayerList);

        m_MyPlayerInfo.m_iWorldRank = CalMyRank(m_MyPlayerInfo.m_iRankPoint);

        if (PlayerList.Count > 0)
        {

            if (m_MyPlayerInfo.m_iWorldRank != 0)
                PlayerListMyPosition(m_MyPlayerInfo);
        }

        // 리스트 상의 순위를 보정해준다.
        SortPlayerList();

        CheckPlayerTieInfo();// 동점 여부 확인

        return true;
    }

    /// <summary>
    /// Marks each player whose m_iWorldRank equals that of a player with another UID. Each player
    /// scans the whole list, so the cost grows with the square of its length.
    /// </summary>
    public void CheckPlayerTieInfo()
    {
        if (PlayerList.Count == 0)
            return;
        else
        {
            foreach (var pPlayer in PlayerList)
            {
                if (PlayerList.Exists(x => x.m_iWorldRank == pPlayer.m_iWorldRank && x.m_UID != pPlayer.m_UID))
                {
                    pPlayer.m_bTie = true;
                }
                else
                {
                    pPlayer.m_bTie = false;
                }
            }
        }
    }

    /// <summary>
    /// Copies the result stats into MyPlayer before checking for a title. Brackets are tried in
    /// list order: type 0 matches when m_MinRank ≤ rank ≤ m_MaxRank, percent brackets when
    /// rankRange lies between the percents times 100, so 0.1 to 0.25 matches 15. No match returns
    /// false and keeps the previous CurrentRewardTitle.
    /// </summary>
    public bool SetTitleReward(NetMessage.sGAME_ANS_WORLDRANK_RESULT msg)
    {
        MyPlayer.m_iRankPoint = msg.rankPoint;
        MyPlayer.m_iToprank = msg.top3Count;
        MyPlayer.m_iWinAmount = msg.top1Count;
        MyPlayer.m_iParticipate = msg.playRoundCount;
        MyPlayer.m_iWorldRank = msg.rank;
        WorldRankRewardTitle temp = null;

        if (CurrentTitle == null)
        {
            CUtil.Instance.CreateMessageBoxOK("There isn't WorldRanking Setting.", ConstEHeader.EHTYPE.EH_TYPE_IGNORE, null);
            return false;
        }
        foreach (WorldRankRewardTitle pTitle in CurrentTitle.m_lstRewardTotal)
        {
            if ((Int32)pTitle.m_eGetType == 0)
            {
                if ((pTitle.m_MaxRank >= msg.rank) && (pTitle.m_MinRank <= msg.rank))
                {
                    temp = pTitle;
                    break;
                }
            }
            else if (pTitle.m_eGetType == gs.WORLDRANK_REWARD_GET_TYPE.REWARD_GET_TYPE_PERCENT)
            {
                if (pTitle.m_MaxPercent * 100 >= msg.rankRange && pTitle.m_MinPersent * 100 <= msg.rankRange)
                {
                    temp = pTitle;
                    break;
                }

            }
        }
        if (temp != null)
        {
            CurrentRewardTitle = temp;
            return true;
        }
        return false;

    }

    /// <summary>
    /// Stores both help flags as attributes of one XML element under a key built by SaveManager;
    /// bool.ToString gives "True" or "False", which bool.TryParse reads back in LoadLocalHelpData.
    /// </summary>
    public void SaveLocalHelpData()
    {
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

        XmlElement LocalHelp = xmlDoc.CreateElement("WorldRankHelp");
        xmlDoc.AppendChild(LocalHelp);
        LocalHelp.SetAttribute("firstShow", m_bIsHelpFirstShow.ToString());
        LocalHelp.SetAttribute("firstClick", m_bIsHelpFirstClick.ToString());

        System.IO.StringWriter stringWriter = new System.IO.StringWriter();
        XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
        xmlDoc.Save(xmlWriter);
        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRankLocalHelp"), stringWriter.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An empty or malformed stored string makes LoadXml throw, and the method returns leaving both
    /// flags as they were; a missing attribute resets its flag to true.
    /// </summary>
    public void LoadLocalHelpData()
    {
        XmlDocument doc = new XmlDocument();

        try
        {
            doc.LoadXml(PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRankLocalHelp"), string.Empty));
        }
        catch (Exception)
        {
            return;
        }

        XmlElement LocalHelp = doc.SelectSingleNode("WorldRankHelp") as System.Xml.XmlElement;
        if (LocalHelp != null)
        {
            if (!bool.TryParse(LocalHelp.GetAttribute("firstShow"), out m_bIsHelpFirstShow))
                m_bIsHelpFirstShow = true;
            if (!bool.TryParse(LocalHelp.GetAttribute("firstClick"), out m_bIsHelpFirstClick))
                m_bIsHelpFirstClick = true;
        }
    }

    /// <summary>
    /// 마지막에 보상받은 시간이 언젠지 로컬에 저장합니다.
    /// </summary>
    public void SaveLocalRewardData(string KEY)
    {
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

        XmlElement LocalReward = xmlDoc.CreateElement("WorldRankResult");
        xmlDoc.AppendChild(LocalReward);
        LocalReward.SetAttribute("WeekID", m_iLocalWeek.ToString());

        System.IO.StringWriter stringWriter = new System.IO.StringWriter();
        XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
        xmlDoc.Save(xmlWriter);
        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRankLocal" + KEY), stringWriter.ToString());
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 마지막에 보상받은 시간을 로컬에서 불러옵니다.
    /// </summary>
    public void LoadLocalRewardData(string KEY)
    {
        XmlDocument doc = new XmlDocument();
        m_iLocalWeek = int.MinValue;
        try
        {
            doc.LoadXml(PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRankLocal" + KEY), string.Empty));
        }
        catch (Exception)
        {
            return;
        }

        XmlElement LocalReward = doc.SelectSingleNode("WorldRankResult") as System.Xml.XmlElement;
        if (LocalReward != null)
        {
            Int32.TryParse(LocalReward.GetAttribute("WeekID"), out m_iLocalWeek);
        }

    }

    /// <summary>
    /// Reports whether a reward is waiting and, as a side effect, sets m_bIsHelpResetTicket when it
    /// is.
    /// </summary>
    public bool IsEnableRequestWorldRankResult()
    {
        bool boolResult = m_bRecvReward;
        if (boolResult)
            m_bIsHelpResetTicket = true;
        return boolResult;
    }

    /// <summary>
    /// Only updates memory; SaveLocalRewardData has to be called afterwards to store it.
    /// </summary>
    public void SetLastWorldRankResultDate()
    {
        m_iLocalWeek = CurrentTitle.m_iWeek;
    }

    /// <summary>
    /// 플레이어의 선수권 참가여부를 확인합니다
    /// </summary>
    public void SaveLocalPlayerInfoData(string KEY)
    {
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        XmlElement LocalPlayer = xmlDoc.CreateElement("WorldRankPlayer");
        xmlDoc.AppendChild(LocalPlayer);

        //1. title Info Save
        XmlElement pTitle = xmlDoc.CreateElement("TitleInfo");
        LocalPlayer.AppendChild(pTitle);
        pTitle.SetAttribute("WeekID", m_DicTitle[KEY].m_iWeek.ToString());

        //2. competition Info Save
        XmlElement LocalPlayerInfoSet = xmlDoc.CreateElement("ConpetitionInfoSet");
        LocalPlayer.AppendChild(LocalPlayerInfoSet);
        if (!m_DicTitle.ContainsKey(KEY))
            return;

        Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = m_DicTitle[KEY].m_DicCompetition.GetEnumerator();
        while (iter.MoveNext())
        {
            if (iter.Current.Value == null)
            {
                Singleton<LogManager>.Instance.LogError("current conpetition is null");
                continue;
            }
            else
            {
                XmlElement e = xmlDoc.CreateElement("ConpetitionInfo");
                LocalPlayerInfoSet.AppendChild(e);
                e.SetAttribute("ConpetitionID", iter.Current.Value.m_iConpetitionID.ToString());
                e.SetAttribute("PlayerBookmark", iter.Current.Value.m_bBookMark.ToString());

            }
        }

        System.IO.StringWriter stringWriter = new System.IO.StringWriter();
        XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
        xmlDoc.Save(xmlWriter);
        PlayerPrefs.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRank_" + KEY), stringWriter.ToString());
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 플레이어의 선수권 참가여부를   불러옵니다.
    /// </summary>
    public void LoadLocalPlayerInfoData(string KEY)
    {
        ResetPlayerConpetition(KEY);
        XmlDocument doc = new XmlDocument();

        try
        {
            doc.LoadXml(PlayerPrefs.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("WorldRank_" + KEY), string.Empty));
        }
        catch (Exception)
        {
            return;
        }

        XmlElement pTitle = doc.SelectSingleNode("WorldRankPlayer/TitleInfo") as System.Xml.XmlElement;
        if (pTitle == null)
        {
            Singleton<LogManager>.Instance.LogError(" ConpetitionInfo LoadData Version is Null ");
            ResetPlayerConpetition(KEY);
            return;
        }
        else
        {
            Int32.TryParse(pTitle.GetAttribute("WeekID"), out m_DicTitle[KEY].m_iWeek);
            XmlNodeList nodeList;
            nodeList = doc.SelectNodes("WorldRankPlayer/ConpetitionInfoSet/ConpetitionInfo");
            foreach (System.Xml.XmlNode node in nodeList)
            {
                XmlElement conpInfo = node as System.Xml.XmlElement;
                if (conpInfo == null)
                {
                    Singleton<LogManager>.Instance.LogError(" ConpetitionInfo LoadData Null ");
                    continue;
                }
                int conpID = -1;
                if (!int.TryParse(conpInfo.GetAttribute("ConpetitionID"), out conpID))
                {
                    Singleton<LogManager>.Instance.LogError(" ConpetitionInfo LoadData Null ");
                    conpID = -1;
                }

                if (!m_DicTitle.ContainsKey(KEY))
                {
                    Singleton<LogManager>.Instance.LogError(" m_DicCompetition Key isn't Existed - " + KEY);
                    return;
                }

                if (m_DicTitle[KEY].m_DicCompetition.Count == 0)
                {
                    Singleton<LogManager>.Instance.LogError(" m_DicTitle[" + KEY + "].m_DicCompetition Empty ");
                    return;
                }

                if (!m_DicTitle[KEY].m_DicCompetition.ContainsKey(conpID))
                {
                    Singleton<LogManager>.Instance.LogError(" ConpetitionInfo Empty ");
                    continue;
                }

                WorldRankConpetitionInfo tempConpID = m_DicTitle[KEY].m_DicCompetition[conpID];

                if (tempConpID != null)
                {
                    // An unreadable PlayerBookmark value makes TryParse write false.
                    bool.TryParse(conpInfo.GetAttribute("PlayerBookmark"), out tempConpID.m_bBookMark);
                }
                else
                {
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// 플레이어의 주 챔피언쉽 참가여부 데이터를 리셋합니다.
    /// </summary>
    public bool ResetPlayerConpetition(string KEY)
    {
        m_DicTitle[KEY].m_iWeek = 0;

        if (m_DicTitle.ContainsKey(KEY))
        {
            Dictionary<int, WorldRankConpetitionInfo>.Enumerator iter = m_DicTitle[KEY].m_DicCompetition.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value == null)
                {
                    continue;
                }
                iter.Current.Value.m_bBookMark = false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each nonempty request adds one subscription of RcvHubProfile, and each callback removes one,
    /// so overlapping requests stay balanced only when every request gets its callback.
    /// </summary>
    public void GetProfile(List<Int64> lstUID)
    {
        if (lstUID.Count > 0)
        {
            Singleton<HubProfileTexMgr>.Instance.mHubCallback += new HubProfileTexMgr.HubCallbackDelegate(RcvHubProfile);
            HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
        }
    }

    /// <summary>
    /// Unsubscribes first, then copies each returned UID's country into all three player lists and
    /// refreshes the ladder view.
    /// </summary>
    public void RcvHubProfile(List<Int64> uids)
    {
        Singleton<HubProfileTexMgr>.Instance.mHubCallback -= new HubProfileTexMgr.HubCallbackDelegate(RcvHubProfile);

        foreach (Int64 uid in uids)
        {
            SetWorldRankPlayerProfile(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
        }
        Singleton<WorldRankLadderActionManager>.Instance.Refresh();
    }

    /// <summary>
    /// Returns without changes when no title is selected; otherwise every entry with a matching UID
    /// in the current, last-week and round lists gets the nation.
    /// </summary>
    public void SetWorldRankPlayerProfile(Int64 UID, string strNation)
    {
        if (CurrentTitle == null)
        {
            return;
        }
        foreach (WorldRankPlayerInfo player in PlayerList)
        {
            if (player.m_UID == UID)
            {
                player.m_strNational = strNation;
            }
        }
        foreach (WorldRankPlayerInfo player in LastWeekPlayerList)
        {
            if (player.m_UID == UID)
            {
                player.m_strNational = strNation;
            }
        }
        foreach (WorldRankPlayerInfo player in RoundPlayerList)
        {
            if (player.m_UID == UID)
            {
                player.m_strNational = strNation;
            }
        }

    }
    /// <summary>
    /// Returns true as soon as one item reward would not fit: trophy items are tested against the
    /// club inventory and use items against the use inventory. Non-item reward types and unknown
    /// item IDs are skipped, and a missing reward title gives false.
    /// </summary>
    public bool CheckRewardInventoryCondition()
    {
        bool bTrophyOverflow = false;
        if (CurrentRewardTitle == null)
        {
            return false;
        }
        foreach (var rewardItem in CurrentRewardTitle.m_sReward)
        {
            if (CheckRewardType(rewardItem.m_etype))
            {
                ItemBase pit = Singleton<ItemManager>.Instance.GetItem(rewardItem.m_iValue);
                if (pit != null)
                {
                    if (pit.m_eItemType == gs.ITEM_TYPE.IT_TROPHY || pit.m_eItemType == gs.ITEM_TYPE.IT_CHEMICAL_TROPHY)
                    {
                        bTrophyOverflow = !CUtil.Instance.CheckClubInventoryCondition(rewardItem.m_iAmount);
                    }
                    else if (pit.m_eItemType == gs.ITEM_TYPE.IT_USE)
                    {
                        bTrophyOverflow = !CUtil.Instance.CheckUseInventoryCondition(pit.m_iID, rewardItem.m_iAmount);
                    }
                }
            }
            if (bTrophyOverflow)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Returns false for GP, chip, heart, trophy, MAX and the zero value, and true for any other
    /// reward type, which CheckRewardInventoryCondition then treats as an item ID in m_iValue.
    /// </summary>
    private bool CheckRewardType(gs.WORLDRANK_REWARD_TYPE eType)
    {
        if (eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_GP ||
           eType == 0 ||
           eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_CHIP ||
           eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_HEART ||
           eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_TROPHY ||
           eType == gs.WORLDRANK_REWARD_TYPE.REWARD_TYPE_MAX
           )
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Identity fields come from the room manager's own player and the stats from the message,
    /// filling the shared LastWeekMyPlayer instance in place.
    /// </summary>
    public void SetLastWeekMyPlayerInfo(NetMessage.WORLDRANK_BEFORE_RANK myplayer)
    {
        LastWeekMyPlayer.m_UID = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId;
        LastWeekMyPlayer.m_byLevel = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        LastWeekMyPlayer.m_eGrade = (NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade;
        LastWeekMyPlayer.m_strNational = Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode;
        LastWeekMyPlayer.m_strNick = Singleton<RoomManager>.Instance.MyPlayer.m_strNick;
        LastWeekMyPlayer.m_iWorldRank = myplayer.rank;
        LastWeekMyPlayer.m_iParticipate = myplayer.playRoundCount;
        LastWeekMyPlayer.m_iToprank = myplayer.top3Count;
        LastWeekMyPlayer.m_iWinAmount = myplayer.top1Count;
        LastWeekMyPlayer.m_iRankPoint = myplayer.rankPoint;
    }

}
