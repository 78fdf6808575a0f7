/// <summary>
/// Catch this zone of the swing gauge.
/// </summary>
public class QuestTypeShotZone : QuestTypeBase
{
    public QuestTypeShotZone(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(int nValue)
    {
        return nValue == (int)m_fValue;
    }
}
