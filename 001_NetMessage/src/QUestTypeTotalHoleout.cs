/// <summary>
/// Hole out at the value or fewer strokes against par; every player's hole counts.
/// </summary>
public class QUestTypeTotalHoleout : QuestTypeBase
{
    public QUestTypeTotalHoleout(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value <= m_nValue;
    }
}
