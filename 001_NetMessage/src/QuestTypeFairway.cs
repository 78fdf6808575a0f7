/// <summary>
/// Hit this share of fairways (percent) or more.
/// </summary>
public class QuestTypeFairway : QuestTypeBase
{
    public QuestTypeFairway(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue >= m_fValue;
    }
}
