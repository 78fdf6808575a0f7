/*
 * Loads the championship schedule, match, reward, course and fee tables from an XML file, stores
 * per-match state and rank lists sent by the server, and derives from the current time which week
 * and which phase each match is in. Parse must run before the time and lookup methods, because
 * they read the start time, reset length and match list it fills. GetWeek feeds GetWeekStartTime,
 * and every phase, entry-window and end-time calculation adds a match's offsets to that week
 * start. GetPreGrandMatchState stacks the entry locks for grade, previous-round cut score and
 * reserve rank on top of the time phase. Rank setters cache rows by hub id and ask
 * HubProfileTexMgr for profiles it lacks, then refresh the UI when the callback arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Globalization;

public class GrandChampionShipManager : Singleton<GrandChampionShipManager> {
  /// <summary>
  /// The first five values are time phases or UI states; the LOCK_ values come from the entry
  /// checks, and MAX is returned by the checks to mean no lock applies or no phase matched.
  /// </summary>
  public enum eMatchState {
    BEFORE_OPEN = 0,
    OPEN,
    FINISH,    
    CLEAN,
    REWARD,
    LOCK_GRADE,
    LOCK_PRE_MATCH_EMPTY,
    LOCK_CUTOFF,
    LOCK_RANK,
    MAX,
  }

  /// <summary>
  /// WAIT means the current entry window has closed and the value returned is when the next one
  /// opens; ADMISSION means entry is open until the returned time.
  /// </summary>
  public enum eAdmissionType {
    WAIT = 0,
    ADMISSION,
    MAX,
  }

  #region Variables
  private int m_MatchCount;
  private int m_FinalRank;

  private DateTime m_StartTime = new DateTime();
  private DateTime m_EndTime = new DateTime();
  /// <summary>
  /// Length of one weekly cycle, read in minutes; GetWeek divides elapsed minutes by it and the
  /// week start and end times step by it.
  /// </summary>
  private TimeSpan m_ResetTime = new TimeSpan();

  private GrandChampionShipMatchInfo m_FinalMatch;
  private GrandChampionShipMatchInfo m_SelectChampionShipMatch;

  private List<GrandChampionShipMatchInfo> m_GrandMatchList = new List<GrandChampionShipMatchInfo>();                                             // 경기
  private Dictionary<int, List<GrandChampionShipRewardInfo>> m_GrandMatchRewardInfoDic = new Dictionary<int, List<GrandChampionShipRewardInfo>>();// 경기 Index에 따른 리워드
  /// <summary>
  /// Keyed first by match index and then by tournament index; Parse keeps the first course per pair
  /// and drops later duplicates.
  /// </summary>
  private Dictionary<int, Dictionary<int, GrandChampionShipCourseInfo>> m_GrandChampionCourseInfoDic = new Dictionary<int, Dictionary<int, GrandChampionShipCourseInfo>>();                                             // 경기 Index에 따른 대회 정보
  private Dictionary<int, GrandChampionShipFeeInfo> m_GrandChampionFeeInfoDic = new Dictionary<int, GrandChampionShipFeeInfo>();

  /// <summary>
  /// Replaced as a whole by SetGrandChampionGameInfo; keyed by match index and read for the
  /// tournament id and tee position of a match.
  /// </summary>
  private Dictionary<int, NetMessage.GRAND_CHAMPION_GAMEINFO> m_GrandChampionShipGameInfo = new Dictionary<int, NetMessage.GRAND_CHAMPION_GAMEINFO>();
  private Dictionary<int, NetMessage.GRANDCHAMPION_ROUND> m_GrandChampionRound = new Dictionary<int, NetMessage.GRANDCHAMPION_ROUND>();
  private NetMessage.GRANDCHAMPION_PERSONAL_RANK m_Rank = new NetMessage.GRANDCHAMPION_PERSONAL_RANK();
  /// <summary>
  /// Unlike the game info and round maps these two rank maps are never cleared here, so rows from
  /// later calls are added to earlier ones.
  /// </summary>
  private Dictionary<long, NetMessage.GRANDCHAMPION_RESERVE_RANK> m_ReserveRankDic = new Dictionary<long, NetMessage.GRANDCHAMPION_RESERVE_RANK>();
  private Dictionary<long, NetMessage.GRANDCHAMPION_FINAL_RANK> m_FinalRankDic = new Dictionary<long, NetMessage.GRANDCHAMPION_FINAL_RANK>();

  private TimeSpan m_Room_Waiting_Time = new TimeSpan();

  private bool m_ChannelMove;
  private bool m_RoundingRestart;

  private bool m_PreCheckCheat;

  private int m_ReserveCutOffScore;
  #endregion

  #region Functions

  public DateTime StartTime { get { return m_StartTime; } }
  public TimeSpan RoomWaitingTime { get { return m_Room_Waiting_Time; } }

  public int FinalRank { get { return m_FinalRank; } }
  public GrandChampionShipMatchInfo FinalMatch { get { return m_FinalMatch; } }

  public List<GrandChampionShipMatchInfo> GrandMatchList { get { return m_GrandMatchList; } }
  public Dictionary<int, List<GrandChampionShipRewardInfo>> GrandMatchRewardInfoDic { get { return m_GrandMatchRewardInfoDic; } } 

  public GrandChampionShipMatchInfo SelectChampionShipMatch { get { return m_SelectChampionShipMatch; } set { m_SelectChampionShipMatch = value; } }


  # region 특정 매치의 진행 대회 관련
  /// <summary>
  /// Returns null when no match is selected or no course resolves for it, otherwise asks
  /// DivisionManager for the course's tournament.
  /// </summary>
  public Tournament GetSelectMatchTournament() {
    if (m_SelectChampionShipMatch == null) { return null; }

    GrandChampionShipCourseInfo info = GetSelectMatchCourseInfo();
    if (info == null) { return null; }

    return DivisionManager.Instance.GetTournament(info.TournamentIndex);
  }

  public GrandChampionShipCourseInfo GetSelectMatchCourseInfo() {
    if(m_SelectChampionShipMatch == null) { return null; }

    // The course can only be resolved after the server has sent game info for the selected match,
    // since the tournament id comes from that packet.
    if (!m_GrandChampionShipGameInfo.ContainsKey(m_SelectChampionShipMatch.MatchIndex)) { return null; }
    NetMessage.GRAND_CHAMPION_GAMEINFO gameInfo = m_GrandChampionShipGameInfo[m_SelectChampionShipMatch.MatchIndex];

    // If the packet's tournamentId is 0, GetCourseInfo falls back to the first course of the
    // match.
    GrandChampionShipCourseInfo info = GetCourseInfo(m_SelectChampionShipMatch.MatchIndex, gameInfo.tournamentId);
    return info;
  }
  #endregion

  public bool ChannelMove { get { return m_ChannelMove; } set { m_ChannelMove = value; } }
  public bool RoundingRestart { get { return m_RoundingRestart; } set { m_RoundingRestart = value; } }

  /// <summary>
  /// Reads five sections in order, each in its own try block; the first section that throws logs
  /// the error and returns false, leaving the sections already read in the tables.
  /// </summary>
  public bool Parse(string strFile) {
    XMLDoc doc = new XMLDoc(strFile, false);

    XmlNodeList nodeList = doc.SelectNodes("/db/GrandChampion_Control_Set/GrandChampion_Control_Info");

    try {
      // If several control elements exist, each overwrites the same fields, so the last one's
      // values stand.
      foreach (XmlNode node in nodeList) {
        XmlElement element = node as XmlElement;
        if (element == null) { continue; }

        string value = element.GetAttribute("Start_Time");
        m_StartTime = DateTime.Parse(value);

        value = element.GetAttribute("End_Time");
        m_EndTime = DateTime.Parse(value);

        value = element.GetAttribute("Reset_Time");
        // Reset_Time is in minutes and Room_Waiting_Time in seconds; both are parsed with the
        // invariant culture, so the decimal separator is always a period.
        m_ResetTime = TimeSpan.FromMinutes(Double.Parse(value, CultureInfo.InvariantCulture));

        value = element.GetAttribute("Match_Count");
        m_MatchCount = Int32.Parse(value);

        value = element.GetAttribute("Final_Rank");
        m_FinalRank = Int32.Parse(value);

        value = element.GetAttribute("Room_Waiting_Time");
        m_Room_Waiting_Time = TimeSpan.FromSeconds(Double.Parse(value, CultureInfo.InvariantCulture));
      }
    }
    catch (Exception e) {
      LogManager.Instance.LogError("/db/GrandChampion_Control_Set/GrandChampion_Control_Info Exception : " + e);
      return false;
    }

    nodeList = doc.SelectNodes("/db/GrandChampion_Match_Set/GrandChampion_Match_Info");

    try {
      foreach (XmlNode node in nodeList) {
        XmlElement element = node as XmlElement;                        // element
        GrandChampionShipMatchInfo info = new GrandChampionShipMatchInfo();  // Class Create
        
        // An element whose Parse returns false is skipped without failing the whole section.
        if (info.Parse(element)) {
          m_GrandMatchList.Add(info);
        }

        // Runs after each element, so when the loop ends it holds the first FINAL match in the
        // list, or null if there is none.
        m_FinalMatch = m_GrandMatchList.Find(delegate (GrandChampionShipMatchInfo rx) { return rx.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL; });
      }
    }
    catch (Exception e) {
      LogManager.Instance.LogError("/db/GrandChampion_Match_Set/GrandChampion_Match_Info Exception : " + e);
      return false;
    }

    nodeList = doc.SelectNodes("/db/GrandChampion_Reward_Set/GrandChampion_Reward_Info");

    try {
      foreach (XmlNode node in nodeList) {
        XmlElement element = node as XmlElement;
        GrandChampionShipRewardInfo info = new GrandChampionShipRewardInfo();

        if (info.Parse(element)) {
          // Rewards sharing a RewardIndex form one list in file order, and GetRewardInfo returns
          // the first bracket in that order that contains a value.
          if (m_GrandMatchRewardInfoDic.ContainsKey(info.RewardIndex)) {
            m_GrandMatchRewardInfoDic[info.RewardIndex].Add(info);
          }
          else {
            List<GrandChampionShipRewardInfo> rewardList = new List<GrandChampionShipRewardInfo>();
            rewardList.Add(info);

            m_GrandMatchRewardInfoDic.Add(info.RewardIndex, rewardList);
          }
        }
      }
    }
    catch (Exception e) {
      LogManager.Instance.LogError("/db/GrandChampion_Reward_Set/GrandChampion_Reward_Info Exception : " + e);
      return false;
    }

    nodeList = doc.SelectNodes("/db/GrandChampion_Course_Set/GrandChampion_Course_Info");

    try {
      foreach (XmlNode node in nodeList) {
        XmlElement element = node as XmlElement;
        GrandChampionShipCourseInfo info = new GrandChampionShipCourseInfo();

        if (info.Parse(element)) {
          if (m_GrandChampionCourseInfoDic.ContainsKey(info.MatchIndex)) {
            if (m_GrandChampionCourseInfoDic[info.MatchIndex].ContainsKey(info.TournamentIndex) == false) {
              m_GrandChampionCourseInfoDic[info.MatchIndex].Add(info.TournamentIndex, info);
            }
          }
          else {
            Dictionary<int, GrandChampionShipCourseInfo> courseList = new Dictionary<int, GrandChampionShipCourseInfo>();
            courseList.Add(info.TournamentIndex, info);
           
            m_GrandChampionCourseInfoDic.Add(info.MatchIndex, courseList);
          }
        }
      }
    }
    catch (Exception e) {
      LogManager.Instance.LogError("/db/GrandChampion_Course_Set/GrandChampion_Course_Info Exception : " + e);
      return false;
    }

    nodeList = doc.SelectNodes("/db/GrandChampion_Fee_Set/GrandChampion_Fee_Info");

    try {
      foreach (XmlNode node in nodeList) {
        XmlElement element = node as XmlElement;
        GrandChampionShipFeeInfo info = new GrandChampionShipFeeInfo();

        if (info.Parse(element)) {
          // A repeated FeeIndex keeps the first fee row read.
          if (m_GrandChampionFeeInfoDic.ContainsKey(info.FeeIndex) == false) {
            m_GrandChampionFeeInfoDic.Add(info.FeeIndex, info);
          }
        }
      }
    }
    catch (Exception e) {
      LogManager.Instance.LogError("/db/GrandChampion_Fee_Set/GrandChampion_Fee_Info Exception : " + e);
      return false;
    }

    return true;
  }

  /// <summary>
  /// Weeks count from 1, and any time before the start is week 1. Example: with a reset length of
  /// 10080 minutes and 15000 minutes elapsed, 15000 / 10080 = 1, so the result is week 2; with 5000
  /// minutes elapsed the quotient is 0 and the result is week 1.
  /// </summary>
  public int GetWeek() {
    if (TimeManager.Instance.GetCurrentTime() < m_StartTime) {
      return 1;
    }

    TimeSpan elapseTime = TimeManager.Instance.GetCurrentTime() - m_StartTime;

    // 리셋시간(분)이 0이면 안댐!!!
    if ((int)m_ResetTime.TotalMinutes != 0) {
      // Both operands are truncated to whole minutes before an integer division, so partial
      // minutes never advance the week.
      int value = (int)elapseTime.TotalMinutes / (int)m_ResetTime.TotalMinutes;

      if (value <= 0) {  // 시작하자마자
        return 1;
      }

      return value + 1;  
    }

    // A zero reset length keeps every time in week 1.
    return 1;
  }

  public bool PreCheckCheat { get { return m_PreCheckCheat; } set { m_PreCheckCheat = value; } }
  
  /// <summary>
  /// When PreCheckCheat is set, all locks are skipped and only the time phase is returned.
  /// Otherwise the grade lock comes first, then, for any match other than the first in the list,
  /// the previous match's cut or rank lock, then the final-match rank lock.
  /// </summary>
  public eMatchState GetPreGrandMatchState(GrandChampionShipMatchInfo info) {
    int retIndex = m_GrandMatchList.FindIndex(rx => rx.MatchIndex == info.MatchIndex);

    if(m_PreCheckCheat == false) {
      if(IsGrade() == false) {
        return eMatchState.LOCK_GRADE;
      }

      if (retIndex != 0) {
        // The previous match is found by MatchIndex minus one, not by its position in the list; if
        // no match has that index, no previous-round lock is applied.
        int preMatchIndex = info.MatchIndex - 1;
        GrandChampionShipMatchInfo preMatchInfo = m_GrandMatchList.Find(rx => rx.MatchIndex == preMatchIndex);

        if(preMatchInfo != null) {
          eMatchState state = GetGrandMatchCutOff(preMatchInfo);

          if(state != eMatchState.MAX) {
            return state;
          }

          if(info.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL) {
            // Locks when the reserve rank is worse, that is larger, than the allowed final rank.
            // Example: FinalRank 30 and reserveRank 31 gives LOCK_RANK, while reserveRank 30
            // passes.
            if (FinalRank < MyRank.reserveRank) {
              return eMatchState.LOCK_RANK;
            }
          }
        }
      }
    }

    return GetGrandMatchState(info);
  }

  public bool IsGrade() {
    NetMessage.eCHAR_GRADE grade = RoomManager.Instance.MyPlayer.GetGrade();

    // Compares the grade's numeric enum value, so any grade below 5 fails the check.
    if((int)grade < 5) {
      return false;
    }
    else {
      return true;
    }
  }

  /// <summary>
  /// Returns MAX when the given match sets no lock, LOCK_PRE_MATCH_EMPTY when the server sent no
  /// round for it, and LOCK_CUTOFF or LOCK_RANK otherwise; a round whose course cannot be found
  /// also yields MAX.
  /// </summary>
  public eMatchState GetGrandMatchCutOff(GrandChampionShipMatchInfo info) {
    NetMessage.GRANDCHAMPION_ROUND round = GetGrandChampionRound(info.MatchIndex);

    if(round == null) {
      return eMatchState.LOCK_PRE_MATCH_EMPTY;
    }

    GrandChampionShipCourseInfo course = GetCourseInfo(round.matchIndex, round.tournamentId);

    NetMessage.GRAND_CHAMPION_GAMEINFO gameInfo = Singleton<GrandChampionShipManager>.Instance.GetChampionShipGameInfo(info.MatchIndex);
    // The cut score is the course's base score plus the tee position from the match's game info,
    // or plus 0 when that info is missing.
    int cutOff = (course != null) ? GetCutOff(course.CutScore, (gameInfo != null) ? gameInfo.teePosition : 0) : 0;

    if (course != null) {
      switch(info.MatchType) {
        case GrandChampionShipMatchInfo.eMatchType.NORMAL:
          // A higher score is worse here. Example: base 72 and tee position 2 give a cut of 74, so
          // a round score of 75 locks and 74 passes.
          if (cutOff < round.score) {
            return eMatchState.LOCK_CUTOFF;
          }
          break;
        case GrandChampionShipMatchInfo.eMatchType.FINAL:
          if (FinalRank < MyRank.reserveRank) {
            return eMatchState.LOCK_RANK;
          }
          break;
      }
    }

    return eMatchState.MAX;
  }

  /// <summary>
  /// Every boundary is an offset from the current week's start. Example: OpenTime 1h, PlayTime 2h,
  /// CleanTime 30m and RewardTime 30m give BEFORE_OPEN until 1h, OPEN until 3h, CLEAN until 4h,
  /// then FINISH.
  /// </summary>
  public eMatchState GetGrandMatchState(GrandChampionShipMatchInfo info) {
    DateTime openTime = GetWeekStartTime();

    DateTime roundOpenTime = openTime + info.OpenTime;
    DateTime roundPlayEndTime = roundOpenTime + info.PlayTime;
    // The CLEAN phase runs through both the clean and the reward time, so REWARD is never returned
    // from here.
    DateTime roundCleanEndTime = roundOpenTime + info.PlayTime + info.CleanTime + info.RewardTime;
    DateTime roundCloseTime = openTime + info.CloseTime;

    eMatchState state = eMatchState.MAX;

    if (TimeManager.Instance.GetCurrentTime() < roundOpenTime) {
      state = eMatchState.BEFORE_OPEN;
    }
    else if (TimeManager.Instance.GetCurrentTime() < roundPlayEndTime) {
      state = eMatchState.OPEN;
    }
    else if (TimeManager.Instance.GetCurrentTime() < roundCleanEndTime) {
      state = eMatchState.CLEAN;
    } 
    else if(roundCloseTime < TimeManager.Instance.GetCurrentTime()) {
      state = eMatchState.FINISH;
    }
    else if (TimeManager.Instance.GetCurrentTime() < roundCloseTime) {
      state = eMatchState.FINISH;
    }

    return state;
  }

  public GrandChampionShipMatchInfo GetGrandChampionShipMatch(int MatchIndex) {
    GrandChampionShipMatchInfo info = null;

    info = m_GrandMatchList.Find(rx => rx.MatchIndex == MatchIndex);
    return info;
  }

  /// <summary>
  /// Returns the first match in list order whose phase is not FINISH, or null when every match of
  /// the week has finished.
  /// </summary>
  public GrandChampionShipMatchInfo GetOpenGrandChampionShipMatch() {
    GrandChampionShipMatchInfo match = null;
    match = m_GrandMatchList.Find(rx => GetGrandMatchState(rx) != eMatchState.FINISH);
    return match;
  }

  /// <summary>
  /// Checks only the start time; the end time read by Parse is not used here.
  /// </summary>
  public bool IsGrandChampionShipOpen() {
    if (TimeManager.Instance.GetCurrentTime() < m_StartTime) {
      return false;
    }

    return true;
  }

  /// <summary>
  /// The week counts as ended once the first FINAL match in the list reaches FINISH.
  /// </summary>
  public bool IsWeekEnd() {
    GrandChampionShipMatchInfo match = m_GrandMatchList.Find(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL);
    if(GetGrandMatchState(match) == eMatchState.FINISH) {
      return true;
    }

    return false;
  }

  public DateTime GetWeekStartTime() {
    int week = GetWeek();
    // Example: in week 2 with a reset length of 10080 minutes, the week starts 10080 minutes after
    // the configured start; GetWeekEndTime adds one more reset length.
    return m_StartTime.AddMinutes(m_ResetTime.TotalMinutes * (week - 1));
  }

  public DateTime GetWeekEndTime() {
    int week = GetWeek();
    return m_StartTime.AddMinutes(m_ResetTime.TotalMinutes * week);
  }

  /// <summary>
  /// Bracket bounds are inclusive, so a value equal to SCount or ECount matches; null when the
  /// index is unknown or no bracket contains the value.
  /// </summary>
  public GrandChampionShipRewardInfo GetRewardInfo(int rewardIdx, int value) {
    if (m_GrandMatchRewardInfoDic.ContainsKey(rewardIdx) == false) {
      return null;
    }

    return m_GrandMatchRewardInfoDic[rewardIdx].Find(rx => rx.SCount <= value && rx.ECount >= value);
  }

  /// <summary>
  /// Returns -1 both when the reward index is unknown and when no bracket contains the value, so
  /// callers cannot tell the two apart.
  /// </summary>
  public int GetRewardInfoIdx(int rewardIdx, int value) {
    if (m_GrandMatchRewardInfoDic.ContainsKey(rewardIdx) == false) {
      return -1;
    }

    return m_GrandMatchRewardInfoDic[rewardIdx].FindIndex(rx => rx.SCount <= value && rx.ECount >= value);
  }

  public GrandChampionShipRewardInfo.eRankType GetFirstRewardRankType(int rewardIdx) {
    if (m_GrandMatchRewardInfoDic.ContainsKey(rewardIdx) == false) {
      return GrandChampionShipRewardInfo.eRankType.MAX;
    }

    // Each list in the map is created with one item, so index 0 exists for any key found.
    return m_GrandMatchRewardInfoDic[rewardIdx][0].RankType;
  }

  /// <summary>
  /// A TourIdx of 0 returns whichever course the dictionary enumerator yields first for the match,
  /// not a course stored under tournament index 0.
  /// </summary>
  public GrandChampionShipCourseInfo GetCourseInfo(int MatchIdx, int TourIdx = 0) {
    if (m_GrandChampionCourseInfoDic.ContainsKey(MatchIdx) == false) {
      return null;
    }

    if(TourIdx == 0) {
      Dictionary<int, GrandChampionShipCourseInfo>.Enumerator etor = m_GrandChampionCourseInfoDic[MatchIdx].GetEnumerator();
      etor.MoveNext();

      return etor.Current.Value;
    }

    if (m_GrandChampionCourseInfoDic[MatchIdx].ContainsKey(TourIdx) == false) {
      return null;
    }

    return m_GrandChampionCourseInfoDic[MatchIdx][TourIdx];
  }

  public GrandChampionShipFeeInfo GetFeeInfo(int FeeIndex) {
    if (m_GrandChampionFeeInfoDic.ContainsKey(FeeIndex) == false) {
      return null;
    }

    return m_GrandChampionFeeInfoDic[FeeIndex];
  }

  /// <summary>
  /// With no state given, the match's current phase is used. States without a case here, such as
  /// REWARD, the LOCK_ values and MAX, return DateTime.MaxValue.
  /// </summary>
  public DateTime GetStateEndTime(GrandChampionShipMatchInfo info, eMatchState state = eMatchState.MAX) {
    if (state == eMatchState.MAX) {
      state = GetGrandMatchState(info);
    }

    DateTime openTime = GetWeekStartTime();

    DateTime roundOpenTime = openTime + info.OpenTime;
    DateTime roundPlayEndTime = roundOpenTime + info.PlayTime;
    DateTime roundCleanEndTime = roundOpenTime + info.PlayTime + info.CleanTime + info.RewardTime;
    DateTime roundCloseTime = openTime + info.CloseTime;

    DateTime retTime = DateTime.MaxValue;
    switch (state) {
      case eMatchState.BEFORE_OPEN: retTime = roundOpenTime; break;
      case eMatchState.OPEN: retTime = roundPlayEndTime; break;
      case eMatchState.FINISH: retTime = roundCloseTime; break;
      case eMatchState.CLEAN: retTime = roundCleanEndTime; break;
    }

    return retTime;
  }

  #region 참가가능 시간
  /// <summary>
  /// Entry opens in cycles of EntryPeriod counted from the round's open time, and each cycle stays
  /// open for EntryTime. Example: open 10:00, period 30 min, entry 10 min, now 11:05 gives cycle 2,
  /// so entry closes at 11:10 and 11:05 is inside it.
  /// </summary>
  private bool IsAdmissionTime(GrandChampionShipMatchInfo match) {
    DateTime openTime = GetWeekStartTime();

    DateTime roundOpenTime = openTime + match.OpenTime;

    DateTime entryEndTime = DateTime.MaxValue;

    int cycle = GetCycle(match);

    entryEndTime = roundOpenTime + TimeSpan.FromMinutes((cycle) * match.EntryPeriod.TotalMinutes);
    entryEndTime += match.EntryTime;

    return TimeManager.Instance.GetCurrentTime() < entryEndTime;
  }

  public DateTime GetAdmissionEndTime(GrandChampionShipMatchInfo match, ref eAdmissionType type) {
    DateTime openTime = GetWeekStartTime();

    DateTime roundOpenTime = openTime + match.OpenTime;

    DateTime entryEndTime = DateTime.MaxValue;

    int cycle = GetCycle(match);

    entryEndTime = roundOpenTime + TimeSpan.FromMinutes((cycle) * match.EntryPeriod.TotalMinutes);

    // Outside the window the result is the start of the next cycle. Example: at 11:15 with the
    // numbers above the cycle is still 2, so the type is WAIT and the time is 10:00 + 3 × 30 min =
    // 11:30.
    if (IsAdmissionTime(match)) {
      type = eAdmissionType.ADMISSION;
      entryEndTime += match.EntryTime;
    }
    else {
      type = eAdmissionType.WAIT;
      entryEndTime = roundOpenTime + TimeSpan.FromMinutes((cycle + 1) * match.EntryPeriod.TotalMinutes);
    }

    return entryEndTime;
  }

  private int GetCycle(GrandChampionShipMatchInfo match) {
    DateTime openTime = GetWeekStartTime();
    DateTime roundOpenTime = openTime +  match.OpenTime;

    TimeSpan timespan = TimeManager.Instance.GetCurrentTime() - roundOpenTime;

    // Whole minutes are divided with integer division, and any time before the round opens gives a
    // negative or zero result that is raised to cycle 0.
    int cycle = (int)timespan.TotalMinutes / (int)match.EntryPeriod.TotalMinutes;
    if (cycle <= 0) { return 0; }

    return cycle;
  }
  #endregion

  #region 커트라인 관련
  /// <summary>
  /// The tee position is added directly to the course's base cut score.
  /// </summary>
  public int GetCutOff(int baseCutScore, int TeePosition) {
    return baseCutScore + TeePosition;
  }
  #endregion
  #endregion

  #region Main Event
  public void OnMainMenu() {
    CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.MAINMENU_SCENE, string.Empty);
  }

  public void OnGrandMain() {
    // Only acts when the current scene is the main menu scene; otherwise the request is ignored.
    SceneMainMenu mainScene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
    if (mainScene != null) {
      mainScene.OnGrandChampionShip(UI_GrandChampionShip.eGrandChampionShipUI.MAIN);
    }
  }

  public void OnRanking() {
    SceneMainMenu mainScene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
    if (mainScene != null) {
      mainScene.OnGrandChampionShip(UI_GrandChampionShip.eGrandChampionShipUI.RANKING);
    }
  }
  #endregion

  #region Packet Function

  public NetMessage.GRAND_CHAMPION_GAMEINFO GetChampionShipGameInfo(int matchidx) {
    if (!m_GrandChampionShipGameInfo.ContainsKey(matchidx)) { return null; }

    return m_GrandChampionShipGameInfo[matchidx];
  }

  /// <summary>
  /// Clears and rebuilds the map from the packet, skipping entries with match index 0 and keeping
  /// the first entry when a match index repeats.
  /// </summary>
  public void SetGrandChampionGameInfo(NetMessage.GRAND_CHAMPION_GAMEINFO[] infos) {
    m_GrandChampionShipGameInfo.Clear();

    for (int i = 0; i < infos.Length; ++i) {
      if (infos[i].matchIndex == 0) { continue; }
      if (m_GrandChampionShipGameInfo.ContainsKey(infos[i].matchIndex)) { continue; }

      m_GrandChampionShipGameInfo.Add(infos[i].matchIndex, infos[i]);
    }
  }
  #endregion

  #region Round
  public Dictionary<int, NetMessage.GRANDCHAMPION_ROUND> GrandChampionRound { get { return m_GrandChampionRound; } set { m_GrandChampionRound = value; } }

  #region 내정보
  public NetMessage.GRANDCHAMPION_PERSONAL_RANK MyRank { get { return m_Rank; } set { m_Rank = value; } }

  /// <summary>
  /// Copies only the two rank fields into the stored rank and leaves its other fields unchanged.
  /// </summary>
  public void SetGrandChampionRank(NetMessage.GRANDCHAMPION_PERSONAL_RANK rank) {
    m_Rank.reserveRank = rank.reserveRank;
    m_Rank.finalRank = rank.finalRank;
  }
  #endregion

  #region LIST
  /// <summary>
  /// Rebuilt the same way as the game info map: cleared first, match index 0 skipped, and the first
  /// entry per match index kept.
  /// </summary>
  public void SetGrandChampionRound(NetMessage.GRANDCHAMPION_ROUND[] round) {
    m_GrandChampionRound.Clear();

    for(int i=0; i < round.Length; ++i) {
      if (round[i].matchIndex == 0) { continue; }
      if (m_GrandChampionRound.ContainsKey(round[i].matchIndex)) { continue; }

      m_GrandChampionRound.Add(round[i].matchIndex, round[i]);
    }
  }

  public NetMessage.GRANDCHAMPION_ROUND GetGrandChampionRound(int matchidx) {
    if (!m_GrandChampionRound.ContainsKey(matchidx)) { return null; }

    return m_GrandChampionRound[matchidx];
  }
  #endregion

  #region Reserve
  public Dictionary<long, NetMessage.GRANDCHAMPION_RESERVE_RANK> ReserveRankDic { get { return m_ReserveRankDic; } }
  public int ReserveCutOffScore { get { return m_ReserveCutOffScore; } set { m_ReserveCutOffScore = value; } }

  /// <summary>
  /// Adds rows to the existing map without clearing it, skipping hub id 0 and ids already stored,
  /// then requests profiles for the new ids whose country is not yet cached.
  /// </summary>
  public void SetGrandChampionReserveRank(NetMessage.GRANDCHAMPION_RESERVE_RANK[] rank) {
    List<long> uidList = new List<long>();

    int listCount = m_ReserveRankDic.Count;

    for (int i = 0; i < rank.Length; ++i) 
    {
      if (rank[i].hubUniqueId == 0) { continue; }
      if (m_ReserveRankDic.ContainsKey(rank[i].hubUniqueId)) { continue; }

      m_ReserveRankDic.Add(rank[i].hubUniqueId, rank[i]);

      string url = HubProfileTexMgr.Instance.GetCountry(rank[i].hubUniqueId);
      if(string.IsNullOrEmpty(url)) {
        uidList.Add(rank[i].hubUniqueId);
      }
    }
      
    GetProfile(uidList);
  }
  #endregion

  #region Final
  public Dictionary<long, NetMessage.GRANDCHAMPION_FINAL_RANK> FinalRankDic { get { return m_FinalRankDic; } }

  /// <summary>
  /// Follows the same accumulate-and-fetch steps as the reserve list, but for the final ranking.
  /// </summary>
  public void SetGrandChampionFinalRank(NetMessage.GRANDCHAMPION_FINAL_RANK[] rank) {
    List<long> uidList = new List<long>();

    for (int i = 0; i < rank.Length; ++i)
    {
      if (rank[i].hubUniqueId == 0) { continue; }
      if (m_FinalRankDic.ContainsKey(rank[i].hubUniqueId)) { continue; }
      m_FinalRankDic.Add(rank[i].hubUniqueId, rank[i]);

      string url = HubProfileTexMgr.Instance.GetCountry(rank[i].hubUniqueId);
      if (string.IsNullOrEmpty(url)) {
        uidList.Add(rank[i].hubUniqueId);
      }
    }

    GetProfile(uidList);
  }
  #endregion

  /// <summary>
  /// Nothing is requested for an empty list. Each request adds one subscription to the callback
  /// before sending, and each received callback removes one.
  /// </summary>
  public void GetProfile(List<long> uidList) {
    if (uidList.Count > 0) {
      HubProfileTexMgr.Instance.mHubCallback += OnRecvHubProfile;
      HUB2.RequestHUBUserProfile(uidList, "HubUpdateCallback");
    }
  }

  /// <summary>
  /// Unsubscribes first and then refreshes the UI so the rows can show the profile data that has
  /// just arrived.
  /// </summary>
  public void OnRecvHubProfile(List<long> uidList) {
    HubProfileTexMgr.Instance.mHubCallback -= OnRecvHubProfile;
    UIManager.Instance.OnReflesh();
  }

  #region Make My Rank For Double Touch Help
  /// <summary>
  /// Builds the player's own reserve-ranking row from local player data and cached rounds, fetching
  /// their profile if its image URL is not cached yet.
  /// </summary>
  public NetMessage.GRANDCHAMPION_RESERVE_RANK GetMyReserveRank() {
    NetMessage.GRANDCHAMPION_RESERVE_RANK tempRank = new NetMessage.GRANDCHAMPION_RESERVE_RANK();

    tempRank.hubUniqueId = RoomManager.Instance.MyPlayer.m_MyInfo.uId;
    tempRank.level = RoomManager.Instance.MyPlayer.m_MyInfo.level;
    tempRank.grade = RoomManager.Instance.MyPlayer.m_MyInfo.grade;
    tempRank.iconId = RoomManager.Instance.MyPlayer.m_MyInfo.equipIconId;
    tempRank.rank = MyRank.reserveRank;
    
    int totalScore = 0;

    // Round slots follow the NORMAL matches in list order and stop at whichever runs out first,
    // the slot array or the match list.
    List<GrandChampionShipMatchInfo> ltMatchInfo = m_GrandMatchList.FindAll(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.NORMAL);

    for (int i=0; i < tempRank.roundScore.Length; ++i) {
      if(ltMatchInfo.Count <= i) { break; }

      NetMessage.GRANDCHAMPION_ROUND round = GetGrandChampionRound(ltMatchInfo[i].MatchIndex);
      if (round == null) {
        // A missing round fills its slot with 36 but adds nothing to the total. Example: two
        // normal matches with scores 70 and none give slots 70 and 36 and a total of 70.
        tempRank.roundScore[i] = 36;
      }
      else {
        tempRank.roundScore[i] = round.score;
        totalScore += round.score;
      }
    }

    // When no round adds to the total, the total is set to 36 instead of 0.
    if(totalScore == 0) {
      tempRank.totalScore = 36;
    }
    else {
      tempRank.totalScore = totalScore;
    }

    tempRank.loginId = RoomManager.Instance.MyPlayer.GetJoinInfo().loginId;

    string url = HubProfileTexMgr.Instance.GetUrl(tempRank.hubUniqueId);
    if (string.IsNullOrEmpty(url)) {
      List<long> ltUID = new List<long>();
      ltUID.Add(tempRank.hubUniqueId);
      GetProfile(ltUID);
    }

    return tempRank;
  }

  /// <summary>
  /// Builds the player's own final-ranking row; the score comes from the first FINAL match's round,
  /// or 36 when the server sent no round for it.
  /// </summary>
  public NetMessage.GRANDCHAMPION_FINAL_RANK GetMyFinalRank() {
    NetMessage.GRANDCHAMPION_FINAL_RANK tempRank = new NetMessage.GRANDCHAMPION_FINAL_RANK();

    tempRank.hubUniqueId = RoomManager.Instance.MyPlayer.m_MyInfo.uId;
    tempRank.level = RoomManager.Instance.MyPlayer.m_MyInfo.level;
    tempRank.grade = RoomManager.Instance.MyPlayer.m_MyInfo.grade;
    tempRank.iconId = RoomManager.Instance.MyPlayer.m_MyInfo.equipIconId;
    tempRank.rank = MyRank.finalRank;
    tempRank.loginId = RoomManager.Instance.MyPlayer.GetJoinInfo().loginId;

    GrandChampionShipMatchInfo matchInfo = m_GrandMatchList.Find(rx => rx.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL);
    NetMessage.GRANDCHAMPION_ROUND round = GetGrandChampionRound(matchInfo.MatchIndex);
    if (round != null) {
      tempRank.score = round.score;
    }
    else {
      tempRank.score = 36;
    }

    string url = HubProfileTexMgr.Instance.GetUrl(tempRank.hubUniqueId);
    if (string.IsNullOrEmpty(url)) {
      List<long> ltUID = new List<long>();
      ltUID.Add(tempRank.hubUniqueId);
      GetProfile(ltUID);
    }

    return tempRank;
  }
  #endregion
  #endregion
}
