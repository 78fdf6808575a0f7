/// <summary>
/// Finish with a total score of the value or less.
/// </summary>
public class QuestTypeTotalScore : QuestTypeBase
{
    public QuestTypeTotalScore(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value <= m_nValue;
    }
}
