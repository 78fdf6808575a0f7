/// <summary>
/// Reach the green in regulation on the value percent of the holes or more.
/// </summary>
public class QuestTypeParOn : QuestTypeBase
{
    public QuestTypeParOn(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value >= m_nValue;
    }
}
