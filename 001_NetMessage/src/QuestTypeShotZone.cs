/// <summary>
/// Catch the impact zone of the value with a shot (putts do not count).
/// </summary>
public class QuestTypeShotZone : QuestTypeBase
{
    public QuestTypeShotZone(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value == m_nValue;
    }
}
