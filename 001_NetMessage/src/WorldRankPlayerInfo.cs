using NetMessage;

/// <summary>
/// A row of the world rank leaderboard.
/// </summary>
public class WorldRankPlayerInfo
{
	public long m_UID;
	public string m_strNick = string.Empty;
	public string m_strNational = string.Empty;
	public byte m_byLevel;
	public eCHAR_GRADE m_eGrade;
	public int m_nIconId;
	public double m_iWorldRank;
	public bool m_bTie;             // shares its rank with the row above
	public int m_iRankPoint;
	public int m_iParticipate;      // rounds played
	public int m_iToprank;          // round wins
	public int m_iWinAmount;

	public WorldRankPlayerInfo()
	{
	}

	public WorldRankPlayerInfo(WORLDRANK_RANK kRank)
	{
		m_UID = kRank.uId;
		m_strNick = CUtilPlugin.Instance.MakeString(kRank.loginId);
		m_byLevel = kRank.level;
		m_eGrade = (eCHAR_GRADE)kRank.grade;
		m_nIconId = kRank.iconId;
		m_iWorldRank = kRank.rank;
		m_iRankPoint = kRank.rankPoint;
		m_iParticipate = kRank.playRoundCount;
		m_iToprank = kRank.top3Count;
		m_iWinAmount = kRank.top1Count;
	}
}
