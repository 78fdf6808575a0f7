/// <summary>
/// Leave the ball on the green this close (average over the round) or closer.
/// </summary>
public class QuestTypeNearPin : QuestTypeBase
{
    public QuestTypeNearPin(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue <= m_fValue;
    }
}
