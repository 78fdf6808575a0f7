/*
 * Holds two registries of quest definitions keyed by quest index, one for normal quests and one
 * for world-career quests, plus a per-game working list `_curQuestDatas` filtered from them by
 * tournament and round. During a match, shot, hole and game result messages go to the
 * CheckProgressQuest methods. Each one filters the working list by hole, character type and clear
 * state, then computes a value for each quest type. It passes the progress and clear values to
 * SendQuestClear, which tries the world-career registry first and then the normal one.
 * Normal-quest state is saved to PlayerPrefs as XML and read back by LoadClearData. Confirmation
 * comes from SetConfirmQuestClear or from a server bitmask, and CreateReward opens reward UI at
 * most once per quest until the pending list is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using gs;
using System.Xml;

/// <summary>
/// Game Result 정보를 받아
/// QuestServerInfo 에 있는 Qusest 
/// 성공여부를 체크하고
/// GameEndUI에 결과 값을 보여주기위해
/// 퀘스트결과값을 보낸다.
/// </summary>
public class QuestManager : Singleton<QuestManager> {

    /// <summary>
    /// Normal quests keyed by mIndex. GetQuestList, SaveClearData, LoadClearData,
    /// LoadClearDataFromServer and ResetCareerQuestClear read and write only this registry.
    /// </summary>
    protected Dictionary<int, QuestData> _dicQuestDatas = new Dictionary<int, QuestData>();
    /// <summary>
    /// World-career quests keyed by mIndex. An index may exist in both registries, and lookups
    /// differ in which registry they check first.
    /// </summary>
    protected Dictionary<int, QuestData> _dicWorldCareerDatas = new Dictionary<int, QuestData>();

    /// <summary>
    /// Quests that take part in the current game; every progress check iterates this list.
    /// SetCurQuestList and CheckProgressQuestGameResult replace it with a new list object, so a
    /// list obtained earlier from GetCurQuestList stops reflecting the manager.
    /// </summary>
    protected List<QuestData> _curQuestDatas = new List<QuestData>();
    /// <summary>
    /// After the first CreateReward call this holds an absolute time (realtimeSinceStartup plus one
    /// second), not a delay length.
    /// </summary>
    public float _rewardDelay = 1;
    /// <summary>
    /// Must be true for SendQuestClear and SendQuestClearWorldCareer to open the in-game progress
    /// popup.
    /// </summary>
    public bool _bProgressTailUI = true;

    protected int _curTournamentHoleNum = 0;
    protected int _curTournamentStartHole = 0;

    /// <summary>
    /// These three UI controls are registered by the Set*Control methods; any of them may be null,
    /// and RefreshQuest skips null ones.
    /// </summary>
    protected UI_QuestArea _questArea;
    protected UI_QuestTotalStar _questStar;
    protected UI_WorldCareerOptionArea _optionArea;

    /// <summary>
    /// Read by TOTAL_SCORE quests when the game result arrives. It is reset to 0 only when
    /// CheckProgressQuestGameResult runs to the end, so it must be set before each result.
    /// </summary>
    protected int _gameTotalScore = 0;
    protected int _reqQuestIndex;
    public int ReqQuestIndex
    {
        get { return _reqQuestIndex; }
        set { _reqQuestIndex = value; }
    }

    /// <summary>
    /// Hole number chosen by SetRandomQuestHole and mirrored in PlayerPrefs so a continued match
    /// reuses it.
    /// </summary>
    protected int _randomQuestHole = 0;
    /// <summary>
    /// At most one progress popup is kept; the SendQuestClear methods create one only while this is
    /// null.
    /// </summary>
    UI_QuestInGameProgress _inGameProgressUI = null;

    private int[] m_ReqWorldCareer;

    public int[] ReqWorldCareer
    {
        get { return m_ReqWorldCareer; }
        set { m_ReqWorldCareer = value; }
    }

    public int GameTotalScore
    {
        get { return _gameTotalScore; }
        set { _gameTotalScore = value; }
    }

    int _fairWayPercent;
    public int FairWayPercent
    {
        get { return _fairWayPercent; }
        set { _fairWayPercent = value; }
    }

    /// <summary>
    /// Server quest state; its completedList is the bitmask read by LoadClearDataFromServer. While
    /// this is null, every normal quest reads as not completed there.
    /// </summary>
    public NetMessage.QUEST_INFO _questInfo;
    /// <summary>
    /// Indexes whose reward UI has already been created; CreateReward returns true for them without
    /// creating UI again.
    /// </summary>
    List<int> _createRewardList = new List<int>();

    /// <summary>
    /// Set to true by SetConfirmQuestClear; nothing in this class sets it back to false.
    /// </summary>
    public bool _questClearAni = false;
    public bool _flagstageClear = false;
    public bool _flagstageAllClear = false;

    private int _questWorldCareerIndex;
    

    public void SetWorldCareerQuestProgress(int questidx, int trial_count = 0)
    {
    }

    public int RandomQuestHole
    {
        get { return _randomQuestHole; }
        set { _randomQuestHole = value; }
    }

    /// <summary>
    /// Returns true only when the index is in the world-career registry and absent from the normal
    /// one; an index in both counts as a normal quest.
    /// </summary>
    public bool IsWorldCareerQuest(int questID)
    {
        if (_dicWorldCareerDatas.ContainsKey(questID) && !_dicQuestDatas.ContainsKey(questID))
            return true;

        return false;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers that add or remove entries change
    /// the manager's state directly.
    /// </summary>
    public Dictionary<int, QuestData> GetQuestDataSet(bool isWorldCareer = false)
    {
        Dictionary<int, QuestData> dicQuest = null;

        if (isWorldCareer)
        {
            dicQuest = _dicWorldCareerDatas;
        }
        else
        {
            dicQuest = _dicQuestDatas;
        }

        return dicQuest;
    }

    /// <summary>
    /// On a duplicate index the first definition is kept, the new one is dropped, and only an error
    /// is logged.
    /// </summary>
    public void AddQuestData(QuestData questData, bool isWorldCareer = false)
    {
        Dictionary<int, QuestData> dicQuest = GetQuestDataSet(isWorldCareer);

        if (dicQuest.ContainsKey(questData.mIndex))
        {
            Singleton<LogManager>.Instance.LogUnityError("quest index already exist : " + questData.mIndex);
            return;
        }

        dicQuest.Add(questData.mIndex, questData);
    }

    /// <summary>
    /// Reports the confirmed flag `_clearQuestConfirm`, not `_clearQuest`; an unknown index gives
    /// false.
    /// </summary>
    public bool CheckQuestClear(int questindex, bool isWorldCareer = false)
    {
        Dictionary<int, QuestData> dicQuest = GetQuestDataSet(isWorldCareer);

        if (!dicQuest.ContainsKey(questindex))
        {
            return false;
        }

        return dicQuest[questindex]._clearQuestConfirm;
    }

    public void SetWorldAreaControl(UI_WorldCareerOptionArea control)
    {
        _optionArea = control;
    }

    public void SetQuestAreaControl(UI_QuestArea control, UI_QuestTotalStar starControl)
    {
        _questArea = control;
        _questStar = starControl;
    }

    /// <summary>
    /// Refreshes each registered control that is not null.
    /// </summary>
    public void RefreshQuest()
    {
        if (_questArea != null)
            _questArea.Refresh();

        if (_questStar != null)
            _questStar.Refresh();

        if (_optionArea != null)
            _optionArea.Refresh();
    }

    public void RefreshQuestStar()
    {
        if (_questStar != null)
            _questStar.Refresh();
    }

    /// <summary>
    /// Checks the normal registry first, so an index present in both returns the normal quest;
    /// CheatClearQuest checks in the opposite order.
    /// </summary>
    public QuestData GetDataIndex(int index)
    {
        if (_dicQuestDatas.ContainsKey(index))
            return _dicQuestDatas[index];

        if (_dicWorldCareerDatas.ContainsKey(index))
            return _dicWorldCareerDatas[index];

        return null;
    }

    public QuestData GetDataIndexWorldCareer(int index)
    {
        if (_dicWorldCareerDatas.ContainsKey(index))
            return _dicWorldCareerDatas[index];

        return null;
    }


    /// <summary>
    /// Returns null instead of an empty list when no quests are active, so callers such as
    /// QuestStart must expect null.
    /// </summary>
    public List<QuestData> GetCurQuestList()
    {
        if (_curQuestDatas.Count > 0)
        {
            return _curQuestDatas;
        }

        return null;
    }

    /// <summary>
    /// The round argument is zero-based, while GetQuestList's round filter is one-based with 0
    /// meaning any round. For example, round 0 becomes GetQuestList(id, 1), which keeps quests
    /// whose _round is 0 or 1. In FRIENDLY mode the list is left empty;
    /// CheckProgressQuestGameResult later refills an empty list with round-1 quests.
    /// </summary>
    public void SetCurQuestList(int tournamentId, int round = 0, bool isContinue = false)
    {
        if (_curQuestDatas.Count > 0)
        {
            _curQuestDatas.Clear();
        }
        Singleton<LogManager>.Instance.LogUnity("Set round index in questmanager : " + round);

        if (LobbyActionMgr.Instance.mModeType == gs.Tournament.MAINMODE_TYPE.FRIENDLY)
        {
            _curQuestDatas.Clear();
            return;
        }

        Tournament curTour = Singleton<DivisionManager>.Instance.GetTournament(tournamentId);

        //퀘스트 목록 재조회
        _curQuestDatas = GetQuestList(tournamentId, round + 1);
    }

    /// <summary>
    /// When continuing a match, the saved hole is reused so resuming does not pick a new one.
    /// Otherwise a hole is drawn from the round's start hole. Unity's int Random.Range excludes its
    /// maximum, so with start hole 1 and 9 holes it draws 1..8, and adding 1 gives 2..9.
    /// </summary>
    public void SetRandomQuestHole(Tournament kTour, byte roundIndex = 0, bool isContinue = false)
    {
        if (isContinue && PlayerPrefs.HasKey("FriendlyMatch_Random_Quest_Hole"))
        {
            RandomQuestHole = PlayerPrefs.GetInt("FriendlyMatch_Random_Quest_Hole");
            return;
        }

        if (kTour == null)
        {
            Singleton<LogManager>.Instance.LogCrash("SetRandomQuestHole[NULL TOUR]");
            return;
        }

        // If roundIndex is outside m_byStartHole, a crash log is written and RandomQuestHole keeps
        // its previous value.
        if (kTour.m_byStartHole.Length <= roundIndex)
        {
            Singleton<LogManager>.Instance.LogCrash("SetRandomQuestHole[TOUR:" + kTour.ID + " ROUND:" + roundIndex + "]");
            return;
        }


        int startHoleNumber = (int)kTour.m_byStartHole[roundIndex];
        int holeCount = (int)kTour.m_byHoleCount;
        RandomQuestHole = Random.Range(startHoleNumber, startHoleNumber + holeCount - 1) + 1;
        // The same PlayerPrefs key is used for every tournament, so it holds only the most recent
        // pick.
        PlayerPrefs.SetInt("FriendlyMatch_Random_Quest_Hole", RandomQuestHole);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns a quest only when exactly one is active; zero or several give null.
    /// </summary>
    public QuestData GetCurFriendlyMatchQuest()
    {
        if (_curQuestDatas != null && _curQuestDatas.Count == 1)
            return _curQuestDatas[0];
        return null;
    }

    public void ClearCurQuestList()
    {
        _curQuestDatas.Clear();
    }

    /// <summary>
    /// For world career, -1 means there is no preceding tournament and unlocks at once; otherwise
    /// the first world-career quest of the preceding tournament must be confirmed. For normal
    /// quests, the stars of the preceding tournament's listed quests are summed over all rounds.
    /// Only quests whose prerequisite is confirmed are listed. Unlocking needs at least half of
    /// those stars.
    /// </summary>
    public bool EnableQuestCheck(int pretournamentIndex, bool isWorldCareer = false)
    {
        if (isWorldCareer)
        {
            if (pretournamentIndex == -1)
                return true;
            bool flag = true;

            List<QuestData> questList = GetQuestListforWorldCareer( pretournamentIndex );
            return questList[0]._clearQuestConfirm;
        }

        int totalStar = 0;
        int myStar = 0;

        List<QuestData> curQuset = GetQuestList(pretournamentIndex, 0);
        foreach (QuestData data in curQuset)
        {
            totalStar += data._starCount;

            if (data._clearQuestConfirm)
                myStar += data._starCount;
        }

        // A preceding tournament with no listed stars never blocks.
        if (totalStar == 0)
            return true;

        // An odd total needs strictly more than half: a total of 5 gives 5/2 = 2, so at least 3
        // stars are needed.
        if (totalStar % 2 != 0 && totalStar / 2 < myStar
            && myStar != 0)
            return true;

        // An even total accepts exactly half: a total of 4 needs at least 2 stars.
        if (totalStar % 2 == 0 && totalStar / 2 <= myStar
            && myStar != 0)
            return true;

        return false;
    }

    /// <summary>
    /// Percentage of the division's stars already earned, with counts supplied by DivisionManager.
    /// For example, 3 of 12 gives 25. A total of zero or less returns 0 instead of dividing.
    /// </summary>
    public float QuestPercentClear(int devisionIndex)
    {
        Division curDivision = Singleton<DivisionManager>.Instance.GetDivision(devisionIndex);

        int haveStar = 0;
        int tatalStar = 0;

        Singleton<DivisionManager>.Instance.GetCurrentDivisionStar(curDivision, out haveStar, out tatalStar);

        if (0 >= tatalStar)
            return 0f;

        float percent = (float)haveStar / (float)tatalStar * 100f;

        return percent;
    }

    /// <summary>
    /// Adds up stars over SINGLE-mode divisions, skipping division ID 1. Only active, non-event,
    /// non-special-membership EXPLORATION or TUTORIAL tournaments count. Within those, only active
    /// quests count, and the result is the earned share as a percentage.
    /// </summary>
    public float QuestTotalPercentClear()
    {
        List<QuestData> curQuset = new List<QuestData>();

        int totalStar = 0;
        int myStar = 0;

        for (Division div = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.SINGLE); div != null; div = Singleton<DivisionManager>.Instance.GetNextDivision())
        {
            if ( div.ID == 1 )
            {
                continue;
            }
            
            for ( Tournament tour = div.GetFirstTournament(); tour != null; tour = div.GetNextTournament() ) 
            {
                if (tour.m_eGameType != ( gs.Tournament.GAME_TYPE.EXPLORATION ) 
                    && tour.m_eGameType != ( gs.Tournament.GAME_TYPE.TUTORIAL )) 
                    continue;

                if (!tour.m_bActive || tour.m_bEvent || tour.m_bSpecialMembershipTournament) 
                    continue;

                curQuset.Clear();
    
                // Round 0 takes quests from every round, but GetQuestList still leaves out quests
                // whose prerequisite is unconfirmed, so locked quests add nothing to the total.
                curQuset = GetQuestList(tour.ID, 0);
    
                foreach (QuestData data in curQuset)
                {
                    if (true != data.mActive)
                    {
                        continue;
                    }
    
                    totalStar += data._starCount;
    
                    if (data._clearQuestConfirm)
                        myStar += data._starCount;
                }
            }
        }

        if (0 >= totalStar)
            return 0f;

        // Example: 18 earned of 60 total stars gives 30.
        float percent = ((float)myStar / (float)totalStar) * 100f;
        return percent;
    }

    /// <summary>
    /// Evaluates quests measured over the whole game. If the tournament is unknown or has no start
    /// holes, it logs and returns before any evaluation and without resetting GameTotalScore.
    /// </summary>
    public void CheckProgressQuestGameResult(NetMessage.sGAME_NOT_GAME_RESULT data)
    {
        // Quests tied to one hole are checked against the hole the game ends on.
        int curHole = CTerrain.Instance().GetHoleNumber();

        if (_curQuestDatas.Count <= 0)
        {
            _curQuestDatas = GetQuestList(data.tournamentId, 1);
        }

        NetMessage.sGAME_NOT_GAME_RESULT._DATA record = data.data;

        Tournament pTour = Singleton<DivisionManager>.Instance.GetTournament(data.tournamentId);

        int holeCnt = 1;
        int sHole = 1;

        // The first entry of m_byStartHole is used as the start hole whatever round was played.
        if (pTour != null && 1 <= pTour.m_byStartHole.Length)
        {
            holeCnt = pTour.m_byHoleCount;
            sHole = pTour.m_byStartHole[0];
        }
        else
        {
            Singleton<LogManager>.Instance.LogError("QuestManager Inavlid GameResult[Tour:" + data.tournamentId + "]");
            return;
        }
            
        foreach (QuestData data2 in _curQuestDatas)
        {
            // A _hole of 0 means the quest applies on any hole.
            if ( data2._hole != 0 )
                if ( curHole != data2._hole )
                    continue;

            // A _charType of 0 or less means any character; otherwise it must match the local
            // player's character.
            if ( data2._charType > 0 )
                if ( data2._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType )
                    continue;

            // Confirmed quests are skipped here; SendQuestClear also ignores quests whose
            // _clearQuest is already nonzero.
            if (data2._clearQuestConfirm)
                continue;

            int progress = 0;
            int clear = 0;

            if ( data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_RANK )
            {
                // The raw measurement goes to the quest's progress object, which turns it into a
                // progress count; CheckQuestClear then turns that count into the clear value sent
                // on.
                progress = data2._questProgress.CheckQuestProgress(record.rank);

                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SCORE )
            {
                progress = data2._questProgress.CheckQuestProgress(record.totalScore);

                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_TOTAL_SCORE)
            {
                // Uses the externally set GameTotalScore, not the totalScore field of the result
                // record.
                progress = data2._questProgress.CheckQuestProgress( GameTotalScore );
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_PARON)
            {
                // Counts green-in-regulation holes from hole records indexed from zero, so hole
                // number h is at index h-1. Example: start hole 10 and 9 holes read indexes 9..17;
                // 6 green-ons give (int)(6/9*100) = 66. Indexes outside the record array are
                // skipped but still count in the denominator.
                int countOn = 0;

                for (int i = 0; i < holeCnt; i++)
                {
                    int hole = i + sHole - 1;

                    if (0 <= hole && Singleton<GameHistoryManager>.Instance.m_sHoleRecords.Length > hole && true == Singleton<GameHistoryManager>.Instance.m_sHoleRecords[hole].m_bGreenOn)
                        countOn++;
                }

                // With no holes, countOn is 0, and the denominator of 1 makes the percentage 0
                // instead of a float division by zero.
                if (holeCnt <= 0)
                    holeCnt = 1;
                int parOnPercent = (int)(((float)countOn / (float)holeCnt) * 100f);
                Singleton<LogManager>.Instance.LogUnity("Par on Percent : " + parOnPercent);

                progress = data2._questProgress.CheckQuestProgress(parOnPercent);

                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_FAIRWAY)
            {
                // Here `hole` is the one-based hole number: par comes from course data by number,
                // and the record is read at hole-1. Example: 9 holes with 7 of par 4 or more and 5
                // fairway hits give (int)(5/7*100) = 71.
                int countOn = 0;
                int countCount = 0;

                for (int i = 0; i < holeCnt; i++)
                {
                    int hole = i + sHole;

                    int par = CCourseData.Instance.GetParNumberByCourseIndex(pTour.m_kCourse.m_nCourseIndex, hole);

                    if (1 <= hole && Singleton<GameHistoryManager>.Instance.m_sHoleRecords.Length >= hole && true == Singleton<GameHistoryManager>.Instance.m_sHoleRecords[hole - 1].m_bFairwayOn)
                        countOn++;

                    // Only holes with par above 3 count toward the fairway total; CPlayer records a
                    // fairway hit only on those holes, so the percentage stays within 100.
                    if (par > 3)
                        countCount++;
                }

                // With no par-4-or-more holes the denominator becomes 1, so the percentage is
                // countOn times 100.
                if (countCount <= 0)
                    countCount = 1;

                int wayPercent = (int)(((float)countOn / (float)countCount) * 100f);

                progress = data2._questProgress.CheckQuestProgress(wayPercent);

                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_NEARPIN)
            {
                // Averages the remaining on-green distance over the round's holes. Holes without a
                // record add nothing but still count in holeCnt. Example: distances 2.5, 4.0 and
                // 1.0 over 3 holes give 7.5/3 = 2.5, truncated to 2.
                float putting = 0;

                for (int i = 0; i < holeCnt; i++)
                {
                    int hole = i + sHole - 1;

                    if (0 <= hole && Singleton<GameHistoryManager>.Instance.m_sHoleRecords.Length > hole)
                        putting += Singleton<GameHistoryManager>.Instance.m_sHoleRecords[hole].m_fOnGreenRemainDist;
                }

                if (holeCnt <= 0)
                    holeCnt = 1;
                int nearpin = (int)(putting / holeCnt);
                progress = data2._questProgress.CheckQuestProgress(nearpin);

                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }

            // For quest types not handled above, both values stay 0 and nothing is sent.
            Singleton<LogManager>.Instance.LogUnity("clear/progress : " + clear + "/" + progress);
        }

        // Reset so the next game's TOTAL_SCORE quest does not see this game's total.
        GameTotalScore = 0;
    }

    /// <summary>
    /// Evaluates quests after each hole. Observers are ignored entirely. The local player's entry
    /// is found by comparing the converted loginId with MyPlayer.LoginID.
    /// </summary>
    public void CheckProgressQuestGameHoleResult(NetMessage.sGAME_NOT_GAME_HOLE_RESULT data)
    {
        int curHole = CTerrain.Instance().GetHoleNumber();

        if (true == Singleton<RoomManager>.Instance.IsMyPlayerObserver())
        {
            Singleton<LogManager>.Instance.LogUnity("My player is observer or not recv infomation");
            return;
        }

        // If no entry matches the local player, this default-constructed record supplies the score
        // used by HOLEOUT and CONTINUE_HOLEOUT quests.
        NetMessage.sGAME_NOT_GAME_HOLE_RESULT._DATA record = new NetMessage.sGAME_NOT_GAME_HOLE_RESULT._DATA();

        for (int i = 0; i < data.data.Length; i++)
        {
            if (CUtilPlugin.Instance.MakeString(data.data[i].loginId) == Singleton<RoomManager>.Instance.MyPlayer.LoginID)
            {
                record = data.data[i];
                break;
            }
        }

        foreach (QuestData data2 in _curQuestDatas)
        {
            if ( data2._hole != 0 )
                if ( curHole != data2._hole )
                    continue;
            
            if (data2._charType > 0)
                if ( data2._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType )
                    continue;
            
            // Unlike the game-result path, this path also skips quests whose progress object
            // reports them as not enabled.
            if ( data2._questProgress.IsEnableQuest() == false )
                continue;

            if (data2._clearQuestConfirm)
                continue;

            int progress = 0;
            int clear = 0;

            if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_HOLEOUT)
            {
                Singleton<LogManager>.Instance.LogUnity("ParNumber : " + CTerrain.Instance().GetParNumber() + "/" + record.score);
                progress = data2._questProgress.CheckQuestProgress(record.score);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_TOTAL_HOLEOUT)
            {
                // Every entry up to data.count is fed in order to the same progress object. Only
                // the progress and clear values from the last entry reach SendQuestClear; earlier
                // entries count only through whatever the progress object keeps between calls.
                int scroreVal = 0;

                for (int i = 0; i < data.count; i++)
                {
                    scroreVal = data.data[i].score;
                    progress = data2._questProgress.CheckQuestProgress(scroreVal);
                    clear = data2._questProgress.CheckQuestClear(progress);
                }

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_CONTINUE_HOLEOUT)
            {
                progress = data2._questProgress.CheckQuestProgress(record.score);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_ITEM_EQUIP_CHECK)
            {
                // The quest's own configured value[0] is passed as the measurement; the progress
                // object decides whether the equipment condition holds.
                progress = data2._questProgress.CheckQuestProgress((int)data2._value[0]);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_ITEM_TYPE_EQUIP_CHECK)
            {
                progress = data2._questProgress.CheckQuestProgress((int)data2._value[0]);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_ONFAIRWAY_COUNT)
            {
                // Progress comes from the quest's value[0], but the clear value is computed from
                // the game record's fairway count passed directly to CheckQuestClear.
                progress = data2._questProgress.CheckQuestProgress((int)data2._value[0]);
                clear = data2._questProgress.CheckQuestClear(Singleton<GameHistoryManager>.Instance.m_sGameRecord.fairwayCnt);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_PUTTING_DISTANCE)
            {
                // Uses the float overload, so the putting distance is not truncated.
                float putting = Singleton<GameHistoryManager>.Instance.m_sGameRecord.HoleDistancePutting;
                progress = data2._questProgress.CheckQuestProgress(putting);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
        }
    }

    /// <summary>
    /// The last shot message, kept for QuestTutorialCheck, which reads it for SKILL, SHOT_DROPPOINT
    /// and APPROACH_SHOT tutorial quests and then sets it to null.
    /// </summary>
    NetMessage.sGAME_REQ_GAME_SHOT_EX2 m_ShotData;

    /// <summary>
    /// Evaluates quests after each shot. Every branch casts shotInfo to NetMessage.SHOT_INFO2 to
    /// read skill, gauge and ball landing fields.
    /// </summary>
    public void CheckProgressQuestGameShotResult(NetMessage.sGAME_REQ_GAME_SHOT_EX2 data)
    {
        int curHole = CTerrain.Instance().GetHoleNumber();

        foreach (QuestData data2 in _curQuestDatas)
        {
            if ( data2._hole != 0 )
                if ( curHole != data2._hole )
                    continue;

            if ( data2._charType > 0 )
                if ( data2._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType )
                    continue;

            if ( data2._questProgress.IsEnableQuest() == false )
                continue;

            if (data2._clearQuestConfirm)
                continue;

            int progress = 0;
            int clear = 0;

            if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL)
            {
                progress = data2._questProgress.CheckQuestProgress((int)((NetMessage.SHOT_INFO2)data.shotInfo).skillInfo.skillId);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SHOTZONE)
            {
                // Shot-zone quests ignore putts.
                if (CPlayerManager.MyPlayerInstance().IsPutting() == false)
                {
                    progress = data2._questProgress.CheckQuestProgress((int)((NetMessage.SHOT_INFO2)data.shotInfo).gaugeCatchzoneType);
                    clear = data2._questProgress.CheckQuestClear(progress);
                    SendQuestClear(data2.mIndex, clear, progress);
                }
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_BARGAUGE)
            {
                progress = data2._questProgress.CheckQuestProgress((int)((NetMessage.SHOT_INFO2)data.shotInfo).gaugePowerPercent);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_ITEM_USE_CHECK)
            {
                // Checked twice, first with SelectItem and then with SelectItemNew. If the first
                // call sets _clearQuest to nonzero, SendQuestClear ignores the second; otherwise
                // the second result overwrites the first.
                progress = data2._questProgress.CheckQuestProgress((int)Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItem);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);

                progress = data2._questProgress.CheckQuestProgress((int)Singleton<GameHistoryManager>.Instance.m_kUseItemRecord.SelectItemNew);
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SHOT_DROPPOINT)
            {
                int progressCount = data2._questProgress.ProgressCount;
                // The landing position is built from the shot's ballresult x, y and z and passed
                // to the Vector3 overload.
                progress = data2._questProgress.CheckQuestProgress(new Vector3((float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresultx,
                    (float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresultz));
                clear = data2._questProgress.CheckQuestClear(progress);

                SendQuestClear(data2.mIndex, clear, progress);
            }
            else if (data2._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_APPROACH_SHOT)
            {
                progress = data2._questProgress.CheckQuestProgress(new Vector3((float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresultx,
                    (float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)data.shotInfo).ballresultz));
                clear = data2._questProgress.CheckQuestClear(progress);
                SendQuestClear(data2.mIndex, clear, progress);
            }
            else
            {
            }
        }

        // Stored after the loop so a following QuestTutorialCheck can read the same shot.
        m_ShotData = data;
    }

    /// <summary>
    /// Returns false when the tournament lists no quests. Because GetQuestList leaves out quests
    /// whose prerequisite is unconfirmed, only the currently unlocked quests must be confirmed.
    /// </summary>
    public bool IsAllQuestClearTournament(int tourmentId)
    {
        List<QuestData> questList = GetQuestList(tourmentId, 0);

        if ( 0 >= questList.Count )
        {
            return false;
        }

        foreach ( QuestData data in questList )
        {
            if ( false == data._clearQuestConfirm )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Uses the same active, tournament and round filter as GetQuestList, but without the
    /// tournament-existence and prerequisite checks. Elements appear in the dictionary's
    /// enumeration order, and the first one is what CheckWorldCareerMainQuest and
    /// GetWorldCareerMain treat as the main quest.
    /// </summary>
    public List<QuestData> GetQuestListforWorldCareer(int tourmentId, int round = 0)
    {
        List<QuestData> curQuset = new List<QuestData>();

        Dictionary<int, QuestData>.Enumerator it = _dicWorldCareerDatas.GetEnumerator();
        while (it.MoveNext())
        {
            if ( true != it.Current.Value.mActive )
            {
                continue;
            }

            if (it.Current.Value.mTournamentIdx != tourmentId)
                continue;

            // A quest whose _round is 0 matches every round, and a round argument of 0 matches
            // every quest. Example: round 2 keeps quests with _round 0 or 2 and drops those with
            // _round 1.
            if (it.Current.Value._round != 0)
            {
                if (round != it.Current.Value._round && round != 0)
                    continue;
            }

            curQuset.Add(it.Current.Value);
        }

        return curQuset;
    }

    /// <summary>
    /// True only when the quest is first in its tournament's world-career list. An inactive quest
    /// is not in the list, so IndexOf gives -1 and the result is false.
    /// </summary>
    public bool CheckWorldCareerMainQuest(int questid)
    {
        QuestData questData = GetDataIndexWorldCareer(questid);
        if (questData == null)
            return false;

        List<QuestData> questList = GetQuestListforWorldCareer(questData.mTournamentIdx, 0);

        int index = questList.IndexOf(questData);
        if (index == 0)
            return true;

        return false;
    }

    public QuestData GetWorldCareerMain( int tournamantIdx )
    {
        List<QuestData> questList = GetQuestListforWorldCareer(tournamantIdx, 0);

        if (null == questList || 0 >= questList.Count)
            return null;

        return questList[0];
    }

    /// <summary>
    /// Returns an empty list for an unknown tournament. Each _preQuest must be -1 or an index
    /// present in the normal registry, because it is looked up with the indexer and no ContainsKey
    /// check.
    /// </summary>
    public List<QuestData> GetQuestList(int tourmentId, int round = 0)
    {
        List<QuestData> curQuset = new List<QuestData>();
        
        Tournament curTournament = Singleton<DivisionManager>.Instance.GetTournament(tourmentId);
        if ( null == curTournament )
        {
            return curQuset;
        }

        Dictionary<int, QuestData>.Enumerator it = _dicQuestDatas.GetEnumerator();
        while (it.MoveNext())
        {
            if ( true != it.Current.Value.mActive )
            {
                continue;
            }

            if (it.Current.Value.mTournamentIdx != tourmentId)
                continue;

            if (it.Current.Value._round != 0)
            {
                if (round != it.Current.Value._round && round != 0)
                    continue;
            }

            // Example: a quest whose _preQuest is 11 appears only after quest 11's
            // _clearQuestConfirm is true.
            if (it.Current.Value._preQuest != -1)
            {
                if (_dicQuestDatas[it.Current.Value._preQuest]._clearQuestConfirm == false)
                    continue;
            }

            curQuset.Add(it.Current.Value);
        }

        return curQuset;
    }

    /// <summary>
    /// Active quests of the given reward type from the chosen registry, including inactive rounds
    /// and locked prerequisites, since only mActive is checked.
    /// </summary>
    public List<QuestData> GetRewardQuestList(gs.eREWARD_TYPE reward, bool isWorldCareer = false)
    {
        List<QuestData> curQuset = new List<QuestData>();

        Dictionary<int, QuestData>.Enumerator it = isWorldCareer ? _dicWorldCareerDatas.GetEnumerator() : _dicQuestDatas.GetEnumerator();
        while (it.MoveNext())
        {
            if ( true != it.Current.Value.mActive )
            {
                continue;
            }

            if (it.Current.Value._rewardType == reward)
                curQuset.Add(it.Current.Value);
        }
        return curQuset;
    }

    /// <summary>
    /// Returns false for an unknown index, for a quest already viewed (_viewClear 1), for one not
    /// yet cleared (_clearQuest 0) or for one already confirmed. Returns true when reward UI was
    /// created now or on an earlier call.
    /// </summary>
    public bool CreateReward(int QuestIndex, bool isWorldCareer = false)
    {
        Dictionary<int, QuestData> dicQuest = isWorldCareer ? _dicWorldCareerDatas : _dicQuestDatas;

        if (!dicQuest.ContainsKey(QuestIndex))
        {
            return false;
        }

        QuestData data = dicQuest[QuestIndex];

        if (data._viewClear == 1 || data._clearQuest == 0 || data._clearQuestConfirm == true)
        {
            return false;
        }

        // Prevents a second popup for the same quest until RemoveCreateRewardList or
        // RemoveAllRewardList drops the index.
        if (_createRewardList.Contains(QuestIndex))
            return true;

        string loginID = Singleton<RoomManager>.Instance.MyPlayer.LoginID;

        float time = Time.realtimeSinceStartup;
        _rewardDelay = time + 1f;

        int nIdx = 0;

        switch (data._rewardType)
        {
            case gs.eREWARD_TYPE.GRADE:
                Singleton<LogManager>.Instance.LogUnity("Reward Grade confirm : " + (int)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade + "/" + dicQuest[QuestIndex]._rewardCount);
                // A grade reward shows UI only when the player's grade is at most _rewardCount.
                // The index is still recorded and true is returned when no UI is shown.
                if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade <= dicQuest[QuestIndex]._rewardCount)
                {
                    new UI_RewardGrade(GuiManager.Instance.Canvas, dicQuest[QuestIndex]._rewardCount, loginID, QuestIndex);
                }
                break;
            case gs.eREWARD_TYPE.EXP:
                Singleton<LogManager>.Instance.LogUnity("Get Reward Quest EXP : " + dicQuest[QuestIndex]._rewardCount);
                new UI_RewardEXP(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.COIN:
                new UI_RewardCoin(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.ITEM:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord Itme Id : " + dicQuest[QuestIndex]._rewardCount);
                // _rewardValue holds one entry per character type and is indexed by charType minus
                // 1, so character 1 reads index 0; the array needs an entry for every character
                // type.
                nIdx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
                new UI_RewardItem(dicQuest[QuestIndex]._rewardValue[nIdx], dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.GP:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord GP : " + dicQuest[QuestIndex]._rewardCount);
                new UI_RewardGp(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.SP:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord SP : " + dicQuest[QuestIndex]._rewardCount);
                new UI_RewardSp(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.SKILL:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord SKILL : " + dicQuest[QuestIndex]._rewardCount);
                new UI_RewardSKill(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.SHOP_ITEM:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord Shop Id : " + dicQuest[QuestIndex]._rewardCount);
                nIdx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
                new UI_RewardFashion(dicQuest[QuestIndex]._rewardValue[nIdx], dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.HEART:
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord Heart : " + dicQuest[QuestIndex]._rewardCount);
                new UI_RewardHeart(dicQuest[QuestIndex]._rewardCount, QuestIndex);
                break;
            case gs.eREWARD_TYPE.BUNDLE_DATA:
                nIdx = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1;
                Singleton<LogManager>.Instance.LogUnity("Get Rewaord Package : " + dicQuest[QuestIndex]._rewardValue[nIdx]);
                new UI_RewardPackage(dicQuest[QuestIndex]._rewardValue[nIdx], QuestIndex);
                break;
        }

        // Recorded for every reward type, including types with no case above, which create no UI.
        _createRewardList.Add(QuestIndex);
        return true;
    }

    public void RemoveCreateRewardList(int questIndex)
    {
        if (false == _createRewardList.Contains(questIndex))
            return;

        _createRewardList.Remove(questIndex);
    }

    public void RemoveAllRewardList()
    {
        _createRewardList.Clear();
    }

    public int GetCreateRewardListCount()
    {
        return _createRewardList.Count;
    }

    /// <summary>
    /// Confirms in the normal registry first, then in world career, and sets the view and animation
    /// flags. The normal-quest XML is saved whichever registry matched, or even if neither did.
    /// </summary>
    public void SetConfirmQuestClear(int questIndex)
    {
        if (_dicQuestDatas.ContainsKey(questIndex))
        {
            _dicQuestDatas[questIndex]._clearQuestConfirm = true;
            _dicQuestDatas[questIndex]._viewClear = 1;
            _dicQuestDatas[questIndex]._clearAni = true;
            _questClearAni = true;
        }
        else if (_dicWorldCareerDatas.ContainsKey(questIndex))
        {
            _dicWorldCareerDatas[questIndex]._clearQuestConfirm = true;
            _dicWorldCareerDatas[questIndex]._viewClear = 1;
            _dicWorldCareerDatas[questIndex]._clearAni = true;
            _questClearAni = true;
        }

        string userXml = "QuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        SaveClearData(userXml);

        userXml = "WorldCareerQuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;
    }

    /// <summary>
    /// Writes a QuestClear root with one QuestInfo element per normal quest, carrying index, clear,
    /// viewclear and progress. The text is stored as a PlayerPrefs string under xmlName. A quest
    /// without a progress object is saved with progress 0. The confirmed flag and world-career
    /// quests are not written.
    /// </summary>
    public void SaveClearData(string xmlName)
    {
        XmlDocument xmldoc = new XmlDocument();
        XmlNode node = xmldoc.DocumentElement;

        XmlDeclaration xmldecl;
        xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);

        XmlElement root;
        root = xmldoc.CreateElement("QuestClear");
        xmldoc.AppendChild(root);

        Dictionary<int, QuestData>.Enumerator it = _dicQuestDatas.GetEnumerator();

        while (it.MoveNext())
        {
            XmlElement data;
            data = xmldoc.CreateElement("QuestInfo");
            data.SetAttribute("index", it.Current.Value.mIndex.ToString());
            data.SetAttribute("clear", it.Current.Value._clearQuest.ToString());
            data.SetAttribute("viewclear", it.Current.Value._viewClear.ToString());

            if (it.Current.Value._questProgress == null)
                data.SetAttribute("progress", "0");
            else
                data.SetAttribute("progress", it.Current.Value._questProgress.ProgressCount.ToString());

            root.AppendChild(data);
        }

        System.IO.StringWriter sw = new System.IO.StringWriter();
        XmlTextWriter xw = new XmlTextWriter(sw);
        xmldoc.Save(xw);

        // PlayerPrefs.Save flushes to disk, and SendQuestClear can trigger it after every
        // qualifying shot or hole.
        PlayerPrefs.SetString(xmlName, sw.ToString());
        PlayerPrefs.Save();

        Singleton<LogManager>.Instance.Log(("Save Quest Xml : " + xmlName));
    }

    /// <summary>
    /// Reads back the XML saved under "QuestSave" plus the login ID; a missing or empty value
    /// returns without changes. int.Parse throws on a missing or non-numeric index or progress
    /// attribute, and the clear and viewclear attributes are not read.
    /// </summary>
    public void LoadClearData()
    {
        string username = "QuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        string xmlData = PlayerPrefs.GetString(username);

        XmlDocument doc = new XmlDocument();
        // With no resolver, LoadXml fetches no external DTDs or entities.
        doc.XmlResolver = null;

        Singleton<LogManager>.Instance.LogUnity("TEST Quest Clear Data Load");
        
        if(string.Empty.Equals(xmlData) == false)
            doc.LoadXml(xmlData);
        else
        {
            Singleton<LogManager>.Instance.LogUnity("Test quest data Loading but now nothing that");
            return;
        }

        XmlNodeList listClear = doc.SelectNodes("/QuestClear/QuestInfo");

        foreach (XmlNode node in listClear)
        {
            int strQuestIndex = int.Parse(node.Attributes["index"].Value);
            int strProgress = int.Parse(node.Attributes["progress"].Value);

            // A saved progress of at least _count marks the quest cleared and first caps progress
            // at _count. Example: _count 3 and saved 5 give clear 1 and progress 3, which the next
            // block then replaces with 5 if the quest is unconfirmed.
            if (_dicQuestDatas.ContainsKey(strQuestIndex)
                && strProgress >= _dicQuestDatas[strQuestIndex]._count)
            {
                _dicQuestDatas[strQuestIndex]._clearQuest = 1;
                _dicQuestDatas[strQuestIndex]._questProgress.ProgressCount = _dicQuestDatas[strQuestIndex]._count;
            }

            if (_dicQuestDatas.ContainsKey(strQuestIndex) && _dicQuestDatas[strQuestIndex]._questProgress != null)
            {
                if (_dicQuestDatas[strQuestIndex]._clearQuestConfirm)
                {
                    _dicQuestDatas[strQuestIndex]._questProgress.ProgressCount = _dicQuestDatas[strQuestIndex]._count;
                }
                else
                {
                    _dicQuestDatas[strQuestIndex]._questProgress.ProgressCount = strProgress;
                }
            }

            if (strProgress > 0)
                Singleton<LogManager>.Instance.Log("QuestClear Data Check : " + strQuestIndex + "/" + strProgress);
        }
    }

    /// <summary>
    /// Works on the normal registry only. An unconfirmed quest loses its clear and view flags and
    /// its progress; a confirmed one is left alone. The XML is saved even when the index is
    /// unknown.
    /// </summary>
    public void ResetCareerQuestClear(int QuestID)
    {
        if (_dicQuestDatas.ContainsKey(QuestID) && _dicQuestDatas[QuestID]._clearQuestConfirm == false)
        {
            _dicQuestDatas[QuestID]._clearQuest = 0;
            _dicQuestDatas[QuestID]._viewClear = 0;
            _dicQuestDatas[QuestID]._questProgress.ResetQuestProgress();
            _dicQuestDatas[QuestID]._questProgress.ProgressCount = 0;
        }

        string userXml = "QuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        SaveClearData(userXml);
    }

    /// <summary>
    /// Sets every normal quest's _viewClear from the server bit, so quests not completed on the
    /// server lose a local view flag. _clearQuestConfirm is only ever set to true here, never back
    /// to false, and _clearQuest is not touched. World-career data is handled next by
    /// LoadClearWorldCareerFromServer.
    /// </summary>
    public void LoadClearDataFromServer()
    {
        Dictionary<int, QuestData>.Enumerator it = _dicQuestDatas.GetEnumerator();

        while (it.MoveNext())
        {
            int idx = it.Current.Value.mIndex;
            int clear = 0;
            int view_clear = 0;

            if (_questInfo != null && CheckServerCleatData(idx, _questInfo.completedList))
            {
                clear = 1;
                view_clear = 1;
            }
            else
            {
                clear = 0;
                view_clear = 0;
            }

            _dicQuestDatas[idx]._viewClear = view_clear;

            if (clear == 1 && view_clear == 1)
            {
                _dicQuestDatas[idx]._clearQuestConfirm = true;
                if (false == _dicQuestDatas.ContainsKey(idx))
                {
                    Singleton<LogManager>.Instance.LogError("dev] LoadClearDataFromServer idx = " + idx);
                }
                else
                {
                    if (null != _dicQuestDatas[idx]._questProgress)
                        _dicQuestDatas[idx]._questProgress.ProgressCount = _dicQuestDatas[idx]._count;
                }
            }
        }

        LoadClearWorldCareerFromServer();
    }

    public void LoadClearWorldCareerFromServer( int lastClearQuestIdx = 0 )
    {
    }

    public bool CheckWorldCarrerQuestAllClear()
    {
        return _flagstageAllClear;
    }

    /// <summary>
    /// Reads one bit per quest, least significant first: the byte is index/8 and the bit is
    /// index%8. Example: index 13 reads bit 5 of questClear[1]. An index past the array or a null
    /// array raises an exception that is caught and reported as not completed.
    /// </summary>
    private bool CheckServerCleatData(int questIndex, sbyte[] questClear)
    {
        try
        {
            sbyte value = 0;
            int byteIndex = questIndex / 8;
            int bitIndex = questIndex % 8;

            value = questClear[byteIndex];

            // The sbyte is widened to int with sign extension before shifting, but masking with 1
            // still isolates the requested bit, including bit 7 of a negative byte.
            if ((value >> bitIndex & 1) != 0)
            {
                return true;
            }
        }
        catch
        {
            return false;
        }

        return false;
    }

    /// <summary>
    /// The world-career registry is tried first, and if it accepts the index the normal registry is
    /// not touched. A normal quest is updated only while _clearQuest is 0, so a clear value of 1
    /// freezes later progress. A clear value of 0 keeps it open.
    /// </summary>
    private void SendQuestClear(int questIdx, int clear, int count)
    {
        if (SendQuestClearWorldCareer(questIdx, clear, count))
            return;

        if (!_dicQuestDatas.ContainsKey(questIdx))
            return;

        if (_dicQuestDatas[questIdx]._questProgress == null)
            return;

        if (_dicQuestDatas[questIdx]._clearQuest != 0)
            return;

        // PreProgressCount is read before ProgressCount is written; the popup opens only when the
        // new count differs from it.
        int Pre = _dicQuestDatas[questIdx]._questProgress.PreProgressCount;

        _dicQuestDatas[questIdx]._clearQuest = clear;
        
        _dicQuestDatas[questIdx]._questProgress.ProgressCount = count;

        // The popup also requires an unconfirmed quest, no popup already open, tail UI enabled and
        // a quest whose tutorial type is SKIP.
        if (_dicQuestDatas[questIdx]._clearQuestConfirm == false && _inGameProgressUI == null && Pre != count && _bProgressTailUI && _dicQuestDatas[questIdx].m_TutorialType == QuestData.eTutorialType.SKIP)
            _inGameProgressUI = new UI_QuestInGameProgress(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, 14, 69, questIdx, true);

        string userXml = "QuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        SaveClearData(userXml);
    }

    /// <summary>
    /// Returns false, so the normal registry is tried, when the index is absent, has no progress
    /// object or is already cleared. An index in both registries whose world-career copy is cleared
    /// is therefore passed to the normal copy. This path writes nothing to PlayerPrefs.
    /// </summary>
    private bool SendQuestClearWorldCareer(int questIdx, int clear, int count)
    {
        if (!_dicWorldCareerDatas.ContainsKey(questIdx))
            return false;

        if (_dicWorldCareerDatas[questIdx]._questProgress == null)
            return false;

        if (_dicWorldCareerDatas[questIdx]._clearQuest != 0)
            return false;

        int Pre = _dicWorldCareerDatas[questIdx]._questProgress.PreProgressCount;

        _dicWorldCareerDatas[questIdx]._clearQuest = clear;
        _dicWorldCareerDatas[questIdx]._questProgress.ProgressCount = count;

        // Unlike the normal path, the popup here does not depend on the quest's tutorial type.
        if (_dicWorldCareerDatas[questIdx]._clearQuestConfirm == false && _inGameProgressUI == null && Pre != count && _bProgressTailUI)
            _inGameProgressUI = new UI_QuestInGameProgress(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.LEFT_TOP, 14, 69, questIdx, true);

        string userXml = "WorldCareerQuestSave" + Singleton<RoomManager>.Instance.MyPlayer.LoginID;

        Singleton<LogManager>.Instance.Log( string.Format( "World Career : QuestIdx : {0} clear : {1} count : {2}", questIdx, clear, count ) );
        return true;
    }

    /// <summary>
    /// Destroys the popup and drops the reference so the next qualifying progress change can open a
    /// new one.
    /// </summary>
    public void DestoryInGameProgressUI()
    {
        if (_inGameProgressUI != null)
        {
            _inGameProgressUI.Destroy(false);

            InitInGameprogressUI();
        }
    }

    /// <summary>
    /// Drops the reference without destroying the popup; useful when the popup has already been
    /// destroyed elsewhere.
    /// </summary>
    public void InitInGameprogressUI()
    {
        _inGameProgressUI = null;
    }

    /// <summary>
    /// With -1, every quest in the chosen registry goes through SendQuestClear with clear 1 and
    /// count 10. SendQuestClear still checks world career first whatever isWorldCareer says. For a
    /// single index the world-career registry is checked first; HOLEOUT quests get count 10 and
    /// others count 1.
    /// </summary>
    public void CheatClearQuest(int questindex, bool isWorldCareer = false)
    {
        if (questindex == -1)
        {
            Dictionary<int, QuestData>.Enumerator it = isWorldCareer ? _dicWorldCareerDatas.GetEnumerator() : _dicQuestDatas.GetEnumerator();
            while (it.MoveNext())
            {
                int idx = it.Current.Value.mIndex;
                SendQuestClear(idx, 1, 10);
            }
        }
        else
        {
            Singleton<LogManager>.Instance.LogUnity((isWorldCareer ? "Questindex(WorldCareer) : " : "Questindex : ") + questindex);

            QuestData pData = null;

            if ( _dicWorldCareerDatas.ContainsKey( questindex ) )
            {
                pData = _dicWorldCareerDatas[ questindex ];
            }
            else if ( _dicQuestDatas.ContainsKey( questindex ) )
            {
                pData = _dicQuestDatas[ questindex ];
            }
            if ( null == pData )
            {
                return;
            }

            if ( QuestData.eQUEST_TYPE.QUEST_TYPE_HOLEOUT == pData._questType )
            {
                SendQuestClear(questindex, 1, 10);
            }
            else
            {
                SendQuestClear(questindex, 1, 1);
            }
        }
    }

    /// <summary>
    /// Resets progress for the tournament's listed normal quests, which are only the unlocked ones,
    /// and for all its active world-career quests.
    /// </summary>
    public void ResetProgressCountTournament(int tournamentIndex)
    {
        List<QuestData> quests = GetQuestList(tournamentIndex, 0);
        foreach (QuestData data in quests)
        {
            ResetProgressCount(data.mIndex);
        }
        quests = GetQuestListforWorldCareer(tournamentIndex, 0);
        foreach (QuestData data in quests)
        {
            ResetProgressCount(data.mIndex);
        }
    }

    /// <summary>
    /// Normal quests keep their progress once confirmed, while world-career quests are reset
    /// regardless. Both paths need a non-null progress object, since neither checks for null.
    /// </summary>
    public void ResetProgressCount(int questIndex)
    {
        if (_dicQuestDatas.ContainsKey(questIndex))
        {
            if (_dicQuestDatas[questIndex]._clearQuestConfirm == false)
                _dicQuestDatas[questIndex]._questProgress.ResetQuestProgress();
        }
        else if (_dicWorldCareerDatas.ContainsKey(questIndex))
        {
            _dicWorldCareerDatas[questIndex]._questProgress.ResetQuestProgress();
        }
    }

    //전체 퀘스트 클리어 정보 초기화
    public void ClearQuestProgressData()
    {
        //일반 퀘스트 클리어 초기화
        Dictionary<int, QuestData>.Enumerator it = _dicQuestDatas.GetEnumerator();

        // Resets all four clear and view flags of every normal quest in memory. Nothing is saved,
        // so the PlayerPrefs XML keeps the old state until the next SaveClearData.
        while (it.MoveNext())
        {
            it.Current.Value._clearQuest = 0;
            it.Current.Value._clearQuestConfirm = false;
            it.Current.Value._viewClear = 0;
            it.Current.Value._clearAni = false;

            if (it.Current.Value._questProgress != null)
            {
                it.Current.Value._questProgress.ClearQuestType();
            }
        }

        //유닛 대전 퀘스트 클리어 초기화
        ClearQuestWorldCareer();
    }

    //유닛 대전 퀘스트 클리어 초기화
    public void ClearQuestWorldCareer()
    {
        Dictionary<int, QuestData>.Enumerator it = _dicWorldCareerDatas.GetEnumerator();

        while (it.MoveNext())
        {
            it.Current.Value._clearQuest = 0;
            it.Current.Value._clearQuestConfirm = false;
            it.Current.Value._viewClear = 0;
            it.Current.Value._clearAni = false;
            // Every world-career quest must have a progress object here, since there is no null
            // check as there is for normal quests.
            it.Current.Value._questProgress.ClearQuestType();
        }
    }         

    /// <summary>
    /// Only in the main game scene. True when an open SKILL quest for the player's character names
    /// a skill in value[0] at which the player's level is nonzero.
    /// </summary>
    public bool IsCheckQuestSkill()
    {
        if ( false == CSceneMgr.Instance.IsSceneMainGame() )
        {
            return false;
        }

        foreach (QuestData data in _curQuestDatas)
        {
            if (data._clearQuest == 1
                || data._clearQuestConfirm == true)
                continue;

            if ( data._questType != QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL )
            {
                continue;
            }
            
            if ( data._charType > 0 )
                if ( data._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType )
                    continue;
            
            if (Singleton<RoomManager>.Instance.MyPlayer.GetMySkillLevel( (gs.SKILL)( int ) data._value[ 0 ], false ) != 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when an open ITEM_USE_CHECK quest's item, looked up in the inventory by value[0], has
    /// an item ID in itemids; an item missing from the inventory is skipped.
    /// </summary>
    public bool IsCheckQuestUseItem(List<int> itemids)
    {
        if (!CSceneMgr.Instance.IsSceneMainGame())
        {
            return false;
        }

        foreach (QuestData data in _curQuestDatas)
        {
            if (data._clearQuest == 1
                || data._clearQuestConfirm == true)
                continue;

            if (data._questType != QuestData.eQUEST_TYPE.QUEST_TYPE_ITEM_USE_CHECK)
                continue;

            if (data._charType > 0)
                if (data._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType)
                    continue;

            InvenUseItem curUseItem = Singleton<InvenManager>.Instance.GetUseItemByItemID((int)data._value[0]);

            if (curUseItem != null)
            {
                for (int i = 0; i < itemids.Count; i++)
                {
                    if (itemids[i] == curUseItem.m_iItemID)
                        return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// The quest chosen by QuestStart, kept for other code to read.
    /// </summary>
    private QuestData mCurrentQuest;

    public QuestData CurrentQuest
    {
        get
        {
            return mCurrentQuest;
        }
        set
        {
            mCurrentQuest = value;
        }
    }
    
    /// <summary>
    /// Looks up the quest by mIndex in the current list. The current list must be non-empty, since
    /// GetCurQuestList then returns null and Find would be called on it. An index not found leaves
    /// CurrentQuest unchanged.
    /// </summary>
    public void QuestStart( int questid )
    {
        List<QuestData> quses = Singleton<QuestManager>.Instance.GetCurQuestList();
        QuestData qDam = quses.Find((QuestData rx) => { return rx.mIndex == questid; });
        
        if (qDam != null)
        {
            mCurrentQuest = qDam;
        }
    }

    /// <summary>
    /// Prepares only tutorial HOLEOUT quests in the current list; other quests are not touched.
    /// </summary>
    public void InitQuest()
    {
        for(int i = 0; i < _curQuestDatas.Count; i++)
        {
            if (_curQuestDatas[i].m_TutorialType != QuestData.eTutorialType.TUTORIAL)
                continue;

            if(_curQuestDatas[i]._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_HOLEOUT)
            {
                _curQuestDatas[i]._questProgress.MakeQuest();
            }
        }
    }

    /// <summary>
    /// Advances tutorial quests on the current hole for the player's character. SKILL,
    /// SHOT_DROPPOINT and APPROACH_SHOT tutorial quests read m_ShotData, so
    /// CheckProgressQuestGameShotResult must have run since the previous call, which set it to
    /// null.
    /// </summary>
    public void QuestTutorialCheck()
    {
        int curHole = CTerrain.Instance().GetHoleNumber();

        foreach (QuestData data2 in _curQuestDatas)
        {
            if (data2.m_TutorialType != QuestData.eTutorialType.TUTORIAL)
                continue;

            if (data2._hole != 0)
                if (curHole != data2._hole)
                    continue;

            if (data2._charType > 0)
                if (data2._charType != Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType)
                    continue;

            if (data2._questProgress.IsEnableQuest() == false)
                continue;

            switch(data2._questType)
            {
                case QuestData.eQUEST_TYPE.QUEST_TYPE_HOLEOUT:

                    // While the tutorial is waiting for quest completion, the HOLEOUT check is
                    // held back so the tutorial step is not advanced twice.
                    if (Singleton<TutorialManager>.Instance.m_pCurTutorial is UI_Tutorial_WaitQuestComplete)
                        continue;

                    // After a hole-out, the clear value from the current progress is given to the
                    // tutorial progress, the quest becomes CurrentQuest and the tutorial moves to
                    // its next step.
                    if (CPlayerManager.MyPlayerInstance().IsHoleOut())
                    {
                        int clear = data2._questProgress.CheckQuestClear(data2._questProgress.ProgressCount);
                        data2._questProgress.CheckTutorialProgress(clear);
                        QuestStart(data2.mIndex);
                        Singleton<TutorialManager>.Instance.NextTutorial();
                    }
                    // This continue resumes the foreach, so HOLEOUT quests skip the QuestStart
                    // tutorial check below.
                    continue;

                case QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL:
                    data2._questProgress.CheckTutorialProgress((int)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).skillInfo.skillId);
                    break;

                case QuestData.eQUEST_TYPE.QUEST_TYPE_SHOT_DROPPOINT:
                    data2._questProgress.CheckTutorialProgress(new Vector3((float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresultx,
                                                            (float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresultz));
                    break;
                case QuestData.eQUEST_TYPE.QUEST_TYPE_APPROACH_SHOT:
                    data2._questProgress.CheckTutorialProgress(new Vector3((float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresultx,
                                                           (float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresulty, (float)((NetMessage.SHOT_INFO2)m_ShotData.shotInfo).ballresultz));
                    break;
            }

            //스타트 하고 바로 이함수에 걸리는 경우가 생김(첫 퀘스트 타구 후)
            if (Singleton<TutorialManager>.Instance.m_pCurTutorial is UI_Tutorial_QuestStart)
            {
                UI_Tutorial_QuestStart qt = Singleton<TutorialManager>.Instance.m_pCurTutorial as UI_Tutorial_QuestStart;
                qt.Check();
            }
        }

        // The stored shot is consumed by one call.
        m_ShotData = null;
    }

    #region Quest Tutorial

    /// <summary>
    /// True when any quest the tournament lists, meaning unlocked ones across all rounds, has
    /// tutorial type TUTORIAL.
    /// </summary>
    public bool IsTutorialTournament(int tournamentID)
    {
        List<QuestData> quses = GetQuestList(tournamentID, 0);
        return quses.Exists((QuestData rx) => { return rx.m_TutorialType == QuestData.eTutorialType.TUTORIAL; });
    }

    /// <summary>
    /// In a tutorial tournament, temporarily sets the skill named by the first SKILL quest's
    /// value[0] to level 5. ResetSkill reverses it with the same lookup.
    /// </summary>
    public void SetTutorialTempSkill(int TournamentID, NetMyPlayer player)
    {
        if (!IsTutorialTournament(TournamentID))
            return;

        List<QuestData> quses = Singleton<QuestManager>.Instance.GetQuestList(TournamentID, 0);
        QuestData skillQuestData = quses.Find((QuestData rx) => { return rx._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL; });

        if (skillQuestData == null)
            return;

        player.SetMySkillLevel((gs.SKILL)skillQuestData._value[0], 5);
    }

    /// <summary>
    /// Restores the skill level through SetMyPreSkillLevel for the same SKILL quest that
    /// SetTutorialTempSkill raised.
    /// </summary>
    public void ResetSkill(int TournamentID, NetMyPlayer player)
    {
        if (!IsTutorialTournament(TournamentID))
            return;

        List<QuestData> quses = Singleton<QuestManager>.Instance.GetQuestList(TournamentID, 0);
        QuestData skillQuestData = quses.Find((QuestData rx) => { return rx._questType == QuestData.eQUEST_TYPE.QUEST_TYPE_SKILL; });

        if (skillQuestData == null)
            return;

        player.SetMyPreSkillLevel((gs.SKILL)skillQuestData._value[0]);
    }

    #endregion Quest Tutorial
}
