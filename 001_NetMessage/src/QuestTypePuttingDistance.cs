/// <summary>
/// Hole a putt from the value or farther.
/// </summary>
public class QuestTypePuttingDistance : QuestTypeBase
{
    public QuestTypePuttingDistance(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value >= m_nValue;
    }
}
