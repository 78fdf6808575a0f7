/*
 * AddChild adds one first-prefab row per friend in list order, passing the friend as the row's
 * data.
 */
using System.Collections.Generic;

/// <summary>
/// The friends of the friend screen, one row each.
/// </summary>
public class FriendListScrollView : InfinityScrollViewController
{
    private List<FriendData> m_Data = new List<FriendData>();
    public List<FriendData> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            // The setter keeps m_DataCount in step with each newly assigned list.
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i]);
    }
}
