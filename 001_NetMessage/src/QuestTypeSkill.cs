/// <summary>
/// Use the skill of the value.
/// </summary>
public class QuestTypeSkill : QuestTypeBase
{
    public QuestTypeSkill(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value == m_nValue;
    }
}
