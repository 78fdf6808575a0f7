/// <summary>
/// Stop the power bar at the value percent or more.
/// </summary>
public class QuestTypeBarGauge : QuestTypeBase
{
    public QuestTypeBarGauge(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value >= m_nValue;
    }
}
