using System.Collections.Generic;

/// <summary>
/// The items of the play shop that can be taken into a match, one row each.
/// </summary>
public class PVPMatchItemScrollViewController : InfinityScrollViewController
{
    private List<PlayShopDataViewItem> m_Data = new List<PlayShopDataViewItem>();
    public List<PlayShopDataViewItem> Data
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
}
