/// <summary>
/// Holds a hall ranking together with a round point value.
/// </summary>
public struct LongPuttingRankingPoint
{
	public int m_nHallRanking;

	public int m_nRoundPoint;
}
