/// <summary>
/// Per-hole results: ranking points, hole number, and a time and remaining distance for each of
/// three rounds.
/// </summary>
public class LongPuttingScoreData
{
    public int m_nHallRankingPoint;
    public int m_nHallNumber;
    public int[] m_nPuttingTimeRecord = new int[3];
    public float[] m_fPuttingRangeRemainRecord = new float[3];
}
