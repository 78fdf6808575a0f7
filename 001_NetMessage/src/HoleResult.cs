using System;
using System.Collections.Generic;
using NetMessage;

/// <summary>
/// The results of every player on one hole: by login id, and in rank order.
/// </summary>
public class HoleResult
{
    public int m_iHole;
    public Dictionary<string, HoleResultData> m_dicPlayerResult = new Dictionary<string, HoleResultData>();
    public List<HoleResultData> m_lstRankResult = new List<HoleResultData>();

    // GetFirstRank/GetNextRank cursor
    private int m_iRankCursor = 0;

    /// <summary>
    /// Takes the rows of a hole result message (only the first count hold a player).
    /// </summary>
    public void SetData(sGAME_NOT_GAME_HOLE_RESULT result, int holeNumber)
    {
        m_iHole = holeNumber;
        m_dicPlayerResult.Clear();
        m_lstRankResult.Clear();

        for (int i = 0; i < result.count && i < result.data.Length; i++)
        {
            sGAME_NOT_GAME_HOLE_RESULT._DATA d = result.data[i];
            HoleResultData data = new HoleResultData();
            data.loginId = CUtilPlugin.Instance.MakeString(d.loginId);
            data.holeResult = d.holeResult;
            data.score = d.score;
            data.shot = d.shot;
            data.shTotalScore = d.score;
            data.totalCompensation = d.totalCompensation;
            data.holeCompensation = d.currHoleCompensation;
            data.byIsHoleIn = d.isHoleIn;
            data.isAiPlay = d.iAiPlay;
            data.isGambleHoleWinner = d.currHoleWin;
            NetPlayerBase player = Singleton<RoomManager>.Instance.GetPlayerByLoginId(data.loginId);
            if (player != null)
                data.team = player.GetJoinInfo().team;
            AddData(data);
        }
        SortData();
    }

    public void AddData(HoleResultData data)
    {
        if (data == null)
            return;
        if (m_dicPlayerResult.ContainsKey(data.loginId))
            m_lstRankResult.Remove(m_dicPlayerResult[data.loginId]);
        m_dicPlayerResult[data.loginId] = data;
        m_lstRankResult.Add(data);
    }

    public HoleResultData FindDataByloginID(string loginId)
    {
        HoleResultData data;
        if (loginId != null && m_dicPlayerResult.TryGetValue(loginId, out data))
            return data;
        return null;
    }

    /// <summary>
    /// Rank order of the hole result (rank 0 means not ranked and goes last).
    /// </summary>
    public void SortData()
    {
        m_lstRankResult.Sort((a, b) =>
        {
            int ra = (a.holeResult == 0) ? int.MaxValue : a.holeResult;
            int rb = (b.holeResult == 0) ? int.MaxValue : b.holeResult;
            return ra.CompareTo(rb);
        });
    }

    /// <summary>
    /// Order of the total score (fewest strokes first); ties keep the hole rank order.
    /// </summary>
    public void SortDatebyTotalScore()
    {
        SortData();
        List<HoleResultData> sorted = new List<HoleResultData>(m_lstRankResult);
        m_lstRankResult.Clear();
        // A stable sort, so equal totals stay in hole-rank order.
        foreach (HoleResultData d in sorted)
        {
            int i = m_lstRankResult.Count;
            while (i > 0 && m_lstRankResult[i - 1].shTotalScore > d.shTotalScore)
                i--;
            m_lstRankResult.Insert(i, d);
        }
    }

    public HoleResultData GetFirstRank()
    {
        m_iRankCursor = 0;
        return GetNextRank();
    }

    public HoleResultData GetNextRank()
    {
        if (m_iRankCursor >= m_lstRankResult.Count)
            return null;
        return m_lstRankResult[m_iRankCursor++];
    }

    public HoleResultData GetFirstRankInTeam(eSLOT_TEAM team)
    {
        foreach (HoleResultData d in m_lstRankResult)
        {
            if (d.team == (int)team)
                return d;
        }
        return null;
    }

    /// <summary>
    /// 1-based place in the rank list, -1 when the player is not in it.
    /// </summary>
    public int GetPlayerRankByLoginId(string loginId)
    {
        for (int i = 0; i < m_lstRankResult.Count; i++)
        {
            if (m_lstRankResult[i].loginId == loginId)
                return i + 1;
        }
        return -1;
    }

    /// <summary>
    /// The match-play winner of the hole: the one player with the fewest strokes; null on a tie.
    /// </summary>
    public HoleResultData GetMatchWinner()
    {
        return GetSingleBest((a, b) => b.shot.CompareTo(a.shot));
    }

    /// <summary>
    /// The skins winner: the one player who won the hole; null when no one or more than one did.
    /// </summary>
    public HoleResultData GetSkinsWinner()
    {
        HoleResultData winner = null;
        foreach (HoleResultData d in m_lstRankResult)
        {
            if (!d.isGambleHoleWinner)
                continue;
            if (winner != null)
                return null;
            winner = d;
        }
        return winner ?? GetMatchWinner();
    }

    public HoleResultData GetMatchWinnerByPoint()
    {
        return GetSingleBest((a, b) => a.holeCompensation.CompareTo(b.holeCompensation));
    }

    public HoleResultData GetSkinsWinnerByPoint()
    {
        return GetSingleBest((a, b) => a.totalCompensation.CompareTo(b.totalCompensation));
    }

    /// <summary>
    /// Every player got the same points on the hole.
    /// </summary>
    public bool IsEqualPoint()
    {
        for (int i = 1; i < m_lstRankResult.Count; i++)
        {
            if (m_lstRankResult[i].holeCompensation != m_lstRankResult[0].holeCompensation)
                return false;
        }
        return m_lstRankResult.Count > 1;
    }

    // The row that compares highest; null when the highest is shared.
    private HoleResultData GetSingleBest(Comparison<HoleResultData> compare)
    {
        HoleResultData best = null;
        bool tie = false;
        foreach (HoleResultData d in m_lstRankResult)
        {
            if (best == null)
            {
                best = d;
                continue;
            }
            int c = compare(d, best);
            if (c > 0)
            {
                best = d;
                tie = false;
            }
            else if (c == 0)
            {
                tie = true;
            }
        }
        return tie ? null : best;
    }

    public object Clone()
    {
        HoleResult result = new HoleResult();
        result.m_iHole = m_iHole;
        foreach (HoleResultData d in m_lstRankResult)
            result.AddData(d.Clone());
        return result;
    }
}
