/// <summary>
/// Use the item of the value in the round.
/// </summary>
public class QuestTypeUseItemCheck : QuestTypeBase
{
    public QuestTypeUseItemCheck(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value == m_nValue;
    }
}
