/*
 * Caches a rank-to-points table: AddTable inserts a rank or overwrites its points, and
 * RankingTable swaps an empty dictionary for a fresh one before returning it.
 */
using System.Collections.Generic;
using gs;

/// <summary>
/// Team vs Team 점수테이블 캐싱 클래스
/// </summary>
public class TeamScoreDate
{
	private Dictionary<int, int> m_dicRankingTable; // 점수

	public TeamScoreDate()
	{
		m_dicRankingTable = new Dictionary<int, int>();
		m_dicRankingTable.Clear();
	}
	
	public Dictionary<int, int> RankingTable
	{
		get
		{
			if(m_dicRankingTable != null && m_dicRankingTable.Count > 0)
				return m_dicRankingTable;
			else
			{
				m_dicRankingTable = new Dictionary<int, int>();
				m_dicRankingTable.Clear();

				return m_dicRankingTable;
			}	
		}
	}

	
	public void AddTable(int rank, int point)
	{
		// Goes through RankingTable, so a null table is recreated first.
		if(RankingTable.ContainsKey(rank))
			RankingTable[rank] = point;
		else
			RankingTable.Add(rank, point);
	}
}
