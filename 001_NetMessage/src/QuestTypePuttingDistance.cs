/// <summary>
/// Hole a putt from this distance (m) or farther.
/// </summary>
public class QuestTypePuttingDistance : QuestTypeBase
{
    public QuestTypePuttingDistance(int nValue, int nRound, int nCount)
        : base(nValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(float fDistance)
    {
        return fDistance > 0f && fDistance >= m_fValue;
    }
}
