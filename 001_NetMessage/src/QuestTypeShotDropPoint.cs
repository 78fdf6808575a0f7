using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drop a shot inside one of the marked circles.
/// </summary>
public class QuestTypeShotDropPoint : QuestTypeBase
{
    public class DropData
    {
        public Vector3 DropPoint;
        public float Radius;
    }

    private List<DropData> m_lstDropData;

    public QuestTypeShotDropPoint(List<DropData> lstDropData, int nRound, int nCount)
        : base(0f, nRound, nCount)
    {
        m_lstDropData = lstDropData;
    }

    protected override bool IsSuccess(Vector3 vBall)
    {
        return m_lstDropData.Exists(rx => Vector3.Distance(vBall, rx.DropPoint) <= rx.Radius);
    }
}
