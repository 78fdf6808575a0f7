using System.Collections.Generic;

/// <summary>
/// Pages of the chance rules, one per guide, drawn from the page prefab of the message box.
/// </summary>
public class ChanceRuleUIScrollView : InfinityScrollViewController
{
    private List<ChanceGuideInfo> m_Data = new List<ChanceGuideInfo>();
    public List<ChanceGuideInfo> Data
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
