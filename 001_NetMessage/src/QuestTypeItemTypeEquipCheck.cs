/// <summary>
/// Play the hole with an item of the kind of the value equipped.
/// </summary>
public class QuestTypeItemTypeEquipCheck : QuestTypeBase
{
    public QuestTypeItemTypeEquipCheck(int value, int round, int count)
        : base(value, round, count)
    {
    }

    protected override bool IsMatch(int value)
    {
        return value == m_nValue;
    }
}
