/*
 * Keeps the client's per-hole results for the current room and saves them between sessions. Hole
 * results come from server messages, restart data, replayed room history or generated AI scores.
 * Each path builds a HoleResult, carries running totals and rank changes over from the result
 * GetPrevHole picks, and stores it in a dictionary keyed by hole number. Init must run before a
 * round, because it sets the start hole, hole count and course length that the wrapping hole
 * arithmetic uses. Winner and first-rank lookups share one cursor field that GetNextRank continues
 * from.
 */
using System;
using System.Collections.Generic;


using UnityEngine;

using System.Xml;
using System.IO;

/// <summary>
/// Reached as a singleton, so every caller shares the same results, records, history and cursor.
/// </summary>
public class GameHistoryManager : Singleton<GameHistoryManager>
{
    /// <summary>
    /// Set by Init or SetGameMode. It decides whether world-career data is saved or loaded, and
    /// whether ranks are sorted: practice mode skips ranking.
    /// </summary>
    private NetMessage.eGAME_MODE_ m_eGameMode;
    /// <summary>
    /// Cursor shared by every winner and first-rank lookup below. Each lookup overwrites it, and
    /// GetNextRank continues from whichever HoleResult was looked up last.
    /// </summary>
    private HoleResult m_itCurResult;

    /// <summary>
    /// Filled by the SetHistory overloads and replayed into hole results by MakeHoleResultHistory.
    /// Init does not clear it.
    /// </summary>
    public RoomHistroy m_kHistory = new RoomHistroy();

    /// <summary>
    /// Keyed by hole number, which is one-based because history entries use holeIDX + 1. It holds
    /// at most one HoleResult per hole, because the private AddHoleResult refuses a key already
    /// present.
    /// </summary>
    public Dictionary<int, HoleResult> m_dicHoleResult = new Dictionary<int, HoleResult>();
    /// <summary>
    /// Rebuilt by MakeHoleResultPVP and replaced with an empty result by Init, so
    /// GetHoleResultDataPVP always has an object to search.
    /// </summary>
    private HoleResult m_kPVPResult = new HoleResult();

    public HoleRecord[] m_sHoleRecords = new HoleRecord[gs.CConst.MAX_HOLE_COUNT]; // 홀별 기록(파, 버디 등) - 극조기 재도전에서도 필요
    public GameRecord m_sGameRecord = new GameRecord(); // 게임 기록(18)
    public ItemInGameUseRecord m_kUseItemRecord = new ItemInGameUseRecord();

    public CShotInfo mTempCurShotInfo;
    public CShotInfo mTempCurShotInfoNew;
    public CShotInfo mTempCurShotInfoSave;
    public CShotInfo mTempCurShotInfoNewSave;

	public int mTempCurItemInfo = 0;
	public int mTempCurItemInfoNew = 0;
    
    /// <summary>
    /// Start hole, hole count and course length drive the wraparound in LastHoleIndex, GetNextHole
    /// and GetPrevHole. The defaults of 9 and 3 apply only until Init sets real values.
    /// </summary>
    private int m_iStartHole;
    private int m_iCurHole;
    private int m_iCourseHoleCount = 9;
    private int m_iHoleCount = 3;
    private bool _bSingleGameEnd;

    /// <summary>
    /// Separate from gs.CConst.MAX_HOLE_COUNT. Only the guild war AI routine uses it, both as its
    /// number of holes and as the divisor of the guild war point.
    /// </summary>
    private const int MAX_HOLE_COUNT = 9;
    public bool bSingleGameEnd { get { return _bSingleGameEnd; } set { _bSingleGameEnd = value; } }
    
    /// <summary>
    /// Fills every slot with an empty record, so later Save, Clear and foreach calls never meet a
    /// null entry.
    /// </summary>
    public GameHistoryManager()
    {
        for (int i = 0; i < gs.CConst.MAX_HOLE_COUNT; ++i)
            m_sHoleRecords[i] = new HoleRecord();
    }

    /// <summary>
    /// Writes one "hole" element per stored result, with the player count and hole index as
    /// attributes. Under it goes one "result" child per player, holding shots, score, rank, total
    /// and compensation as text. The item-use record is appended to the same parent element.
    /// </summary>
    public void SaveGame(System.Xml.XmlElement kElement)
    {
        foreach (KeyValuePair<int, HoleResult> item in m_dicHoleResult)//게임시작시 초기화, 하지만 아이템 사용시에는 초기화하지 않음, 아이템 사용중 에러났을때 Cookie값에 정보를 남겨서 복원/////
        {
            XmlElement eleRecord = kElement.OwnerDocument.CreateElement("hole");
            kElement.AppendChild(eleRecord);
            eleRecord.SetAttribute("count", item.Value.m_dicPlayerResult.Count.ToString());
            eleRecord.SetAttribute("holeIndex", item.Value.m_iHole.ToString());
            foreach (KeyValuePair<string, HoleResultData> hole in item.Value.m_dicPlayerResult)
            {
                XmlElement eleRe = kElement.OwnerDocument.CreateElement("result");
                eleRe.SetAttribute("id", hole.Value.loginId);
                eleRe.SetAttribute("shotCount", hole.Value.shot.ToString());
                eleRe.SetAttribute("score", hole.Value.score.ToString());
                eleRe.SetAttribute("holeResult", hole.Value.holeResult.ToString());
                eleRe.SetAttribute("totalScore", hole.Value.shTotalScore.ToString());
                eleRe.SetAttribute("totalCompensation", hole.Value.totalCompensation.ToString());
                eleRecord.AppendChild(eleRe);
            }
        }        

        // Appended after all hole elements, so a reader sees the hole entries first and the item
        // record last.
        m_kUseItemRecord.Save(kElement);
    }

