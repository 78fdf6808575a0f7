using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using gs;

/// <summary>
/// The scores of each player on each hole of a special-rule game. Holes are numbered from 1; a
/// hole's record is the sum of its rounds' records.
/// </summary>
public class SpecialGameRuleHoleScores
{
	public string m_strLoginID;
	public string m_strNatinalCode;
	public int m_nRanking = -1;
	public int m_nTotalHoleRankingPoint;
	public int m_nBestTime = int.MaxValue;
	public int m_nBestRemainDist = int.MaxValue;

	public List<SpecialGameRuleScoreData> m_ListSpecialGameRuleScoreData = new List<SpecialGameRuleScoreData>();

	public SpecialGameRuleHoleScores()
	{
		for (int i = 0; i < gs.CConst.MAX_HOLE_COUNT; ++i)
			m_ListSpecialGameRuleScoreData.Add(new SpecialGameRuleScoreData(i + 1));
	}

	private SpecialGameRuleScoreData GetHole(int aHoleNumber)
	{
		return m_ListSpecialGameRuleScoreData.Find(_Value => _Value.m_nHoleNumber == aHoleNumber);
	}

	// The server's total game point; the ranking point is its whole part.
	public void SetTotalHoleRankingPoint(float aRankingPoint)
	{
		m_nTotalHoleRankingPoint = (int)aRankingPoint;
	}

	public int GetTotalHoleRankingPoint()
	{
		return m_nTotalHoleRankingPoint;
	}

	public void SetHoleRankingPoint(int aHoleNumber, int aHoleScore)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		if (data != null)
			data.m_nHoleRankingPoint = aHoleScore;
	}

	public int GetHoleRankingPoint(int aHoleNumber)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		return data != null ? data.m_nHoleRankingPoint : 0;
	}

	public void SetBestTime(int aBestTime)
	{
		m_nBestTime = aBestTime;
	}

	public int GetBestTime()
	{
		return m_nBestTime;
	}

	public void SetBestRemainDist(int aBestRemainDist)
	{
		m_nBestRemainDist = aBestRemainDist;
	}

	public int GetBestRemainDist()
	{
		return m_nBestRemainDist;
	}

	/// <summary>
	/// Rounds past the third are ignored. A round's time also counts for the best time.
	/// </summary>
	public void SetTimeScore(int aHoleNumber, int aRound, int aTimeRecord)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		if (data == null || aRound < 0 || aRound >= data.m_nTimeRecord.Length)
			return;

		data.m_nTimeRecord[aRound] = aTimeRecord;
		if (aTimeRecord >= 0 && aTimeRecord < m_nBestTime)
			m_nBestTime = aTimeRecord;
	}

	public void SetRangeScore(int aHoleNumber, int aRound, int aRangeRecord, bool aIsTimeOver)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		if (data == null || aRound < 0 || aRound >= data.m_nRemainDistRecord.Length)
			return;

		data.m_nRemainDistRecord[aRound] = aRangeRecord;
		data.m_bTimeOver[aRound] = aIsTimeOver;
		if (!aIsTimeOver && aRangeRecord >= 0 && aRangeRecord < m_nBestRemainDist)
			m_nBestRemainDist = aRangeRecord;
	}

	public int GetHoleResultTimeRecord(int aHoleNumber)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		return data != null ? data.GetTimeRecord() : 0;
	}

	public int GetHoleResultRemainDistRecord(int aHoleNumber)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		return data != null ? data.GetRemainDistRecord() : 0;
	}

	public int GetHoleResultTotalTimeRecord()
	{
		int total = 0;
		foreach (SpecialGameRuleScoreData data in m_ListSpecialGameRuleScoreData)
			total += data.GetTimeRecord();
		return total;
	}

	public int GetHoleResultTotalRemainDistRecord()
	{
		int total = 0;
		foreach (SpecialGameRuleScoreData data in m_ListSpecialGameRuleScoreData)
			total += data.GetRemainDistRecord();
		return total;
	}

	/// <summary>
	/// An NPC's rounds of the hole that got no record are given the records of no result: the
	/// time two seconds past the round's limit, or the 40 m that a near pin shot may not reach.
	/// </summary>
	public void CheckBlankNpcScore(CPlayer aPlayer, int aHoleNumber)
	{
		SpecialGameRuleScoreData data = GetHole(aHoleNumber);
		if (data == null)
			return;

		int[] limits = Singleton<SpecialGameRule>.Instance.GetCurrentLimitTimes();
		for (int i = 0; i < data.m_nTimeRecord.Length; i++)
		{
			if (data.m_nTimeRecord[i] == -1)
				data.m_nTimeRecord[i] = (limits[Mathf.Min(i, limits.Length - 1)] + 2) * 1000;
			if (data.m_nRemainDistRecord[i] == -1)
			{
				data.m_nRemainDistRecord[i] = 4000;
				data.m_bTimeOver[i] = true;
			}
		}
	}
}
