using System.Collections.Generic;

/// <summary>
/// The rewards of one level package that are given free or bought in-app (m_GiveType), one row
/// each in level order.
/// </summary>
public class LevelUpScrollController : InfinityScrollViewController
{
    public LevelPackageItem.eGiveType m_GiveType;
    public int m_PackageIndex;

    public override void AddChild()
    {
        List<LevelPackageItem> items = Singleton<LevelPackageMgr>.Instance.GetLevelPackageItemList(m_PackageIndex, m_GiveType);
        if (items == null)
            return;

        for (int i = 0; i < items.Count; ++i)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, items[i]);
    }
}
