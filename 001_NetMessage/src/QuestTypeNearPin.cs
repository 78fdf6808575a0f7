/// <summary>
/// Leave the ball, on average, within the value of the pin once on the green.
/// </summary>
public class QuestTypeNearPin : QuestTypeBase
{
    public QuestTypeNearPin(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value <= m_nValue;
    }
}
