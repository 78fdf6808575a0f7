/*
 * Keeps one player's long-putting results: per-hole ranking points and, for each of three rounds,
 * a time and a remaining distance, plus a best time and totals. The constructor creates one entry
 * per hole, numbered from 1, and every getter and setter finds the entry by that hole number. For
 * an unknown hole the setters do nothing and the getters return 0 or -1. Rounds are 0-based
 * indexes into three-entry arrays.
 */
using System.Collections.Generic;

public class LongPuttingHallScore
{
    private const int CONST_MAX_HALL_COUNT = 9;
    public string m_strLoginID;
    public string m_strNatinalCode;
    public int m_nTotalHallRankingPoint;
    /// <summary>
    /// Starts at int.MaxValue, so the first time given to LongPutting.SetRoundScorePuttingTime
    /// always counts as the best.
    /// </summary>
    public int m_nBestTime = int.MaxValue;
    public int m_nRanking = -1;

    public List<LongPuttingScoreData> m_ListLongPuttingScoreData = new List<LongPuttingScoreData>();

    public LongPuttingHallScore()
    {
        for (int index = 0; index < gs.CConst.MAX_HOLE_COUNT; ++index)
        {
            LongPuttingScoreData longPuttingScoreData = new LongPuttingScoreData();
            longPuttingScoreData.m_nHallNumber = index + 1;
            longPuttingScoreData.m_nHallRankingPoint = 0;
            this.m_ListLongPuttingScoreData.Add(longPuttingScoreData);
        }
        for (int index1 = 0; index1 < this.m_ListLongPuttingScoreData.Count; ++index1)
        {
            for (int index2 = 0; index2 < 3; ++index2)
            {
                // A distance of -1 marks a round with no record yet. Unplayed rounds start with a
                // time of 100, which GetHallResultPuttingTimeRecord includes in its sum.
                this.m_ListLongPuttingScoreData[index1].m_fPuttingRangeRemainRecord[index2] = -1f;
                this.m_ListLongPuttingScoreData[index1].m_nPuttingTimeRecord[index2] = 100;
            }
        }
    }

    public void SetTotalHallRankingPoint(int aRankingPoint)
    {
        this.m_nTotalHallRankingPoint = aRankingPoint;
    }

    public int GetTotalHallRankingPoint()
    {
        return this.m_nTotalHallRankingPoint;
    }

    /// <summary>
    /// Returns the highest ranking points of any hole, or 0 if none is positive.
    /// </summary>
    public int GetBestPoint()
    {
        int num = 0;
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (num < this.m_ListLongPuttingScoreData[index].m_nHallRankingPoint)
                num = this.m_ListLongPuttingScoreData[index].m_nHallRankingPoint;
        }
        return num;
    }

    public void SetBestTime(int aBestTime)
    {
        this.m_nBestTime = aBestTime;
    }

    public int GetBestTime()
    {
        return this.m_nBestTime;
    }

    /// <summary>
    /// Sums the three round times of one hole, e.g. 4200, 100 and 100 give 4400.
    /// </summary>
    public int GetHallResultPuttingTimeRecord(int aHallNumber)
    {
        int num = 0;
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
            {
                for (int index1 = 0; index1 < this.m_ListLongPuttingScoreData[index].m_nPuttingTimeRecord.Length; ++index1)
                    num += this.m_ListLongPuttingScoreData[index].m_nPuttingTimeRecord[index1];
            }
        }
        return num;
    }

    /// <summary>
    /// aRound is used directly as an index, so it must be 0 to 2.
    /// </summary>
    public int GetPuttingTimeCountRecord(int aHallNumber, int aRound)
    {
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
                return this.m_ListLongPuttingScoreData[index].m_nPuttingTimeRecord[aRound];
        }
        return -1;
    }

    public float GetPuttingRangeRemainRecord(int aHallNumber, int aRound)
    {
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
                return this.m_ListLongPuttingScoreData[index].m_fPuttingRangeRemainRecord[aRound];
        }
        return -1f;
    }

    public void SetHallRankingScore(int aHallNumber, int aHallScore)
    {
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
                this.m_ListLongPuttingScoreData[index].m_nHallRankingPoint = aHallScore;
        }
    }

    public void SetTimeScore(int aHallNumber, int aRound, int aTimeRecord)
    {
        // Rounds of 3 or more are dropped without notice.
        if (3 <= aRound)
            return;
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
                this.m_ListLongPuttingScoreData[index].m_nPuttingTimeRecord[aRound] = aTimeRecord;
        }
    }

    public void SetRangeScore(int aHallNumber, int aRound, float aRangeRecord)
    {
        if (3 <= aRound)
            return;
        for (int index = 0; index < this.m_ListLongPuttingScoreData.Count; ++index)
        {
            if (this.m_ListLongPuttingScoreData[index].m_nHallNumber == aHallNumber)
                this.m_ListLongPuttingScoreData[index].m_fPuttingRangeRemainRecord[aRound] = aRangeRecord;
        }
    }
}
