using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// Called for each player that enters or leaves the room (the waiting-room lists register it).
/// </summary>
public delegate void tempFunc(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, JOIN_INFO kInfo);

/// <summary>
/// The room the local player is in: its players, the game type and tournament being played,
/// the room info from the server and the per-hole loading state.
/// </summary>
public class RoomManager
{
    public static RoomManager Instance
    {
        get { return Singleton<RoomManager>.Instance; }
    }

    // 로그인한 내 플레이어 (방이 바뀌어도 유지): one for every room manager, as the rooms' callers read it (the custom
    // competition's join info set on its manager is the one Singleton<RoomManager>.Instance.MyPlayer gives)
    public NetMyPlayer MyPlayer { get { return s_MyPlayer; } }
    static readonly NetMyPlayer s_MyPlayer = new NetMyPlayer(new JOIN_INFO());

    // uniqueId -> player
    public Dictionary<int, NetPlayerBase> m_dicRoomPlayer = new Dictionary<int, NetPlayerBase>();
    protected Dictionary<int, TeamData> m_dicTeam = new Dictionary<int, TeamData>();

    public ROOM_INFO RoomInfo = null;
    public sGAME_NOT_GAME_HOLE_LOADING_INFO HoleLoadInfo = null;
    public SHOT_INFO1 mLastShotInfo = null;
    public sbyte[] GameKey = null;
    public string PlayMovie = null;

    public Tournament CurTournament = null;
    public GameTypeBase CurGameType = null;
    public EventMatchCompetitionInfo CurrentEventMatch = null;
    public FriendlyMatch CurrentFriendlyMatch = null;
    public int FirstFashionSet = 0;

    public eGAME_RULE m_eCurrentInGameRule = eGAME_RULE.NORMAL;
    public bool MultiShotShild = false;
    public bool mLoadingWaitPlayer = false;
    public bool m_bReadyForContinuePlay = false;
    public bool m_bSingleGameResuleSend = false;
    public bool m_bFriendsInviteRandomRoomReserve = false;

    protected bool m_bFreeRounding = false;
    protected byte m_byRoundIndex = 0;

    protected tempFunc m_kAddUser = null;
    protected tempFunc m_kDelUser = null;
    protected tempFunc m_kChangeUser = null;

    // GetFirstPlayer/GetNextPlayer and the ...Index pair walk the players with their own cursors.
    private List<NetPlayerBase> m_lstWalk = new List<NetPlayerBase>();
    private int m_iWalk = 0;
    private List<NetPlayerBase> m_lstWalkIndex = new List<NetPlayerBase>();
    private int m_iWalkIndex = 0;

    /// <summary>
    /// The same game type as CurGameType; some callers name it so.
    /// </summary>
    public GameTypeBase GameType
    {
        get { return CurGameType; }
    }

    public int PlayerCount
    {
        get { return m_dicRoomPlayer.Count; }
    }

    public void Init(tempFunc addUser, tempFunc delUser)
    {
        Init(addUser, delUser, null);
    }

    public void Init(tempFunc addUser, tempFunc delUser, tempFunc changeUser)
    {
        m_kAddUser = addUser;
        m_kDelUser = delUser;
        m_kChangeUser = changeUser;

        // The list that registers gets every player already in the room.
        if (m_kAddUser != null)
        {
            foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
                CallUser(m_kAddUser, p);
        }
    }

    public void Release()
    {
        m_kAddUser = null;
        m_kDelUser = null;
        m_kChangeUser = null;
    }

    protected void CallUser(tempFunc func, NetPlayerBase p)
    {
        if (func == null || p == null)
            return;
        JOIN_INFO info = p.GetJoinInfo();
        func(p.LoginID, info.level, info.grade, info.uniqueId, info.hubUniqueId, p.m_strNatinalCode, info);
    }

