/*
 * Holds the client-side state for custom competitions. It loads rules, fees and reward tables from
 * an XML script, keeps the tournament the local player is setting up, and mirrors the server's
 * match list and the player's own entries. Init creates every table, fills them through Parse,
 * then selects the stroke/stroke game type, which builds the default CustomTournament_Made. The
 * Set* editors then change that tournament only within the values the selected game type allows.
 * Match-list responses replace and reorder m_lstCustomMatchList, while entry data fills the
 * participation dictionary that drives start alarms scheduled through ScheduleMgr and pruned by
 * CheckParticipate.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Reached as Singleton&lt;CustomConpetitionMgr&gt;.Instance (SetRoomInfo calls itself that way),
/// so every field below is one shared state for all callers.
/// </summary>
public class CustomConpetitionMgr : Singleton<CustomConpetitionMgr>
{
    public bool InviteSwitch = true;
    
    /// <summary>
    /// Global limits read from the Common_Set section. Init puts a default object here, and Parse
    /// replaces it only when ParseData succeeds, so MAX_PARTICIPATE and MAX_GALLARY fall back to
    /// that default's values on a bad row.
    /// </summary>
    private CustomConpetitionControlData mCustomConpetitionControlData;

    /// <summary>
    /// Game types opened by the system, looked up by TournamentID; List.Find returns the first
    /// matching row, so a later row with the same id is never reached.
    /// </summary>
    private List<CustomConpetitionSystemOpenControlData> m_lstCustomConpetitionSystemOpenControlDatas;
    /// <summary>
    /// Game types a player may open, searched by game type plus play type or by TournamentID; as
    /// with the system list, the first matching row wins.
    /// </summary>
    private List<CustomConpetitionUserOpenControlData> mlstCustomConpetitionUserOpenControlData;

    /// <summary>
    /// Per-scale round fee rows, read through GetRoundFee.
    /// </summary>
    private List<CustomConpetitionRoundFee> mlstCustomConpetitionGradesDatas;
    /// <summary>
    /// Per-scale fee rows for player-hosted matches; SetUserOpenGrade picks the first row whose
    /// GradeID equals the requested scale.
    /// </summary>
    private List<CustomConpetitionUserOpenFeeData> mlstCustomConpetitionUserOpenFeeDataDatas;

    /// <summary>
    /// One entry per scale, each accumulating through AddReward every MakerReward row that shares
    /// that ScaleID.
    /// </summary>
    private Dictionary<gs.CUSTOMCONPETITION_SCALE, CustomConpetitionHostRewardData> mdicCustomConpetitionHostRewardDatas;

    /// <summary>
    /// Reward rows grouped by host type; the getters first pick the list by host type, then scan it
    /// linearly for the remaining keys.
    /// </summary>
    private Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRoundNormalRewardData>> mdicCustomConpetitionRoundNormalRewardDatas;
    private Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRoundTeamRewardData>> mdicCustomConpetitionRoundTeamRewardDatas;

    private Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRankingNormalRewardData>> mdicCustomConpetitionRankingNormalRewardDatas;
    private List<CustomConpetitionRankingGuildRewardData> mlstCustomConpetitionRankingGuildRewardDatas;

    private List<CustomConpetitionMissionData> mlstCustomConpetitionMissionDatas;

    /// <summary>
    /// Lobby users built by SetWaitingPlayer, kept with at most one entry per hub unique id.
    /// </summary>
    private List<NetPlayerBase> m_lstWaitingPlayer;

    //기본 생성.
    private CustomConpetitionUserOpenControlData m_SelectedGameType;
    /// <summary>
    /// The tournament being set up. SetGameType rebuilds it only when the selected game type or
    /// play type differs from the one it already holds, so edits made through SetTee, SetHoleCount
    /// and the others survive reselecting the same type.
    /// </summary>
    private CustomTournament_Made mMadeTournament;

    private CustomConpetitionUserOpenFeeData m_SelectedGrade;
    /// <summary>
    /// Stored as passed to SetUserOpenGrade; no range check is made here.
    /// </summary>
    private int m_iUserOpenFeeIndex = 0;
    /// <summary>
    /// Match id whose ranking is shown; it stays -1 until a caller sets it, and SetRanking and
    /// SetGuildRanking look the match up by this value.
    /// </summary>
    private int m_iCurrRankConpetition = -1;

    private bool m_bRecvReward = false;
    /// <summary>
    /// Becomes true after the first SetAlarm pass; from then on SetAlarm no longer schedules
    /// in-game messages.
    /// </summary>
    private bool m_bInitAlram = false;

    /// <summary>
    /// Server match list; null until the first list response, and replaced wholesale by each
    /// RefreshCustomMathToList call.
    /// </summary>
    private List<NetMessage.CUSTOM_MATCH_INFO> m_lstCustomMatchList;
    /// <summary>
    /// Cache behind MyHostCustomMatch; the getter fills it lazily and drops it once the match
    /// leaves the list.
    /// </summary>
    private NetMessage.CUSTOM_MATCH_INFO m_MyHostCustomMatch;

    /// <summary>
    /// Entries the player has joined, keyed by matchUniqueId. It is created only by SetAlarmServer,
    /// so the methods that read it rely on that call having run.
    /// </summary>
    private Dictionary<int, CustomConpetitionParticipateInfo> m_dicCustomConpetitionParticipateInfoDatas;

    private List<int> m_lstParticipateConpetition;

    public UI_CustomUserCreateConpetitionPopup m_UI_CustomUserCreateConpetitionPopup;
    #region Property
    public CustomConpetitionUserOpenControlData SelectedGameType
    {
        get { return m_SelectedGameType;    }
        set { m_SelectedGameType = value;   }
    }

    public CustomTournament_Made MadeTournament
    {
        get { return mMadeTournament;    }
    }

    public CustomConpetitionUserOpenFeeData SelectedGrade
    {
        get { return m_SelectedGrade; }
        set { m_SelectedGrade = value; }
    }
    public int UserOpenFeeIndex
    {
        get { return m_iUserOpenFeeIndex; }
    }

    /// <summary>
    /// Reads the control data, so it is meaningful only after Init has created it.
    /// </summary>
    public int MAX_PARTICIPATE
    {
        get { return mCustomConpetitionControlData.MAX_ENTER_CONPETITION; }
    }
    public int MAX_GALLARY
    {
        get { return mCustomConpetitionControlData.MAX_GALLARY_CONPETITION; }
    }
    /// <summary>
    /// This and the three getters after it return fixed values rather than anything read from the
    /// script.
    /// </summary>
    public int MAX_ALARM_MINUTE
    {
        get { return 10; }
    }
    public int RANDOM_COURSE
    {
        get { return 200; }
    }
    public int DISTANCE_TEE
    {
        get { return 10; }
    }
    public int MATCHINGTIME
    {
        get { return 15;    }
    }
    public bool RecvReward
    {
        get { return m_bRecvReward; }
        set { m_bRecvReward = value; }
    }
    public bool InitAlram
    {
        get { return m_bInitAlram; }
    }

    public int CurrRankConpetition
    {
        get { return m_iCurrRankConpetition; }
        set { m_iCurrRankConpetition = value; }
    }

    public List<NetMessage.CUSTOM_MATCH_INFO> ListCustomMatch
    {
        get { return m_lstCustomMatchList; }
    }

    /// <summary>
    /// Finds the match the local player hosts by comparing each entry's hostLoginId, converted with
    /// MakeString, against the local player's LoginID.
    /// </summary>
    public NetMessage.CUSTOM_MATCH_INFO MyHostCustomMatch
    {
        get
        {
            // With no cached value, the whole list is scanned; when several entries carry the
            // player's login, the last one in list order is kept.
            if (m_MyHostCustomMatch == null)
            {
                if (m_lstCustomMatchList == null || m_lstCustomMatchList.Count <= 0)
                {
                    m_MyHostCustomMatch = null;
                    return m_MyHostCustomMatch;
                }

                // For example, with entries hosted by another user, then by the player, then
                // another user, the cache ends on the second entry.
                foreach (var data in m_lstCustomMatchList)
                {
                    if (CUtilPlugin.Instance.MakeString(data.hostLoginId).Equals(Singleton<RoomManager>.Instance.MyPlayer.LoginID))
                    {
                        m_MyHostCustomMatch = data;
                    }
                }
            }
            
            else
            {
                // A cached match that is no longer in the list is cleared and null is returned;
                // the list is searched again only on the next read.
                if(!m_lstCustomMatchList.Contains(m_MyHostCustomMatch))
                    m_MyHostCustomMatch = null;
            }

            return m_MyHostCustomMatch;
        }
    }

    public Dictionary<int, CustomConpetitionParticipateInfo> CustomConpetitionParticipateInfoDatas
    {
        get { return m_dicCustomConpetitionParticipateInfoDatas;    }
    }
    public List<int> ListParticipateConpetition
    {
        get { return m_lstParticipateConpetition; }
    }
    #endregion

    /// <summary>
    /// Every table is created anew before parsing, because Parse only appends; calling Parse
    /// without Init would add each row a second time.
    /// </summary>
    public void Init()
    {
        mCustomConpetitionControlData = new CustomConpetitionControlData();
        m_lstCustomConpetitionSystemOpenControlDatas = new List<CustomConpetitionSystemOpenControlData>();
        m_lstCustomConpetitionSystemOpenControlDatas.Clear();
        mlstCustomConpetitionUserOpenControlData = new List<CustomConpetitionUserOpenControlData>();
        mlstCustomConpetitionUserOpenControlData.Clear();

        mlstCustomConpetitionGradesDatas = new List<CustomConpetitionRoundFee>();
        mlstCustomConpetitionGradesDatas.Clear();
        mlstCustomConpetitionUserOpenFeeDataDatas = new List<CustomConpetitionUserOpenFeeData>();
        mlstCustomConpetitionUserOpenFeeDataDatas.Clear();

        mdicCustomConpetitionHostRewardDatas = new Dictionary<gs.CUSTOMCONPETITION_SCALE, CustomConpetitionHostRewardData>();
        mdicCustomConpetitionHostRewardDatas.Clear();

        mdicCustomConpetitionRoundNormalRewardDatas = new Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRoundNormalRewardData>>();
        mdicCustomConpetitionRoundNormalRewardDatas.Clear();

        mdicCustomConpetitionRoundTeamRewardDatas = new Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRoundTeamRewardData>>();
        mdicCustomConpetitionRoundTeamRewardDatas.Clear();

        mdicCustomConpetitionRankingNormalRewardDatas = new Dictionary<gs.CUSTOMCONPETITION_HOST_TYPE, List<CustomConpetitionRankingNormalRewardData>>();
        mdicCustomConpetitionRankingNormalRewardDatas.Clear();
        
        mlstCustomConpetitionRankingGuildRewardDatas = new List<CustomConpetitionRankingGuildRewardData>();
        mlstCustomConpetitionRankingGuildRewardDatas.Clear();

        mlstCustomConpetitionMissionDatas = new List<CustomConpetitionMissionData>();
        mlstCustomConpetitionMissionDatas.Clear();

        m_lstWaitingPlayer = new List<NetPlayerBase>();
        m_lstWaitingPlayer.Clear();

        // A missing script stops Init here, so no game type is selected, no tournament is built
        // and m_bRecvReward is left unchanged.
        if (!Parse("GAMEDATA/CustomMatchScript"))
        {
            Singleton<LogManager>.Instance.LogError("Parse Error] ");
            return;
        }

        // Selects the default stroke/stroke game type, which also builds the initial
        // MadeTournament when that type is active and passes CheckGrade.
        SetGameType(gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE, gs.PLAY_TYPE.PLAY_TYPE_STROKE);

        m_bRecvReward = false;
    }

    //파서.
    public bool Parse(string FileName)
    {
        // Returns false only when the file is not found; a row whose ParseData fails is skipped
        // silently, so a partly bad script still yields true.
        XMLDoc xmldoc = new XMLDoc(FileName, false);
        if (xmldoc.FileNotFount) { return false; }

        // Only the first Control_Info node of Common_Set is used.
        XmlNodeList nodeList = xmldoc.SelectNodes("/db/Common_Set/Control_Info");
        XmlElement element = nodeList[0] as XmlElement;

        CustomConpetitionControlData OpenAllianceControlData = new CustomConpetitionControlData();
        if (OpenAllianceControlData.ParseData(element))
        {
            mCustomConpetitionControlData = OpenAllianceControlData;
        }

        //유져가 오픈하는 쪽.
        nodeList = xmldoc.SelectNodes("/db/UserMatch_Control_Set/Control_Info");
        // Each section below follows the same pattern: one data object per Control_Info element,
        // added only when its ParseData returns true.
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionUserOpenControlData controldata = new CustomConpetitionUserOpenControlData();
            if (controldata.ParseData(element2))
            {
                mlstCustomConpetitionUserOpenControlData.Add(controldata);
            }
        }

        //시스템에서 오픈하는 쪽.
        nodeList = xmldoc.SelectNodes("/db/SystemMatch_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionSystemOpenControlData controldata = new CustomConpetitionSystemOpenControlData();
            if (controldata.ParseData(element2))
            {
                m_lstCustomConpetitionSystemOpenControlDatas.Add(controldata);
            }
        }

        //výkonnostní poplatky za rundu
        nodeList = xmldoc.SelectNodes("/db/PlayCost_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionRoundFee controldata = new CustomConpetitionRoundFee();
            if (controldata.ParseData(element2))
            {
                mlstCustomConpetitionGradesDatas.Add(controldata);
            }
        }

        //플레이어가 오픈하는 Matching a Grade-Fee
        nodeList = xmldoc.SelectNodes("/db/ScaleMatch_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionUserOpenFeeData controldata = new CustomConpetitionUserOpenFeeData();
            if (controldata.ParseData(element2))
            {
                mlstCustomConpetitionUserOpenFeeDataDatas.Add(controldata);
            }
        }

        //대회종료후 호스트 보상
        nodeList = xmldoc.SelectNodes("/db/MakerReward_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            int gradeid = 0;
            // When ScaleID does not parse, the error is logged but the row is still used; TryParse
            // leaves gradeid at 0, so the row is filed under scale 0.
            if (!int.TryParse(element2.GetAttribute("ScaleID"), out gradeid))
            {
                Singleton<LogManager>.Instance.LogError("dev] CustomConpetitionHostReward - m_iGradeID : " + element2.GetAttribute("ScaleID"));
            }

            CustomConpetitionHostReward controldata = new CustomConpetitionHostReward();
            // The host reward row is parsed after the scale, and a row that fails is dropped
            // without touching the dictionary.
            if (!controldata.ParseData(element2)) { continue; }

            // Rows with an existing scale are added to that scale's entry; the first row of a
            // scale creates the entry. For example, three rows with ScaleID 2 produce one entry
            // holding three rewards.
            if (mdicCustomConpetitionHostRewardDatas.ContainsKey((gs.CUSTOMCONPETITION_SCALE)gradeid))
            {
                mdicCustomConpetitionHostRewardDatas[(gs.CUSTOMCONPETITION_SCALE)gradeid].AddReward(controldata);
            }
            else
            {
                CustomConpetitionHostRewardData hostrewarddata = new CustomConpetitionHostRewardData(gradeid);
                hostrewarddata.AddReward(controldata);
                mdicCustomConpetitionHostRewardDatas.Add((gs.CUSTOMCONPETITION_SCALE)gradeid, hostrewarddata);
            }
        }

        //개인전 회차보상
        nodeList = xmldoc.SelectNodes("/db/SingleRound_Reward_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionRoundNormalRewardData controldata = new CustomConpetitionRoundNormalRewardData();
            if (controldata.ParseData(element2))
            {
                // Rows are grouped by the HostType that ParseData read, creating the list on the
                // first row of each host type; the two sections after this one group their rows
                // the same way.
                if (mdicCustomConpetitionRoundNormalRewardDatas.ContainsKey(controldata.HostType))
                {
                    mdicCustomConpetitionRoundNormalRewardDatas[controldata.HostType].Add(controldata);
                }
                else
                {
                    List<CustomConpetitionRoundNormalRewardData> listdata = new List<CustomConpetitionRoundNormalRewardData>();
                    listdata.Clear();
                    listdata.Add(controldata);

                    mdicCustomConpetitionRoundNormalRewardDatas.Add(controldata.HostType, listdata);
                }
            }
        }

        //팀 회차보상
        nodeList = xmldoc.SelectNodes("/db/TeamRound_Reward_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionRoundTeamRewardData controldata = new CustomConpetitionRoundTeamRewardData();
            if (controldata.ParseData(element2))
            {
                if (mdicCustomConpetitionRoundTeamRewardDatas.ContainsKey(controldata.HostType))
                {
                    mdicCustomConpetitionRoundTeamRewardDatas[controldata.HostType].Add(controldata);
                }
                else
                {
                    List<CustomConpetitionRoundTeamRewardData> listdata = new List<CustomConpetitionRoundTeamRewardData>();
                    listdata.Clear();
                    listdata.Add(controldata);

                    mdicCustomConpetitionRoundTeamRewardDatas.Add(controldata.HostType, listdata);
                }
            }
        }

        //개인전 랭킹 보상
        nodeList = xmldoc.SelectNodes("/db/NomalRank_Reward_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionRankingNormalRewardData controldata = new CustomConpetitionRankingNormalRewardData();
            if (controldata.ParseData(element2))
            {
                if (mdicCustomConpetitionRankingNormalRewardDatas.ContainsKey(controldata.HostType))
                {
                    mdicCustomConpetitionRankingNormalRewardDatas[controldata.HostType].Add(controldata);
                }
                else
                {
                    List<CustomConpetitionRankingNormalRewardData> listdata = new List<CustomConpetitionRankingNormalRewardData>();
                    listdata.Clear();
                    listdata.Add(controldata);

                    mdicCustomConpetitionRankingNormalRewardDatas.Add(controldata.HostType, listdata);
                }
            }
        }

        //문파 보상
        nodeList = xmldoc.SelectNodes("/db/GuildRank_Reward_Control_Set/Control_Info");
        foreach (XmlNode xmlNode in nodeList)
        {
            XmlElement element2 = xmlNode as XmlElement;

            CustomConpetitionRankingGuildRewardData controldata = new CustomConpetitionRankingGuildRewardData();
            if (controldata.ParseData(element2))
            {
                mlstCustomConpetitionRankingGuildRewardDatas.Add(controldata);
            }
        }

        // Reaching this point means the file was found; it says nothing about how many rows
        // parsed.
        return true;
    }

    public void SetUserOpenGrade(gs.CUSTOMCONPETITION_SCALE grade, int idx)
    {
        // Find returns null when no fee row has this scale, and SelectedGrade then becomes null;
        // idx is stored whatever the lookup finds.
        SelectedGrade = mlstCustomConpetitionUserOpenFeeDataDatas.Find(xn => xn.GradeID == grade);
        m_iUserOpenFeeIndex = idx;
    }

    public CustomConpetitionUserOpenFeeData GetCustomConpetitionUserOpenFeeData(gs.CUSTOMCONPETITION_SCALE grade, int idx)
    {
        return mlstCustomConpetitionUserOpenFeeDataDatas.Find(xn => xn.GradeID == grade);
    }

    //게임 타입 세팅 -> 유져에 따른 
    // The made tournament keeps its mode as a game mode; the remake types are those game modes'
    // numbers (13 stroke, 14 team).
    public void SetGameType(NetMessage.eGAME_MODE_ mode, gs.PLAY_TYPE playtype)
    {
        // Converts the game mode to the remake type by numeric cast, so it relies on both enums
        // sharing values.
        SetGameType((gs.FRIENDLY_MATCH_REMAKE_TYPE)mode, playtype);
    }

    public CustomConpetitionUserOpenControlData GetGameTypeData(NetMessage.eGAME_MODE_ mode, gs.PLAY_TYPE playtype)
    {
        // Same numeric cast as the SetGameType overload above.
        return GetGameTypeData((gs.FRIENDLY_MATCH_REMAKE_TYPE)mode, playtype);
    }

    public void SetGameType(gs.FRIENDLY_MATCH_REMAKE_TYPE type, gs.PLAY_TYPE playtype)
    {
        // Looks for the exact game type and play type pair; when the script has no such row, the
        // stroke/stroke row is used instead.
        m_SelectedGameType = mlstCustomConpetitionUserOpenControlData.Find(xn => xn.GameType == type && xn.PlayType == playtype);

        // If even the stroke/stroke row is missing, or the chosen row is inactive or fails
        // CheckGrade, m_SelectedGameType still changes but MadeTournament keeps whatever it held
        // before.
        if (m_SelectedGameType == null)
        {
            m_SelectedGameType = mlstCustomConpetitionUserOpenControlData.Find(xn => xn.GameType == gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE && xn.PlayType == gs.PLAY_TYPE.PLAY_TYPE_STROKE);
        }

        //체크.     > 활성화가 되어 있고, Grade 인터럽트가 존재하는가.
        if (m_SelectedGameType != null && m_SelectedGameType.Active && m_SelectedGameType.CheckGrade())
        {
            // The enums are compared by numeric value, and a tournament already set to this mode
            // and play type is kept. Otherwise a new one is built from the first tee, first hole
            // count and first course of the selected type's lists, which must therefore be
            // non-empty, with the negations of NoItem_Select and NoSkill_Select passed as its last
            // two arguments.
            if(mMadeTournament != null && (int)m_SelectedGameType.GameType == (int)mMadeTournament.m_eGameMode && m_SelectedGameType.PlayType == mMadeTournament.m_ePlayType)
            {
                return;
            }
            //생성.
            mMadeTournament = new CustomTournament_Made((byte)0, (byte)m_SelectedGameType.LstTee[0], (byte)m_SelectedGameType.LstHole[0], gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_USER, gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOM
                                                               , (NetMessage.eGAME_MODE_)m_SelectedGameType.GameType, m_SelectedGameType.PlayType, m_SelectedGameType.TournamentID, (byte)m_SelectedGameType.MAX_PLAYER
                                                               , m_SelectedGameType.LstCourse[0], !m_SelectedGameType.NoItem_Select, !m_SelectedGameType.NoSkill_Select);
        }
    }

    /// <summary>
    /// Returns the first fee row for the scale, or null when there is none.
    /// </summary>
    public CustomConpetitionRoundFee GetRoundFee(gs.CUSTOMCONPETITION_SCALE grade)
    {
        return mlstCustomConpetitionGradesDatas.Find(xn => xn.Grade == grade);
    }

    /// <summary>
    /// Same exact-pair search as SetGameType but without the stroke/stroke fallback, so null comes
    /// back when no row matches.
    /// </summary>
    public CustomConpetitionUserOpenControlData GetGameTypeData(gs.FRIENDLY_MATCH_REMAKE_TYPE type, gs.PLAY_TYPE playtype)
    {
        var GameTypeData = mlstCustomConpetitionUserOpenControlData.Find(xn => (xn.GameType == type && xn.PlayType == playtype));
        return GameTypeData;
    }

    /// <summary>
    /// Player-opened types only; system tournaments are found with GetSystemGameTypeData.
    /// </summary>
    public CustomConpetitionUserOpenControlData GetUserGameTypeData(int tournamentID)
    {
        var GameTypeData = mlstCustomConpetitionUserOpenControlData.Find(xn => xn.TournamentID == tournamentID);
        return GameTypeData;
    }

    public CustomConpetitionSystemOpenControlData GetSystemGameTypeData(int tournamentID)
    {
        var GameTypeData = m_lstCustomConpetitionSystemOpenControlDatas.Find(xn => xn.TournamentID == tournamentID);
        return GameTypeData;
    }

    /// <summary>
    /// Returns null for a scale with no MakerReward rows.
    /// </summary>
    public CustomConpetitionHostRewardData GetHostRewardData(gs.CUSTOMCONPETITION_SCALE scale)
    {
        if (mdicCustomConpetitionHostRewardDatas.ContainsKey(scale))
        {
            return mdicCustomConpetitionHostRewardDatas[scale];
        }

        return null;
    }

    /// <summary>
    /// Null when the host type has no list or no row matches every key; rank must equal the row's
    /// Rank exactly.
    /// </summary>
    public CustomConpetitionRoundNormalRewardData GetRoundNormalRewardData(gs.CUSTOMCONPETITION_HOST_TYPE hostType, gs.CUSTOMCONPETITION_SCALE scale, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int rank)
    {
        if (mdicCustomConpetitionRoundNormalRewardDatas.ContainsKey(hostType))
        {
            return mdicCustomConpetitionRoundNormalRewardDatas[hostType].Find(xn => xn.GradeID == scale && xn.GameType == gametype && xn.PlayType == playtype && xn.Rank == rank);
        }
        return null;
    }

    /// <summary>
    /// Like the normal round lookup, but the row's Winner flag must also equal win.
    /// </summary>
    public CustomConpetitionRoundTeamRewardData GetRoundTeamRewardData(gs.CUSTOMCONPETITION_HOST_TYPE hostType, gs.CUSTOMCONPETITION_SCALE scale, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, bool win, int rank)
    {
        if (mdicCustomConpetitionRoundTeamRewardDatas.ContainsKey(hostType))
        {
            return mdicCustomConpetitionRoundTeamRewardDatas[hostType].Find(xn => xn.GradeID == scale && xn.GameType == gametype && xn.PlayType == playtype && xn.Rank == rank && xn.Winner == win);
        }
        return null;
    }

    /// <summary>
    /// Ranking rows cover a range: a row matches when MIN_RANK &lt;= rank &lt;= MAX_RANK, so with a
    /// row for ranks 4 to 10, rank 7 finds it and rank 11 does not.
    /// </summary>
    public CustomConpetitionRankingNormalRewardData GetNormalRankingRewardData(gs.CUSTOMCONPETITION_HOST_TYPE hostType, gs.CUSTOMCONPETITION_SCALE scale, gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int rank)
    {
        if (mdicCustomConpetitionRankingNormalRewardDatas.ContainsKey(hostType))
        {
            return mdicCustomConpetitionRankingNormalRewardDatas[hostType].Find(xn => xn.GradeID == scale && xn.GameType == gametype && xn.PlayType == playtype && xn.MIN_RANK <= rank && xn.MAX_RANK >= rank);
        }
        return null;
    }

    /// <summary>
    /// Guild rows are not split by host type or scale; only game type, play type and the rank range
    /// decide the match.
    /// </summary>
    public CustomConpetitionRankingGuildRewardData GetGuildRankingRewardData(gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, int rank)
    {
        return mlstCustomConpetitionRankingGuildRewardDatas.Find(xn => xn.GameType == gametype && xn.PlayType == playtype && xn.MIN_RANK <= rank && xn.MAX_RANK >= rank);
    }


    //토너먼트 셋팅.
    public bool CheckSelectedTournamentMade()
    {
        // Without a selected game type nothing can be built, so every editor below becomes a
        // no-op.
        if(m_SelectedGameType == null)
        {
            return false;
        }

        // Builds the tournament lazily from the selected type. This may still leave it null when
        // the type is inactive or fails CheckGrade.
        if (mMadeTournament == null)
        {
            SetGameType(m_SelectedGameType.GameType, m_SelectedGameType.PlayType);
        }

        return (mMadeTournament == null) ? false : true;
    }

    public void SetTee(byte tee)
    {
        if (!CheckSelectedTournamentMade())
        {
            return;
        }

        // Tee, hole count and course are accepted only when they appear in the selected type's
        // allowed list; any other value is ignored without notice.
        if (m_SelectedGameType.LstTee.Contains(tee))
        {
            mMadeTournament.m_byTee = tee;
        }
    }

    public void SetHoleCount(byte holeCnt)
    {
        if (!CheckSelectedTournamentMade())
        {
            return;
        }

        if (m_SelectedGameType.LstHole.Contains(holeCnt))
        {
            mMadeTournament.m_byHoleCount = holeCnt;
        }
    }

    public void SetCourse(int courseIdx)
    {
        if (!CheckSelectedTournamentMade())
        {
            return;
        }

        if (m_SelectedGameType.LstCourse.Contains(courseIdx))
        {
            mMadeTournament.m_CoursePreset = courseIdx;
        }
    }

    public void SetNoItem(bool active)
    {
        if (!CheckSelectedTournamentMade())
        {
            return;
        }

        // When the game type lets the player choose, the tournament stores the opposite of active:
        // SetNoItem(true) gives m_bEventNoItem false.
        if (m_SelectedGameType.NoItem_Select)
        {
            mMadeTournament.m_bEventNoItem = !active;
        }
        else
        {
            // When choosing is not allowed, the no-item flag is forced off whatever was passed.
            mMadeTournament.m_bEventNoItem = false;
        }
    }

    public void SetNoSkill(bool active)
    {
        if (!CheckSelectedTournamentMade())
        {
            return;
        }

        // Same rule as SetNoItem, applied to the no-skill flag.
        if (m_SelectedGameType.NoSkill_Select)
        {
            mMadeTournament.m_bEventNoSkill = !active;
        }
        else
        {
            mMadeTournament.m_bEventNoSkill = false;
        }
    }

    public void ConvertTypeServerToClient(gs.CUSTOMCONPETITION_TYPE Stype, ref gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, ref gs.PLAY_TYPE playtype)
    {
        // Splits a server competition type into the client pair. A value outside these six cases
        // leaves both ref arguments as they were, so callers should preset them.
        switch(Stype)
        {
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_STROKE:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_STROKE;
                } break;
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_NEARPIN:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_NEARPIN;
                } break;
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_LONGPUTTING:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING;
                } break;
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_STROKE:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_STROKE;
                } break;
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_NEARPIN:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_NEARPIN;
                } break;
            case gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_LONGPUTTING:
                {
                    gametype = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM;
                    playtype = gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING;
                } break;
        }

    }

    /// <summary>
    /// Reverse of ConvertTypeServerToClient; any pair not listed, such as a remake type other than
    /// stroke or team, leaves Stype unchanged.
    /// </summary>
    public void ConvertTypeClientToServer(gs.FRIENDLY_MATCH_REMAKE_TYPE gametype, gs.PLAY_TYPE playtype, ref gs.CUSTOMCONPETITION_TYPE Stype)
    {
        if(gametype == gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE)
        {
            if (playtype == gs.PLAY_TYPE.PLAY_TYPE_STROKE)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_STROKE;
            }
            else if (playtype == gs.PLAY_TYPE.PLAY_TYPE_NEARPIN)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_NEARPIN;
            }
            else if (playtype == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_SOLO_LONGPUTTING;
            }
        }
        else if(gametype == gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM)
        {
            if (playtype == gs.PLAY_TYPE.PLAY_TYPE_STROKE)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_STROKE;
            }
            else if (playtype == gs.PLAY_TYPE.PLAY_TYPE_NEARPIN)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_NEARPIN;
            }
            else if (playtype == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING)
            {
                Stype = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_TEAM_LONGPUTTING;
            }
        }
    }

    public string GetConpetitionGradeImg(gs.CUSTOMCONPETITION_SCALE grade)
    {
        // Maps a scale to a sprite path under Custom_Match; an unlisted scale gives an empty
        // string.
        switch(grade)
        {
            case gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_SUPER:
                return "Custom_Match/ios_custom_grade_icon_03";

            case gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_GOLD:
                return "Custom_Match/ios_custom_grade_icon_02";

            case gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_SILVER:
                return "Custom_Match/ios_custom_grade_icon_01";

            case gs.CUSTOMCONPETITION_SCALE.CUSTOMCONPETITION_SCALE_BRONZE:
                return "Custom_Match/ios_custom_grade_icon_00";
        }

        return string.Empty;
    }

    public string GetLocalPlayType(gs.PLAY_TYPE playType)
    {
        // Looks up the localized label for the play type; other play types give an empty string.
        if(playType == gs.PLAY_TYPE.PLAY_TYPE_STROKE)
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open07", true);
        }
        else if (playType == gs.PLAY_TYPE.PLAY_TYPE_NEARPIN)
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open08", true);
        }
        else if (playType == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING)
        {
            return Singleton<LocalizedMgr>.Instance.GetLocalText("CustomMatch_Open09", true);
        }

        return string.Empty;
    }

    /// <summary>
    /// Turns the matching-start option into a delay from 0 to 45 minutes.
    /// </summary>
    public System.TimeSpan GetMatchingTime(NetMessage.eCUSTOM_MATCHING_START matchingTime)
    {
        switch(matchingTime)
        {
            case NetMessage.eCUSTOM_MATCHING_START._0MIN:
                return new System.TimeSpan(0, 0, 0);

            case NetMessage.eCUSTOM_MATCHING_START._15MIN:
                return new System.TimeSpan(0, 15, 0);

            case NetMessage.eCUSTOM_MATCHING_START._30MIN:
                return new System.TimeSpan(0, 30, 0);

            case NetMessage.eCUSTOM_MATCHING_START._45MIN:
                return new System.TimeSpan(0, 45, 0);
        }

        // MaxValue marks an unknown option rather than a real delay.
        return System.TimeSpan.MaxValue;
    }

    /// <summary>
    /// The list is cleared and refilled from the first gameCount entries of the message, so
    /// gameCount must not exceed matchGameList's length.
    /// </summary>
    public void RefreshCustomMathToList(NetMessage.sGAME_ANS_CUSTOM_MATCH_LIST msg)
    {
        if(m_lstCustomMatchList == null)
        {
            m_lstCustomMatchList = new List<NetMessage.CUSTOM_MATCH_INFO>();
        }

        m_lstCustomMatchList.Clear();

        for(int i = 0; i < msg.gameCount; ++i)
        {
            m_lstCustomMatchList.Add(msg.matchGameList[i]);
        }


        //검사.
        CheckParticipate();

        // CheckParticipate runs before this sort, so entries for matches that left the list are
        // already pruned when the comparer reads the participation dictionary. Order:
        // system-hosted matches, then the player's own hosted match, then joined matches, then the
        // rest by ascending matchScale.
        m_lstCustomMatchList.Sort((NetMessage.CUSTOM_MATCH_INFO matchA, NetMessage.CUSTOM_MATCH_INFO matchB)=> {
            if (matchA.matchUniqueId == matchB.matchUniqueId)
                return 0;

            // The host-type tests only look at one side at a time, so when both matches are
            // system-hosted, the first one passed is reported as earlier.
            if (matchA.matchHostType == (byte)gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_SYSTEM)
                return -1;

            if (matchB.matchHostType == (byte)gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_SYSTEM)
                return 1;

            // The MyHostCustomMatch getter runs on every comparison and may fill its cache during
            // the sort.
            if(MyHostCustomMatch != null)
            {
                if (matchA.matchUniqueId == MyHostCustomMatch.matchUniqueId)
                    return -1;

                if (matchB.matchUniqueId == MyHostCustomMatch.matchUniqueId)
                    return 1;
            }

            // Needs the participation dictionary to exist, that is SetAlarmServer must have run
            // before any list response is sorted.
            if (m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(matchA.matchUniqueId))
                return -1;

            if (m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(matchB.matchUniqueId))
                return 1;

            // For example, two unjoined user matches with scales 1 and 3 end up with the scale 1
            // match first.
            if (matchA.matchScale < matchB.matchScale)
                return -1;

            if (matchA.matchScale > matchB.matchScale)
                return 1;

            return 0;
        });
    }

    /// <summary>
    /// Finished matches skip the participation check and are ordered only by ascending
    /// matchUniqueId.
    /// </summary>
    public void RefreshCustomMathToList(NetMessage.sGAME_ANS_CUSTOM_MATCH_FINISH_LIST msg)
    {
        if (m_lstCustomMatchList == null)
        {
            m_lstCustomMatchList = new List<NetMessage.CUSTOM_MATCH_INFO>();
        }

        m_lstCustomMatchList.Clear();

        for (int i = 0; i < msg.gameCount; ++i)
        {
            m_lstCustomMatchList.Add(msg.matchGameList[i]);
        }

        m_lstCustomMatchList.Sort((NetMessage.CUSTOM_MATCH_INFO matchA, NetMessage.CUSTOM_MATCH_INFO matchB) => {
            return matchA.matchUniqueId.CompareTo(matchB.matchUniqueId);
        });
    }

    //소팅.
    private int SortConpetition(NetMessage.CUSTOM_MATCH_INFO matchA, NetMessage.CUSTOM_MATCH_INFO matchB)
    {
        // Ranks matches whose tournament id belongs to a system-opened type first, then the
        // player's hosted match, then joined matches; the rest compare equal.
        var GameTypeDataA = GetSystemGameTypeData(matchA.tournamentId);
        var GameTypeDataB = GetSystemGameTypeData(matchB.tournamentId);

        if (GameTypeDataA != null)
            return -1;

        if (GameTypeDataB != null)
            return 1;

        if(MyHostCustomMatch != null)
        {
            if (matchA.matchUniqueId == MyHostCustomMatch.matchUniqueId)
                return -1;

            if (matchB.matchUniqueId == MyHostCustomMatch.matchUniqueId)
                return 1;
        }

        if (m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(matchA.matchUniqueId))
            return -1;

        if (m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(matchB.matchUniqueId))
            return 1;

        return 0;
    }

    //랭킹 출력.
    public void SetRanking(NetMessage.sGAME_ANS_CUSTOM_MATCH_RANKING msg)
    {
        // An already open ranking popup is only refreshed; this msg is not passed to it.
        var obj = UIManager.Instance.GetUIBase<UI_CustomMatchRankingPopup>();
        if (obj != null)
        {
            obj.OnReflesh();

            return;
        }

        // The popup is pushed before the match lookup, so when no listed match has
        // CurrRankConpetition as its id it stays open without Init.
        obj = UIManager.Instance.Push<UI_CustomMatchRankingPopup>("Custom_Match/match_ranking_popup_re", false, false);

        // Needs m_lstCustomMatchList to have been filled by a list response.
        var data = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == m_iCurrRankConpetition);
        if (data == null)
            return;

        obj.Init(data, msg);
    }

    //문파 랭킹 출력.
    public void SetGuildRanking(NetMessage.sGAME_ANS_CUSTOM_MATCH_RANKING_GUILD msg)
    {
        //문파랭킹
        var obj = UIManager.Instance.GetUIBase<UI_CustomMatchRankingGuildPopup>();
        // Same flow as SetRanking, using the guild ranking popup.
        if (obj != null)
        {
            obj.OnReflesh();

            return;
        }

        obj = UIManager.Instance.Push<UI_CustomMatchRankingGuildPopup>("Custom_Match/match_ranking_popup_guild", false, false);

        // Finds the match by the same CurrRankConpetition id as the individual ranking.
        var data = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == m_iCurrRankConpetition);
        if (data == null)
            return;

        obj.Init(data, msg);
    }


    //유져 게시글 확인. 
    public List<NetMessage.CUSTOM_MATCH_INFO> RefreshCustomMathToListFiltered(gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE filterType)
    {
        List<NetMessage.CUSTOM_MATCH_INFO> temp = new List<NetMessage.CUSTOM_MATCH_INFO>();
        temp.Clear();

        // An empty or missing match list gives null rather than an empty list, so callers must
        // check for null.
        if (m_lstCustomMatchList == null || m_lstCustomMatchList.Count == 0) { return null; }

        // MAX serves as a no-match marker; a filter value other than the three cases below keeps
        // it, so only entries whose game type data carries that value pass.
        gs.FRIENDLY_MATCH_REMAKE_TYPE FilterType = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;

        switch (filterType)
        {
            case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_ALL:
                {
                    // ALL returns the live match list itself, so changes made by the caller change
                    // the manager's list.
                    return m_lstCustomMatchList;
                }

            case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_SINGLE:
                {
                    FilterType = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE;
                } break;

            case gs.FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_FILTER_TYPE_TEAM:
                {
                    FilterType = gs.FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM;
                } break;
        }

        // A match passes when either its player-opened or its system-opened game type data has the
        // wanted game type; Contains keeps a match that qualifies through both from being added
        // twice.
        foreach (var data in m_lstCustomMatchList)
        {
            var GameTypeDataUser = GetUserGameTypeData(data.tournamentId);
            var GameTypeDataSystem = GetSystemGameTypeData(data.tournamentId);

            if(GameTypeDataUser != null)
            {
                if (GameTypeDataUser.GameType == FilterType && !temp.Contains(data))
                {
                    temp.Add(data);
                }
            }
            if (GameTypeDataSystem != null)
            {
                if (GameTypeDataSystem.GameType == FilterType && !temp.Contains(data))
                {
                    temp.Add(data);
                }
            }
        }

        return temp;
    }

    //내가 주최자.
    public void CreateConpetition()
    {
        // The hosting request is sent only once a tournament has been built.
        if (MadeTournament == null)
        {
            return;
        }

        Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_HOSTING();
    }

    //주최자가 생성한 데이터 Room 정보로 받아서 세팅.
    public void SetRoomInfo(NetMessage.ROOM_INFO_V2 roominfo)
    {
        // MadeTournament must already exist; nothing here builds it before these fields are
        // written.
        MadeTournament.m_eGameMode = (NetMessage.eGAME_MODE_)roominfo.gameMode;
        // The course goes through SetCourse, so a course outside the selected type's allowed list
        // is ignored and the previous course is kept.
        Singleton<CustomConpetitionMgr>.Instance.SetCourse(roominfo.courseId);
        MadeTournament.m_byHoleCount = roominfo.holeCount;
        MadeTournament.m_byTee = roominfo.teeId;

        // The room carries use flags while the tournament keeps no-use flags, hence the negations.
        MadeTournament.m_bEventNoItem = !roominfo.itemUse;
        MadeTournament.m_bEventNoSkill = !roominfo.skillUse;
    }

    public void SetWaitingPlayer(NetMessage.sGAME_ANS_CUSTOM_MATCH_LOBBY_USER msg)
    {
        // The waiting list is rebuilt from scratch on each lobby message.
        m_lstWaitingPlayer.Clear();

        List<long> tempList = new List<long>();
        tempList.Clear();

        foreach (NetMessage.sGAME_ANS_CUSTOM_MATCH_LOBBY_USER._DATA userData in msg.userList)
        {
            // Null rows and rows with hub uid 0 are skipped.
            if (userData == null || userData.hubUid == 0)
                continue;

            NetMessage.JOIN_INFO joinInfo = new NetMessage.JOIN_INFO();
            joinInfo.loginId = userData.loginId;
            joinInfo.hubUniqueId = userData.hubUid;
            joinInfo.grade = userData.grade;
            joinInfo.level = userData.level;

            // The nickname is taken from the login id; uniqueId of joinInfo is not assigned in
            // this method before SetUniqueID reads it.
            NetPlayerBase newPlayer = new NetPlayerBase(joinInfo, 0);
            newPlayer.m_strNick = CUtilPlugin.Instance.MakeString(joinInfo.loginId);
            newPlayer.SetUniqueID(joinInfo.uniqueId);

            // Deduplicates by hub unique id, keeping the first row seen for each id.
            if (!tempList.Contains(joinInfo.hubUniqueId))
            {
                m_lstWaitingPlayer.Add(newPlayer);
                tempList.Add(joinInfo.hubUniqueId);
            }
        }
    }

    public List<NetPlayerBase> GetWaitingPlayerList()
    {
        return m_lstWaitingPlayer;
    }

    public void RemoveWatingPlayer(string name)
    {
        // Removes only the first waiting player with that login id, then refreshes the add-player
        // popup if it is open.
        var del = m_lstWaitingPlayer.Find(xn => xn.LoginID == name);
        if (del == null)
        {
            return;
        }

        m_lstWaitingPlayer.Remove(del);

        UI_FriendlyMatch_PlayerAdd_Popup pop = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (pop != null)
        {
            pop.RefreshWaitingPlayerList(false);
        }
    }

    public void SetWaitingPlayerNation(ushort uid, string nation)
    {
        // Matches waiting players by UniqueID and silently ignores an unknown uid.
        var playerInfo = m_lstWaitingPlayer.Find(x => uid == x.UniqueID);

        if (playerInfo != null)
        {
            playerInfo.m_strNatinalCode = nation;
        }
    }

    public void CheckParticipate()
    {
        // Keys are collected first and removed after the loop, because removing from a Dictionary
        // while enumerating it throws InvalidOperationException.
        List<int> removekeyList = new List<int>();
        removekeyList.Clear();

        //참여한 대회검사.
        using(var info = m_dicCustomConpetitionParticipateInfoDatas.GetEnumerator())
        {
            while(info.MoveNext())
            {
                if(info.Current.Value == null)
                {
                    removekeyList.Add(info.Current.Key);
                    continue;
                }

                // The list check runs only when the list has entries; with a null or empty list,
                // joined entries survive unless their end time has passed.
                if(m_lstCustomMatchList != null && m_lstCustomMatchList.Count > 0)
                {
                    var tempData = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == info.Current.Key);

                    if(tempData == null)
                    {
                        removekeyList.Add(info.Current.Key);
                        continue;
                    }
                }

                //대회가 시작.
                if (Singleton<TimeManager>.Instance.GetCurrentTime() > info.Current.Value.EndTime)
                {
                    // An entry is dropped once the current time is past its EndTime. For example,
                    // an entry created at 12:00 with an OpenTime of 30 minutes gets an EndTime of
                    // 12:30 and is removed by the first check after 12:30.
                    removekeyList.Add(info.Current.Key);
                }
            }
        }
        
        // Each removed entry releases its alarm before it leaves the dictionary.
        foreach(int keyData in removekeyList)
        {
            if(m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(keyData))
            {
                m_dicCustomConpetitionParticipateInfoDatas[keyData].ReleaseAlarm();
                m_dicCustomConpetitionParticipateInfoDatas.Remove(keyData);
            }
        }
    }

    public void SetAlarm()
    {
        // Each joined entry computes its message and delay through its own SetAlarm, starting from
        // an empty message and a MaxValue delay.
        foreach(var info in m_dicCustomConpetitionParticipateInfoDatas)
        {
            string setMessage = string.Empty;
            System.TimeSpan setTime = System.TimeSpan.MaxValue;

            info.Value.SetAlarm(ref setMessage, ref setTime);

            // ShowInGameMassage is scheduled, with the delay in seconds, only on the first
            // SetAlarm call; later calls still run each entry's SetAlarm but add no scheduled
            // call.
            if(!m_bInitAlram)
            {
                  Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFuncStringArg(ShowInGameMassage), setTime.TotalSeconds, false, setMessage);
            }
        }

        // Set even when the dictionary was empty, so an empty first call also turns off later
        // scheduling from this method.
        m_bInitAlram = true;
    }

    public void ShowInGameMassage(string message)
    {
        // Entries may leave the message empty, and then nothing is shown.
        if(string.IsNullOrEmpty(message))
        {
            return;
        }

        //메인에서만 호출.
        if (CSceneMgr.Instance.CurrentScene.SceneResourceName != "MainMenu")
            return;

        // Only one old-GUI start alarm is shown at a time; an existing UI_AlarmCustomStart on the
        // canvas suppresses a new one.
        for (int i = 0; i < GuiManager.Instance.Canvas.GetChildControlCount(); ++i)
        {
            var AlarmCustomStart = GuiManager.Instance.Canvas.GetChildControl(i) as UI_AlarmCustomStart;
            if (AlarmCustomStart != null)
                return;
        }

        //커스텀 방에서는 호출하지 않음.
        if (Singleton<ServerAlarmMgr>.Instance.IsCustomLobby() || Singleton<CustomConpetitionRoomManager>.Instance.CurGameType != null ||
            Singleton<RealRoomManager>.Instance.CurGameType != null || Singleton<RoomManager>.Instance.CurGameType != null)
        {
            // Not shown in a custom lobby or while any of the three room managers holds a current
            // game type.
            return;
        }

        // Chooses the old canvas control or the UGUI popup, depending on which GUI system is
        // current.
        if (UIManager.Instance.CurrentGUI == UIManager.eGUIType.OLDGUI)
        {
            new UI_AlarmCustomStart(GuiManager.Instance.Canvas, message, true);
        }
        else
        {
            UI_AlarmCustomStart_UGUI obj = UIManager.Instance.Push<UI_AlarmCustomStart_UGUI>("Alarm/AlarmCustomStart", false, true);
            if (obj != null)
            {
                obj.InitExclusive(message, null, null, 1);
            }
        }
    }

    public void SetAlarmServer(NetMessage.CUSTOM_MATCH_MY_ENTRY[] myEntryList)
    {
        // The first call creates the participation dictionary; later calls release every existing
        // alarm and clear it, so the server list fully replaces local entries.
        if(m_dicCustomConpetitionParticipateInfoDatas == null)
        {
            m_dicCustomConpetitionParticipateInfoDatas = new Dictionary<int, CustomConpetitionParticipateInfo>();
            m_dicCustomConpetitionParticipateInfoDatas.Clear();
        }
        else
        {
            ResetAlarm();
        }

        for (int i = 0; i < myEntryList.Length; ++i)
        {
            var data = myEntryList[i];

            // Tournament id 0 marks an unused slot.
            if (data.tournamentId == 0)
            {
                continue;
            }

            // MinValue means no game type data was found for this tournament.
            System.TimeSpan opentime = System.TimeSpan.MinValue;

            var SystemData = GetSystemGameTypeData(data.tournamentId);
            if (SystemData != null)
            {
                opentime = SystemData.OpenTime;
            }

            // When both tables hold the id, the player-opened type's OpenTime wins because it is
            // read second.
            var UserData = GetUserGameTypeData(data.tournamentId);
            if (UserData != null)
            {
                opentime = UserData.OpenTime;
            }

            //SetAlarm.
            if (opentime == System.TimeSpan.MinValue)
            {
                continue;
            }
            // The entry ends at create time plus the game type's OpenTime.
            CustomConpetitionParticipateInfo temp = new CustomConpetitionParticipateInfo(data.matchUniqueId, (NetMessage.eCUSTOM_MATCHING_START)data.matchingStartId
                                                                                        , Singleton<TimeManager>.Instance.SetTime(data.gameCreateTime)
                                                                                        , Singleton<TimeManager>.Instance.SetTime(data.gameCreateTime) + opentime);

            // Dictionary.Add throws ArgumentException if two entries share a matchUniqueId.
            m_dicCustomConpetitionParticipateInfoDatas.Add(data.matchUniqueId, temp);
        }

        // SetAlarm schedules the messages only if this is its first run.
        SetAlarm();
    }

    /// <summary>
    /// Counts joined, still-listed, player-hosted matches other than the one the player hosts. For
    /// example, joined user matches 5 and 8 while hosting 8 gives 1; with no hosted match both
    /// count, giving 2.
    /// </summary>
    public int GetParticipateUserConpetition()
    {
        int count = 0;
        using(var info = m_dicCustomConpetitionParticipateInfoDatas.GetEnumerator())
        {
            while(info.MoveNext())
            {
                var data = info.Current;
                if(data.Value == null)
                {
                    continue;
                }

                var temp = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == data.Key);
                if(temp == null)
                {
                    continue;
                }

                if (temp.matchHostType == (byte)gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_USER)
                {
                    // When the player hosts a match it is left out of the count; when they host
                    // none, every joined user match counts.
                    if (MyHostCustomMatch != null && temp.matchUniqueId != MyHostCustomMatch.matchUniqueId)
                    {
                        ++count;
                    }
                    else
                    {
                        if (MyHostCustomMatch == null)
                            ++count;
                    }
                }
            }
        }

        return count;
    }

    public bool IsParticipated(int conpetitionId)
    {
        bool isPartUserConpetition = m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(conpetitionId);
        return isPartUserConpetition;
    }

    /// <summary>
    /// Adds an entry for a match that must already be in m_lstCustomMatchList; an unknown id or a
    /// missing game type row makes this return without any change.
    /// </summary>
    public void SetParticipateFromServer(int conpetitionID)
    {
        var match = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == conpetitionID);
        if (match == null)
            return;

        string setMessage = string.Empty;
        System.TimeSpan setTime = System.TimeSpan.MaxValue;

        // System-hosted matches take their OpenTime from the system-opened table, all others from
        // the player-opened table.
        if (match.matchHostType == (byte)gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_SYSTEM)
        {
            var rewardInfo = m_lstCustomConpetitionSystemOpenControlDatas.Find(xn => xn.TournamentID == match.tournamentId);
            if (rewardInfo == null)
                return;

            CustomConpetitionParticipateInfo temp = new CustomConpetitionParticipateInfo(conpetitionID, (NetMessage.eCUSTOM_MATCHING_START)match.matchingStartId
                                                                                        , Singleton<TimeManager>.Instance.SetTime(match.gameCreateTime)
                                                                                        , Singleton<TimeManager>.Instance.SetTime(match.gameCreateTime) + rewardInfo.OpenTime);

            // Dictionary.Add throws ArgumentException if this id is already joined, so callers
            // should check IsParticipated first.
            m_dicCustomConpetitionParticipateInfoDatas.Add(conpetitionID, temp);

            temp.SetAlarm(ref setMessage, ref setTime);

            // Unlike SetAlarm, this schedules the message at once, whatever m_bInitAlram holds.
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFuncStringArg(ShowInGameMassage), setTime.TotalSeconds, false, setMessage);
        }
        else
        {
            var UserConpetitionInfo = mlstCustomConpetitionUserOpenControlData.Find(xn => xn.TournamentID == match.tournamentId);
            if (UserConpetitionInfo == null)
                return;

            CustomConpetitionParticipateInfo temp = new CustomConpetitionParticipateInfo(conpetitionID, (NetMessage.eCUSTOM_MATCHING_START)match.matchingStartId
                                                                                        , Singleton<TimeManager>.Instance.SetTime(match.gameCreateTime)
                                                                                        , Singleton<TimeManager>.Instance.SetTime(match.gameCreateTime) + UserConpetitionInfo.OpenTime);

            m_dicCustomConpetitionParticipateInfoDatas.Add(conpetitionID, temp);

            temp.SetAlarm(ref setMessage, ref setTime);

            // Same scheduling as the system branch.
            Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFuncStringArg(ShowInGameMassage), setTime.TotalSeconds, false, setMessage);
        }

    }

    public void AddAlarm(int conpetitionID)
    {
        // Prunes ended or vanished entries first, so a match whose entry has just expired can be
        // joined again.
        CheckParticipate();

        if (IsParticipated(conpetitionID))
        {
            return;
        }
        // Only the join request is sent here; the participation dictionary is not changed by this
        // method.
        Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_JOIN_ENTRY(conpetitionID);
    }

    /// <summary>
    /// Unlike GetParticipateUserConpetition, this counts only while the player hosts a match and
    /// skips that match; with no hosted match it always returns 0.
    /// </summary>
    public int GetParticipateCount()
    {
        int count = 0;

        using (var KeySet = m_dicCustomConpetitionParticipateInfoDatas.GetEnumerator())
        {
            while(KeySet.MoveNext())
            {
                var data = KeySet.Current;

                var temp = m_lstCustomMatchList.Find(xn => xn.matchUniqueId == data.Key);
                if(temp == null)
                {
                    continue;
                }

                // Counts an entry only if it is player-hosted, the player hosts some match, and
                // this is not that match.
                if (temp.matchHostType == (byte)gs.CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_USER &&
                    MyHostCustomMatch != null && temp.matchUniqueId != MyHostCustomMatch.matchUniqueId)
                {
                    ++count;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Cancels the scheduled alarm and forgets the entry; an id that was never joined is ignored.
    /// </summary>
    public void ReleaseAlarm(int id)
    {
        //스케줄러 삭제.
        if (m_dicCustomConpetitionParticipateInfoDatas.ContainsKey(id))
        {
            m_dicCustomConpetitionParticipateInfoDatas[id].ReleaseAlarm();
            m_dicCustomConpetitionParticipateInfoDatas.Remove(id);
        }
    }

    /// <summary>
    /// Releases every alarm before clearing, so no scheduled call is left for an entry that no
    /// longer exists.
    /// </summary>
    public void ResetAlarm()
    {
        foreach (var info in m_dicCustomConpetitionParticipateInfoDatas)
        {
            info.Value.ReleaseAlarm();
        }

        m_dicCustomConpetitionParticipateInfoDatas.Clear();
    }
}
