/// <summary>
/// Stop the power bar at this percent or more.
/// </summary>
public class QuestTypeBarGauge : QuestTypeBase
{
    public QuestTypeBarGauge(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue >= m_fValue;
    }
}
