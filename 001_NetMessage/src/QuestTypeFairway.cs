/// <summary>
/// Hit the fairway on the value percent of the long holes or more.
/// </summary>
public class QuestTypeFairway : QuestTypeBase
{
    public QuestTypeFairway(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value >= m_nValue;
    }
}
