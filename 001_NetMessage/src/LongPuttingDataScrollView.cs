/*
 * Feeds a list of player hall scores to an infinite scroll view. Setting Data also stores its
 * count in m_DataCount, and AddChild creates one child from the first prefab for each entry,
 * passing that entry as the child's only argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class LongPuttingDataScrollView : InfinityScrollViewController
{
    private List<LongPuttingHallScore> m_Data = new List<LongPuttingHallScore>();

    public List<LongPuttingHallScore> Data
    {
        get
        {
            return this.m_Data;
        }
        set
        {
            this.m_Data = value;
            this.m_DataCount = this.m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int index = 0; index < this.m_Data.Count; ++index)
            this.m_InfinityScrollView.AddChild((this.m_InfinityScrollView.m_Prefabs[0] as Component).gameObject, new object[1]
            {
                (object) this.m_Data[index]
            });
    }
}
