/// <summary>
/// Finish the round at this rank or better.
/// </summary>
public class QuestTypeRank : QuestTypeBase
{
    public QuestTypeRank(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
