using UnityEngine;

/// <summary>
/// Stop a shot this close (m) to the hole cup or closer.
/// </summary>
public class QuestTypeApproachShot : QuestTypeBase
{
    public QuestTypeApproachShot(float fValue, int nRound, int nCount)
        : base(fValue, nRound, nCount)
    {
    }

    protected override bool IsSuccess(Vector3 vBall)
    {
        return Vector3.Distance(vBall, CTerrain.Instance().GetHoleCupPos()) <= m_fValue;
    }
}
