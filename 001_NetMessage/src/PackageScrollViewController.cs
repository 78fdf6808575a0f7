using System.Collections.Generic;

/// <summary>
/// The contents of UIPackageBox: the drop list of a chance shop (m_bJustItemDropList), or the
/// bonus and the goods of the package m_goods, one PackageItemCell each.
/// </summary>
public class PackageScrollViewController : InfinityScrollViewController
{
    public bool m_bJustItemDropList;
    public bool m_IsLuckyPack;
    public GoodsBase m_goods;

    private List<ChanceDropList> m_Data = new List<ChanceDropList>();
    public List<ChanceDropList> Data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            m_DataCount = m_Data.Count;
        }
    }

    /// <summary>
    /// Goods of the package that the shop data lacks are left out.
    /// </summary>
    public override void AddChild()
    {
        if (m_bJustItemDropList)
        {
            for (int i = 0; i < m_Data.Count; ++i)
                m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_Data[i]);
            return;
        }

        if (m_goods == null)
            return;

        if (m_goods.GetPlusItem(2)._plusType != NetMessage.ePLUS_TYPE.PLUS_NONE)
            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, m_goods, PackageItemCell.eCellType.BONUS);

        for (int i = 0; i < m_goods.m_iPackage.Length; ++i)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(m_goods.m_iPackage[i]);
            if (goods == null || goods.m_Item == null)
                continue;

            m_InfinityScrollView.AddChild(m_InfinityScrollView.m_Prefabs[0].gameObject, goods, PackageItemCell.eCellType.NONE);
        }
    }
}