    /// <summary>
    /// Removes the same key that SaveLocalGameHistory writes and LoadLocalGameHistory reads.
    /// </summary>
    public void EraseLocalGameHistory()
    {
        SaveManager.EraseString(Singleton<SaveManager>.Instance.MakeSaveKey("HoleRecord"));
    }

    /// <summary>
    /// Builds a RecordSet document holding the game record followed by one Record element per hole
    /// slot. It stores the document as text under the HoleRecord save key, then saves world-career
    /// progress.
    /// </summary>
    public void SaveLocalGameHistory()
    {
        XmlDocument kXmlDoc = new XmlDocument();
        XmlNode kXmlRoot = kXmlDoc.DocumentElement;

        XmlDeclaration kDecl = kXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);

        XmlElement kElement = kXmlDoc.CreateElement("RecordSet");
        kXmlDoc.AppendChild(kElement);
        
        // 게임 레코드 저장
        m_sGameRecord.Save(kElement);

        // Writes the slots in array order, so the position of each Record element is the slot
        // index that LoadLocalGameHistory restores it to.
        for (int i = 0; 0 < m_sHoleRecords.Length; ++i)
        {
            if (m_sHoleRecords.Length <= i)
                break;

            XmlElement eleChildRecord = kXmlDoc.CreateElement("Record");
            m_sHoleRecords[i].Save(eleChildRecord);
            kElement.AppendChild(eleChildRecord);
        }

        // Serializes into a string, because SaveManager stores text rather than a document.
        StringWriter kSw = new StringWriter();
        XmlTextWriter kXw = new XmlTextWriter(kSw);
        kXmlDoc.Save(kXw);

        SaveManager.SetString(Singleton<SaveManager>.Instance.MakeSaveKey("HoleRecord"), kSw.ToString());

