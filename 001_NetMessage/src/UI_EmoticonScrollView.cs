/*
 * Scroll controller that adds one emoticon cell per index in Data, using the first prefab slot or,
 * when that slot is empty, a prefab loaded from resources.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_EmoticonScrollView : InfinityScrollViewController
{
    private List<int> m_Data = new List<int>();
    public List<int> Data
    {
        get { return m_Data; }
        // Assign a new list through this setter so m_DataCount matches; adding to the existing
        // list does not update the count.
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

	public UI_EmoticonScrollView()
	{
	}

    public override void AddChild()
    {
        InfinityCell prefab = m_InfinityScrollView.m_Prefabs[0];

        for (int i = 0; i < m_Data.Count; i++)
        {
            if (prefab == null)
            {
                prefab = ResourceLoader.Load<InfinityCell>("UIPrefab/Common/emoticon_bg");
                Debug.LogError("UI_EmoticonScrollView Prefab null");
            }
            else
            {
                m_InfinityScrollView.AddChild(prefab.gameObject, m_Data[i]);
            }
        }
    }
}
