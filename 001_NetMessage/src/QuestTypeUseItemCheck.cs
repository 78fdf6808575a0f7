/// <summary>
/// Use this item in the round.
/// </summary>
public class QuestTypeUseItemCheck : QuestTypeBase
{
    public QuestTypeUseItemCheck(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue != 0 && nValue == (int)m_fValue;
    }
}
