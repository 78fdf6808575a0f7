/// <summary>
/// Finish the round at this score or under.
/// </summary>
public class QuestTypeScore : QuestTypeBase
{
    public QuestTypeScore(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
