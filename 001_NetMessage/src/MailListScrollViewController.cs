using System.Collections.Generic;

/// <summary>
/// The mails of one post box tab, one MailListCellview each.
/// </summary>
public class MailListScrollViewController : InfinityScrollViewController
{
    private List<Post> m_Data = new List<Post>();
    public List<Post> Data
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
