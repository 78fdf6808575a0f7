/// <summary>
/// One hole of a special-rule (long putting, near pin) game: the time (ms) and the distance left
/// (cm) of each of its rounds, -1 where a round has no record, and the hole's ranking point.
/// </summary>
public class SpecialGameRuleScoreData
{
    public int m_nHoleNumber;
    public int m_nHoleRankingPoint;
    public int[] m_nTimeRecord = new int[SpecialGameRule.MAX_ROUNDING_COUNT] { -1, -1, -1 };
    public int[] m_nRemainDistRecord = new int[SpecialGameRule.MAX_ROUNDING_COUNT] { -1, -1, -1 };
}
