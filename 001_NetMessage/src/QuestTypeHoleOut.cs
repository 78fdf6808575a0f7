/// <summary>
/// Hole out at this score or under.
/// </summary>
public class QuestTypeHoleOut : QuestTypeBase
{
    public QuestTypeHoleOut(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