    /// <summary>
    /// Leaves the room: every player but the local one, the game type and the round state go.
    /// </summary>
    public virtual void Reset()
    {
        foreach (NetPlayerBase p in new List<NetPlayerBase>(m_dicRoomPlayer.Values))
            CallUser(m_kDelUser, p);

        m_dicRoomPlayer.Clear();
        m_dicTeam.Clear();
        m_lstWalk.Clear();
        m_lstWalkIndex.Clear();

        RoomInfo = null;
        HoleLoadInfo = null;
        mLastShotInfo = null;
        CurTournament = null;
        CurGameType = null;
        CurrentEventMatch = null;
        m_eCurrentInGameRule = eGAME_RULE.NORMAL;
        MultiShotShild = false;
        mLoadingWaitPlayer = false;
        m_bReadyForContinuePlay = false;
        m_bFreeRounding = false;
        m_byRoundIndex = 0;
    }

    #region Players
    public void SetMyCharInfo(JOIN_INFO joinInfo)
    {
        MyPlayer.SetJoinInfo(joinInfo);
    }

    public bool AddPlayer(NetPlayerBase player)
    {
        if (player == null)
            return false;

        int id = (int)player.UniqueID;
        bool bChange = m_dicRoomPlayer.ContainsKey(id);
        m_dicRoomPlayer[id] = player;

        TeamData team;
        if (m_dicTeam.TryGetValue(player.GetJoinInfo().team, out team))
            team.AddPlayer(player);

        CallUser(bChange ? (m_kChangeUser ?? m_kAddUser) : m_kAddUser, player);
        return true;
    }

    /// <summary>
    /// An AI stand-in (friend, guild member) joins the room as a player of its own.
    /// </summary>
    public void AddVirtualPlayer(NetPlayerBase player)
    {
        AddPlayer(player);
    }

    public void DelPlayer(int uniqueId)
    {
        NetPlayerBase player;
        if (!m_dicRoomPlayer.TryGetValue(uniqueId, out player))
            return;

        m_dicRoomPlayer.Remove(uniqueId);
        foreach (TeamData team in m_dicTeam.Values)
            team.m_lstMember.Remove(player);

        CallUser(m_kDelUser, player);
    }

    /// <summary>
    /// The server sent new join info for a player in the room.
    /// </summary>
    public void UpdatePlayer(JOIN_INFO joinInfo)
    {
        NetPlayerBase player = GetPlayerByUniqueId(joinInfo.uniqueId);
        if (player == null)
        {
            // The local player is known by login id before the server gives its unique id.
            string loginId = CUtilPlugin.Instance.MakeString(joinInfo.loginId);
            player = (loginId == MyPlayer.LoginID) ? MyPlayer : new NetPlayerBase(joinInfo, 0);
        }
        player.SetJoinInfo(joinInfo);
        AddPlayer(player);
    }

    public int GetPlayerCount()
    {
        return m_dicRoomPlayer.Count;
    }

    public IDictionaryEnumerator GetPlayerEnumerator()
    {
        return ((IDictionary)m_dicRoomPlayer).GetEnumerator();
    }

    public NetPlayerBase GetPlayerByUniqueId(int uniqueId)
    {
        NetPlayerBase player;
        m_dicRoomPlayer.TryGetValue(uniqueId, out player);
        return player;
    }

