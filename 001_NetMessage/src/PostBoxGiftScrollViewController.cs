using System.Collections.Generic;

/// <summary>
/// The in-app products of one category that can be sent as a gift from the post box.
/// </summary>
public class PostBoxGiftScrollViewController : InfinityScrollViewController
{
    public InAppData.eCategory Category;

    public override void AddChild()
    {
        List<InAppData> list = Singleton<InAppManager>.Instance.GetInAppGiftItemList(Category);
        if (list == null)
            return;

        for (int i = 0; i < list.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, list[i]);
    }
}
