using System.Collections.Generic;

/// <summary>
/// The options composing can give: those that may not repeat (EXDuplicationData) and those that
/// may (DuplicationData), one row each; a row gets the option text and whether it may repeat.
/// </summary>
public class ComposeInfo_ScrollViewController : InfinityScrollViewController
{
    public List<string> EXDuplicationData = new List<string>();
    public List<string> DuplicationData = new List<string>();

    public override void AddChild()
    {
        for (int i = 0; i < EXDuplicationData.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, EXDuplicationData[i], false);
        for (int i = 0; i < DuplicationData.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, DuplicationData[i], true);
    }
}
