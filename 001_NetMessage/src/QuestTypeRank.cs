/// <summary>
/// Finish the round at the rank of the value or better.
/// </summary>
public class QuestTypeRank : QuestTypeBase
{
    public QuestTypeRank(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value > 0 && value <= m_nValue;
    }
}
