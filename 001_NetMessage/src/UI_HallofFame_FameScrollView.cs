using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The members of the hall of fame, one UI_HallofFame_FameInfoCell each.
/// </summary>
public class UI_HallofFame_FameScrollView : InfinityScrollViewController
{
    private List<HallOfFameMainMemberListData> m_Data = new List<HallOfFameMainMemberListData>();
    public List<HallOfFameMainMemberListData> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    public override void AddChild()
    {
        for (int i = 0; i < m_Data.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i]);
    }

    /// <summary>
    /// Selects the first member, as a tap on its row does.
    /// </summary>
    public void PickOne()
    {
        GameObject row;
        if (!m_InfinityScrollView.DrawObject.TryGetValue(0, out row))
            return;

        UI_HallofFame_FameInfoCell cell = row.GetComponent<UI_HallofFame_FameInfoCell>();
        if (cell == null)
            return;

        cell.m_tglSelf.isOn = true;
        cell.OnToggle();
    }
}
