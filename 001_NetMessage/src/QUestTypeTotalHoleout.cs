/// <summary>
/// Hole out at this score or under (any player's score on the hole).
/// </summary>
public class QUestTypeTotalHoleout : QuestTypeBase
{
    public QUestTypeTotalHoleout(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