    public NetPlayerBase GetPlayerByLoginId(string loginId)
    {
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            if (p.LoginID == loginId)
                return p;
        }
        return null;
    }

    public NetPlayerBase GetPlayerByHubUniqueId(long hubUniqueId)
    {
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            if (p.GetJoinInfo().hubUniqueId == hubUniqueId)
                return p;
        }
        return null;
    }

    public NetPlayerBase GetFirstPlayer()
    {
        m_lstWalk.Clear();
        m_lstWalk.AddRange(m_dicRoomPlayer.Values);
        m_iWalk = 0;
        return GetNextPlayer();
    }

    public NetPlayerBase GetNextPlayer()
    {
        if (m_iWalk >= m_lstWalk.Count)
            return null;
        return m_lstWalk[m_iWalk++];
    }

    /// <summary>
    /// Like GetFirstPlayer, in player index order (the order of the score board).
    /// </summary>
    public NetPlayerBase GetFirstPlayerIndex()
    {
        m_lstWalkIndex.Clear();
        m_lstWalkIndex.AddRange(m_dicRoomPlayer.Values);
        m_lstWalkIndex.Sort((a, b) => a.PlayerIndex.CompareTo(b.PlayerIndex));
        m_iWalkIndex = 0;
        return GetNextPlayerIndex();
    }

    public NetPlayerBase GetNextPlayerIndex()
    {
        if (m_iWalkIndex >= m_lstWalkIndex.Count)
            return null;
        return m_lstWalkIndex[m_iWalkIndex++];
    }

    public bool IsMaster(int uniqueId)
    {
        NetPlayerBase player = GetPlayerByUniqueId(uniqueId);
        return player != null && player.GetJoinInfo().roomMaster != 0;
    }

    /// <summary>
    /// The local player watches the room: they are not one of its players.
    /// </summary>
    public bool IsMyPlayerObserver()
    {
        if (m_dicRoomPlayer.Count == 0)
            return false;
        return GetPlayerByLoginId(MyPlayer.LoginID) == null;
    }

    public bool IsGuestPlaying()
    {
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            if (p != MyPlayer && !p.GetJoinInfo().aiPlayer)
                return true;
        }
        return false;
    }
    #endregion

    #region Teams
    public void SetTeamData(int teamCount, int memberLimit)
    {
        m_dicTeam.Clear();
        for (int i = 0; i < teamCount; i++)
        {
            TeamData team = new TeamData();
            team.teamID = (eSLOT_TEAM)i;
            team.SetMemberLimit(memberLimit);
            m_dicTeam.Add(i, team);
        }
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            TeamData team;
            if (m_dicTeam.TryGetValue(p.GetJoinInfo().team, out team))
                team.AddPlayer(p);
        }
    }

    public TeamData GetTeamData(eSLOT_TEAM team)
    {
        TeamData data;
        if (!m_dicTeam.TryGetValue((int)team, out data))
        {
            data = new TeamData();
            data.teamID = team;
            m_dicTeam.Add((int)team, data);
        }
        return data;
    }

    public bool IsTeamPlaying()
    {
        return m_dicTeam.Count > 1;
    }

    public int GetTeamScore(eSLOT_TEAM team)
    {
        return GetTeamData(team).TeamScore;
    }

    public int GetPlayerTeamCount(eSLOT_TEAM team)
    {
        int count = 0;
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            if (p.GetJoinInfo().team == (int)team)
                count++;
        }
        return count;
    }

    /// <summary>
    /// The team with the lowest score (strokes) wins; a tie gives the first team.
    /// </summary>
    public eSLOT_TEAM GetWinnerTeam()
    {
        TeamData best = null;
        foreach (TeamData team in m_dicTeam.Values)
        {
            if (best == null || team.TeamScore < best.TeamScore)
                best = team;
        }
        return best == null ? eSLOT_TEAM.NON_SLOT : best.teamID;
    }
    #endregion

    #region Game type
    public void SetGameType(gs.Tournament.GAME_TYPE eType)
    {
        switch (eType)
        {
            case gs.Tournament.GAME_TYPE.GAME_TYPE_FRIEND:
                CurGameType = new GameTypeFriend();
                break;
            case gs.Tournament.GAME_TYPE.GAME_TYPE_FRIENDSINVITE:
                CurGameType = new GameTypeFriendsInvite();
                break;
            case gs.Tournament.GAME_TYPE.GAME_TYPE_MULTI:
                CurGameType = new GameTypeMultiBase();
                break;
            default:
                CurGameType = new GameTypeSingle();
                break;
        }
        // Every game type keeps the tournament's own type (tournament, gamble, ...).
        CurGameType.m_eGameType = eType;
    }

    public bool IsGameType(gs.Tournament.GAME_TYPE eType)
    {
        return CurGameType != null && CurGameType.m_eGameType == eType;
    }

    public bool IsMultiGame()
    {
        return CurGameType is GameTypeMultiBase;
    }

    public bool IsSingleGame()
    {
        return CurGameType is GameTypeSingle;
    }

    public bool IsTourSingleGame()
    {
        return IsSingleGame() && IsGameType(gs.Tournament.GAME_TYPE.GAME_TYPE_TOURNAMENT);
    }

    public bool IsFreeRounding()
    {
        return m_bFreeRounding;
    }

    public bool IsGambleMatchMode()
    {
        return CurTournament != null && CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GAMBLE;
    }

    public bool IsGuildWarGame()
    {
        return CurTournament != null && CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.GAME_TYPE_GUILDWAR_FREE;
    }

    public bool IsGuildMatchGame()
    {
        return CurTournament != null && CurTournament.m_eGameType == gs.Tournament.GAME_TYPE.eGT_GUILDMATCH;
    }

    public bool IsPVP()
    {
        return CurTournament != null &&
            (CurTournament.m_eGameMode == eGAME_MODE_.PVP || CurTournament.m_eGameMode == eGAME_MODE_.GAME_MODE_PVP1 || CurTournament.m_eGameMode == eGAME_MODE_.MODE_PVPMATCH);
    }

    public bool IsPVPTournament()
    {
        return CurTournament != null && CurTournament.m_eGameMode == eGAME_MODE_.MODE_PVPTOURNAMENTMATCH;
    }

    public bool IsWorldRank()
    {
        return CurTournament != null && CurTournament.m_eGameMode == eGAME_MODE_.GAME_WORLDCHAMP;
    }

    public bool IsRankReward()
    {
        return IsPVP() || IsPVPTournament() || IsWorldRank();
    }

    public bool IsCustomMatch(gs.Tournament.GAME_TYPE eType)
    {
        return eType == gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOMCONPETITION_USER ||
               eType == gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOMCONPETITION_TEAM ||
               eType == gs.Tournament.GAME_TYPE.GAME_TYPE_CUSTOM;
    }

    public bool IsWorldCareerGameMode(eGAME_MODE_ eMode)
    {
        return CurTournament != null && CurTournament.IsWorldCareer() && CurTournament.m_eGameMode == eMode;
    }

    public bool IsLongPuttingGameMode()
    {
        return CurTournament != null && CurTournament.IsLongputtingGame();
    }

    public bool IsNearPinGameMode()
    {
        return CurTournament != null && CurTournament.IsNearPinGame();
    }

    /// <summary>
    /// A long putting or near pin game played in the given mode.
    /// </summary>
    public bool IsLongPuttingOrNearPinGameMode(eGAME_MODE_ eMode)
    {
        return (IsLongPuttingGameMode() || IsNearPinGameMode()) && CurTournament.m_eGameMode == eMode;
    }

    public bool IsSpecialRuleGameSingle(eGAME_MODE_ eMode)
    {
        return IsSingleGame() && CurTournament != null && CurTournament.m_eGameMode == eMode;
    }

    public bool IsLongPuttingOrNearPinRule()
    {
        return m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING || m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN;
    }
    #endregion

    #region Fees
    /// <summary>
    /// What the local player still lacks to enter the tournament (0 when the fee can be paid); a
    /// world career stage costs the stage's fee in the stage's money, as its start panel shows.
    /// </summary>
    public int GetNeedFeeClient(Tournament tournament)
    {
        if (tournament == null)
            return 0;

        int need = GetNeedHeart(tournament);
        int have = MyPlayer.m_MyInfo.drink;
        if (tournament.IsWorldCareer())
        {
            WorldCareerStageInfo stage = Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo;
            need = stage.m_FeeCount;
            if (stage.m_FeeType == eFEE_TYPE.FEE_GP)
                have = MyPlayer.m_MyInfo.gpMoney + MyPlayer.m_MyInfo.paidGpMoney;
            else if (stage.m_FeeType == eFEE_TYPE.FEE_STAR)
                have = MyPlayer.m_MyInfo.star + MyPlayer.m_MyInfo.paidStar;
        }
        return (have >= need) ? 0 : need - have;
    }

    public int GetNeedHeart(Tournament tournament)
    {
        if (tournament == null)
            return 0;
        return CRewardData.Instance.GetNeedHeart(tournament.m_byHoleCount, tournament.m_eGameType, tournament.m_eGameMode);
    }

    /// <summary>
    /// The bonus percent that the members' memberships add to the round's reward: the
    /// tournament's VIP reward for each member who has one.
    /// </summary>
    public int GetMembershipTotalReward()
    {
        if (CurTournament == null)
            return 0;
        int total = 0;
        foreach (NetPlayerBase p in m_dicRoomPlayer.Values)
        {
            if (p.GetJoinInfo().membershipId > 0)
                total += CurTournament.m_nTournamentVipRewardValue;
        }
        return total;
    }
    #endregion

    #region Round
    /// <summary>
    /// The room of a single game: the local player and the tournament's AI players on its course.
    /// </summary>
    protected void MakeSingleRoom(Tournament tournament, byte roundIdx, byte courseIndex, byte teePosition, byte startHole, byte holeCount, int presetId)
    {
        Reset();

        CurTournament = tournament;
        m_byRoundIndex = roundIdx;

        RoomInfo = new ROOM_INFO();
        RoomInfo.tournamentId = (ushort)(tournament == null ? 0 : tournament.ID);
        RoomInfo.roundIdx = roundIdx;
        RoomInfo.presetId = presetId;
        RoomInfo.courseIndex = courseIndex;
        RoomInfo.teePosition = teePosition;
        RoomInfo.startHoleIndex = startHole;
        RoomInfo.holeCount = holeCount;
        RoomInfo.maxJoinerCount = 1;

        // No server joins the player to this room: its join info takes the account's login id itself.
        MyPlayer.SetNick(Singleton<LoginData>.Instance.GetLoginID());
        JOIN_INFO myJoin = MyPlayer.GetJoinInfo();
        myJoin.uniqueId = 0;
        myJoin.playerIndex = 0;
        myJoin.roomMaster = 1;
        // The round reads the player's stats from the join info (CPlayer.SetPlayerStat, GetPlayerLevel); the trial of
        // the tournament plays with the trial gear's (NetMyPlayer.GetItemExperienceAbility).
        ItemExperienceManager trial = Singleton<ItemExperienceManager>.Instance;
        myJoin.ability = (trial.mIsItemExperience && trial.mCurItemExperience != null && trial.mCurItemExperience.mTournamentIndex == RoomInfo.tournamentId) ? MyPlayer.GetItemExperienceAbility(trial.mCurItemExperience) : MyPlayer.GetTotalAbility();
        myJoin.level = MyPlayer.m_MyInfo.level;
        myJoin.grade = MyPlayer.m_MyInfo.grade;
        AddPlayer(MyPlayer);

        if (tournament != null)
        {
            foreach (int npcId in tournament.m_lstAIPlayer)
            {
                NetAIPlayer npc = Singleton<AINPCManager>.Instance.GetNPC(npcId);
                if (npc == null)
                    continue;
                JOIN_INFO join = npc.GetJoinInfo();
                join.uniqueId = (ushort)m_dicRoomPlayer.Count;
                join.playerIndex = (byte)m_dicRoomPlayer.Count;
                AddPlayer(npc);
            }
        }
    }

    /// <summary>
    /// The server started a single game: the course of the tournament is loaded.
    /// </summary>
    public void StartSingle(Tournament tournament, byte roundIdx)
    {
        if (tournament == null)
            return;

        byte startHole = (tournament.m_byStartHole != null && tournament.m_byStartHole.Length > roundIdx) ? tournament.m_byStartHole[roundIdx] : tournament.m_startHoleR1;
        CEngine.Instance.StartCourse(tournament.m_CoursePreset);

        byte courseIndex = (byte)(CEngine.Instance.m_CourseData == null ? 0 : CEngine.Instance.m_CourseData.m_nCourseIndex);
        MakeSingleRoom(tournament, roundIdx, courseIndex, tournament.m_byTee, startHole, tournament.m_byHoleCount, tournament.m_CoursePreset);
        m_eCurrentInGameRule = tournament.IsLongputtingGame() ? eGAME_RULE.LONG_PUTTING : (tournament.IsNearPinGame() ? eGAME_RULE.NEAR_PIN : eGAME_RULE.NORMAL);

        SetGameType(tournament.m_eGameType);
        CEngine.Instance.m_nHoleNumber = (startHole <= 0) ? 1 : startHole;
        // The round's holes: the history knows from them which hole is the last.
        Singleton<GameHistoryManager>.Instance.Init(tournament.m_eGameMode, CEngine.Instance.m_nHoleNumber, CEngine.Instance.m_nHoleNumber, tournament.m_byHoleCount, CourseHoleCount());
        CurGameType.OnStartGame();

        CEngine.Instance.OnGameNotRoomStart();
    }

    /// <summary>
    /// Free rounding (practice): no tournament, no server game; the course of the preset.
    /// </summary>
    public void StartFreeRound(bool bObserve, byte courseIndex, byte teePosition, byte holeCount, byte startHole, int presetId, byte roundCount)
    {
        MakeSingleRoom(null, 0, courseIndex, teePosition, startHole, holeCount, presetId);
        m_bFreeRounding = true;

        SetGameType(gs.Tournament.GAME_TYPE.GAME_TYPE_SINGLE);
        CEngine.Instance.m_nHoleNumber = (startHole <= 0) ? 1 : startHole;
        Singleton<GameHistoryManager>.Instance.Init(eGAME_MODE_.PRACTICE, CEngine.Instance.m_nHoleNumber, CEngine.Instance.m_nHoleNumber, holeCount, CourseHoleCount());
        CurGameType.OnStartGame();

        CEngine.Instance.OnGameNotRoomStart();
    }

    /// <summary>
    /// The server started the room's round: the room of the waiting room (a friendly lobby's room, kept by
    /// RealRoomManager, or this one) is played as a room game on its tournament's course, from the room's start hole.
    /// </summary>
    public void StartRoom()
    {
        RealRoomManager waiting = Singleton<RealRoomManager>.Instance;
        if (waiting != this && waiting.RoomInfo != null)
        {
            ROOM_INFO info = waiting.RoomInfo;
            List<NetPlayerBase> players = new List<NetPlayerBase>(waiting.m_dicRoomPlayer.Values);
            Reset();
            RoomInfo = info;
            foreach (NetPlayerBase p in players)
                AddPlayer(p);
        }
        CurTournament = (RoomInfo == null) ? null : Singleton<DivisionManager>.Instance.GetTournament(RoomInfo.tournamentId);
        if (CurTournament == null)
            return;

        CEngine.Instance.StartCourse(CurTournament.m_CoursePreset);
        m_eCurrentInGameRule = CurTournament.IsLongputtingGame() ? eGAME_RULE.LONG_PUTTING : (CurTournament.IsNearPinGame() ? eGAME_RULE.NEAR_PIN : eGAME_RULE.NORMAL);
        // a room game of the tournament's own type
        CurGameType = new GameTypeMultiBase();
        CurGameType.m_eGameType = CurTournament.m_eGameType;
        CEngine.Instance.m_nHoleNumber = Math.Max(1, (int)RoomInfo.startHoleIndex);
        Singleton<GameHistoryManager>.Instance.Init(CurTournament.m_eGameMode, CEngine.Instance.m_nHoleNumber, CEngine.Instance.m_nHoleNumber,
            RoomInfo.holeCount, CourseHoleCount());
        CurGameType.OnStartGame();
    }

    // The holes of the course being played (its data's count, else a full course).
    private int CourseHoleCount()
    {
        return (CEngine.Instance.m_CourseData == null || CEngine.Instance.m_CourseData.m_nHoleCount <= 0) ? CConst.MAX_HOLE_COUNT : CEngine.Instance.m_CourseData.m_nHoleCount;
    }

    /// <summary>
    /// The server says a single game is still open: ask to go on with it.
    /// </summary>
    public void TryContinueSingle()
    {
        // Without the key of the open game it cannot be continued, only given up.
        if (GameKey != null)
            Singleton<CNetwork>.Instance.GAME_REQ_CONTINUE_SINGLE_GAME(GameKey);
        else
            Singleton<CNetwork>.Instance.GAME_REQ_SINGLE_GAME_GIVEUP();
    }

    /// <summary>
    /// The single game was given up or ended: back to an empty room.
    /// </summary>
    public void Continue()
    {
        if (CurGameType != null)
            CurGameType.OnEndGame();
        Reset();
    }

    /// <summary>
    /// Which hole of the round is played, counted from 1.
    /// </summary>
    public int GetHoleArrayIndex()
    {
        if (HoleLoadInfo != null && HoleLoadInfo.holeArrayIndex > 0)
            return HoleLoadInfo.holeArrayIndex;
        if (RoomInfo == null)
            return 1;

        int holeCount = (RoomInfo.holeCount == 0) ? CConst.MAX_HOLE_COUNT : RoomInfo.holeCount;
        int start = (RoomInfo.startHoleIndex <= 0) ? 1 : RoomInfo.startHoleIndex;
        int index = CEngine.Instance.m_nHoleNumber - start;
        if (index < 0)
            index += CConst.MAX_HOLE_COUNT;
        return (index % Math.Max(holeCount, CConst.MAX_HOLE_COUNT)) + 1;
    }

    public void Update(float deltatime)
    {
        if (CurGameType != null)
            CurGameType.Update(deltatime);
    }

    public void OnPreInitHole()
    {
        if (CurGameType != null)
            CurGameType.OnPreInitHole();
    }

    /// <summary>
    /// A game with no server round (single, free rounding) makes its own hole loading info when its hole's scene
    /// is loaded, where the server's hole notice would come: the round screen made on entering it reads the hole.
    /// </summary>
    public void MakeHoleLoadInfo()
    {
        if (!IsMultiGame())
        {
            HoleLoadInfo = new sGAME_NOT_GAME_HOLE_LOADING_INFO(null);
            HoleLoadInfo.courseIndex = (RoomInfo == null) ? (byte)0 : RoomInfo.courseIndex;
            HoleLoadInfo.startHoleIndex = (RoomInfo == null) ? (byte)1 : RoomInfo.startHoleIndex;
            HoleLoadInfo.holeArrayIndex = 0;
            HoleLoadInfo.holeArrayIndex = (byte)GetHoleArrayIndex();
            // The wind (m/s, degrees) and the cup (1-based) are drawn from the hole's ranges in
            // the course data, when it has them.
            int minCup = 1, maxCup = 1, minWind = 0, maxWind = 0, minAngle = 0, maxAngle = 359;
            CCourseDataEntity course = CEngine.Instance.m_CourseData;
            int hole = CEngine.Instance.m_nHoleNumber;
            if (course != null && hole >= 1 && hole <= course.m_CHoleData.Length && course.m_CHoleData[hole - 1] != null)
            {
                CHoleDataEntity data = course.m_CHoleData[hole - 1];
                minCup = data.m_nMinHolecup;
                maxCup = Math.Max(minCup, data.m_nMaxHolecup);
                minWind = data.m_nMinWindVelocity;
                maxWind = Math.Max(minWind, data.m_nMaxWindVelocity);
                minAngle = data.m_nMinWindAngle;
                maxAngle = Math.Max(minAngle, data.m_nMaxWindAngle);
            }
            HoleLoadInfo.envWindPower = (short)UnityEngine.Random.Range(minWind, maxWind + 1);
            HoleLoadInfo.envWindDirection = (short)UnityEngine.Random.Range(minAngle, maxAngle + 1);
            HoleLoadInfo.envHolecupIndex = (byte)UnityEngine.Random.Range(minCup, maxCup + 1);
        }
    }

    public void OnInitHole()
    {
        if (CurGameType != null)
            CurGameType.OnInitHole();
    }

    public void OnPostInitHole()
    {
        if (CurGameType != null)
            CurGameType.OnPostInitHole();
    }

    /// <summary>
    /// The hole result of a game the server does not score hole by hole (single games): every
    /// in-round player's score on the hole just played.
    /// </summary>
    public sGAME_NOT_GAME_HOLE_RESULT MakeHoleResult()
    {
        sGAME_NOT_GAME_HOLE_RESULT msg = new sGAME_NOT_GAME_HOLE_RESULT(null);

        List<CPlayer> players = new List<CPlayer>();
        IDictionaryEnumerator e = CPlayerManager.GetRoomPlayerEnumerator();
        while (e.MoveNext())
            players.Add((CPlayer)e.Entry.Value);

        // Fewer strokes rank first; the rank is the hole result. An AI player's strokes are its
        // script's score on the course's hole, whether or not its shots have all been played yet.
        int par = CTerrain.Instance().GetParNumber();
        int holeIndex = CEngine.Instance.m_nHoleNumber - 1;
        Func<CPlayer, int> shots = p =>
        {
            NetAIPlayer ai = p.GetNetPlayer() as NetAIPlayer;
            return (ai != null && holeIndex >= 0 && holeIndex < ai.m_iHoleScore.Length) ? Math.Max(1, par + ai.m_iHoleScore[holeIndex]) : p.GetShotCount();
        };
        players.Sort((a, b) => shots(a).CompareTo(shots(b)));

        int count = 0;
        for (int i = 0; i < players.Count && count < msg.data.Length; i++)
        {
            CPlayer player = players[i];
            NetPlayerBase net = player.GetNetPlayer();
            if (net == null)
                continue;

            sGAME_NOT_GAME_HOLE_RESULT._DATA d = msg.data[count++];
            NetPlayerBase.CopyLoginId(net.LoginID, d.loginId);
            d.score = (short)(shots(player) - par);
            d.shot = (byte)shots(player);
            d.holeResult = (byte)(i + 1);
            d.totalCompensation = player.GetGamePoint();
            d.isHoleIn = (byte)(player.IsHoleOut() || net is NetAIPlayer ? 1 : 0);
            d.iAiPlay = net.GetJoinInfo().aiPlayer ? 1 : 0;
            d.currHoleWin = (i == 0);
        }
        msg.count = (byte)count;
        return msg;
    }

    /// <summary>
    /// The AI players' hole results, from the scores their scripts give them.
    /// </summary>
    public sGAME_NOT_GAME_HOLE_RESULT MakeAIHoleResult()
    {
        sGAME_NOT_GAME_HOLE_RESULT msg = new sGAME_NOT_GAME_HOLE_RESULT(null);
        int holeIndex = CEngine.Instance.m_nHoleNumber - 1;
        int par = CTerrain.Instance().GetParNumber();

        int count = 0;
        for (NetPlayerBase p = GetFirstPlayerIndex(); p != null && count < msg.data.Length; p = GetNextPlayerIndex())
        {
            NetAIPlayer ai = p as NetAIPlayer;
            if (ai == null || holeIndex < 0 || holeIndex >= ai.m_iHoleScore.Length)
                continue;

            sGAME_NOT_GAME_HOLE_RESULT._DATA d = msg.data[count++];
            NetPlayerBase.CopyLoginId(ai.LoginID, d.loginId);
            d.score = (short)ai.m_iHoleScore[holeIndex];
            d.shot = (byte)Mathf.Max(1, par + ai.m_iHoleScore[holeIndex]);
            d.iAiPlay = 1;
        }
        msg.count = (byte)count;
        return msg;
    }

    /// <summary>
    /// The round result of a single game, from the hole results kept in the history and the
    /// rewards of the server's answer.
    /// </summary>
    public sGAME_NOT_GAME_RESULT MakeGameResult(sGAME_ANS_SINGLE_GAME_RESULT ans, int exp, int gp, int chip)
    {
        sGAME_NOT_GAME_RESULT result = new sGAME_NOT_GAME_RESULT(null);
        result.tournamentId = ans.tournamentId;
        result.count = 1;
        result.teeIndex = (RoomInfo == null) ? (byte)0 : RoomInfo.teePosition;

        sGAME_NOT_GAME_RESULT._DATA d = result.data;
        NetPlayerBase.CopyLoginId(MyPlayer.LoginID, d.loginId);
        d.baseGpCompensation = gp;
        // The result message has no place for the exp; the result screens take it from here.
        Singleton<ResultData>.Instance.mRoundExp = exp;

        int total = 0;
        float point = 0f;
        for (int hole = 1; hole <= CConst.MAX_HOLE_COUNT; hole++)
        {
            HoleResult hr = Singleton<GameHistoryManager>.Instance.GetHoleResult(hole);
            if (hr == null)
                continue;
            HoleResultData data = hr.FindDataByloginID(MyPlayer.LoginID);
            if (data == null)
                continue;

            d.holeScores[hole - 1].score = (sbyte)data.score;
            total += data.score;
            point = data.totalCompensation;
            d.rank = data.holeResult;
        }
        d.totalScore = total;
        d.playPoint = point;
        if (d.rank == 0)
            d.rank = 1;
        result.result = d.rank;
        return result;
    }
    #endregion
}
