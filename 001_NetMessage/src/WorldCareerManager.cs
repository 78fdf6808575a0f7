/*
 * Holds the world career tables read from an XML file and judges a finished game against the
 * missions of the current stage. Parse fills the grade, point reward, reward list, stage and
 * mission lists. Stage lookups then match a stage index, the group picked for that stage in
 * m_nCurrentGroups, and the 1-based m_nCurrentLevel. After a game, MissionClearChecker builds a
 * method name from each mission's type and calls the matching CHECK_..._MISSION method by
 * reflection. Those methods mark slots in m_CurrentWorldCareerInGameClearInfo, and the two send
 * methods report a cleared slot to the server. A second model of careers, keyed by id and
 * difficulty, serves GetCurrentWorldCareer and the stage getters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Globalization;

// 월드 경력 매니저 //
public class WorldCareerManager : Singleton<WorldCareerManager>
{
    #region Constant

    public const string NEAR_PIN_BEST_MISSION = "NearPinBest";

    /// <summary>
    /// Slot 0 of a clear record is the one InitUIDatas reads for a stage's clear and lock state,
    /// though that code uses the literal 0.
    /// </summary>
    public const int MAIN_MISSION_INDEX = 0;
    /// <summary>
    /// Each stage row reads Tournament_Index_1 to Tournament_Index_4 into positions 0 to 3 of its
    /// tournament array.
    /// </summary>
    public const int MAX_TOURNAMENT_INDEX_COUNT = 4;
    /// <summary>
    /// Sets the number of mission slots in a stage row and the length of the m_nClear and
    /// m_nReserveReward arrays of each clear record.
    /// </summary>
    public const int MAX_WORLD_MISSION_INDEX_COUNT = 3;
    /// <summary>
    /// Sets the number of levels per mission, so every condition, reward and point array in a
    /// mission row has three entries. It is also the length of m_nStageLevelGrade.
    /// </summary>
    public const int MAX_WORLD_MISSION_LEVEL_COUNT = 3;
    /// <summary>
    /// Sets the length of m_ArrayWorldCareerClearInfo, so InitUIDatas always builds this many stage
    /// entries, numbered 1 to 5.
    /// </summary>
    public const int MAX_WORLD_STAGE_COUNT = 5;

    #endregion

    /// <summary>
    /// ParseBaseData fills this and the two reset values below from attributes of the control row.
    /// </summary>
    public DateTime m_StartDateTime = new DateTime();
    public int m_nResetTime = 0;

    public int m_nPointResetTime = 0;

    /// <summary>
    /// Holds one clear record per stage. The constructor and StageDataClear replace every entry, so
    /// no slot is null after construction.
    /// </summary>
    public WorldcareerClearInfo[] m_ArrayWorldCareerClearInfo = new WorldcareerClearInfo[WorldCareerManager.MAX_WORLD_STAGE_COUNT];
    /// <summary>
    /// Each parse method clears its list before filling it, so calling Parse again replaces the
    /// tables instead of appending to them.
    /// </summary>
    public List<WorldCareerGradeInfo> m_ListWorldCareerGradeInfo = new List<WorldCareerGradeInfo>();
    /// <summary>
    /// GetFameRate treats the last entry as the top tier, so the order of the XML rows matters.
    /// </summary>
    public List<WorldCareerPointRewardInfo> m_ListWorldCareerPointRewardInfo = new List<WorldCareerPointRewardInfo>();
    public List<PointRewardListInfo> m_ListPointRewardListInfo = new List<PointRewardListInfo>();
    public List<WorldCareerStageInfo> m_ListWorldCareerStageInfo = new List<WorldCareerStageInfo>();
    public List<WorldCareerMissionInfo> m_ListWorldCareerMissionInfo = new List<WorldCareerMissionInfo>();
    public List<WorldCareerStageUIData> m_ListWorldCareerStageUIData = new List<WorldCareerStageUIData>();

    /// <summary>
    /// Read from WorldCareer_Stage_Count and kept apart from the length of the clear array.
    /// </summary>
    public int m_nStageCount = 0;

    /// <summary>
    /// Holds the player grade required for levels 1 to 3, in that order; CheckMaxLevelCondition
    /// scans it from the end.
    /// </summary>
    public int[] m_nStageLevelGrade = new int[WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT];

    /// <summary>
    /// MissionClearChecker walks the mission slots of this stage, so it must point at the stage
    /// just played before that call.
    /// </summary>
    public WorldCareerStageInfo m_CurrentWorldCareerStageInfo = new WorldCareerStageInfo();

    // The world map of the world career (the old GUI's map and difficulty popup): the world careers by
    // id and difficulty level, the difficulty names, and the career being played.
    private Dictionary<int, List<WorldCareerData>> m_dicWorldCareerData = new Dictionary<int, List<WorldCareerData>>();
    /// <summary>
    /// GetWCDiff searches this list by m_Idx, so when two entries share an index, the one added
    /// first wins.
    /// </summary>
    private List<WorldCareerDiffSet> m_lstDiff = new List<WorldCareerDiffSet>();

    public int DifficultLevel = 0;        // the difficulty being played
    public int MaxDifficultLevel = 0;     // the highest difficulty opened
    public int CurrentStage = 0;          // IndexID of the stage being played (stage count when all are cleared)
    public int CurrentRound = 0;          // the round (quest index) to play next on the stage
    public int TryCount = 0;              // tries used on the current round
    public int DivisionID = 0;            // the division whose tournaments make the world career
    public DateTime m_EndTime = DateTime.MaxValue;

    /// <summary>
    /// Holds the mission results of the game in progress. The CHECK methods write the mission's
    /// slot position with the level it was cleared at, and the send methods read them.
    /// </summary>
    public WorldcareerClearInfo m_CurrentWorldCareerInGameClearInfo = new WorldcareerClearInfo();
    /// <summary>
    /// This level is 1-based. It indexes the condition arrays as m_nCurrentLevel - 1, so it must
    /// stay between 1 and 3.
    /// </summary>
    public int m_nCurrentLevel = 1;
    /// <summary>
    /// GetWorldCareerTournament uses this directly as an array index, so the default 1 picks the
    /// second entry, Tournament_Index_2.
    /// </summary>
    public int m_nSelectedTournamentNumber = 1;

    /// <summary>
    /// This stays null until ParseWorldCareerGradeInfo allocates it. The stage lookups index it
    /// with stageIndex - 1.
    /// </summary>
    public int[] m_nCurrentGroups;
    public int m_nLastSendingMissionIndex = -1;
    public int m_nLastSendingTournamentIndex = -1;

    public int m_nWorldCareerContactCount = 0;

    /// <summary>
    /// A cleared slot is sent only while this id equals the career id (ClearCheckingAndSend
    /// compares it with its argument), so results from another career are not reported.
    /// </summary>
    public int m_nInGameCurrentWorldCareerID = 0;
    public int m_nCurrentWorldCareerID = 0;
    public int m_nFamePoint = 0;
    /// <summary>
    /// Starts at -1, below any non-negative Point_Min, so SetPointRewardInfoUI counts no tier until
    /// a real value is stored.
    /// </summary>
    public int m_nBeforeFamePoint = -1;

    /// <summary>
    /// Builds empty clear records and in-game arrays at construction, so the checks and sends never
    /// meet null arrays.
    /// </summary>
    public WorldCareerManager()
    {
        StageDataClear();
        InGameCurrentStageDataClear();
    }


	/// <summary>
	/// Passes the same three arguments (slot position, result object, mission row) to every mission
	/// check. A check whose second parameter has another type makes Invoke throw; CheckMission
	/// catches and logs that, and the loop goes on. Mission indexes with no mission row are
	/// skipped. Reward data is saved on every call, even when there is no stage.
	/// </summary>
	public void MissionClearChecker( System.Object aResultData )
	{
        if (m_CurrentWorldCareerStageInfo != null)
        {
            for (int iTor = 0; iTor < m_CurrentWorldCareerStageInfo.m_ArrayWorldMissionIndex.Length; ++iTor)
            {
                int nMissionIndex = m_CurrentWorldCareerStageInfo.m_ArrayWorldMissionIndex[iTor];

                WorldCareerMissionInfo missionInfo = GetWorldCareerMissionInfo(nMissionIndex);

                if (missionInfo != null)
                {
                    CheckMission(missionInfo, new System.Object[] { iTor, aResultData, missionInfo });
                }
            }
        }

        Singleton<GameHistoryManager>.Instance.SaveWorldCareerRewardData();
	}

    public void ClearCheckingAndSend(int aTournamentID, int aWorldCareerID, int aNextIndex)
    {
        // Sends only when the slot exists, is cleared, and the game's career is the requested one.
        // Unlike SendToServerWorldCareerClearData, it does not look at m_nReserveReward.
        if (m_CurrentWorldCareerInGameClearInfo.m_nClear.Length > aNextIndex
        && m_CurrentWorldCareerInGameClearInfo.m_nClear[aNextIndex] > 0
        && m_nInGameCurrentWorldCareerID == aWorldCareerID)
        {
            Singleton<CNetwork>.Instance.GAME_REQ_WORLD_CAREER_COMPLETE_QUEST(aNextIndex, aTournamentID);
        }
    }

    public void CHECK_HOLE_OUT_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            // Despite its name, this counter holds the local player's holes whose score is at or
            // below the mission value.
            int lFailCount = 0;

            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);

            // A result for another login leaves the count at 0, so the check below then clears
            // only when the required count is 0 or less.
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                for (int iTor = 0; iTor < aResultData.data.holeScores.Length; ++iTor)
                {
                    if (aResultData.data.holeScores[iTor].score <= aWorldCareerMissionInfo.m_nMissionValue)
                    {
                        ++lFailCount;
                    }
                }
            }

            // 클리어 조건 충족.
            if (aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)] <= lFailCount)
            {
                // Example: mission value 3 and hole scores 2, 4, 3 give a count of 2; a level
                // condition of 2 then clears the slot.
                m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
            }
        }

    }

    public void CHECK_NEARPIN_BEST_MISSION(int aMissionIndexItorNumber, SpecialGameRuleHoleScores aSpecialGameRuleHoleScores, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aSpecialGameRuleHoleScores != null)
        {
            // The level's condition is the largest remaining distance that still clears, in the
            // unit reached after dividing by 100 below.
            float lClearDist = aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];

            // The best remaining distance is divided by 100 before the compare;
            // CHECK_NEARPIN_SCORE_MISSION applies the same factor the other way. Example: a
            // condition of 1.5 and a best distance of 120 give 1.2, which clears. No login check
            // is made here.
            float lMyBestDistOfMeter = aSpecialGameRuleHoleScores.GetBestRemainDist() / 100.0f;

            if (lClearDist >= lMyBestDistOfMeter)
            {
                m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
            }
        }
    }

    public void CHECK_NEARPIN_SCORE_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                // 미터 -> 센치미터
                float lClearDist = aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)] * 100.0f;
                // Example: a condition of 1.5 becomes 150, so a total score of 140 clears and 151
                // does not.
                if (lClearDist >= aResultData.data.totalScore)
                {
                    m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                }
            }
        }
    }

    public void CHECK_STROKE_WIN_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                // -100 ==> 그냥 우승만 하면 클리어.
                float lClearScore = aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];

                // The float condition is cast to int only for this sentinel test; other conditions
                // are compared as floats.
                if ((int)lClearScore == -100)
                {
                    if (1 >= aResultData.data.rank)
                    {
                        m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                    }
                }
                else if (1 >= aResultData.data.rank && lClearScore >= aResultData.data.totalScore)
                {
                    // Otherwise the player must rank first and have a total score at or below the
                    // condition. Example: with a condition of -2, first place at -3 clears, but
                    // first place at -1 does not.
                    m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                }
            }
        }
    }
    public void CHECK_SCORE_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                // A lower total score is better: the slot clears when the total is at or below the
                // level's condition.
                float lClearScore = aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];
                if (lClearScore >= aResultData.data.totalScore)
                {
                    m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                }
            }
        }
    }

    public void CHECK_PUTTING_SCORE_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                float lClearScore = aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];
                // The total score is divided by 1000 before the compare. Example: a total of 5000
                // gives 5, which clears against a condition of 5.
                if (lClearScore >= (aResultData.data.totalScore/1000))
                {
                    m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                }
            }
        }
    }

    public void CHECK_PUTTING_HOLEIN_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            // The float condition is cast to int, which cuts off any fraction: 2.5 needs 2
            // successes.
            int nClearCount = (int)aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];
            // Unlike most checks, this one does not compare the result's login with the local
            // login; the count is read for whichever login the result carries.
            int nLongPuttingSuccessCount = Singleton<SpecialGameRule>.Instance.GetLongPuttingSuccessCount(lLoginID);
            if (nClearCount <= nLongPuttingSuccessCount)
            {
                m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
            }
        }
    }

    public void CHECK_RANK_MISSION(int aMissionIndexItorNumber, NetMessage.sGAME_NOT_GAME_RESULT aResultData, WorldCareerMissionInfo aWorldCareerMissionInfo)
    {
        if (aResultData != null)
        {
            string lLoginID = CUtilPlugin.Instance.MakeString(aResultData.data.loginId);
            if (Singleton<LoginData>.Instance.GetLoginID().Equals(lLoginID))
            {
                int nClearCount = (int)aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(m_nCurrentLevel - 1)];
                // Example: a condition of 3 clears for ranks 1, 2 and 3.
                if (aResultData.data.rank <= nClearCount)
                {
                    m_CurrentWorldCareerInGameClearInfo.SetStageClear(aMissionIndexItorNumber, m_nCurrentLevel);
                }
            }
        }
    }


    private void CheckMission(WorldCareerMissionInfo aWorldCareerMissionInfo, System.Object[] aObject)
    {
        // Builds the name from the upper-cased mission type: a type HOLE_OUT, for example, gives
        // CHECK_HOLE_OUT_MISSION. Renaming a check method or an enum value breaks this link
        // without a compile error.
        string lMethodName = "CHECK_" + aWorldCareerMissionInfo.m_eMissionType.ToString().ToUpper() + "_MISSION";

		// GetMethod with a name only finds public methods, so every check must stay public. When
		// no method matches, the mission is silently ignored.
		MethodInfo lMethodInfo = this.GetType().GetMethod(lMethodName);

		try
		{
	        if (lMethodInfo != null)
	        {
	            // The array order must match each check's parameters: slot position, result
	            // object, mission row.
	            object[] parameters = aObject;
	
	            // 동적으로 메소드를 호출해 버린다.                       
	            lMethodInfo.Invoke(this, parameters);
	        }
        }
        catch (Exception lException)
        {
            // Invoke wraps exceptions thrown inside a check in a TargetInvocationException. Either
            // kind is logged here and does not reach MissionClearChecker.
            Singleton<LogManager>.Instance.Log(lException.ToString());
        }
    }

    public void StageDataClear()
    {
        // Replaces every stage record with new arrays and sets each slot to 0 through
        // SetStageClear, so all saved stage progress is dropped.
        for (int lIndex = 0; lIndex < m_ArrayWorldCareerClearInfo.Length; ++lIndex)
        {
            m_ArrayWorldCareerClearInfo[lIndex] = new WorldcareerClearInfo();
            m_ArrayWorldCareerClearInfo[lIndex].m_nClear = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];
            m_ArrayWorldCareerClearInfo[lIndex].m_nReserveReward = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];

            for (int jTor = 0; jTor < WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT; ++jTor)
            {
                m_ArrayWorldCareerClearInfo[lIndex].SetStageClear(jTor, 0);
            }
        }
    }

    public void InGameCurrentStageDataClear()
    {
        // New arrays drop the slots cleared in an earlier game; without this, the send methods
        // would report those slots again.
        m_CurrentWorldCareerInGameClearInfo.m_nClear = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];
        m_CurrentWorldCareerInGameClearInfo.m_nReserveReward = new int[WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT];

        for (int lIndex = 0; lIndex < WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT; ++lIndex)
        {
            m_CurrentWorldCareerInGameClearInfo.SetStageClear(lIndex, 0);
            m_CurrentWorldCareerInGameClearInfo.m_nReserveReward[lIndex] = 0;
        }
    }

    public void SendToServerWorldCareerClearData(int aTournamentId)
    {
        // Sends at most one request per call: the first slot that is cleared, has no reserved
        // reward, and belongs to the current career. Example: m_nClear {0, 2, 1} with no
        // reservations sends slot 1 only; slot 2 waits for a later call.
        for (int lIndex = 0; lIndex < m_CurrentWorldCareerInGameClearInfo.m_nClear.Length; ++lIndex)
        {
            if (m_CurrentWorldCareerInGameClearInfo.m_nClear[lIndex] > 0
                && m_nInGameCurrentWorldCareerID == m_nCurrentWorldCareerID
                && m_CurrentWorldCareerInGameClearInfo.m_nReserveReward[lIndex] == 0)
            {
                Singleton<CNetwork>.Instance.GAME_REQ_WORLD_CAREER_COMPLETE_QUEST(lIndex, aTournamentId);
                break;
            }
        }
    }

    public void InitUIDatas()
    {
        // Rebuilds the whole UI list each call, so entries from an earlier call never pile up.
        m_ListWorldCareerStageUIData.Clear();

        for (int lIndex = 0; lIndex < m_ArrayWorldCareerClearInfo.Length; ++lIndex)
        {
            // 1 클리어
            WorldcareerClearInfo lWorldCareerClearInfo = m_ArrayWorldCareerClearInfo[lIndex];

            WorldCareerStageUIData lWorldCareerStageUIData = new WorldCareerStageUIData();

            lWorldCareerStageUIData.m_nStageNumber = 1 + lIndex;
            // A stage counts as cleared when slot 0 of its record is positive.
            lWorldCareerStageUIData.m_bClear = lWorldCareerClearInfo.m_nClear[0] > 0;

            // 2 이전 스테이지 클리어가 되어있지 않으면 잠금.
            if (lIndex != 0)
            {
                WorldcareerClearInfo lWorldCareerBeforeClearInfo = m_ArrayWorldCareerClearInfo[lIndex - 1];
                if (lWorldCareerBeforeClearInfo.m_nClear[0] <= 0)
                {
                    lWorldCareerStageUIData.m_bLock = true;
                }
            }

            m_ListWorldCareerStageUIData.Add(lWorldCareerStageUIData);
        }
    }



    public WorldCareerGradeInfo GetWorldCareerGradeInfo(int aStageIndex)
    {
        // Returns null when no grade row has this stage index.
        return m_ListWorldCareerGradeInfo.Find(lItor => lItor.m_nStageIndex == aStageIndex);
    }

    public WorldCareerStageInfo GetWorldCareerStageInfo(int aStageIndex)
    {
        // aStageIndex is 1-based: it must lie within the length of m_nCurrentGroups, and the
        // groups must be allocated by the grade parse first. Returns the first row that matches
        // stage, group and current level, or null.
        for (int iTor = 0; iTor < m_ListWorldCareerStageInfo.Count; ++iTor)
        {
            if (m_ListWorldCareerStageInfo[iTor].m_nStageIndex == aStageIndex
                && m_ListWorldCareerStageInfo[iTor].m_nStageGroup == m_nCurrentGroups[aStageIndex - 1]
                && m_ListWorldCareerStageInfo[iTor].m_nStageLevel == m_nCurrentLevel)
            {
                return m_ListWorldCareerStageInfo[iTor];
            }
        }

        return null;
    }

    public WorldCareerStageInfo GetWorldCareerStageInfoUsingInfoIndex( int aStageInfoIndex)
    {
        // Matches on the row's info index alone, ignoring group and level.
        return m_ListWorldCareerStageInfo.Find(lItor => lItor.m_nStageInfoIndex == aStageInfoIndex);
    }

    public Tournament GetWorldCareerTournament(int aStageIndex)
    {
        int lTournamentIndex = 0;
        // Uses the same match as GetWorldCareerStageInfo, but the loop does not stop, so the last
        // matching row wins. With no match, tournament index 0 is passed on.
        for (int iTor = 0; iTor < m_ListWorldCareerStageInfo.Count; ++iTor)
        {
            if (m_ListWorldCareerStageInfo[iTor].m_nStageIndex == aStageIndex
                && m_ListWorldCareerStageInfo[iTor].m_nStageGroup == m_nCurrentGroups[aStageIndex - 1]
                && m_ListWorldCareerStageInfo[iTor].m_nStageLevel == m_nCurrentLevel)
            {
                lTournamentIndex = m_ListWorldCareerStageInfo[iTor].m_ArrayTournamentIndex[m_nSelectedTournamentNumber];
            }
        }

        Tournament lTournament = Singleton<DivisionManager>.Instance.GetTournament(lTournamentIndex);

        return lTournament;
    }




    // 파싱
    public void Parse(string aPath)
    {
        // Each section is read in turn, so an exception stops the rest and leaves earlier sections
        // loaded. The grade section must load before stage lookups, because it allocates
        // m_nCurrentGroups. A file with no control row makes ParseBaseData meet a null element;
        // that exception is logged here like any other.
        try
        {
            XMLDoc lXmlDoc = new XMLDoc(aPath, false);

            if (lXmlDoc != null)
            {
                XmlNodeList lNodeList = null;
                lNodeList = lXmlDoc.SelectNodes("/db/WorldCareer_Control_Set/WorldCareer_Control_Info");
                XmlElement lXmlElement = lNodeList[0] as XmlElement;

                ParseBaseData(lXmlElement);

                lNodeList = lXmlDoc.SelectNodes("/db/WorldCareer_Grade_Set/WorldCareer_Grade_Info");
                ParseWorldCareerGradeInfo(lNodeList);

                lNodeList = lXmlDoc.SelectNodes("/db/WorldPoint_Reward_Set/WorldPoint_Reward_Info");
                ParseWorldCareerPointRewardInfo(lNodeList);

                lNodeList = lXmlDoc.SelectNodes("/db/PointReward_List_Set/PointReward_List_Info");
                ParsePointRewardListInfo(lNodeList);

                lNodeList = lXmlDoc.SelectNodes("/db/WorldCareer_Stage_Set/WorldCareer_Stage_Info");
                ParseWorldCareerStageInfo(lNodeList);

                lNodeList = lXmlDoc.SelectNodes("/db/WorldCareer_Mission_Set/WorldCareer_Mission_Info");
                ParseWorldCareerMissionInfo(lNodeList);
            }
        }
        catch (Exception lException)
        {
            Singleton<LogManager>.Instance.LogError("### Exception : " + lException.ToString());
        }
    }

    public void ParseBaseData(XmlElement aXmlElement)
    {
        // DateTime.Parse uses the device's current culture. An absent attribute comes back as an
        // empty string, which makes int.Parse throw.
        m_StartDateTime = DateTime.Parse(aXmlElement.GetAttribute("WorldCareer_StartDate"));
        m_nResetTime = int.Parse(aXmlElement.GetAttribute("WorldCareer_ResetTime"));
        m_nPointResetTime = int.Parse(aXmlElement.GetAttribute("WorldPoint_ResetTime"));
        m_nStageCount = int.Parse(aXmlElement.GetAttribute("WorldCareer_Stage_Count"));

        for (int lIndex = 0; lIndex < m_nStageLevelGrade.Length; ++lIndex)
        {
            // Reads Stage_Level1_Grade to Stage_Level3_Grade into positions 0 to 2.
            m_nStageLevelGrade[lIndex] = int.Parse(aXmlElement.GetAttribute("Stage_Level" + (lIndex + 1) + "_Grade"));
        }
    }

    public void ParsePointRewardListInfo(XmlNodeList lNodeList)
    {
        m_ListPointRewardListInfo.Clear();

        foreach (XmlNode lNode in lNodeList)
        {
            PointRewardListInfo lPointRewardListInfo = new PointRewardListInfo();

            XmlElement lXmlElement = lNode as XmlElement;

            lPointRewardListInfo.m_nPointRewardIndex = int.Parse(lXmlElement.GetAttribute("PointReward_Index"));
            lPointRewardListInfo.m_nItemID = int.Parse(lXmlElement.GetAttribute("Itemid"));
            lPointRewardListInfo.m_nItemCount = int.Parse(lXmlElement.GetAttribute("Count"));
            lPointRewardListInfo.m_strNameKey = lXmlElement.GetAttribute("NAME_KEY");

            // The drop type is upper-cased and prefixed before matching the enum, so "item"
            // becomes QUEST_REWARD_ITEM.
            gs.XMLUtil.StringToEnum<NetMessage.eQUEST_REWARD>("QUEST_REWARD_" + lXmlElement.GetAttribute("Drop_Type").ToUpper(), ref lPointRewardListInfo.m_eRewardType);
            
            m_ListPointRewardListInfo.Add(lPointRewardListInfo);
        }
    }

    public void ParseWorldCareerPointRewardInfo(XmlNodeList lNodeList)
    {
        m_ListWorldCareerPointRewardInfo.Clear();

        foreach (XmlNode lNode in lNodeList)
        {
            WorldCareerPointRewardInfo lWorldCareerPointRewardInfo = new WorldCareerPointRewardInfo();

            XmlElement lXmlElement = lNode as XmlElement;

            // Point_Min of the last row becomes GetFameRate's denominator, and
            // SetPointRewardInfoUI compares each row's minimum.
            lWorldCareerPointRewardInfo.m_nPointRewardIndex = int.Parse(lXmlElement.GetAttribute("PointReward_Index"));
            lWorldCareerPointRewardInfo.m_nPointMin = int.Parse(lXmlElement.GetAttribute("Point_Min"));
            lWorldCareerPointRewardInfo.m_nPointMax = int.Parse(lXmlElement.GetAttribute("Point_Max"));
            lWorldCareerPointRewardInfo.m_nRewardCount = int.Parse(lXmlElement.GetAttribute("Reward_Count"));
            lWorldCareerPointRewardInfo.m_nRewardValue = int.Parse(lXmlElement.GetAttribute("Reward_Value"));

            gs.XMLUtil.StringToEnum<NetMessage.eQUEST_REWARD>("QUEST_REWARD_" + lXmlElement.GetAttribute("Reward_Type").ToUpper(), ref lWorldCareerPointRewardInfo.m_eRewardType);

            m_ListWorldCareerPointRewardInfo.Add(lWorldCareerPointRewardInfo);
        }
    }

    public void ParseWorldCareerGradeInfo(XmlNodeList lNodeList)
    {
        m_ListWorldCareerGradeInfo.Clear();

        foreach (XmlNode lNode in lNodeList)
        {
            WorldCareerGradeInfo lWorldCareerGradeInfo = new WorldCareerGradeInfo();

            XmlElement lXmlElement = lNode as XmlElement;

            lWorldCareerGradeInfo.m_nStageIndex = int.Parse(lXmlElement.GetAttribute("Stage_Index"));
            string lStageGroupString = lXmlElement.GetAttribute("Stage_Group");

            // The group text is split on commas, so "1,2,3" becomes {1, 2, 3}; a space or an empty
            // item makes int.Parse throw.
            string[] lStageGroupStringList = lStageGroupString.Split(new char[] { ',' });

			lWorldCareerGradeInfo.m_ArrayStageGroup = Array.ConvertAll<string, int>(lStageGroupStringList, int.Parse);

            m_ListWorldCareerGradeInfo.Add(lWorldCareerGradeInfo);
        }

        // The groups are reallocated with one zeroed entry per grade row on every parse, so groups
        // chosen before a reparse are lost.
        m_nCurrentGroups = new int[m_ListWorldCareerGradeInfo.Count];
    }

    public void ParseWorldCareerStageInfo(XmlNodeList lNodeList)
    {
        m_ListWorldCareerStageInfo.Clear();

        foreach (XmlNode lNode in lNodeList)
        {
            WorldCareerStageInfo lWorldCareerStageInfo = new WorldCareerStageInfo();

            XmlElement lXmlElement = lNode as XmlElement;

            lWorldCareerStageInfo.m_nStageIndex = int.Parse(lXmlElement.GetAttribute("Stage_Index"));
            lWorldCareerStageInfo.m_nStageInfoIndex = int.Parse(lXmlElement.GetAttribute("Stage_Info_Index"));
            lWorldCareerStageInfo.m_nStageGroup = int.Parse(lXmlElement.GetAttribute("Stage_Group"));
            lWorldCareerStageInfo.m_nStageLevel = int.Parse(lXmlElement.GetAttribute("Stage_Level"));
            lWorldCareerStageInfo.m_strStageTitleKey = lXmlElement.GetAttribute("Stage_Title_Key");
            lWorldCareerStageInfo.m_strStagePlayTypeKey = lXmlElement.GetAttribute("Stage_PlayType");
            lWorldCareerStageInfo.m_FeeCount = int.Parse(lXmlElement.GetAttribute("Fee_Count"));
            gs.XMLUtil.StringToEnum<gs.eFEE_TYPE>("FEE_" + lXmlElement.GetAttribute("Fee_Type").ToUpper(), ref lWorldCareerStageInfo.m_FeeType);

            for (int iTor = 0; iTor < WorldCareerManager.MAX_TOURNAMENT_INDEX_COUNT; ++iTor)
            {
                // The tournament and mission index arrays of a new stage row are written by
                // position, so they must hold at least four and three entries.
                lWorldCareerStageInfo.m_ArrayTournamentIndex[iTor] = int.Parse(lXmlElement.GetAttribute("Tournament_Index_" + (iTor + 1)));
            }

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_INDEX_COUNT; ++iTor)
            {
                lWorldCareerStageInfo.m_ArrayWorldMissionIndex[iTor] = int.Parse(lXmlElement.GetAttribute("WorldMission_Index_" + (iTor + 1)));
            }

            lWorldCareerStageInfo.m_ListAIPlayer.Clear();

            // Reads AI_1 to AI_9. Only the value NONE, in any case, is skipped; every other value,
            // including an absent attribute's empty string, goes to int.Parse.
            for (int iTor = 0; iTor < 9; ++iTor)
            {
                string lKeyString = "AI_" + (iTor + 1).ToString();
                string lNicknameKey = lXmlElement.GetAttribute(lKeyString);
                if ("NONE" != lNicknameKey.ToUpper())
                {
                    lWorldCareerStageInfo.m_ListAIPlayer.Add(int.Parse(lNicknameKey));
                }
            }

            m_ListWorldCareerStageInfo.Add(lWorldCareerStageInfo);
        }
    }

    public void ParseWorldCareerMissionInfo(XmlNodeList lNodeList)
    {
        m_ListWorldCareerMissionInfo.Clear();

        foreach (XmlNode lNode in lNodeList)
        {
            WorldCareerMissionInfo lWorldCareerMissionInfo = new WorldCareerMissionInfo();

            XmlElement lXmlElement = lNode as XmlElement;

            lWorldCareerMissionInfo.m_nWorldMissionIndex = int.Parse(lXmlElement.GetAttribute("WorldMission_Index"));
            lWorldCareerMissionInfo.m_nMissionValue = int.Parse(lXmlElement.GetAttribute("Mission_Value"));

            lWorldCareerMissionInfo.m_strMissionStringKey = lXmlElement.GetAttribute("WorldMission_Key");
            // The mission type is matched without a prefix, and its upper-cased name is what
            // CheckMission turns into a method name.
            gs.XMLUtil.StringToEnum<eWORLD_CAREER_MISSION_TYPE>(lXmlElement.GetAttribute("Mission_Type").ToUpper(), ref lWorldCareerMissionInfo.m_eMissionType);

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT; ++iTor)
            {
                string lKey = "Mission_Count_LV" + (iTor + 1).ToString();
                string lValue = lXmlElement.GetAttribute(lKey);
                // Read in the invariant culture, so "1.5" is one and a half on every device.
                lWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[iTor] = float.Parse(lValue, CultureInfo.InvariantCulture);
            }

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT; ++iTor)
            {
                string lKey = "Reward_Type_LV" + (iTor + 1).ToString();
                string lValue = lXmlElement.GetAttribute(lKey);
                // The prefix is upper-cased together with the value, which gives the same name as
                // prefixing an upper-cased value.
                gs.XMLUtil.StringToEnum<NetMessage.eQUEST_REWARD>(("QUEST_REWARD_" + lValue).ToUpper(), ref lWorldCareerMissionInfo.m_nArrayMissionRewardType[iTor]);
            }

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT; ++iTor)
            {
                string lKey = "Reward_Count_LV" + (iTor + 1).ToString();
                string lValue = lXmlElement.GetAttribute(lKey);
                lWorldCareerMissionInfo.m_nArrayMissionRewardCount[iTor] = int.Parse(lValue);
            }

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT; ++iTor)
            {
                string lKey = "Reward_Value_LV" + (iTor + 1).ToString();
                string lValue = lXmlElement.GetAttribute(lKey);
                lWorldCareerMissionInfo.m_nArrayMissionRewardValue[iTor] = int.Parse(lValue);
            }

            for (int iTor = 0; iTor < WorldCareerManager.MAX_WORLD_MISSION_LEVEL_COUNT; ++iTor)
            {
                string lKey = "WorldPoint_LV" + (iTor + 1).ToString();
                string lValue = lXmlElement.GetAttribute(lKey);
                // World points per level are stored here; no method in this class reads them.
                lWorldCareerMissionInfo.m_nArrayMissionClearRewardPoint[iTor] = int.Parse(lValue);
            }

            m_ListWorldCareerMissionInfo.Add(lWorldCareerMissionInfo);
        }
    }

    public WorldCareerMissionInfo GetWorldCareerMissionInfo(int aMissionIndex)
    {
        // Returns null when no mission row has this index; MissionClearChecker skips such slots.
        return m_ListWorldCareerMissionInfo.Find(Itor => Itor.m_nWorldMissionIndex == aMissionIndex);
    }

    public float GetFameRate()
    {
        float rate = 0.0f;
        // 400 is used only when no point reward row is loaded; otherwise the last row's Point_Min
        // is the full mark.
        float MaxFamePoint = 400f;

        if (m_ListWorldCareerPointRewardInfo.Count > 0)
        {
            MaxFamePoint = (float)m_ListWorldCareerPointRewardInfo[m_ListWorldCareerPointRewardInfo.Count - 1].m_nPointMin;
        }

        // The rate is not clamped. Example: 200 points against a last minimum of 800 gives 0.25;
        // 1000 points gives 1.25.
        rate = ((float)m_nFamePoint) / MaxFamePoint;

        return rate;
    }

    public ItemBase SetPointRewardInfoUI(WorldCareerPointRewardInfo aWorldCareerPointRewardInfo, ref int aRewardLevel, ref string aPoint, ref Sprite aSprite)
    {
        // Meant to be called once per tier with the same ref counter, adding one for each tier the
        // previous fame reached. Example: previous fame 250 over tiers with minimums 0, 100 and
        // 300 adds 2.
        if (m_nBeforeFamePoint >= aWorldCareerPointRewardInfo.m_nPointMin)
        {
            aRewardLevel += 1;
        }
           
        NetMessage.eQUEST_REWARD itemType = aWorldCareerPointRewardInfo.m_eRewardType;
        int    itemId = aWorldCareerPointRewardInfo.m_nRewardValue;
        // The point label shows only the lower bound, for example "300~".
        string pointStr = aWorldCareerPointRewardInfo.m_nPointMin.ToString() + "~";
        Sprite itemSprite = UIManager.GetItemSprite(itemType, itemId, false);
        ItemBase itemBase = null;


        aSprite = itemSprite;
        aPoint = pointStr;

        // A goods reward stores a goods id, so the item is found through that goods row. Any other
        // type uses the reward value as an item id directly; either path can return null.
        if (itemType == NetMessage.eQUEST_REWARD.QUEST_REWARD_GOODS)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(itemId);
            if (goods != null)
            {
                itemBase = Singleton<ItemManager>.Instance.GetItem(goods.m_iItemID);
            }
        }
        else
        {
            itemBase = Singleton<ItemManager>.Instance.GetItem(itemId);
        }

        return itemBase;
    }

    public List<ChanceDropList> RewardListInfoToDropList(int aPointRewardIndex)
    {
        List<ChanceDropList> lRetList = new List<ChanceDropList>();

        for (int iTor = 0; iTor < m_ListPointRewardListInfo.Count; ++iTor)
        {
            // A new entry is made for every row, but only rows with the requested index are filled
            // and added.
            ChanceDropList lInfo = new ChanceDropList();

            if (aPointRewardIndex == m_ListPointRewardListInfo[iTor].m_nPointRewardIndex)
            {
                lInfo.m_nItemId = m_ListPointRewardListInfo[iTor].m_nItemID;

                ItemBase lItem = Singleton<ItemManager>.Instance.GetItem(lInfo.m_nItemId);

                // Reward types other than these five leave the entry's default drop type.
                if (m_ListPointRewardListInfo[iTor].m_eRewardType == NetMessage.eQUEST_REWARD.QUEST_REWARD_ATP)
                {
                    lInfo.m_eDropType = ChanceDropList.eDropListType.SP;
                }
                else if (m_ListPointRewardListInfo[iTor].m_eRewardType == NetMessage.eQUEST_REWARD.QUEST_REWARD_COIN)
                {
                    lInfo.m_eDropType = ChanceDropList.eDropListType.GP;
                }
                else if (m_ListPointRewardListInfo[iTor].m_eRewardType == NetMessage.eQUEST_REWARD.QUEST_REWARD_HEART)
                {
                    lInfo.m_eDropType = ChanceDropList.eDropListType.HEART;
                }
                else if (m_ListPointRewardListInfo[iTor].m_eRewardType == NetMessage.eQUEST_REWARD.QUEST_REWARD_CHIPCNT)
                {
                    lInfo.m_eDropType = ChanceDropList.eDropListType.CHIP;
                }
                else if (m_ListPointRewardListInfo[iTor].m_eRewardType == NetMessage.eQUEST_REWARD.QUEST_REWARD_ITEM)
                {
                    lInfo.m_eDropType = ChanceDropList.eDropListType.ITEM;
                }

                lInfo.m_bPrintNew = false;
                lInfo.m_bActive = true;
                lInfo.m_strItemName = lItem.m_strName;

                if (lInfo.m_eDropType == ChanceDropList.eDropListType.ITEM)
                {
                    // Stats are copied only for items. The mapping is position 0 to power, 1 to
                    // control, 2 to impact and 3 to stamina, not the order of the lines.
                    lInfo.m_nPower = lItem.m_iABT_Value[0];
                    lInfo.m_nImpact = lItem.m_iABT_Value[2];
                    lInfo.m_nControl = lItem.m_iABT_Value[1];
                    lInfo.m_nStamina = lItem.m_iABT_Value[3];
                }

                lRetList.Add(lInfo);
            }
        }

        return lRetList;
    }

    public int CheckMaxLevelCondition()
    {
        // Scans from the highest level down and returns the 1-based level of the first requirement
        // the player's grade meets. Example: requirements {1, 5, 10} and grade 6 return 2.
        for (int lOriginIndex = this.m_nStageLevelGrade.Length; lOriginIndex > 0; --lOriginIndex)
        {
            if (this.m_nStageLevelGrade[lOriginIndex - 1] <= Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade)
            {
                return lOriginIndex;
            }
        }

        // 기본 면허.
        return 1;
    }

    public void OpenTheWorldCareerMissionRewardPopup(WorldCareerMissionInfo aWorldCareerMissionInfo, int aLevel)
    {
        if (aWorldCareerMissionInfo != null)
        {
            // aLevel is a 0-based index here, unlike the 1-based m_nCurrentLevel, so callers pass
            // level - 1.
            NetMessage.eQUEST_REWARD lQuestReward = aWorldCareerMissionInfo.m_nArrayMissionRewardType[(int)aLevel];
            int count = aWorldCareerMissionInfo.m_nArrayMissionRewardCount[(int)aLevel];
            int value = aWorldCareerMissionInfo.m_nArrayMissionRewardValue[(int)aLevel];
            int charType = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.charType - 1);
            string strCount = string.Empty;

            // The mission's text is formatted with the level's condition value as its first
            // argument.
            string lStr = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(aWorldCareerMissionInfo.m_strMissionStringKey, true),
                aWorldCareerMissionInfo.m_nArrayMissionClearConditionCount[(int)aLevel]);

            // The count suffix is shown only for more than one, for example "x3".
            if (aWorldCareerMissionInfo.m_nArrayMissionRewardCount[(int)aLevel] > 1)
            {
                strCount = string.Format("x{0}", count);
            }

            switch (lQuestReward)
            {
                case NetMessage.eQUEST_REWARD.QUEST_REWARD_LICENSE:
                    {
                        // The license popup opens only when the player's grade is at or below the
                        // reward count; otherwise nothing is shown for this reward.
                        if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade <= count)
                        {
                            string lLoginId = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
                            UIManager.Instance.CreateLicensePopup(count, lLoginId, true);
                        }
                    }
                    break;

                case NetMessage.eQUEST_REWARD.QUEST_REWARD_ITEM:
                    UIManager.Instance.OnTitleItemColorYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2761", false), // 월드 경력 클리어 보상
                        lStr,
                        CUtil.Instance.QuestRewardToReward(lQuestReward),
                        value,
                        strCount, //텍스트 x3 같은
                        null,
                        ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD,
                        null, null, true, null, ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD);
                    break;

                case NetMessage.eQUEST_REWARD.QUEST_REWARD_EXP:
                    // Experience is added locally, then capped at the amount the current level
                    // needs, so this popup alone never carries exp past that threshold.
                    Singleton<CLevelData>.Instance.AddExp(count, false);
                    int lNeedExp = Singleton<CLevelData>.Instance.GetNeedExp( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level );
                    if (lNeedExp < Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp)
                    {
                        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.exp = lNeedExp;
                    }

                    UIManager.Instance.OnTitleItemYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2761", false),
                                                                                    lStr,
                                                                                    CUtil.Instance.QuestRewardToReward(lQuestReward),
                                                                                    value,
                                                                                    strCount,
                                                                                    null,
                                                                                    ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD,
                                                                                    null, null, true, null, ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD);
                    break;

                default:
                    UIManager.Instance.OnTitleItemYes( Singleton<LocalizedMgr>.Instance.GetLocalText( "SOURCECODE_2761", false ),
                                                      lStr,
                                                      CUtil.Instance.QuestRewardToReward( lQuestReward ),
                                                      value,
                                                      strCount,
                                                      null,
                                                      ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD,
                                                      null, null, true, null, ConstEHeader.EHTYPE.EH_WORLD_CAREER_REWARD);
                    break;
            }
            // Both UI calls run after every reward type, including a license reward that opened no
            // popup.
            UIManager.Instance.Dequeue();
            UIManager.Instance.OnReflesh();
        }
    }

    public int CurrentWorldCareerID
    {
        get { return m_nCurrentWorldCareerID; }
        set { m_nCurrentWorldCareerID = value; }
    }

    /// <summary>
    /// Adds a world career at its difficulty level; the list of an id stays sorted by level.
    /// </summary>
    public void AddWorldCareerData(WorldCareerData kData)
    {
        List<WorldCareerData> lst;
        // The first data for an id creates its list; the list is sorted again after each add.
        // List.Sort is not stable, so rows with equal m_SortedLv may swap.
        if (!m_dicWorldCareerData.TryGetValue(kData.m_iID, out lst))
        {
            lst = new List<WorldCareerData>();
            m_dicWorldCareerData.Add(kData.m_iID, lst);
        }
        lst.Add(kData);
        lst.Sort((a, b) => a.m_SortedLv.CompareTo(b.m_SortedLv));
    }

    /// <summary>
    /// The world career's difficulty levels, easiest first; an empty list for an unknown id.
    /// </summary>
    public List<WorldCareerData> GetWorldCarDataswithID(int iID)
    {
        List<WorldCareerData> lst;
        // The stored list itself is returned, so changes made by callers change the stored data.
        // The empty list for an unknown id is not stored, so adding to it registers nothing.
        return m_dicWorldCareerData.TryGetValue(iID, out lst) ? lst : new List<WorldCareerData>();
    }

    public void AddDiff(WorldCareerDiffSet kDiff)
    {
        // Entries are appended without a duplicate check.
        m_lstDiff.Add(kDiff);
    }

    /// <summary>
    /// The difficulty of a level (its name and stars); the plain default for an unknown level.
    /// </summary>
    public WorldCareerDiffSet GetWCDiff(int iLevel)
    {
        // An unknown level gives a new default object each time, never null.
        WorldCareerDiffSet kDiff = m_lstDiff.Find(rx => rx.m_Idx == iLevel);
        return kDiff ?? new WorldCareerDiffSet();
    }

    /// <summary>
    /// The world career being played at the difficulty being played; null if there is none.
    /// </summary>
    public WorldCareerData GetCurrentWorldCareer()
    {
        // Matches m_SortedLv exactly against DifficultLevel, so a level with no data returns null.
        return GetWorldCarDataswithID(CurrentWorldCareerID).Find(rx => rx.m_SortedLv == DifficultLevel);
    }

    /// <summary>
    /// Returns null when there is no current career; otherwise the career's GetStageInfo resolves
    /// CurrentStage.
    /// </summary>
    public WorldCareerStage GetCurrentStage()
    {
        WorldCareerData kData = GetCurrentWorldCareer();
        return kData == null ? null : kData.GetStageInfo(CurrentStage);
    }

    /// <summary>
    /// Both the career and the current stage must exist before the career is asked for the stage
    /// before it; otherwise null is returned.
    /// </summary>
    public WorldCareerStage GetPreStage()
    {
        WorldCareerData kData = GetCurrentWorldCareer();
        WorldCareerStage kStage = GetCurrentStage();
        return (kData == null || kStage == null) ? null : kData.GetPreStage(kStage);
    }
}
