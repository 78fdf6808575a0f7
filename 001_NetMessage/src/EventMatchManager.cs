/*
 * Loads event-match competitions and rewards from the EventMatchScript XML into sorted
 * dictionaries, then answers queries about them: which competition runs now, ended last or starts
 * next, how a competition's mode reads as localized text, and which distance tee class the local
 * player's driver distance reaches. A server rank message goes through MakeCompetitionRanking,
 * which builds the top-100 list and the player's own rank and then asks for hub profiles;
 * RcvHubProfile writes each player's country back and refreshes the ranking page. The two
 * rank-merge methods then fold the locally saved score and point into that list, where a lower
 * score ranks higher and a higher point breaks ties. Parse must run before the lookups, and
 * CurrentCompetition must be set before any ranking method runs.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

public class EventMatchManager : Singleton<EventMatchManager>
{
  private EventMatchCompetitionInfo m_CurrentCompetition = null;
  private EventMatchCompetitionInfo m_LastConpetition = null;

  private List<EventMatchPlayerInfo> m_lstPlayer = new List<EventMatchPlayerInfo>();
  /// <summary>
  /// Starts as an empty entry so the rank checks in AddMyRankAndSortCompetitionRanking can read it
  /// before any server message; MakeCompetitionRanking replaces it with a new object.
  /// </summary>
  private EventMatchPlayerInfo m_CurrentCompetitionMyPlayerRank = new EventMatchPlayerInfo();
  public double m_MatchCountFirst;
  public double m_MatchCountSecondRe;
  public int m_RankRemainTime;

  /// <summary>
  /// Active competitions keyed by their sort value and enumerated in ascending key order; in the
  /// time lookups, a later entry replaces the current pick only on a strictly better time, so on
  /// equal times the lowest key wins.
  /// </summary>
  private SortedDictionary<int, EventMatchCompetitionInfo> m_dicCompetition = new SortedDictionary<int, EventMatchCompetitionInfo>();
  public List<EventMatchRewardInfo> m_lstReward = new List<EventMatchRewardInfo>();
  /// <summary>
  /// Rewards grouped by reward index, each list in XML order; m_lstReward holds the same objects in
  /// one flat list.
  /// </summary>
  public SortedDictionary<int, List<EventMatchRewardInfo>> m_dicReward = new SortedDictionary<int, List<EventMatchRewardInfo>>();

  public double m_MatchStartTime = 120;
  public double m_MatchCountSecond = 10;
  private gs.EVENTMATCH_SCHEDULE_FILTER m_CurrentFilter;

  private bool m_blncheatCourse = false;
  /// <summary>
  /// Starts one hour before construction; MakeCompetitionRanking overwrites it with server time
  /// plus the remaining seconds.
  /// </summary>
  DateTime m_RankUpdateTime = DateTime.Now.AddHours(-1);

  public bool m_bIsAfterReward = false;

  /// <summary>
  /// Set from the tournament index of the last rank message.
  /// </summary>
  private int m_iCurrentRankTournamentIndex = 0;

  public ushort mNoLimitItem = 0;

  public EventMatchManager() { }

  public int CurrentRankTournamentIndex
  {
    set { m_iCurrentRankTournamentIndex = value; }
    get { return m_iCurrentRankTournamentIndex; }
  }

  public System.DateTime RankUpdateTime
  {
    set { m_RankUpdateTime = value; }
    get { return m_RankUpdateTime; }
  }

  public bool cheatCourse
  {
    set { m_blncheatCourse = value; }
    get { return false; }
  }

  /// <summary>
  /// Returns false only when the file is missing; an entry that fails to parse is logged and
  /// skipped, and the result is still true. Nothing is cleared first, so this must run once: a
  /// second call would log every active competition as a duplicate and add every reward again.
  /// </summary>
  public bool Parse()
  {
    XMLDoc eventMatchXmlDocument = new XMLDoc("GAMEDATA/EventMatchScript", false);

    if (eventMatchXmlDocument.FileNotFount)
    {
      Debug.LogError("EventMatchScript not found");
      return false;
    }

    XmlNodeList competitionInfoNodeList = eventMatchXmlDocument.SelectNodes("/db/EventMatch_Set/Event_Info");

    foreach (XmlNode competitionInfoNode in competitionInfoNodeList)
    {
      XmlElement competitionInfoElement = competitionInfoNode as XmlElement;
      EventMatchCompetitionInfo competitionInfo = new EventMatchCompetitionInfo();

      if (competitionInfo.Parse(competitionInfoElement))
      {
        // The duplicate check comes before the active check, so an inactive entry whose sort value
        // is already taken is still logged, while an inactive entry with a new key is dropped
        // without a message.
        if (!m_dicCompetition.ContainsKey(competitionInfo.m_iSort))
        {
          if (competitionInfo.m_bActive)
          {
            m_dicCompetition.Add(competitionInfo.m_iSort, competitionInfo);
          }
        }
        else
        {
          Debug.LogError("Duplicated EventMatch[" + competitionInfo.m_iSort + "]");
          continue;
        }
      }
      else
      {
        Debug.LogError("Invalid EventMatch");
        continue;
      }
    }

    List<EventMatchRewardInfo> lstRewardTemp = new List<EventMatchRewardInfo>();
    EventMatchRewardInfo rewardTemp = null;

    XmlNodeList rewardInfoNodeList = eventMatchXmlDocument.SelectNodes("/db/EventReward_Set/EventReward_Info");
    foreach (XmlNode rewardInfoNode in rewardInfoNodeList)
    {
      XmlElement rewardInfoElement = rewardInfoNode as XmlElement;
      EventMatchRewardInfo rewardInfo = new EventMatchRewardInfo();

      if (rewardInfo.Parse(rewardInfoElement))
      {
        m_lstReward.Add(rewardInfo);

        // The first reward of an index creates its list; later ones with the same index join it in
        // XML order.
        if (m_dicReward.ContainsKey(rewardInfo.m_iRewardIndex))
        {
          m_dicReward[rewardInfo.m_iRewardIndex].Add(rewardInfo);
        }
        else
        {
          m_dicReward.Add(rewardInfo.m_iRewardIndex, new List<EventMatchRewardInfo>());
          m_dicReward[rewardInfo.m_iRewardIndex].Add(rewardInfo);
        }
      }
      else
      {
        Debug.LogError("Invalid EventReward");
        continue;
      }
    }

    return true;
  }

  /// <summary>
  /// Several competitions may share one tournament index; a linear scan returns true on the first
  /// match.
  /// </summary>
  public bool isEventMatchTournament(int tournamentId)
  {
    if (m_dicCompetition == null)
    {
      return false;
    }

    SortedDictionary<int, EventMatchCompetitionInfo>.Enumerator dicCompetitionEnum = m_dicCompetition.GetEnumerator();

    while (dicCompetitionEnum.MoveNext())
    {
      if (tournamentId == dicCompetitionEnum.Current.Value.m_iTournamentIndex)
      {
        return true;
      }
    }

    return false;
  }

  public EventMatchPlayerInfo CurrentCompetitionMyPlayerRank
  {
    get { return m_CurrentCompetitionMyPlayerRank; }
  }

  public int RankRemainTime
  {
    set { m_RankRemainTime = value; }
    get { return m_RankRemainTime; }
  }

  public List<EventMatchPlayerInfo> ListPlayer
  {
    get { return m_lstPlayer; }
  }

  public gs.EVENTMATCH_SCHEDULE_FILTER CurrentFilter
  {
    set { m_CurrentFilter = value; }
    get { return m_CurrentFilter; }
  }

  public EventMatchCompetitionInfo CurrentCompetition
  {
    set { m_CurrentCompetition = value; }
    get { return m_CurrentCompetition; }
  }

  public EventMatchCompetitionInfo LastCompetition
  {
    set { m_LastConpetition = value; }
    get { return m_LastConpetition; }
  }

  public SortedDictionary<int, EventMatchCompetitionInfo> CompetitionDic
  {
    get { return m_dicCompetition; }
  }

  /// <summary>
  /// Returns the highest tee class the player's driver distance reaches for the competition's
  /// tournament, or 0 when the competition is null or no target is reached. The distance comes from
  /// total abilities and level, plus gear bonuses.
  /// </summary>
  public int GetDistanceModeTee(EventMatchCompetitionInfo competition)
  {
    int TClass = 0;
    string strTReturn = string.Empty;

    if (competition == null)
    {
      return 0;
    }

    Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(competition.m_iTournamentIndex);

    short[] Abilities = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
    NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;

    float Abilitydistance = CStatData.Instance.GetAbilityDriverDistanceMeter(Abilities, info.level);

    // The glove and the armlet each add their distance-meter shop effect, so the class depends on
    // equipped gear as well as on stats.
    InvenUseItem glove = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eUSEITEM_TYPE_GLOVE);
    if (glove != null)
    {
      int greenNumber = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, glove.m_iItemID);

      Abilitydistance += (float)greenNumber;
    }

    InvenUseItem arm = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eUSEITEM_TYPE_ARMLET);
    if (arm != null)
    {
      int redNumber = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, arm.m_iItemID);

      Abilitydistance += (float)redNumber;
    }

    string Tclass = string.Empty;
    // m_iEventType is the tee count, and targets are checked from the last index down, so
    // m_lstEventTarget needs at least that many entries. Example: count 3, targets 200, 230 and
    // 260, distance 245: 260 fails, 230 passes, and the class is 2.
    for (int t = tournament.m_iEventType, i = 0; i < t; i++)
    {
      if (tournament.m_lstEventTarget[t - 1 - i] <= Abilitydistance)
      {
        Tclass = string.Format("{0}T", t - i);
        TClass = t - i;
        break;
      }
    }

    return TClass;
  }

  /// <summary>
  /// Builds the localized mode label, or an empty string when the competition or its tournament is
  /// missing. isReduce picks the shorter form: the plain text instead of the pouch text in the item
  /// modes, and the popup text in the character and distance tee modes.
  /// </summary>
  public string GetEventMatchModeName(EventMatchCompetitionInfo competition, bool isReduce = false)
  {
    string eventMatchString = string.Empty;

    if (competition == null)
    {
      return string.Empty;
    }

    Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(competition.m_iTournamentIndex);

    if (tournament == null)
    {
      return string.Empty;
    }

    // In distance mode m_iEventType goes to GetDistanceString and fills the text's placeholder;
    // the other modes read it as a limit flag (0 or above), a character number (1 to 3) or a tee
    // count.
    if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCE)
    {
      string strT = Singleton<CUnitManager>.Instance.GetDistanceString(tournament.m_iEventType);

      eventMatchString = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_" + competition.m_strEventMode, false), strT);
    }
    else if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOITEM)
    {
      // 0 selects the plain text and any other value the Limit text; the pouch text needs a pouch
      // tournament and isReduce false.
      if (tournament.m_iEventType == 0)
      {
        if (tournament.m_bEventPouch && !isReduce)
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noitem_Pouch", false);
        }
        else
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noitem", false);
        }
      }
      else
      {
        if (tournament.m_bEventPouch && !isReduce)
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noitem_Limit_Pouch", false);
        }
        else
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noitem_Limit", false);
        }
      }
    }
    else if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOSKILL)
    {
      if (tournament.m_iEventType == 0)
      {
        eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noskill", false);
      }
      else
      {
        eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Noskill_Limit", false);
      }
    }
    else if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_NOLIMITITEM)
    {
      // The four branches cover event type 0 and above 0 with the pouch on or off; a negative
      // event type matches none and leaves the result empty.
      if (tournament.m_iEventType == 0 && !tournament.m_bEventPouch)
      {
        eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem", true);
      }
      else if (tournament.m_iEventType == 0 && tournament.m_bEventPouch)
      {
        if (isReduce)
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem", true);
        }
        else
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem_Pouch", true);
        }
      }
      else if (tournament.m_iEventType > 0 && !tournament.m_bEventPouch)
      {
        eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem_Limit", true);
      }
      else if (tournament.m_iEventType > 0 && tournament.m_bEventPouch)
      {
        if (isReduce)
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem_Limit", true);
        }
        else
        {
          eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Nolimititem_Limit_Pouch", true);
        }
      }
    }
    else if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_CHARACTER)
    {
      // The chosen text has one placeholder, filled with the localized character name picked by
      // the event type.
      string _strText = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_" + competition.m_strEventMode, true);

      if (isReduce)
      {
        _strText = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Character_Popup", true);
      }

      // An event type other than 1, 2 or 3 matches no branch, so the result stays empty.
      if (tournament.m_iEventType == 1)
        eventMatchString = string.Format(_strText, Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_eve_KEY", false));
      else if (tournament.m_iEventType == 2)
        eventMatchString = string.Format(_strText, Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_david_KEY", false));
      else if (tournament.m_iEventType == 3)
        eventMatchString = string.Format(_strText, Singleton<LocalizedMgr>.Instance.GetLocalText("PLAYER_chloe_KEY", false));
    }
    else if (competition.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCETEE)
    {
      // Repeats the distance sum of GetDistanceModeTee so the label can show the distance itself.
      short[] Abilities = Singleton<RoomManager>.Instance.MyPlayer.GetTotalAbility();
      NetMessage.CHAR_INFO_ info = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo;

      float Abilitydistance = CStatData.Instance.GetAbilityDriverDistanceMeter(Abilities, info.level);

      InvenUseItem glove = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eUSEITEM_TYPE_GLOVE);
      if (glove != null)
      {
        int greenNumber = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, glove.m_iItemID);

        Abilitydistance += (float)greenNumber;
      }

      InvenUseItem arm = Singleton<InvenManager>.Instance.GetEquipUse(NetMessage.eUSEITEM_TYPE.eUSEITEM_TYPE_ARMLET);
      if (arm != null)
      {
        int redNumber = Singleton<PlayShopMgr>.Instance.GetEffectValue(PlayShopDataEffect.ePlayShopEffect.SHOP_EFFECT_DISTANCEMETER, arm.m_iItemID);

        Abilitydistance += (float)redNumber;
      }

      string Tclass = string.Empty;
      // Same search as in GetDistanceModeTee, but it keeps a label such as "2T"; when no target is
      // reached the label stays empty.
      for (int t = tournament.m_iEventType, i = 0; i < t; i++)
      {
        if (tournament.m_lstEventTarget[t - 1 - i] <= Abilitydistance)
        {
          Tclass = string.Format("{0}T", t - i);
          break;
        }
      }

      // Both texts take the formatted distance and the tee label as their two arguments.
      if (!isReduce)
      {
        eventMatchString = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Distancetee", true), Singleton<CUnitManager>.Instance.GetDistanceString(Abilitydistance, "n1"), Tclass);
      }
      else
      {
        eventMatchString = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Distancetee_Popup", true), Singleton<CUnitManager>.Instance.GetDistanceString(Abilitydistance, "n1"), Tclass);
      }
    }
    else
    {
      // Any other mode uses the key built from the mode string with no arguments.
      eventMatchString = Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_" + competition.m_strEventMode, true);
    }


    return eventMatchString;
  }

  /// <summary>
  /// Among competitions running now (start at or before and end at or after the current game time),
  /// picks the one that ends soonest, or null when none runs. Example: two running competitions
  /// ending in 2 and 5 hours give the 2-hour one.
  /// </summary>
  public EventMatchCompetitionInfo GetLastestConpetition()
  {
    if (m_dicCompetition == null)
    {
      return null;
    }

    DateTime dtCurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

    DateTime dtLastestTime = DateTime.MaxValue;
    EventMatchCompetitionInfo competition = null;
    int index = 0;
    SortedDictionary<int, EventMatchCompetitionInfo>.Enumerator dicCompetitionEnum = m_dicCompetition.GetEnumerator();

    while (dicCompetitionEnum.MoveNext())
    {
      if (dicCompetitionEnum.Current.Value.m_EndTime < dtCurrentTime || dicCompetitionEnum.Current.Value.m_StartTime > dtCurrentTime)
      {
        continue;
      }

      if (dtLastestTime > dicCompetitionEnum.Current.Value.m_EndTime)
      {
        competition = dicCompetitionEnum.Current.Value;
        dtLastestTime = dicCompetitionEnum.Current.Value.m_EndTime;
      }
    }

    return competition;
  }

  //인자로 들어온 리스틀 기준으로 체크.
  public EventMatchCompetitionInfo GetLastestConpetition(List<EventMatchCompetitionInfo> pList)
  {
    if (m_dicCompetition == null)
    {
      return null;
    }

    DateTime dtCurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

    DateTime dtLastestTime = DateTime.MaxValue;
    EventMatchCompetitionInfo competition = null;
    int index = 0;
    List<EventMatchCompetitionInfo>.Enumerator dicCompetitionEnum = pList.GetEnumerator();

    while (dicCompetitionEnum.MoveNext())
    {
      if (dicCompetitionEnum.Current.m_EndTime < dtCurrentTime || dicCompetitionEnum.Current.m_StartTime > dtCurrentTime)
      {
        continue;
      }

      if (dtLastestTime > dicCompetitionEnum.Current.m_EndTime)
      {
        competition = dicCompetitionEnum.Current;
        dtLastestTime = dicCompetitionEnum.Current.m_EndTime;
      }
    }

    return competition;
  }

  ///시간으로.
  public EventMatchCompetitionInfo GetLastestConpetition(System.DateTime CurrentTime)
  {
    if (m_dicCompetition == null)
    {
      return null;
    }

    System.DateTime dtLastestTime = DateTime.MinValue;
    EventMatchCompetitionInfo competition = null;
    SortedDictionary<int, EventMatchCompetitionInfo>.Enumerator dicCompetitionEnum = m_dicCompetition.GetEnumerator();

    while (dicCompetitionEnum.MoveNext())
    {
      if (dicCompetitionEnum.Current.Value.m_EndTime > CurrentTime || dicCompetitionEnum.Current.Value.m_StartTime > CurrentTime)
      {
        continue;
      }

      if (dtLastestTime < dicCompetitionEnum.Current.Value.m_EndTime)
      {
        competition = dicCompetitionEnum.Current.Value;
        dtLastestTime = dicCompetitionEnum.Current.Value.m_EndTime;
      }
    }

    return competition;
  }

  /// <summary>
  /// Among list entries that have not ended, picks the earliest start, so a competition already
  /// running beats one that starts later. Returns null when every entry has ended; pList must not
  /// be null.
  /// </summary>
  public EventMatchCompetitionInfo GetFastestConpetition(List<EventMatchCompetitionInfo> pList)
  {
    if (m_dicCompetition == null)
    {
      return null;
    }

    DateTime dtCurrentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

    DateTime dtLastestTime = DateTime.MaxValue;
    EventMatchCompetitionInfo competition = null;
    List<EventMatchCompetitionInfo>.Enumerator dicCompetitionEnum = pList.GetEnumerator();

    while (dicCompetitionEnum.MoveNext())
    {
      if (dicCompetitionEnum.Current.m_EndTime < dtCurrentTime)
      {
        continue;
      }

      if (dtLastestTime > dicCompetitionEnum.Current.m_StartTime)
      {
        competition = dicCompetitionEnum.Current;
        dtLastestTime = dicCompetitionEnum.Current.m_StartTime;
      }
    }

    return competition;
  }

  public void MakeCompetitionRanking(NetMessage.sGAME_ANS_EVENTMATCH_RANK msg)
  {
    // The update time becomes current game time plus RemainTime seconds; RemainTime 300 puts it
    // five minutes ahead.
    RankUpdateTime = Singleton<TimeManager>.Instance.GetCurrentTime();
    RankUpdateTime = RankUpdateTime.AddSeconds(msg.RemainTime);
    m_iCurrentRankTournamentIndex = msg.Tournament_Index;

    m_RankRemainTime = msg.RemainTime;

    // CurrentCompetition must already be set; its user count goes into every rank entry built
    // here.
    EventMatchPlayerInfo playerInfo = new EventMatchPlayerInfo(msg.MyRank, CurrentCompetition.m_iUserCount);

    m_CurrentCompetitionMyPlayerRank = playerInfo;

    m_lstPlayer.Clear();
    List<long> lstUID = new List<long>();

    // Reads exactly 100 slots, so eventMatchRankTop100 must hold at least 100; slots with UID 0
    // are skipped and the rest keep server order.
    for (int i = 0; i < 100; i++)
    {
      EventMatchPlayerInfo info = new EventMatchPlayerInfo(msg.eventMatchRankTop100[i], CurrentCompetition.m_iUserCount);

      if (info.m_UID == 0)
        continue;

      lstUID.Add(info.m_UID);

      m_lstPlayer.Add(info);
    }

    // Profiles are requested only after the list is filled, so the reply can find the entries by
    // UID.
    GetProfile(lstUID);
  }

  public void GetProfile(List<long> lstUID)
  {
    if (lstUID.Count > 0)
    {
      // Subscribes before sending so the handler is in place when the reply arrives; with an empty
      // UID list neither happens and RcvHubProfile is not called.
      Singleton<HubProfileTexMgr>.Instance.mHubCallback += RcvHubProfile;

      HUB2.RequestHUBUserProfile(lstUID, "HubUpdateCallback");
    }
  }

  public void RcvHubProfile(List<long> uids)
  {
    // Unsubscribes first so the handler runs once per request.
    Singleton<HubProfileTexMgr>.Instance.mHubCallback -= RcvHubProfile;

    foreach (long uid in uids)
    {

      SetEventMatchPlayerProfile(uid, Singleton<HubProfileTexMgr>.Instance.GetCountry(uid));
    }

    if (UI_EventMatchRankingPage.Instance != null)
    {
      UI_EventMatchRankingPage.Instance.Refresh();
    }
  }

  public void SetEventMatchPlayerProfile(long UID, string strNation)
  {
    if (ListPlayer == null || ListPlayer.Count == 0)
    {
      return;
    }

    // Every entry with the given UID is updated; an unknown UID changes nothing.
    foreach (EventMatchPlayerInfo userRank in ListPlayer)
    {
      if (userRank.m_UID == UID)
      {
        userRank.m_strNational = strNation;
      }
    }
  }

  /// <summary>
  /// Merges the locally saved score and point into the server's top-100 list, builds a new list and
  /// sets the player's own rank from it.
  /// </summary>
  public void AddMyRankAndSortCompetitionRanking()
  {
    List<EventMatchPlayerInfo> lstPlayerTemp = new List<EventMatchPlayerInfo>();
    int iMyLankIndex = 0;
    // Score and point come from the local save for the current tournament, not from the server
    // message.
    int iMyScore = Singleton<SaveManager>.Instance.LoadEventMatchScore(Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iTournamentIndex);
    int iMyPoint = Singleton<SaveManager>.Instance.LoadEventMatchPoint(Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iTournamentIndex);

    bool bLankUp = false;
    bool bLankSame = false;

    for (int i = 0; i < m_lstPlayer.Count; i++)
    {
      // The player's slot is the first entry, in list order, that the player beats or ties: a
      // lower score, or the same score with a higher or equal point. Example: ranks 1 to 3 with
      // scores 68, 70 and 72, and the player at 70 with rank 2's point, gives rank 2; the player's
      // row is added just before that entry.
      if (iMyLankIndex == 0)
      {
        //내 점수보다 낮으면 내가 순위상승.
        if (iMyScore < m_lstPlayer[i].m_iScore)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }
        else if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint > m_lstPlayer[i].m_iPoint)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }
        else if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint == m_lstPlayer[i].m_iPoint)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }


        if (iMyLankIndex > 0)
        {
          m_CurrentCompetitionMyPlayerRank.m_iRank = iMyLankIndex;
          m_CurrentCompetitionMyPlayerRank.m_iScore = iMyScore;
          m_CurrentCompetitionMyPlayerRank.m_iPoint = iMyPoint;
          EventMatchPlayerInfo playerInfo = new EventMatchPlayerInfo(iMyLankIndex, iMyScore, iMyPoint, CurrentCompetition.m_iUserCount);
          lstPlayerTemp.Add(playerInfo);
        }
      }

      // Once the player's slot is found, every later entry moves down one rank, except entries
      // with exactly the same score and point, which share the player's rank. Example: player ties
      // rank 5, so ranks 6..100 become 7..101. Entries below the player's own server row keep
      // their rank, as that row is dropped.
      if (bLankUp)
      {
        if (m_lstPlayer[i].m_UID == Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId)
        {
          bLankUp = false;
        }
        else if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint == m_lstPlayer[i].m_iPoint)
        {
          m_lstPlayer[i].m_iRank = iMyLankIndex;
        }
        else
        {

          m_lstPlayer[i].m_iRank++;
        }
      }

      // The player's own server row is skipped, since the player's row is built from the local
      // score, and entries pushed past rank 100 by the insertion are dropped.
      if (m_lstPlayer[i].m_UID != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId && m_lstPlayer[i].m_iRank <= 100)
      {
        lstPlayerTemp.Add(m_lstPlayer[i]);
      }
    }

    // Reached when no entry was beaten or tied, which includes an empty list. A missing server
    // rank (0), or a local result better than the stored one, writes the local score and point
    // with rank -1.
    if (iMyLankIndex == 0)
    {
      if (m_CurrentCompetitionMyPlayerRank.m_iRank == 0)
      {
        m_CurrentCompetitionMyPlayerRank.m_iRank = -1;
        m_CurrentCompetitionMyPlayerRank.m_iScore = iMyScore;
        m_CurrentCompetitionMyPlayerRank.m_iPoint = iMyPoint;

      }
      //100위안에 없으면, 안보이는 상태 ('-'표시)니까
      else if (iMyScore < m_CurrentCompetitionMyPlayerRank.m_iScore)
      {
        m_CurrentCompetitionMyPlayerRank.m_iRank = -1;
        m_CurrentCompetitionMyPlayerRank.m_iScore = iMyScore;
        m_CurrentCompetitionMyPlayerRank.m_iPoint = iMyPoint;

      }
      else if (iMyScore == m_CurrentCompetitionMyPlayerRank.m_iScore && iMyPoint > m_CurrentCompetitionMyPlayerRank.m_iPoint)
      {
        m_CurrentCompetitionMyPlayerRank.m_iRank = -1;
        m_CurrentCompetitionMyPlayerRank.m_iScore = iMyScore;
        m_CurrentCompetitionMyPlayerRank.m_iPoint = iMyPoint;

      }
      //상기 케이스중 어느쪽에도 해당되지 않으면 기존의 데이터로 봉인!
    }

    // With no server entries the player becomes the only row, at rank 1, while
    // m_CurrentCompetitionMyPlayerRank keeps what the block above set.
    if (m_lstPlayer.Count == 0)
    {
      EventMatchPlayerInfo player2PInfo = new EventMatchPlayerInfo(1, iMyScore, iMyPoint, CurrentCompetition.m_iUserCount);
      lstPlayerTemp.Add(player2PInfo);
    }

    // Clearing empties the old list object, so a caller still holding the list from ListPlayer
    // sees it empty; the field then points to the new list.
    m_lstPlayer.Clear();
    m_lstPlayer = lstPlayerTemp;
  }


  /// <summary>
  /// Places a new local score against the list, relative to the rank shown before (myOldRank).
  /// Placement works as in AddMyRankAndSortCompetitionRanking. An early return leaves both the list
  /// and m_CurrentCompetitionMyPlayerRank unchanged. When no entry is beaten or tied, the list is
  /// only filtered, and the player's own rank is not touched.
  /// </summary>
  public void UpdateMyRankAndSortCompetitionRanking(int myOldRank)
  {

    List<EventMatchPlayerInfo> lstPlayerTemp = new List<EventMatchPlayerInfo>();
    int iMyLankIndex = 0;
    int iMyScore = Singleton<SaveManager>.Instance.LoadEventMatchScore(Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iTournamentIndex);
    int iMyPoint = Singleton<SaveManager>.Instance.LoadEventMatchPoint(Singleton<EventMatchManager>.Instance.CurrentCompetition.m_iTournamentIndex);

    bool bLankUp = false;
    bool bLankSame = false;

    for (int i = 0; i < m_lstPlayer.Count; i++)
    {
      if (iMyLankIndex == 0)
      {
        //내 점수보다 낮으면 내가 순위상승.
        if (iMyScore < m_lstPlayer[i].m_iScore)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }
        else if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint > m_lstPlayer[i].m_iPoint)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }
        else if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint == m_lstPlayer[i].m_iPoint)
        {
          iMyLankIndex = m_lstPlayer[i].m_iRank;
          bLankUp = true;
        }


        if (iMyLankIndex > 0)
        {
          //이전보다 랭킹이 낮아졌다면 재갱신하지 않음
          if (iMyLankIndex > myOldRank)
          {
            return;
          }

          //랭킹이 그대로라면 Sort처리를 하지 않음
          if (iMyLankIndex == myOldRank)
          {
            bLankUp = false;
          }

          m_CurrentCompetitionMyPlayerRank.m_iRank = iMyLankIndex;
          m_CurrentCompetitionMyPlayerRank.m_iScore = iMyScore;
          m_CurrentCompetitionMyPlayerRank.m_iPoint = iMyPoint;
          EventMatchPlayerInfo playerInfo = new EventMatchPlayerInfo(iMyLankIndex, iMyScore, iMyPoint, CurrentCompetition.m_iUserCount);
          lstPlayerTemp.Add(playerInfo);
        }
      }

      // Only entries ranked from the new rank up to myOldRank, inclusive, move down by one.
      // Example: new rank 5 and old rank 8 turn ranks 5 to 8 into 6 to 9, while rank 9 and below
      // keep their numbers.
      if (bLankUp)
      {
        if (iMyScore == m_lstPlayer[i].m_iScore && iMyPoint == m_lstPlayer[i].m_iPoint)
        {
          m_lstPlayer[i].m_iRank = iMyLankIndex;
        }
        else
        {
          //이전랭킹보다 높지만 상위권을 넘지 않으면 정상.
          if (m_lstPlayer[i].m_iRank <= myOldRank && m_lstPlayer[i].m_iRank >= iMyLankIndex)
          {
            m_lstPlayer[i].m_iRank++;
          }
        }
      }

      // An entry pushed from 100 to 101 is dropped here, so no kept entry ranks above 100.
      if (m_lstPlayer[i].m_UID != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId && m_lstPlayer[i].m_iRank <= 100)
      {
        lstPlayerTemp.Add(m_lstPlayer[i]);
      }

    }

    m_lstPlayer.Clear();
    m_lstPlayer = lstPlayerTemp;
  }

  /// <summary>
  /// An empty string means the player may enter. The check reads the tournament's own event mode:
  /// in character mode the player's character type must pair with the event type (D with 2, E with
  /// 1, C with 3), and any other pairing returns the localized error text. Every other mode returns
  /// an empty string.
  /// </summary>
  public string CheckState(EventMatchCompetitionInfo competition)
  {
    Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(competition.m_iTournamentIndex);

    if (tournament.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_CHARACTER)
    {
      if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType == (byte)NetMessage.CHAR_TYPE.eCHAR_D
          && tournament.m_iEventType == 2)
        return string.Empty;
      else if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType == (byte)NetMessage.CHAR_TYPE.eCHAR_E
          && tournament.m_iEventType == 1)
        return string.Empty;
      else if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType == (byte)NetMessage.CHAR_TYPE.eCHAR_C
          && tournament.m_iEventType == 3)
        return string.Empty;
      else
        return Singleton<LocalizedMgr>.Instance.GetLocalText("NERR_NOT_ENTER_CHARACTER", true);
    }

    return string.Empty;
  }


}
