/// <summary>
/// Finish the round at the value or fewer strokes against par.
/// </summary>
public class QuestTypeScore : QuestTypeBase
{
    public QuestTypeScore(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value <= m_nValue;
    }
}
