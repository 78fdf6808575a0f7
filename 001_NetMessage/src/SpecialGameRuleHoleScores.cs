/*
 * Keeps one player's special-rule records: one entry per hole, each with per-round time and
 * remaining-distance arrays, plus a running best time, a best distance and ranking points. The
 * round setters write a record and lower the matching best when the new value is smaller. The
 * result getters add up a hole's rounds and fill each missing round with a fallback. For time, the
 * fallback is the round's limit times 1000, matching the millisecond records. For distance, it is
 * the out limit times 100, matching the centimetre records. Totals count only holes with at least
 * one record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The scores of each player on each hole of a special-rule game.
/// </summary>
public class SpecialGameRuleHoleScores
{
    public string m_strLoginID = string.Empty;
    public string m_strNatinalCode = string.Empty;
    public int m_nRanking = -1;
    public List<SpecialGameRuleScoreData> m_ListSpecialGameRuleScoreData = new List<SpecialGameRuleScoreData>();

    private int m_nTotalHoleRankingPoint = 0;
    private int m_nBestTime = -1;           // ms, -1 = no record
    private int m_nBestRemainDist = -1;     // cm, -1 = no record

    public SpecialGameRuleHoleScores()
    {
        // Hole numbers start at 1, so hole 1 is the entry at index 0.
        for (int i = 0; i < CConst.MAX_HOLE_COUNT; ++i)
        {
            SpecialGameRuleScoreData kData = new SpecialGameRuleScoreData();
            kData.m_nHoleNumber = i + 1;
            m_ListSpecialGameRuleScoreData.Add(kData);
        }
    }

    private SpecialGameRuleScoreData GetHole(int nHole)
    {
        // Looks up by hole number, not index; an unknown number gives null, which each caller
        // turns into a no-op, 0 or int.MaxValue.
        return m_ListSpecialGameRuleScoreData.Find(rx => rx.m_nHoleNumber == nHole);
    }

    /// <summary>
    /// A round timed out keeps no distance record.
    /// </summary>
    public void SetRangeScore(int nHole, int nRound, int nRemainRange, bool bTimeOver)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        // A round index outside 0 to MAX_ROUNDING_COUNT - 1 is ignored instead of throwing.
        if (kData == null || nRound < 0 || nRound >= SpecialGameRule.MAX_ROUNDING_COUNT)
            return;

        kData.m_nRemainDistRecord[nRound] = bTimeOver ? -1 : nRemainRange;
        // The best is the smallest recorded distance; while it is -1 the first record is taken.
        // For example, 250 then 300 leaves the best at 250.
        if (!bTimeOver && (m_nBestRemainDist < 0 || nRemainRange < m_nBestRemainDist))
            m_nBestRemainDist = nRemainRange;
    }

    public void SetTimeScore(int nHole, int nRound, int nTime)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        if (kData == null || nRound < 0 || nRound >= SpecialGameRule.MAX_ROUNDING_COUNT)
            return;

        kData.m_nTimeRecord[nRound] = nTime;
        // A negative time is still stored, but it never becomes the best.
        if (nTime >= 0 && (m_nBestTime < 0 || nTime < m_nBestTime))
            m_nBestTime = nTime;
    }

    public void SetHoleRankingPoint(int nHole, int nPoint)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        if (kData != null)
            kData.m_nHoleRankingPoint = nPoint;
    }

    public int GetHoleRankingPoint(int nHole)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        return (kData != null) ? kData.m_nHoleRankingPoint : 0;
    }

    public void SetTotalHoleRankingPoint(int nPoint)
    {
        m_nTotalHoleRankingPoint = nPoint;
    }

    public int GetTotalHoleRankingPoint()
    {
        return m_nTotalHoleRankingPoint;
    }

    public void SetBestTime(int nTime)
    {
        // Overwrites the best without comparing, so it can raise the best or reset it to -1.
        m_nBestTime = nTime;
    }

    public int GetBestTime()
    {
        return m_nBestTime;
    }

    public void SetBestRemainDist(int nDist)
    {
        m_nBestRemainDist = nDist;
    }

    public int GetBestRemainDist()
    {
        return m_nBestRemainDist;
    }

    private static bool IsPlayed(SpecialGameRuleScoreData kData)
    {
        for (int i = 0; i < SpecialGameRule.MAX_ROUNDING_COUNT; ++i)
        {
            // A hole counts as played once any round has a non-negative time or distance.
            if (kData.m_nTimeRecord[i] >= 0 || kData.m_nRemainDistRecord[i] >= 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The hole's putting time: its rounds' times summed, a round without a record counting as its
    /// whole time limit.
    /// </summary>
    public int GetHoleResultTimeRecord(int nHole)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        if (kData == null)
            return int.MaxValue;

        int[] arrLimit = Singleton<SpecialGameRule>.Instance.GetCurrentLimitTimes();
        int nSum = 0;
        for (int i = 0; i < SpecialGameRule.MAX_ROUNDING_COUNT; ++i)
            nSum += (kData.m_nTimeRecord[i] >= 0) ? kData.m_nTimeRecord[i] : arrLimit[Math.Min(i, arrLimit.Length - 1)] * 1000;
        return nSum;
    }

    /// <summary>
    /// The hole's distance left: its rounds' distances summed, a round without a record counting as
    /// the out limit.
    /// </summary>
    public int GetHoleResultRemainDistRecord(int nHole)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        if (kData == null)
            return int.MaxValue;

        int nSum = 0;
        for (int i = 0; i < SpecialGameRule.MAX_ROUNDING_COUNT; ++i)
            nSum += (kData.m_nRemainDistRecord[i] >= 0) ? kData.m_nRemainDistRecord[i] : (int)(SpecialGameRule.NEARPIN_DISTNACE_OUT_LIMIT * 100f);
        return nSum;
    }

    public int GetHoleResultTotalTimeRecord()
    {
        int nSum = 0;
        foreach (SpecialGameRuleScoreData kData in m_ListSpecialGameRuleScoreData)
        {
            // Unplayed holes are skipped rather than charged the full limits. Hole numbers come
            // from the list itself, so the per-hole call never returns int.MaxValue here.
            if (IsPlayed(kData))
                nSum += GetHoleResultTimeRecord(kData.m_nHoleNumber);
        }
        return nSum;
    }

    public int GetHoleResultTotalRemainDistRecord()
    {
        int nSum = 0;
        foreach (SpecialGameRuleScoreData kData in m_ListSpecialGameRuleScoreData)
        {
            if (IsPlayed(kData))
                nSum += GetHoleResultRemainDistRecord(kData.m_nHoleNumber);
        }
        return nSum;
    }

    /// <summary>
    /// Another player's rounds the client did not see (an AI's) count as failed: the time limit
    /// and the out-limit distance.
    /// </summary>
    public void CheckBlankNpcScore(CPlayer kPlayer, int nHole)
    {
        SpecialGameRuleScoreData kData = GetHole(nHole);
        if (kData == null || kPlayer == null)
            return;

        int[] arrLimit = Singleton<SpecialGameRule>.Instance.GetCurrentLimitTimes();
        for (int i = 0; i < SpecialGameRule.MAX_ROUNDING_COUNT; ++i)
        {
            // Only rounds without a record are filled, and recorded rounds keep their values.
            // Afterwards the hole counts as played, so it enters the totals.
            if (kData.m_nTimeRecord[i] < 0)
                kData.m_nTimeRecord[i] = arrLimit[Math.Min(i, arrLimit.Length - 1)] * 1000;
            if (kData.m_nRemainDistRecord[i] < 0)
                kData.m_nRemainDistRecord[i] = (int)(SpecialGameRule.NEARPIN_DISTNACE_OUT_LIMIT * 100f);
        }
    }
}
