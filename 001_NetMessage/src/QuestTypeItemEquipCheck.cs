/// <summary>
/// Play the hole with the item of the value equipped.
/// </summary>
public class QuestTypeItemEquipCheck : QuestTypeBase
{
    public QuestTypeItemEquipCheck(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value == m_nValue;
    }
}
