using UnityEngine;

/// <summary>
/// Stop the ball within the value (metres) of the hole.
/// </summary>
public class QuestTypeApproachShot : QuestTypeBase
{
    private float m_fDistance;

    public QuestTypeApproachShot(float value, int round, int count)
        : base((int)value, round, count)
    {
        m_fDistance = value;
    }

    public override int CheckQuestProgress(Vector3 ballPos)
    {
        float fDist = CUtilPlugin.Instance.GetDistXZ(ballPos, CTerrain.Instance().GetHoleCupPos());
        return fDist <= m_fDistance ? ProgressCount + 1 : ProgressCount;
    }
}
