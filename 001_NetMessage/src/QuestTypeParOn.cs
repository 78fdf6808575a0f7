/// <summary>
/// Reach this share of greens in regulation (percent) or more.
/// </summary>
public class QuestTypeParOn : QuestTypeBase
{
    public QuestTypeParOn(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue >= m_fValue;
    }
}
