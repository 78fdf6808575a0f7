/*
 * Keeps the settings and per-player scores for two timed special modes, long putting and near pin,
 * and turns them into rankings, round timers, start positions and display text. Parse fills the
 * per-round time limits, the ranking point table and the two start-position lists from XML.
 * GetCurrentLimitTimes and GetStartPosition then pick the table that matches RoomManager's current
 * rule. Each player's record is a SpecialGameRuleHoleScores found by login ID;
 * InitSpecialGameRuleData creates it, and the SetRound methods update it before UsePointToSort or
 * GetGurrentRoundRanking read it. The timer is started or stopped with SetTimeCountState and
 * advanced by RemainTimeTick. For single play, GenerateRandomPointIDs must run before
 * GetRoundPosition.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class SpecialGameRule : Singleton<SpecialGameRule> {
    public const float NEARPIN_DISTNACE_MIN_LIMIT = 0.01f;
    public const float NEARPIN_DISTNACE_OUT_LIMIT = 30f;
    public const float NEARPIN_TIME_OVER_LIMIT = 40f;

	/// <summary>
	/// Limits for each round in seconds, indexed from zero and filled by Parse. Millisecond records
	/// are compared against them multiplied by 1000.
	/// </summary>
	public int[] m_nArrayLongPuttingTimeLimit = new int[3];
	public int[] m_nArrayNearPinTimeLimit = new int[3];
	/// <summary>
	/// IDs of the chosen start point for each round. Multi play matches them against m_nPID; single
	/// play replaces the whole array with m_ArraySinglePlayRandomNumbers and matches against
	/// m_nDestinationID.
	/// </summary>
	public int[] m_nCurrentStartingPointIDs = new int[3];

	public List<SpecialGameRuleRankingPoint> m_ListSpecialGameRuleRankingPoint = new List<SpecialGameRuleRankingPoint>();
	public List<SpecialGameRulePositionInfo> m_ListLongPuttingPositionInfo = new List<SpecialGameRulePositionInfo>();
	public List<SpecialGameRulePositionInfo> m_ListNearPinPositionInfo = new List<SpecialGameRulePositionInfo>();

	public SpecialGameRulePositionInfo m_CurrentPositionInfo;		// 특수 룰 모드 플레이어 현재 출발지점 받아서 해당 홀에서 _PID에 해당하는 index 의 시작 위치를 알려줌
	public SpecialGameRuleScoreBoard m_CurrentLongPuttingScoreBoard;		// 룰 정보 샘플 생성해서 스코어 보드 연결 하기 위한 변수
	public SpecialGameRuleIntro m_CurrentIntro;						// 튜토리얼 설명 UI 표시를 위한 변수
	/// <summary>
	/// The default -1 leaves the override off.
	/// </summary>
	public int m_nAbsoulteStartingPointID = -1;						// 감사 리포트 확인 하기 위한 강제 PID 고정 변수

	public const int MAX_ROUNDING_COUNT = 3;			// 총 라운드 진행 횟수

	/// <summary>
	/// Set to the round's limit by ResetRemainTime and lowered by OneTick. A negative value is what
	/// triggers the time-over handling.
	/// </summary>
	public float m_fRemainTime = 0.0f;
	public float m_fPassingTime = 0.0f;
	public bool m_bNowTimeCounting = false;
	public bool m_bLastRoundRestart = false;
	/// <summary>
	/// Stays null until GenerateRandomPointIDs runs.
	/// </summary>
	public int[] m_ArraySinglePlayRandomNumbers;

	public Color m_NoneRecordColor = new Color(1,1,1,0.5f);

	/// <summary>
	/// These stay -1 until a backup or load runs, and LoadBestScoreData falls back to 0 instead.
	/// </summary>
	public int m_nMyLastBestLongPuttingTime = -1;		// 나의 베스트 지난 기록 롱퍼팅 시간 저장
	public int m_nMyLastBestNearPinDistance = -1;		//나의 베스트 지난 기록 니어핀 거리 저장
	public int m_nMyLastBestLongPuttingCount = -1;		// 돌아온 후 롱퍼팅 기록 측정 저장

	public List<SpecialGameRuleHoleScores> m_ListSpecialGameRuleHoleScore = new List<SpecialGameRuleHoleScores>();

	#region 기본			// 베스트 기록 저장 로드

	/// <summary>
	/// The local player's record is used without a null check, so InitSpecialGameRuleData must
	/// already have added that login ID.
	/// </summary>
	public void BackUpBestScoreData()
	{
		SpecialGameRuleHoleScores lMyScore = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == LoginData.Instance.GetLoginID());

		m_nMyLastBestLongPuttingTime = lMyScore.GetBestTime();
		m_nMyLastBestNearPinDistance = lMyScore.GetBestRemainDist();
		m_nMyLastBestLongPuttingCount = GetLongPuttingSuccessCount( LoginData.Instance.GetLoginID() );

		// The key names match the ones LoadBestScoreData reads back.
		SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestLongPuttingTime"), m_nMyLastBestLongPuttingTime);
		SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestNearPinDistance"), m_nMyLastBestNearPinDistance);
		SaveManager.SetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestLongPuttingCount"), m_nMyLastBestLongPuttingCount);

	}
	public void LoadBestScoreData()
	{
		m_nMyLastBestLongPuttingTime = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestLongPuttingTime"), 0);
		m_nMyLastBestNearPinDistance = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestNearPinDistance"), 0);
		m_nMyLastBestLongPuttingCount = SaveManager.GetInt(Singleton<SaveManager>.Instance.MakeSaveKey("SpecialRule_m_nMyLastBestLongPuttingCount"), 0);
	}
	#endregion

    #region 기본 점수 계산
    /// <summary>
    /// 점수계산
    /// 
    /// 계산 기준(계산 우선 순위)
    ///     1. 홀 점수
    ///     2. 목표 지점 거리계산(니어핀), 롱퍼팅 소요시간
    ///     3. 홀별 통과 스코어
    ///     4. 게임 랭킹 순
    /// </summary>
    /// <param name="aGameRule"></param>
    public void UsePointToSort(eGAME_RULE aGameRule)
    {
        // 서버에서 홀포인트 비교로 우선순위

        m_ListSpecialGameRuleHoleScore.Sort((x, y) =>
        {
            // Null entries compare equal to everything, so List.Sort decides where they land.
            if (x == null || y == null)
                return 0;

            // A higher total hole ranking point sorts first.
            if (x.GetTotalHoleRankingPoint() > y.GetTotalHoleRankingPoint())
                return -1;
            else if (x.GetTotalHoleRankingPoint() < y.GetTotalHoleRankingPoint())
                return 1;
            else if (x.GetTotalHoleRankingPoint() == y.GetTotalHoleRankingPoint())
            {
                // For any rule other than the two modes both values stay 0, so tied points stay
                // tied.
                float lXScore = 0f;
                float lYScore = 0f;
                if (aGameRule == eGAME_RULE.NEAR_PIN)
                {
                    lXScore = x.GetHoleResultTotalRemainDistRecord();
                    lYScore = y.GetHoleResultTotalRemainDistRecord();
                }
                else if (aGameRule == eGAME_RULE.LONG_PUTTING)
                {
                    lXScore = x.GetHoleResultTotalTimeRecord();
                    lYScore = y.GetHoleResultTotalTimeRecord();
                }

                // A lower total wins the tie. For example, with 12 points each, x at 350 and y at
                // 420 puts x first.
                if (lXScore < lYScore)
                    return -1;
                else if (lXScore > lYScore)
                    return 1;
                else
                    return 0;
            }

            return 0;
        });

        // Ranks are the 1-based positions after sorting. List.Sort is not stable, so fully equal
        // entries still get distinct ranks in whatever order it leaves them.
        for (int i = 0; i < m_ListSpecialGameRuleHoleScore.Count; i++)
        {
            m_ListSpecialGameRuleHoleScore[i].m_nRanking = i + 1;
        }
    }
    #region 스코어 계산 InitSpecialGameRuleData ~ GetCurrentRoundRanking()
    /// <summary>
    /// Keeps one record per login ID. Calling it again only updates the nation code and keeps the
    /// scores.
    /// </summary>
    public void InitSpecialGameRuleData(string aLoginID, string aNationCode)
    {
        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData == null)
        {
            lData = new SpecialGameRuleHoleScores();
            lData.m_strLoginID = aLoginID;
            lData.m_strNatinalCode = aNationCode;

            m_ListSpecialGameRuleHoleScore.Add(lData);
        }
        else
        {
            lData.m_strNatinalCode = aNationCode;
        }
    }
    /// <summary>
    /// 특수 룰 모드에서 해당 게임 특수 룰의 제한시간 설정아 이후 해당하는 해당하는 정보 전달
    /// </summary>
    /// <returns></returns>
    public int[] GetCurrentLimitTimes()
    {
        // Returns the stored array itself, so writes by a caller change the limits. Other rules
        // get a fresh array of three 30s.
        if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
        {
            return m_nArrayLongPuttingTimeLimit;
        }
        else if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
        {
            return m_nArrayNearPinTimeLimit;
        }

        return new int[3] { 30, 30, 30 };
    }

    /// <summary>
    /// This and the next two setters do nothing for a login ID that has no record.
    /// </summary>
    public void SetRoundRemainDistScore(int aCurrentHole, string aLoginID, int aCurrentRound, int aRemainRange, bool aIsTimeOver)
    {
        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData != null)
        {
            lData.SetRangeScore(aCurrentHole, aCurrentRound, aRemainRange, aIsTimeOver);
        }
    }

    public void SetRoundTimeScore(int aCurrentHole, string aLoginID, int aCurrentRound, int aPuttingTime)
    {
        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData != null)
        {
            lData.SetTimeScore(aCurrentHole, aCurrentRound, aPuttingTime);
        }
    }

    public void SetRoundScoreHoleRankingScore(int aCurrentHole, string aLoginID, int aHoleScore)
    {
        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData != null)
        {
            lData.SetHoleRankingPoint(aCurrentHole, aHoleScore);
        }
    }

    public int GetRoundScoreHoleRankingPoint(int aCurrentHole, string aLoginID)
    {
        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData != null)
        {
            return lData.GetHoleRankingPoint(aCurrentHole);
        }
        // An unknown login ID reads as 0 points.
        return 0;
    }

    /// <summary>
    /// Starts at the worst rank, the player count, and drops one for each other player with a worse
    /// hole record; lower is better. Ties go to the better best-ever record. Example with four
    /// players and my distance 150: 200 gives 3, a tie where their best is 300 against my 250 gives
    /// 2, and 100 leaves 2.
    /// </summary>
    public int GetGurrentRoundRanking(int aCurrentHole, string aLoginID, eGAME_RULE aGameRule)
    {
        int lRanking = m_ListSpecialGameRuleHoleScore.Count;

        // Without a record for the login ID these stay at MaxValue, so no other record can be
        // strictly greater.
        float lMyResultRemainDist = float.MaxValue;
        float lMyResultTime = float.MaxValue;

        float lEndtResultRemainDist = float.MaxValue;
        float lEndResultTime = float.MaxValue;

        int lMyBestTime = int.MaxValue;
        int lOtherBestTime = int.MaxValue;
        int lMyBestDist = int.MaxValue;
        int lEndBestDist = int.MaxValue;

        SpecialGameRuleHoleScores lData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
        if (lData != null)
        {
            lMyResultRemainDist = lData.GetHoleResultRemainDistRecord(aCurrentHole);
            lMyResultTime = lData.GetHoleResultTimeRecord(aCurrentHole);
            lMyBestTime = lData.GetBestTime();
            lMyBestDist = lData.GetBestRemainDist();
        }

        for (int i = 0; i < m_ListSpecialGameRuleHoleScore.Count; i++)
        {
            // Skips the player's own entry. Rules other than the two modes never decrement, so
            // they return the player count.
            if (m_ListSpecialGameRuleHoleScore[i].m_strLoginID != aLoginID)
            {
                lEndtResultRemainDist = m_ListSpecialGameRuleHoleScore[i].GetHoleResultRemainDistRecord(aCurrentHole);
                lEndResultTime = m_ListSpecialGameRuleHoleScore[i].GetHoleResultTimeRecord(aCurrentHole);
                lOtherBestTime = m_ListSpecialGameRuleHoleScore[i].GetBestTime();
                lEndBestDist = m_ListSpecialGameRuleHoleScore[i].GetBestRemainDist();

                if (aGameRule == eGAME_RULE.NEAR_PIN)
                {
                    if (lEndtResultRemainDist > lMyResultRemainDist)
                    {
                        lRanking--;
                    }
                    else if (lEndtResultRemainDist == lMyResultRemainDist)
                    {
                        if (lEndBestDist > lMyBestDist)
                        {
                            lRanking--;
                        }
                    }
                }
                else if (aGameRule == eGAME_RULE.LONG_PUTTING)
                {
                    if (lEndResultTime > lMyResultTime)
                    {
                        lRanking--;
                    }
                    else if (lEndResultTime == lMyResultTime)
                    {
                        if (lOtherBestTime > lMyBestTime)
                        {
                            lRanking--;
                        }

                    }
                }
            }
        }

        return lRanking;
    }
    #endregion
    /// <summary>
    /// 점수 계산
    /// 
    /// 계산 기준(계산 우선 순위)
    ///     1. 홀 점수
    ///     2. 목표 지점 거리계산(니어핀), 롱퍼팅 소요시간
    ///     3. 홀별 통과 스코어
    ///     4. 게임 랭킹 순
    /// </summary>
    public void UpdateSinglePlayPointSpecialRuleRank()
    {
        // The nested loops call SetGamePointHole on every room player once per room player, so
        // each of N players gets N calls.
        Dictionary<int, NetPlayerBase> lDicRoomPlayer = Singleton<RoomManager>.Instance.m_dicRoomPlayer;

        foreach (var pair in lDicRoomPlayer)
        {
            foreach (var pair2 in lDicRoomPlayer)
            {
                // Used without a null check, so every room player's uniqueId must resolve to a
                // CPlayer.
                CPlayer lTarget = CPlayerManager.GetRoomPlayerByUniqueId(pair2.Value.GetJoinInfo().uniqueId);

                lTarget.SetGamePointHole();
            }
        }
    }
    #endregion

	#region 타이머
	/// <summary>
	/// The round here is 1-based, and rounds past the table use the last limit; round 0 indexes -1
	/// and throws. The result is the limit minus m_fRemainTime, truncated: a 30 s limit with 12.7
	/// left gives 17.
	/// </summary>
	public int GetRemainTime(int aCurrentRound)
	{
		if (GetCurrentLimitTimes().Length <= aCurrentRound - 1)
		{
			return (int)(GetCurrentLimitTimes()[GetCurrentLimitTimes().Length - 1] - m_fRemainTime);
		}
		else
		{
			return (int)(GetCurrentLimitTimes()[aCurrentRound - 1] - m_fRemainTime);
		}
	}

	/// <summary>
	/// Subtracts the caller's value straight from the limit with no unit conversion here.
	/// </summary>
	public int GetRemainTime(int aCurrentRound, int aPassingMiliSecond)
	{
		if (GetCurrentLimitTimes().Length <= aCurrentRound - 1)
		{
			return GetCurrentLimitTimes()[GetCurrentLimitTimes().Length - 1] - aPassingMiliSecond;
		}
		else
		{
			return GetCurrentLimitTimes()[aCurrentRound - 1] - aPassingMiliSecond;
		}
	}

	/// <summary>
	/// ResetRemainTime indexes the limits from zero, unlike GetRemainTime's 1-based round.
	/// </summary>
	public void SetTimeCountState(bool aSet, int aCurrentRound)
	{
		if( aSet == true )
		{
			m_fRemainTime = 0;
			m_fPassingTime = 0.0f;
		}

		// The round limit is loaded on every start and stop, including a start that comes while
		// already counting.
		ResetRemainTime(aCurrentRound);
		m_bNowTimeCounting = aSet;
	}

	public bool IsNowTimeCounting()
	{
		return m_bNowTimeCounting;
	}

	public void ResetRemainTime(int aCurrentRound)
	{
		// A round beyond the table keeps the previous value, which is 0 right after a start.
		if (GetCurrentLimitTimes().Length > aCurrentRound)
		{
			m_fRemainTime = GetCurrentLimitTimes()[aCurrentRound];
		}
	}

	/// <summary>
	/// Each call advances the timer by one Time.deltaTime, and only on the local player's turn.
	/// </summary>
	public void RemainTimeTick()
	{
		if (CPlayerManager.CurPlayerInstance() == null)	return;
		if (CPlayerManager.CurPlayerInstance().IsMyPlayer() == false) return;

		if (m_bNowTimeCounting)
		{
			// True when the game UI is shown and the power gauge is not running. Multi play counts
			// regardless, while single play pauses the clock outside that state.
			bool lIsPlayingBall = CPlayerManager.CurPlayerInstance() && CPlayerManager.CurPlayerInstance().IsShowGameUI() && !CEngine.Instance.IsGaugeRunState();

			if( Singleton<RoomManager>.Instance.IsMultiGame() == true )
			{
				OneTick();
			}
			else if (lIsPlayingBall)
			{
				OneTick();
			}

			// Time-out waits for lIsPlayingBall even when the timer has already gone negative.
			if( m_fRemainTime < 0 && lIsPlayingBall )
			{
				if ( Singleton<RoomManager>.Instance.IsMultiGame() == true && CPlayerManager.CurPlayerInstance().IsMyPlayer() == true )
				{
					// In multi play the server is told and local counting stops. Ending the round
					// is left to the server's reply and not done here.
					Singleton<CNetwork>.Instance.GAME_REQ_GAME_SHOT_TIMEOVER();
					m_bNowTimeCounting = false;
					Singleton<LogManager>.Instance.Log("### GAME_REQ_GAME_SHOT_TIMEOVER - GetShotCount() : " + CPlayerManager.MyPlayerInstance().GetShotCount() + " ##");
				}
				else
				{
					TimeOver();
				}
			}
		}
	}

	/// <summary>
	/// Both fields move by the same amount, so their sum stays at the loaded limit. With a 30 s
	/// limit, after 10 s passing is 10 and remaining is 20.
	/// </summary>
	public void OneTick()
	{
		m_fPassingTime += Time.deltaTime * 1.0f;
		m_fRemainTime -= Time.deltaTime * 1.0f;
	}

	public void TimeOver()
	{
		// The round is ended only for the local player, but counting stops in every case.
		if (CPlayerManager.CurPlayerInstance() != null && CPlayerManager.CurPlayerInstance().IsMyPlayer())
		{
			CPlayerManager.CurPlayerInstance().m_bSpecialGameLastRoundTimeOver = true;
			CPlayerManager.CurPlayerInstance().RoundEnd();
		}
		m_bNowTimeCounting = false;
	}
	#endregion

	#region 결과 리포트
	public SpecialGameRuleHoleScores GetHallResult(string aLoginID)
	{
		// Returns null for an unknown login ID.
		SpecialGameRuleHoleScores lHallPlayerData = m_ListSpecialGameRuleHoleScore.Find(_Value => _Value.m_strLoginID == aLoginID);
		return lHallPlayerData;
	}

	/// <summary>
	/// Counts round time records in milliseconds that are under the round limit times 1000,
	/// skipping -1. Limits of 30, 30, 30 and records 25000, -1, 31000 give 1.
	/// </summary>
	public int GetLongPuttingSuccessCount( string aPlayerID )
	{
		int lCount = 0;

		SpecialGameRuleHoleScores lResultData = Singleton<SpecialGameRule>.Instance.GetHallResult(aPlayerID);
		if (lResultData != null)
		{
			int lScoreCount = lResultData.m_ListSpecialGameRuleScoreData.Count;
			for (int i = 0; i < lScoreCount; i++)
			{
				int lRoundCount = lResultData.m_ListSpecialGameRuleScoreData[i].m_nTimeRecord.Length;
				for (int j = 0; j < lRoundCount; j++)
				{
					int lIndex = lResultData.m_ListSpecialGameRuleScoreData[i].m_nTimeRecord[j];
					// Record index j also indexes the current rule's limits, so a record array
					// longer than the limit table throws.
					if ((Singleton<SpecialGameRule>.Instance.GetCurrentLimitTimes()[j] * 1000) > lIndex && lIndex != -1)
					{
						lCount++;
					}
				}
			}
		}

		return lCount;
	}
	#endregion

	#region 진행 라운딩
	/// <summary>
	/// Stops the clock and loads that round's limit through SetTimeCountState.
	/// </summary>
	public void ResetTimeCountData(int aRound)
	{
		SetTimeCountState(false, aRound);
	}

	public bool IsAllRoundingEnd(int aShotCount)
	{
		// Three or more shots means every round is done.
		if (aShotCount >= MAX_ROUNDING_COUNT)
		{
			return true;
		}

		return false;
	}
	#endregion

	// 시작 지점
	public SpecialGameRulePositionInfo GetStartPosition(int aCourseID, int aHallID, int aHallCupID, int aRound, bool aIsMulti = false)
	{
		// The list comes from the current rule; any other rule returns null.
		List<SpecialGameRulePositionInfo> lListPositionInfoList = null;
		if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
		{
			lListPositionInfoList = m_ListLongPuttingPositionInfo;
		}
		else if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
		{
			lListPositionInfoList = m_ListNearPinPositionInfo;
		}
		else
		{
			return null;
		}

		for (int i = 0; i < lListPositionInfoList.Count; i++)
		{
			if (lListPositionInfoList[i] != null)
			{
				if (aIsMulti)
				{
					// Multi play matches the full m_nPID against this round's ID while no override
					// is set, and against the override otherwise.
					if (lListPositionInfoList[i].m_nPID == m_nCurrentStartingPointIDs[aRound] && m_nAbsoulteStartingPointID == -1)
					{
						return lListPositionInfoList[i];
					}
					else if( lListPositionInfoList[i].m_nPID == m_nAbsoulteStartingPointID )
					{
						return lListPositionInfoList[i];
					}
				}
				else
				{
					// Single play considers only entries for the given course and hole, then
					// matches their destination digits against the round's ID or the override.
					if (lListPositionInfoList[i].m_nCourseID == aCourseID && lListPositionInfoList[i].m_nHoleID == aHallID)
					{
                        // A round index past the ID array ends the whole search with null at the
                        // first entry for that course and hole.
                        if (m_nCurrentStartingPointIDs.Length > aRound)
                        {
                            if (m_nAbsoulteStartingPointID == -1)
                            {
                                if( lListPositionInfoList[i].m_nDestinationID == m_nCurrentStartingPointIDs[aRound])
                                {
                                    return lListPositionInfoList[i];
                                }
                            }
                            else
                            {
                                if (lListPositionInfoList[i].m_nDestinationID == m_nAbsoulteStartingPointID)
                                {
                                    return lListPositionInfoList[i];
                                }
                            }
                        }
                        else
                        {
                            return null;
                        }
					}
				}
			}
			else
			{
				// Null entries are logged and skipped.
				Singleton<LogManager>.Instance.LogError("lListPositionInfoList[" + i + "] is null");
			}
		}
		return null;
	}

	/// <summary>
	/// Counts the current rule's entries for this course and hole. For any other rule the list
	/// stays null, so the loop throws.
	/// </summary>
	public int GetCurrentPositionIDLength(int aCourseID, int aHallID)
	{
		List<SpecialGameRulePositionInfo> lListPositionInfoList = null;
		int lLength = 0;

		if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
		{
			lListPositionInfoList = m_ListLongPuttingPositionInfo;
		}
		else if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
		{
			lListPositionInfoList = m_ListNearPinPositionInfo;
		}

		for (int i = 0; i < lListPositionInfoList.Count; i++)
		{
			if (lListPositionInfoList[i].m_nCourseID == aCourseID && lListPositionInfoList[i].m_nHoleID == aHallID)
			{
				++lLength;
			}
		}

		return lLength;
	}

	public void GenerateRandomPointIDs()
	{
		int[] lArray = new int[3];

		int lLength = GetCurrentPositionIDLength(Singleton<RoomManager>.Instance.HoleLoadInfo.courseIndex, Singleton<RoomManager>.Instance.HoleLoadInfo.startHoleIndex);
		
		// Random.Range with ints excludes the maximum, so each pick is 1 to length-1. Five
		// positions give 1 to 4, and two give 1 every time.
		lArray[0] = UnityEngine.Random.Range(0, lLength - 1) + 1;
		lArray[1] = UnityEngine.Random.Range(0, lLength - 1) + 1;
		lArray[2] = UnityEngine.Random.Range(0, lLength - 1) + 1;
		
		m_ArraySinglePlayRandomNumbers = lArray;
	}

    /// <summary>
    /// 시작 지점 진입 함수
    /// </summary>
    /// <param name="aCourseID"></param>
    /// <param name="aHallID"></param>
    /// <param name="aHallCupID"></param>
    /// <param name="aRound"></param>
    /// <param name="aIsMulti"></param>
    /// <returns></returns>
    public Vector3 GetRoundPosition(int aCourseID, int aHallID, int aHallCupID, int aRound, bool aIsMulti = false)
	{
		// The random array is shared by reference, not copied. GenerateRandomPointIDs must run
		// first, or the Length check in GetStartPosition hits null.
		if (!aIsMulti)
		{
			m_nCurrentStartingPointIDs = m_ArraySinglePlayRandomNumbers;
		}

		SpecialGameRulePositionInfo lInfo = GetStartPosition(aCourseID, aHallID, aHallCupID, aRound, aIsMulti);

		// Stored even when it is null because nothing matched.
		m_CurrentPositionInfo = lInfo;

		// Without a match the caller gets Vector3.zero.
		Vector3 lVector = Vector3.zero;
		if (lInfo != null)
		{
			// The stored x and y become world x and z. Height comes from the terrain plus the ball
			// radius, so the ball sits on the surface.
			lVector = new Vector3(lInfo.m_vStartPosition.x, 0, lInfo.m_vStartPosition.y);
			lVector.y = CTerrain.Instance().GetTerrainHeight(lVector) + gs.CConst.BALL_RADIUS_UNITY;

			Singleton<LogManager>.Instance.Log("### Pid (" + m_CurrentPositionInfo.m_nPID + ")(aRound:" + aRound + ") -lVector : x - " + lVector.x + " # y - " + lVector.y + " # z - " + lVector.z, "white");
		}

		return lVector;
	}

	#region 파싱&랭크 반환 및 변환
	public void Parse(string aXmlPath)
	{
		XMLDoc lXML = new XMLDoc(aXmlPath, false);
		XmlNodeList lNodeList = lXML.SelectNodes("/db/Master_Set/Control_info");
		// An empty node list yields null here and leaves the limits as they were.
		XmlElement lNodeLogic = lNodeList[0] as XmlElement;

		if (lNodeLogic != null)
		{
			for (int i = 0; i < m_nArrayLongPuttingTimeLimit.Length; i++)
			{
				// A failed parse writes 0, so a missing attribute gives a 0 s limit.
				int.TryParse(lNodeLogic.GetAttribute("Put_LimitTime_" + (i + 1).ToString()), out m_nArrayLongPuttingTimeLimit[i]);
			}
			for (int i = 0; i < m_nArrayNearPinTimeLimit.Length; i++)
			{
				int.TryParse(lNodeLogic.GetAttribute("Shot_LimitTime_" + (i + 1).ToString()), out m_nArrayNearPinTimeLimit[i]);
			}
		}

		// Lists are only appended, so calling Parse again duplicates every entry.
		lNodeList = lXML.SelectNodes("/db/RankPoint_Set/Control_info");
		foreach (XmlNode node in lNodeList)
		{
			XmlElement inner = node as XmlElement;
			if (inner == null)
			{
				continue;
			}

			SpecialGameRuleRankingPoint lInfo = new SpecialGameRuleRankingPoint();

			int.TryParse(inner.GetAttribute("Hrank"), out lInfo.m_nHoleRanking);
			int.TryParse(inner.GetAttribute("Rpoint"), out lInfo.m_nRoundPoint);

			m_ListSpecialGameRuleRankingPoint.Add(lInfo);
		}

		lNodeList = lXML.SelectNodes("/db/Position_Set/Control_info");
		foreach (XmlNode node in lNodeList)
		{
			XmlElement inner = node as XmlElement;
			if (inner == null)
			{
				continue;
			}

			SpecialGameRulePositionInfo lInfo = new SpecialGameRulePositionInfo();

			// Needs at least six characters or Substring throws. For "101203" this gives course
			// 101, hole 2, destination 3 and PID 101203.
			string lStrPID = inner.GetAttribute("PID");
			int.TryParse(lStrPID.Substring(0, 3), out lInfo.m_nCourseID);
			int.TryParse(lStrPID.Substring(3, 1), out lInfo.m_nHoleID);
			int.TryParse(lStrPID.Substring(4, 2), out lInfo.m_nDestinationID);
			int.TryParse(lStrPID, out lInfo.m_nPID);

			// The text is split on commas and each part is parsed with invariant culture. With
			// fewer than two parts the position stays (0,0).
			string[] lArrayTemp = inner.GetAttribute("Sposition").Split(',');
			if (lArrayTemp.Length >= 2)
			{
				float.TryParse(lArrayTemp[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lInfo.m_vStartPosition.x);
				float.TryParse(lArrayTemp[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lInfo.m_vStartPosition.y);
			}

			m_ListLongPuttingPositionInfo.Add(lInfo);
		}

		lNodeList = lXML.SelectNodes("/db/Nposition_Set/Ncontrol_info");
		foreach (XmlNode node in lNodeList)
		{
			XmlElement inner = node as XmlElement;
			if (inner == null)
			{
				continue;
			}

			SpecialGameRulePositionInfo lInfo = new SpecialGameRulePositionInfo();

			// Same layout as the long putting IDs, read from the near pin attribute names into the
			// near pin list.
			string lStrPID = inner.GetAttribute("Near_PID");
			int.TryParse(lStrPID.Substring(0, 3), out lInfo.m_nCourseID);
			int.TryParse(lStrPID.Substring(3, 1), out lInfo.m_nHoleID);
			int.TryParse(lStrPID.Substring(4, 2), out lInfo.m_nDestinationID);
			int.TryParse(lStrPID, out lInfo.m_nPID);

			string[] lArrayTemp = inner.GetAttribute("Near_Sposition").Split(',');
			if (lArrayTemp.Length >= 2)
			{
				float.TryParse(lArrayTemp[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lInfo.m_vStartPosition.x);
				float.TryParse(lArrayTemp[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lInfo.m_vStartPosition.y);
			}

			m_ListNearPinPositionInfo.Add(lInfo);
		}
	}

	public string ScoreToText(int aScore, eSCORE_TYPE aScoreType, bool aFloatControl = false, int aFloatCount = 0)
	{
		// Passes straight through to CovertScoreValue.
		string lStrScore = CovertScoreValue(aScore, aScoreType, aFloatControl, aFloatCount);
		return lStrScore;
	}

	public string ScoreToText(int aScore, eGAME_RULE aGameRule, bool aFloatControl = false, int aFloatCount = 0)
	{
		// The rule chooses the unit: time for long putting, distance for near pin, and plain
		// digits otherwise.
		if (aGameRule == eGAME_RULE.LONG_PUTTING)	// long putting
		{
			return CovertScoreValue(aScore, eSCORE_TYPE.TIME, aFloatControl, aFloatCount);
		}
		else if (aGameRule == eGAME_RULE.NEAR_PIN)	// near pin.
		{
			return CovertScoreValue(aScore, eSCORE_TYPE.DISTANCE, aFloatControl, aFloatCount);
		}
		else
		{
			return aScore.ToString();
		}
	}

	public string CovertScoreValue(int aScore, eSCORE_TYPE aScoreType, bool aFloatControl, int aFloatCount)
	{
		// An unknown score type keeps -1, which prints as "-1" when aFloatControl is set and as an
		// empty string when it is not.
		float lFloatScore = -1;

		string lStrScore = string.Empty;

		if (aScoreType == eSCORE_TYPE.TIME)
		{
			// Time scores are in milliseconds. Both fractional branches compute the same value,
			// and the split matters only for formatting.
			if (aScore % 1000 == 0)
			{
				lFloatScore = (int)(aScore / 1000);
			}
			else if (aScore % 100 == 0)
			{
				lFloatScore = (float)aScore / 1000.0f;
			}
			else
			{
				lFloatScore = (float)aScore / 1000.0f;
			}
		}
		else if (aScoreType == eSCORE_TYPE.DISTANCE)
		{
			// Distance scores are divided by 100 before CUnitManager converts them to the display
			// unit.
			lFloatScore = (float)aScore / 100.0f;
			lFloatScore = Singleton<CUnitManager>.Instance.GetDistanceValue(lFloatScore);
		}

		// With aFloatControl set, a count of 0 rounds to an integer and any other count sets the
		// decimals through the F format.
		if (aFloatControl && aFloatCount == 0)
		{
			lStrScore = Mathf.Round(lFloatScore).ToString();
		}
		else if (aFloatControl)
		{
			lStrScore = string.Format("{0:F" + aFloatCount + "}", lFloatScore);
		}
		else if (aScoreType == eSCORE_TYPE.TIME)
		{
			// Precision follows the score: 12000 gives "12", 12300 gives "12.3" and 12340 gives
			// "12.34".
			if (aScore % 1000 == 0)
			{
				lStrScore = lFloatScore + "";
			}
			else if (aScore % 100 == 0)
			{
				lStrScore = string.Format("{0:F1}", lFloatScore);
			}
			else
			{
				lStrScore = string.Format("{0:F2}", lFloatScore);
			}
		}
		else if (aScoreType == eSCORE_TYPE.DISTANCE)
		{
			lStrScore = string.Format("{0:F1}", lFloatScore);
		}

		return lStrScore;
	}

	/// <summary>
	/// 롱 퍼팅일 경우 제한 시간 내로 퍼팅 하면 성공
	/// 니어 핀일 경우 40 m 내로 퍼팅을 해야 성공
	/// </summary>
	/// <returns>SUCCESS : 성공, FAILED : 실패, NONE : 결과 없음</returns>
	public eSPECIAL_RULE_MODE_RESULT GetResult(int aRangeRemainRecord, int aTimeRecord, int aRound, bool aInGamePlaying = false, int aCurrentRound = -1, CPlayer aPlayer = null)
	{
		if ( aInGamePlaying == true)
		{
			// The round still being played by a player who has not holed in yet has no result.
			if (aPlayer != null && aCurrentRound == aRound && aPlayer.GetState() < gs.PLAYERSTATE.PS_HOLEIN)
			{
				return eSPECIAL_RULE_MODE_RESULT.NONE;
			}
		}

		if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.LONG_PUTTING)
		{
			// aRound is a zero-based index and the time is in milliseconds. With a 30 s limit,
			// 29999 succeeds, 31000 fails, and 32000 or a negative value gives NONE.
			if (aTimeRecord >= 0 && aTimeRecord < (GetCurrentLimitTimes()[aRound] * 1000))
			{
				return eSPECIAL_RULE_MODE_RESULT.SUCCESS;
			}
			else if (aTimeRecord >= ((GetCurrentLimitTimes()[aRound] + 2) * 1000) || aTimeRecord < 0)
			{
				return eSPECIAL_RULE_MODE_RESULT.NONE;
			}
			else if (aTimeRecord >= (GetCurrentLimitTimes()[aRound] * 1000))
			{
				return eSPECIAL_RULE_MODE_RESULT.FAILED;
			}

		}
		else if (Singleton<RoomManager>.Instance.m_eCurrentInGameRule == eGAME_RULE.NEAR_PIN)
		{
			// Near pin never reports FAILED: 3999 succeeds and 4000 or more gives NONE.
			if (aRangeRemainRecord >= 4000)
			{
				return eSPECIAL_RULE_MODE_RESULT.NONE;
			}
			else
			{
				return eSPECIAL_RULE_MODE_RESULT.SUCCESS;
			}

		}

		return eSPECIAL_RULE_MODE_RESULT.NONE;
	}
	#endregion
}

// 라운드 점수 순위
public class SpecialGameRuleRankingPoint
{
	/// <summary>
	/// Pairs read by Parse from the Hrank and Rpoint attributes.
	/// </summary>
	public int m_nHoleRanking = 0;
	public int m_nRoundPoint = 0;
}

// 기록 측정 위치
public class SpecialGameRulePositionInfo
{
	public int m_nCourseID = 0;					// 코스 ID
	public int m_nHoleID = 0;					// 홀 ID
	public int m_nDestinationID = 0;			// 목적지 컵 ID
	/// <summary>
	/// The full six-digit value, whose digits Parse also splits into the three IDs above.
	/// </summary>
	public int m_nPID = 0;						// 시작 지점 ID (시작 지점과 라운딩 회차와 동일하게 출력되도록 제작)
	/// <summary>
	/// Holds world x and z, not x and y.
	/// </summary>
	public Vector2 m_vStartPosition = new Vector2();
}
