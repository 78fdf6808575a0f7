/// <summary>
/// One hole of a special-rule game: its ranking point and, for each of the three rounds, the putt
/// time (ms), the distance left to the pin (cm) and whether the round ran out of time. -1 means
/// the round has no record yet.
/// </summary>
public class SpecialGameRuleScoreData
{
	public int m_nHoleNumber;
	public int m_nHoleRankingPoint;
	public int[] m_nTimeRecord = new int[SpecialGameRule.MAX_ROUNDING_COUNT];
	public int[] m_nRemainDistRecord = new int[SpecialGameRule.MAX_ROUNDING_COUNT];
	public bool[] m_bTimeOver = new bool[SpecialGameRule.MAX_ROUNDING_COUNT];

	public SpecialGameRuleScoreData(int holeNumber)
	{
		m_nHoleNumber = holeNumber;
		for (int i = 0; i < SpecialGameRule.MAX_ROUNDING_COUNT; i++)
		{
			m_nTimeRecord[i] = -1;
			m_nRemainDistRecord[i] = -1;
		}
	}

	public int GetTimeRecord()
	{
		return Sum(m_nTimeRecord);
	}

	public int GetRemainDistRecord()
	{
		return Sum(m_nRemainDistRecord);
	}

	// The rounds without a record add nothing.
	private static int Sum(int[] records)
	{
		int sum = 0;
		foreach (int record in records)
		{
			if (record > 0)
				sum += record;
		}
		return sum;
	}
}