        // Runs on every save, but only writes anything in a world-career mode.
        WorldCareerDataSave();
    }

    public void SetGameMode( NetMessage.eGAME_MODE_ aGameMode )
    {
        m_eGameMode = aGameMode;
    }

    /// <summary>
    /// Stores the current stage info index, the in-game career ID and the per-slot clear and
    /// reserve-reward values. WorldCareerDataLoad reads these keys back.
    /// </summary>
    public void WorldCareerDataSave()
    {
        if (Singleton<RoomManager>.Instance.IsWorldCareerGameMode(m_eGameMode) == true)
        {
            SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_StageInfoIndex"), Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo.m_nStageInfoIndex);
            SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_ClearData_WorldCareerID"), Singleton<WorldCareerManager>.Instance.m_nInGameCurrentWorldCareerID);

            SaveWorldCareerRewardData();
        }
    }

    public void WorldCareerDataLoad()
    {
        // The saved level defaults to the grade's level, as GAME_REQ_WORLD_CAREER_INFO reads it, and is never allowed below 1.
        Singleton<WorldCareerManager>.Instance.m_nCurrentLevel = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_Level"), Singleton<WorldCareerManager>.Instance.CheckMaxLevelCondition());
        if (Singleton<WorldCareerManager>.Instance.m_nCurrentLevel <= 0)
            Singleton<WorldCareerManager>.Instance.m_nCurrentLevel = 1;

        // Stage and reward data are only restored in a world-career mode, and default to 0 when no
        // value was saved.
        if (Singleton<RoomManager>.Instance.IsWorldCareerGameMode(m_eGameMode) == true)
        {
            int nStageInfoIndex = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_StageInfoIndex"), 0);
            Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerStageInfo = Singleton<WorldCareerManager>.Instance.GetWorldCareerStageInfoUsingInfoIndex(nStageInfoIndex);
            Singleton<WorldCareerManager>.Instance.m_nInGameCurrentWorldCareerID = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_ClearData_WorldCareerID"), 0);

            LoadWorldCareerRewardData();
        }
    }

    /// <summary>
    /// Writes one pair of keys per slot, suffixed with the slot index, such as ..._ClearData_0 and
    /// ..._m_nReserveRewardData_0. The loop runs over the length of m_nClear, so m_nReserveReward
    /// must be at least as long.
    /// </summary>
    public void SaveWorldCareerRewardData()
    {
        for (int i = 0; i < Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nClear.Length; ++i)
        {
            SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_ClearData_" + i), Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nClear[i]);
            SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_m_nReserveRewardData_" + i), Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nReserveReward[i]);
        }
    }

    /// <summary>
    /// Mirrors SaveWorldCareerRewardData key for key. Slots with no saved value are set to 0 rather
    /// than left as they were.
    /// </summary>
    public void LoadWorldCareerRewardData()
    {
        for (int i = 0; i < Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nClear.Length; ++i)
        {
            Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nClear[i] = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_ClearData_" + i), 0);
            Singleton<WorldCareerManager>.Instance.m_CurrentWorldCareerInGameClearInfo.m_nReserveReward[i] = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("WorldCareer_InGame_m_nReserveRewardData_" + i), 0);
        }
    }

    /// <summary>
    /// Loads with the flag set to true.
    /// </summary>
    public void LoadLocalGameHistory()
    {
        LoadLocalGameHistory(true);
    }

    // 게임 레코드 로드
    public void LoadLocalGameHistory(bool bBoastHoleInOne)
    {
        // The records are cleared before parsing. If the save is missing or unreadable, every slot
        // stays cleared and the old values are gone.
        for (int i = 0; 0 < m_sHoleRecords.Length; ++i)
        {
            if (m_sHoleRecords.Length <= i)
                break;

            m_sHoleRecords[i].Clear();
        }

        XmlDocument kXmlDoc = new XmlDocument();
        // With no resolver, loading does not fetch any external resource the stored text refers
        // to.
        kXmlDoc.XmlResolver = null;

        try
        {
            // A missing key returns an empty string, which LoadXml rejects with an XmlException.
            // That ends the load here, before the game record, the boast reset and the
            // world-career load.
            kXmlDoc.LoadXml(SaveManager.GetString(Singleton<SaveManager>.Instance.MakeSaveKey("HoleRecord"), string.Empty));
        }
        catch (XmlException)
        {
            return;
        }

        // Without a RecordSet root, nothing else is loaded, not even world-career data.
        XmlNode kRootNode = kXmlDoc.SelectSingleNode("/RecordSet");
        if (kRootNode == null)
            return;

        m_sGameRecord.Load(kRootNode as XmlElement);

        int i2 = 0;
        XmlNodeList kXmlNodeList = kRootNode.SelectNodes("Record");
        // Records fill the slots in document order from slot 0. Extra records beyond
        // gs.CConst.MAX_HOLE_COUNT are ignored, and each loaded slot gets a new HoleRecord
        // instance.
        foreach (XmlNode kXmlNode in kXmlNodeList)
        {
            if (gs.CConst.MAX_HOLE_COUNT <= i2)
                break;

            XmlElement eleRes = kXmlNode as XmlElement;
            HoleRecord record = new HoleRecord();
            record.Load(eleRes);
            m_sHoleRecords[i2++] = record;
        }

        // Both calls run only when the XML parsed and had a RecordSet root.
        Singleton<DrinkManager>.Instance.ResetBoastData();
        WorldCareerDataLoad();
    }

    /// <summary>
    /// Steps backward around the cycle of played holes, which may wrap past the course's last hole.
    /// With start 8, 3 holes on a 9-hole course, LastHoleIndex is 1 and the holes run 8, 9, 1. So
    /// GetPrevHole(9) is 8, GetPrevHole(1) is 9 and GetPrevHole(8) wraps to 1. The LogMgrEX calls
    /// only record which branch was taken.
    /// </summary>
    public int GetPrevHole(int iHole)
    {
        // A hole below the start hole is only part of the cycle when the range wraps. Anything
        // above the wrapped last hole is treated as outside the cycle and sent back to the start
        // hole.
        if (iHole < m_iStartHole)
        {
            if (iHole > LastHoleIndex)
            {
				Singleton<LogMgrEX>.Instance.AddLog("velmelia] GetPrevHole Info 1] m_iStartHole : " + m_iStartHole.ToString() + " / iHole : " + iHole.ToString(), "MULTI");
                return m_iStartHole;
            }

            iHole--;
            // Stepping back from hole 1 wraps to the course's last hole, such as 9 on a 9-hole
            // course.
            if (iHole < 1)
            {
				Singleton<LogMgrEX>.Instance.AddLog("velmelia] GetPrevHole Info 2] m_iCourseHoleCount : " + m_iCourseHoleCount.ToString() + " / iHole : " + iHole.ToString(), "MULTI");
                return m_iCourseHoleCount;
            }
			Singleton<LogMgrEX>.Instance.AddLog("velmelia] GetPrevHole Info 3] m_iStartHole : " + m_iStartHole.ToString() + " / iHole : " + iHole.ToString(), "MULTI");
            return iHole;
        }
        else if (iHole == m_iStartHole)
        {
			Singleton<LogMgrEX>.Instance.AddLog("velmelia] GetPrevHole Info 4] m_iStartHole : " + m_iStartHole.ToString() + " / iHole : " + iHole.ToString() + " / LastHoleIndex : " + LastHoleIndex.ToString(), "MULTI");
            // The start hole's predecessor is the last hole, so the sequence closes into a cycle.
            return LastHoleIndex;
        }

		Singleton<LogMgrEX>.Instance.AddLog("velmelia] GetPrevHole Info 5] m_iStartHole : " + m_iStartHole.ToString() + " / iHole : " + iHole.ToString(), "MULTI");

        return iHole - 1;
    }

    /// <summary>
    /// Inverse of GetPrevHole. With start 8, 3 holes on a 9-hole course: GetNextHole(8) is 9,
    /// GetNextHole(9) passes 9 and wraps to 1, and GetNextHole(1), the last hole, returns the start
    /// hole 8. Without wrapping, such as start 1 with 3 holes, it runs 1, 2, 3 and then back to 1.
    /// </summary>
    public int GetNextHole(int iHole)
    {
        // Holes above LastHoleIndex are only in play when the range wraps. A hole below the start
        // hole there is outside the cycle and goes to the start hole.
        if (iHole > LastHoleIndex)
        {
            if (iHole < m_iStartHole)
            {
                return m_iStartHole;
            }

            iHole++;
            if (iHole > m_iCourseHoleCount)
            {
                return 1;
            }

            return iHole;
        }
        else if (iHole == LastHoleIndex)
        {
            return m_iStartHole;
        }

        return iHole + 1;
    }

    /// <summary>
    /// Counts holes that have a stored result, not the number of holes configured for the round.
    /// </summary>
    public int GetHoleCount()
    {
        return m_dicHoleResult.Count;
    }

    /// <summary>
    /// Call before a round. It drops all stored results, clears every hole record and the game
    /// record, and starts a fresh PVP result. The room history and item-use record are left
    /// untouched.
    /// </summary>
    public void Init(NetMessage.eGAME_MODE_ eMode, int iCurHole, int iStartHole, int iHoleCount, int iCourseHoleCount)
    {
        m_dicHoleResult.Clear();

        m_eGameMode = eMode;
        m_iStartHole = iStartHole;
        m_iCourseHoleCount = iCourseHoleCount;

        m_iCurHole = iCurHole;
        m_iHoleCount = iHoleCount;

        foreach (HoleRecord record in m_sHoleRecords)
        {
            record.Clear();
        }
        m_sGameRecord.Clear();

        m_kPVPResult = new HoleResult();
    }

    /// <summary>
    /// Takes the item-use record from restart data by reference, replacing the current one.
    /// </summary>
    public void SetRecordInfo(Restart kRestart)
    {
        m_kUseItemRecord = kRestart.m_kUseItemRecord;
    }

    public void SetCurrentHole(int iHole)
    {
        m_iCurHole = iHole;
    }

    public int GetCurrentHole()
    {
        return m_iCurHole;
    }

    #region dddd
    /// <summary>
    /// Adds each restarted hole through the private AddHoleResult, so holes that already have a
    /// result are left as they are.
    /// </summary>
    public void AddHoleResult(Restart kRestart)
    {
        foreach (HoleResult kResult in kRestart.m_listHoleResult)
        {
            AddHoleResult(kResult);
        }
    }

    // 랭킹에 블랙리스트에 대한 처리
    public void AddHoleResultWithRestart(Restart kRestart)
    {
        // Holes without a stored result are added whole. For holes that already have one, only
        // players missing from it are copied in, and the result is re-sorted afterwards.
        foreach (HoleResult kResult in kRestart.m_listHoleResult)
        {
            HoleResult kCurResult = GetHoleResult(kResult.m_iHole);
            if (kCurResult == null)
            {
                AddHoleResult(kResult);
                continue;
            }

            HoleResultData kData = kResult.GetFirstRank();
            while (kData != null)
            {
                if (kCurResult.m_dicPlayerResult.ContainsKey(kData.loginId) == false)
                {
                    kCurResult.AddData(kData);
                }
                kData = kResult.GetNextRank();
            }

            kCurResult.SortData();
        }
    }
    #endregion

    /// <summary>
    /// Stores a hole result unless its hole number is already present, and returns whether it was
    /// stored. In a multiplayer game where the special-rule mode check passes, each ranked player's
    /// hole and total compensation are first pushed to SpecialGameRule as ranking points. That
    /// happens even when the hole is then refused as a duplicate.
    /// </summary>
    private bool AddHoleResult(HoleResult kResult)
    {
        if((Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinGameMode(NetMessage.eGAME_MODE_.PUTTING_GUILD_WAR) == true) && (Singleton<RoomManager>.Instance.IsMultiGame() == true))
        {
            if(kResult != null)
            {
                for(int i=0; i<kResult.m_lstRankResult.Count; ++i)
                {

                    SpecialGameRuleHoleScores stSpecialGameRuleHoleScores = Singleton<SpecialGameRule>.Instance.GetHallResult(kResult.m_lstRankResult[i].loginId);
                    if(stSpecialGameRuleHoleScores != null)
                    {
                        stSpecialGameRuleHoleScores.SetHoleRankingPoint(kResult.m_iHole, (int)kResult.m_lstRankResult[i].holeCompensation);
                        stSpecialGameRuleHoleScores.SetTotalHoleRankingPoint((int)kResult.m_lstRankResult[i].totalCompensation);
                    }
                }
            }
        }
        
        if (m_dicHoleResult.ContainsKey(kResult.m_iHole))
        {
            return false;
        }

        m_dicHoleResult.Add(kResult.m_iHole, kResult);
        return true;
    }

    /// <summary>
    /// Returns null when the hole has no result. Callers rely on that to decide whether to create
    /// or merge a result.
    /// </summary>
    public HoleResult GetHoleResult(int iHole)
    {
        HoleResult value;
        if (m_dicHoleResult.TryGetValue(iHole, out value))
        {
            return value;
        }

        return null;
    }

    public HoleResult GetHoleResult()
    {
        return GetHoleResult(m_iCurHole);
    }

    /// <summary>
    /// Both player lookups return null when the hole has no result or the player is not in it. The
    /// first uses the current hole, the second the hole GetPrevHole picks for it.
    /// </summary>
    public HoleResultData GetHoleResultData(string loginID)
    {
        HoleResult kResult = GetHoleResult(m_iCurHole);
        if (kResult != null)
        {
            return kResult.FindDataByloginID(loginID);
        }

        return null;
    }

    public HoleResultData GetPreHoleResultData(string loginID)
    {
        HoleResult kResult = GetHoleResult(GetPrevHole(m_iCurHole));
        if (kResult != null)
        {
            return kResult.FindDataByloginID(loginID);
        }

        return null;
    }

    public HoleResult GetHoleResultPVP()
    {
        return m_kPVPResult;
    }

    public HoleResultData GetHoleResultDataPVP(string loginID)
    {
        return m_kPVPResult.FindDataByloginID(loginID);
    }

    /// <summary>
    /// Builds standings for the current three-hole game from the stored result of iHole. The room's
    /// hole array index groups holes in threes: index 4 gives (4 - 1) / 3 = 1, the second game.
    /// From the second game on, each player's total at the last hole of the previous group is
    /// subtracted, so totals count only the current group. Players are then re-ranked. With no
    /// stored result for iHole, an empty result is stored and returned.
    /// </summary>
    public HoleResult MakeHoleResultPVP(int iHole)
    {
        int iGameCount = (Singleton<RoomManager>.Instance.GetHoleArrayIndex() - 1) / 3;
        HoleResult kPrev = GetHoleResult(iHole);
        HoleResult kResult = null;

        if (kPrev == null)
        {
            m_kPVPResult = new HoleResult();
            return m_kPVPResult;
        }
        else
            kResult = kPrev.Clone() as HoleResult;

        // In the first group (iGameCount 0) the copy is kept as it is, since there is no earlier
        // group to subtract.
        if (1 <= iGameCount)
        {
            int iStartbaseHole = iGameCount * 3;
            // Same wrapping formula as LastHoleIndex, with iStartbaseHole as the hole count. With
            // start 1 on a 9-hole course and iGameCount 1, it gives (1 + 3 - 1) % 10 + 3 / 10 = 3,
            // the end of the first group.
            int iLastIndex = (m_iStartHole + iStartbaseHole - 1) % (m_iCourseHoleCount + 1) + (m_iStartHole + iStartbaseHole - 1) / (m_iCourseHoleCount + 1);
            HoleResult kHoleResult = GetHoleResult(iLastIndex);

            if (kHoleResult != null)
            {
                HoleResultData kFirstData = kHoleResult.GetFirstRank();
                while (kFirstData != null)
                {
                    if (kFirstData != null && kResult != null)
                    {
                        HoleResultData kResultData = kResult.FindDataByloginID(kFirstData.loginId);

                        if (kResultData != null)
                        {
                            // Example: a total of 5 after hole 6 minus a total of 2 at hole 3
                            // leaves 3 for holes 4 to 6.
                            kResultData.shTotalScore -= kFirstData.shTotalScore;

                            if (iLastIndex == iHole)
                            {
                                // 18홀인 경우 경품이 잘못 쌓이는 문제가 있어 0원처리
                                kResultData.totalCompensation = 0;
                            }
                        }
                    }

                    kFirstData = kHoleResult.GetNextRank();
                }

                // Lower total ranks first. On equal totals, the higher total compensation ranks
                // first.
                kResult.m_lstRankResult.Sort((user1, user2) =>
                {
                    if (user1.shTotalScore < user2.shTotalScore)
                        return -1;

                    if (user1.shTotalScore > user2.shTotalScore)
                        return 1;

                    if (user1.totalCompensation > user2.totalCompensation)
                        return -1;

                    if (user1.totalCompensation < user2.totalCompensation)
                        return 1;

                    return 0;
                });

                // Rank numbers are written into holeResult starting at 1, in the sorted order.
                byte iIndex = 1;
                foreach (HoleResultData kTempData in kResult.m_lstRankResult)
                {
                    kTempData.holeResult = iIndex++;
                }
            }
        }

        m_kPVPResult = kResult;

        return m_kPVPResult;
    }

    /// <summary>
    /// Puts one player's data into a hole that already has a result, then re-sorts that hole by
    /// total score. It does nothing when the hole has no result yet.
    /// </summary>
    public void AddHoleResult(HoleResultData holedata, int holeNumber)
    {
        HoleResult kResult = GetHoleResult(holeNumber);
        if (kResult == null)
            return;

        if (kResult.m_dicPlayerResult.ContainsKey(holedata.loginId))
        {
            HoleResultData existData = kResult.m_dicPlayerResult[holedata.loginId];
            existData = holedata;
        }
        else
        {
            // A player not yet present in the hole is added as a new entry.
            kResult.AddData(holedata);
        }
        kResult.SortDatebyTotalScore();

        if (GetHoleResult(kResult.m_iHole) == null )
        {
            AddHoleResult(kResult);
        }

    }

    /// <summary>
    /// Turns one replayed history entry into a HoleResultData for hole holeIDX + 1, creating that
    /// hole's result if needed. The caller supplies the running total and the player's rank on the
    /// previous entry. A duplicate player only logs an error and is still added, and a newly
    /// created result is registered at the end.
    /// </summary>
    public void AddHoleResult(int shPreTotalScore, byte bPreResult, NetMessage.GAMEHISTORY_INFO._DATA kCurData, string strID, float totalCompensation, float totalGambleCompensation = 0f)
    {
        HoleResult kResult = GetHoleResult(kCurData.holeIDX + 1);
        if (kResult == null)
        {
            kResult = new HoleResult();
            kResult.m_iHole = kCurData.holeIDX + 1;
        }

        if (kResult.FindDataByloginID(strID) != null)
        {
            Singleton<LogManager>.Instance.LogError("Aleady Have HoleResultData Hole[" + kCurData.holeIDX + "] ID[" + strID + "]");
        }

        var data = new HoleResultData();
        data.loginId = strID;
        data.holeResult = kCurData.holeResult;
        data.score = kCurData.score;
        data.shot = kCurData.shot;
        data.shTotalScore = shPreTotalScore;
        // A positive value means the rank number went up. For example, rank 4 after rank 2 gives
        // 2.
        data.rankChange = kCurData.holeResult - bPreResult;
        data.totalCompensation = totalCompensation;
        data.byIsHoleIn = kCurData.isHoleIn;
        data.isAiPlay = kCurData.iAiPlay;
        data.isGambleHoleWinner = kCurData.currHoleWin;
        data.holeCompensation = (float)kCurData.currHoleCompensation;
        // The gamble compensation is rounded down to a whole number, so 12.9 is stored as 12.
        data.totalGambleCompansation = Mathf.FloorToInt(totalGambleCompensation);
        kResult.AddData(data);

        kResult.SortData();

        if (GetHoleResult(kResult.m_iHole) == null)
        {
            AddHoleResult(kResult);
        }
    }

    /// <summary>
    /// Like the message-based AddHoleResult, but it does not refuse an existing hole. The new data
    /// is merged into it, adding only players that are not already present, and the hole is
    /// re-sorted by total. It always returns true.
    /// </summary>
    public bool AddHoleResultDataSet(NetMessage.sGAME_NOT_GAME_HOLE_RESULT result, int holeNumber)
    {
        HoleResult kResult = new HoleResult();
        kResult.SetData(result, holeNumber);

        // The carried totals come from the hole GetPrevHole picks. For the start hole that is the
        // last hole of the cycle.
        HoleResult kOldResult = GetHoleResult(GetPrevHole(holeNumber));

        if (kOldResult != null)
        {
        
            for (int i = 0; i < result.count; i++)
            {
       
                string strName = CUtilPlugin.Instance.MakeString(result.data[i].loginId);
                HoleResultData kOldData = kOldResult.FindDataByloginID(strName);
                if (kOldData != null)
                {
                    HoleResultData kCurData = kResult.FindDataByloginID(kOldData.loginId);
                    if (kCurData != null)
                    {
                        // New total = previous total + this hole's score. For example, 3 + (-1)
                        // gives 2.
                        kCurData.shTotalScore = kOldData.shTotalScore;
                        kCurData.shTotalScore += kCurData.score;
                        kCurData.rankChange = kCurData.holeResult - kOldData.holeResult;                      
                    }
                }
            }
        }

        if (GetHoleResult(holeNumber) == null)
        {
            AddHoleResult(kResult);
            return true;
        }
        else
        {
            HoleResult curResult = GetHoleResult(holeNumber);

            HoleResultData data = kResult.GetFirstRank();
            while (data != null)
            {
                if (curResult.m_dicPlayerResult.ContainsKey(data.loginId) == false)
                {
                    curResult.AddData(data);
                }

                data = kResult.GetNextRank();
            }
            curResult.SortDatebyTotalScore();
        }

        return true;
    }

    /// <summary>
    /// Creates the result for a hole from a server hole-result message and carries each player's
    /// total and rank change from the previous hole. It returns false without changing anything
    /// when the hole already has a result. It also returns false when the final store is refused.
    /// </summary>
    public bool AddHoleResult(NetMessage.sGAME_NOT_GAME_HOLE_RESULT result, int holeNumber)
    {
        if (GetHoleResult(holeNumber) != null)
        {
			Singleton<LogMgrEX>.Instance.AddLog("AddHoleResult - (" + holeNumber.ToString() + ") has result!!", "MULTI");
            return false;
        }
  
        HoleResult kResult = new HoleResult();
        kResult.SetData(result, holeNumber);

        HoleResult kOldResult = GetHoleResult(GetPrevHole(holeNumber));

        if (kOldResult != null)
        {
  
            for (int i = 0; i < result.count; i++)
            {
                string strName = CUtilPlugin.Instance.MakeString(result.data[i].loginId);
                HoleResultData kOldData = kOldResult.FindDataByloginID(strName);
                if (kOldData != null)
                {
                    HoleResultData kCurData = kResult.FindDataByloginID(kOldData.loginId);
                    if (kCurData != null)
                    {
                        // Example: a carried total of 12345 from the start hole becomes 12, and a
                        // hole score of 2500 adds 2, so the new total is 14. From any other
                        // previous hole, the total is carried unreduced.
                        if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
                        {
                            // In long putting, the hole score is reduced by integer division by
                            // 1000, and so is the carried total when it is the start hole's
                            // unreduced total. The remainders are dropped.
                            kCurData.shTotalScore = (kOldResult.m_iHole == m_iStartHole) ? kOldData.shTotalScore/1000 : kOldData.shTotalScore;
                            kCurData.shTotalScore += kCurData.score/1000;
                        }
                        else
                        {
                            kCurData.shTotalScore = kOldData.shTotalScore;
                            kCurData.shTotalScore += kCurData.score;
                        }
                        // In guild war games, a previous rank of 0 gives no rank change instead of
                        // a change measured from 0.
                        if (Singleton<RoomManager>.Instance.IsGuildWarGame() == true)
                        {
                            if (kOldData.holeResult != 0)
                                kCurData.rankChange = kCurData.holeResult - kOldData.holeResult;
                            else
                                kCurData.rankChange = 0;
                        }
                        else
                            kCurData.rankChange = kCurData.holeResult - kOldData.holeResult;
 
                    }
                }
            }
        }
        else
        {
            // Without a previous result, totals and rank changes stay as SetData filled them.
            Singleton<LogManager>.Instance.LogUnity("AddHoleResult - holeNumber (" + holeNumber.ToString() + ") kOldResult is null");
			Singleton<LogMgrEX>.Instance.AddLog("AddHoleResult - holeNumber (" + holeNumber.ToString() + ") kOldResult is null", "MULTI");
        }

        return AddHoleResult(kResult);
    }



    /// <summary>
    /// Only practice mode skips ranking. GetPlayerRankByLoginId then falls back to the player's
    /// slot index.
    /// </summary>
    public bool IsNeedSortRank()
    {
        if (m_eGameMode == NetMessage.eGAME_MODE_.PRACTICE)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Despite the name, this returns the last entry in rank order flagged as a gamble hole winner,
    /// or null when none is flagged. It also moves the shared cursor to this hole.
    /// </summary>
    public HoleResultData GetFirstRankinHole(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        HoleResultData kData = null;

        if (m_itCurResult == null || m_itCurResult.m_lstRankResult == null || m_itCurResult.m_lstRankResult.Count <= 0)
            return kData;

        foreach (HoleResultData itdata in m_itCurResult.m_lstRankResult)
        {
            if (itdata.isGambleHoleWinner == true)
                kData = itdata;
        }

        return kData;
    }

    /// <summary>
    /// These winner lookups each point the shared cursor at the hole before delegating, so a later
    /// GetNextRank walks that hole. They return null, or false for IsEqualPoint, when the hole has
    /// no result.
    /// </summary>
    public HoleResultData GetMatchWinnerData(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetMatchWinner();
        }

        return null;
    }

    public HoleResultData GetSkinsWinnerData(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetSkinsWinner();
        }

        return null;
    }

    public bool IsEqualPoint(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.IsEqualPoint();
        }
        return false;
    }

    public HoleResultData GetMatchWinnerDataByPoint(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetMatchWinnerByPoint();
        }

        return null;
    }

    public HoleResultData GetSkinsWinnerDataByPoint(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetSkinsWinnerByPoint();
        }

        return null;
    }

    public HoleResultData GetFirstRank(int iHole)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetFirstRank();
        }

        return null;
    }

    /// <summary>
    /// Uses the hole GetPrevHole picks for the current hole, rather than the current hole itself.
    /// GetFirstRankTeam without a hole does the same.
    /// </summary>
    public HoleResultData GetFirstRank()
    {
        return GetFirstRank(GetPrevHole(m_iCurHole));
    }

    public HoleResultData GetFirstRankTeam(int iHole, NetMessage.eSLOT_TEAM team)
    {
        m_itCurResult = GetHoleResult(iHole);
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetFirstRankInTeam(team);
        }

        return null;
    }

    public HoleResultData GetFirstRankTeam(NetMessage.eSLOT_TEAM team)
    {
        return GetFirstRankTeam(GetPrevHole(m_iCurHole), team);
    }

    /// <summary>
    /// Continues the iteration of whichever hole any lookup above last selected. Call one of them
    /// first, or this returns null.
    /// </summary>
    public HoleResultData GetNextRank()
    {
        if (m_itCurResult != null)
        {
            return m_itCurResult.GetNextRank();
        }

        return null;
    }

    /// <summary>
    /// Returns -1 when the player is not in the room in practice mode, or when the previous hole
    /// has no result.
    /// </summary>
    public int GetPlayerRankByLoginId(string strName)
    {
        if (IsNeedSortRank() == false)
        {
            NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByLoginId(strName);
            if (player == null)
                return -1;

            return player.PlayerIndex;
        }

        int iHole = GetPrevHole(m_iCurHole);
        HoleResult result = GetHoleResult(iHole);
        if (result == null)
            return -1;


        return result.GetPlayerRankByLoginId(strName);
    }

    /// <summary>
    /// Requires a stored result for the previous hole, but the rank itself is read from the PVP
    /// result that MakeHoleResultPVP built.
    /// </summary>
    public int GetPlayerRankByLoginIdPVP(string strName)
    {
        HoleResult result = GetHoleResult(GetPrevHole(m_iCurHole));
        if (result == null)
            return -1;

        return m_kPVPResult.GetPlayerRankByLoginId(strName);
    }

    /// <summary>
    /// Last hole of the round, wrapping past the course's end. Start 7, 3 holes on 9: (9 % 10) + (9
    /// / 10) = 9. Start 8: (10 % 10) + (10 / 10) = 1, so the round is 8, 9, 1.
    /// </summary>
    public int LastHoleIndex
    {
        get
        {
            return (m_iStartHole + m_iHoleCount - 1) % (m_iCourseHoleCount + 1) + (m_iStartHole + m_iHoleCount - 1) / (m_iCourseHoleCount + 1);
        }
    }

    public void ResetPlayTime(DateTime startTime)
    {
        m_kHistory.ResetPlayTime(startTime);
    }

    public void ResetPlayTime(NetMessage.DBTIMESTAMP startTime)
    {
        m_kHistory.ResetPlayTime(startTime);
    }

    /// <summary>
    /// Each SetHistory overload clears the room history first, then refills it from the message's
    /// turn ID, start time, hole array index, player count, join info and game history.
    /// </summary>
    public void SetHistory(NetMessage.sGAME_ANS_ROOM_OBSERVER_TRESPASS_V2 msg)
    {
        ClearHistory();

        m_kHistory.SetHistory(
            msg.turnUniqueId,
            msg.startTime,
            msg.holeArrayIndex,
            msg.playerCount,
            msg.joinInfo,
            msg.gameHistory
        );
    }

    public void SetHistory(NetMessage.sGAME_ANS_ROOM_WAITPLAYERJOIN msg)
    {
        ClearHistory();

        m_kHistory.SetHistory(
            msg.turnUniqueId,
            msg.startTime,
            msg.holeArrayIndex,
            msg.playerCount,
            msg.joinInfo,
            msg.gameHistory
        );
    }

    public void SetHistory(NetMessage.sGAME_ANS_ROOM_WAITPLAYERJOIN_V2 msg)
    {
        ClearHistory();

        m_kHistory.SetHistory(
            msg.turnUniqueId,
            msg.startTime,
            msg.holeArrayIndex,
            msg.playerCount,
            msg.joinInfo,
            msg.gameHistory
        );
    }

    #region private
    public void ClearHistory()
    {
        m_kHistory.Clear();
    }

    public int GetHistoryCount()
    {
        return m_kHistory.GetHistoryCount();
    }

    public NetMessage.GAMEHISTORY_INFO GetPlayerHistory(string LoginID)
    {
        return m_kHistory.GetPlayerHistory(LoginID);
    }

    public DateTime GetStartTime()
    {
        return m_kHistory.sHoleStartTime;
    }
    #endregion

    /// <summary>
    /// Replays each player's room history into hole results. The running sum of hole scores is
    /// passed as the total for each entry. For example, scores -1 then +2 give totals -1 and 1.
    /// </summary>
    public void MakeHoleResultHistory()
    {
        int nHoleIndex = CTerrain.Instance().GetHoleNumber();

        SpecialGameRuleHoleScores stSpecialGameRuleHoleScores = null;

        // Walks the room's players with its first/next iterator. No other call to that iterator
        // may run inside this loop.
        for (NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayerIndex(); player != null; player = Singleton<RoomManager>.Instance.GetNextPlayerIndex())
        {
            if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinGameMode(NetMessage.eGAME_MODE_.PUTTING_GUILD_WAR) == true)
            {
                Singleton<SpecialGameRule>.Instance.InitSpecialGameRuleData(player.LoginID, player.m_strNatinalCode);

                stSpecialGameRuleHoleScores = Singleton<SpecialGameRule>.Instance.GetHallResult(player.LoginID);
            }

            NetMessage.GAMEHISTORY_INFO his = m_kHistory.GetPlayerHistory(player.LoginID);

            if (his != null)
            {
                NetMessage.GAMEHISTORY_INFO._DATA pre = null;
                int iScore = 0;
                for (int i = 0; i < his.historyCount; i++)
                {

                    // For the first entry, the previous rank is the entry's own rank, so its rank
                    // change is 0. Later entries use the entry before them.
                    byte preResult = his.historyInfo[i].holeResult;
                    if (pre != null)
                        preResult = pre.holeResult;

                    iScore += his.historyInfo[i].score;

                    AddHoleResult(iScore, preResult, his.historyInfo[i], player.LoginID, his.totalCompensation, his.gambleCompensation);

                    pre = his.historyInfo[i];

                    // In the special-rule modes, each entry also records that hole's ranking point
                    // and the player's total. Long putting and near pin also record best time and
                    // remaining distance, the distance multiplied by 100 and truncated to an int.
                    if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinGameMode(NetMessage.eGAME_MODE_.PUTTING_GUILD_WAR) == true)
                    {
                        if (stSpecialGameRuleHoleScores != null)
                        {
                            stSpecialGameRuleHoleScores.SetHoleRankingPoint(his.historyInfo[i].holeIDX + 1, (int)his.historyInfo[i].currHoleCompensation);
                            stSpecialGameRuleHoleScores.SetTotalHoleRankingPoint((int)his.totalCompensation);

                            if ((Singleton<RoomManager>.Instance.IsLongPuttingGameMode() == true) || (Singleton<RoomManager>.Instance.IsNearPinGameMode() == true))
                            {
                                stSpecialGameRuleHoleScores.SetBestTime((int)his.bestShotTime);
                                stSpecialGameRuleHoleScores.SetBestRemainDist((int)(his.bestHoleDist * 100));
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Adds AI players' results for holes 1 to CurrentHole + 1. Here m_iHoleScore is relative to
    /// par, so strokes are par plus score: par 4 with score 1 gives 5 shots. Because the public
    /// AddHoleResult ignores holes without a stored result, AI data is only attached to holes that
    /// already have one.
    /// </summary>
    public void MakeAIHoleResultHistory(int CurrentHole)
    {
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayerIndex();

        while (player != null)
        {
            // Only AI players are handled. Others are skipped, but the iterator is still advanced
            // to avoid looping forever.
            NetAIPlayer ai = player as NetAIPlayer;

            if (ai == null)
            {
                player = Singleton<RoomManager>.Instance.GetNextPlayerIndex();
                continue;
            }

            short iTotalScore = 0;

            for (int i = 0; i < (CurrentHole + 1); i++)
            {
                int par = CCourseData.Instance.GetParNumberByCourseIndex(Singleton<RoomManager>.Instance.RoomInfo.courseIndex, i + 1);

                iTotalScore += (short)ai.m_iHoleScore[i];

                HoleResultData data = new HoleResultData();
                data.score = (sbyte)ai.m_iHoleScore[i];
                data.loginId = ai.LoginID;
                data.shTotalScore = iTotalScore;
                data.totalCompensation = 0;
                data.rankChange = 0;

                data.shot = (byte)(par + ai.m_iHoleScore[i]);
                data.holeResult = 0;

                AddHoleResult(data, i + 1);
            }

            player = Singleton<RoomManager>.Instance.GetNextPlayerIndex();
        }
    }

    /////////////
    // 길드대항전 AI 처리, 한타 끝나고 점수 입력할 때 그때 그때!?
    ////////////
    public void MakeGuildWarAIHoleResultHistory()
    {
        // Guild war version of the AI routine, covering a fixed 9 holes. Here m_iHoleScore holds
        // strokes, so the score is strokes minus par. Compensation grows by the opponent's guild
        // war point divided by 9 per hole, with integer division: 100 gives 11 per hole and 99
        // after 9 holes. As above, holes without a stored result are skipped.
        NetPlayerBase player = Singleton<RoomManager>.Instance.GetFirstPlayerIndex();

        while (player != null)
        {
            NetAIPlayer ai = player as NetAIPlayer;

            if (ai == null)
            {
                player = Singleton<RoomManager>.Instance.GetNextPlayerIndex();
                continue;
            }

            short iTotalScore = 0;
            int iMoney = 0;

            for (int i = 0; i < MAX_HOLE_COUNT; i++)
            {
                int par = CCourseData.Instance.GetParNumberByCourseIndex(Singleton<RoomManager>.Instance.RoomInfo.courseIndex, i + 1);

                // The running total is relative to par. For example, 5 strokes on par 4, then 3 on
                // par 3, give totals 1 and 1.
                iTotalScore += (short)(ai.m_iHoleScore[i] - par);
                iMoney += Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nGuildWarPoint / MAX_HOLE_COUNT;

                HoleResultData data = new HoleResultData();
                data.score = (sbyte)(ai.m_iHoleScore[i] - par);
                data.loginId = ai.LoginID;
                data.shTotalScore = iTotalScore;
                data.totalCompensation = iMoney;
                data.rankChange = 0;

                data.shot = (byte)(ai.m_iHoleScore[i]);
                data.holeResult = 0;

                AddHoleResult(data, i + 1);
            }

            player = Singleton<RoomManager>.Instance.GetNextPlayerIndex();
        }
    }
}
