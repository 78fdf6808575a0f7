// MainShopManager's part that reads the shop goods (it builds once GoodsManager does).
public partial class MainShopManager
{
    /// <summary>The item the goods of a main shop id sells (0 when there are no such goods).</summary>
    public int GetMainShopItemID(int shopID)
    {
        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(shopID);
        return goods != null ? goods.m_iItemID : 0;
    }
}
