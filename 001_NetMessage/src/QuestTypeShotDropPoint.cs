/*
 * The quest keeps an ordered list of target circles. A drop within a circle's horizontal radius
 * (GetDistXZ) counts as progress and moves the quest to the next circle.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drop the ball inside the circles of the quest, one after another: the current circle is the
/// next one not yet hit.
/// </summary>
public class QuestTypeShotDropPoint : QuestTypeBase
{
    public class DropData
    {
        public Vector3 DropPoint;
        public float Radius;
    }

    private List<DropData> m_listDropData;
    public DropData m_CurrentData;

    public QuestTypeShotDropPoint(List<DropData> dropInfo, int round, int count)
        : base(0, round, count)
    {
        m_listDropData = dropInfo ?? new List<DropData>();
        SetCurrentData(0);
    }

    private void SetCurrentData(int index)
    {
        if (m_listDropData.Count == 0)
        {
            // An empty list still gets a blank circle, so CheckQuestProgress always has one to
            // read.
            m_CurrentData = new DropData();
            return;
        }
        // Clamping holds on the last circle once every circle has been hit. For example, with 3
        // circles, progress 3 gives index 2.
        m_CurrentData = m_listDropData[Mathf.Clamp(index, 0, m_listDropData.Count - 1)];
    }

    public override int CheckQuestProgress(Vector3 ballPos)
    {
        if (CUtilPlugin.Instance.GetDistXZ(ballPos, m_CurrentData.DropPoint) > m_CurrentData.Radius)
            return ProgressCount;

        int progress = ProgressCount + 1;
        // Progress is also the index of the next circle, so both move forward together.
        SetCurrentData(progress);
        return progress;
    }

    public override void MakeQuest()
    {
        base.MakeQuest();
        SetCurrentData(0);
    }

    public override void ResetQuestProgress()
    {
        base.ResetQuestProgress();
        SetCurrentData(0);
    }
}
