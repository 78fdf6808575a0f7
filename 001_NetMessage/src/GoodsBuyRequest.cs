using gs;

/// <summary>The buy request of shop goods (kept apart from GoodsManager, which only holds the goods).</summary>
public static class GoodsBuyRequest
{
    /// <summary>
    /// Sends the buy request of the goods, by the kind of item they sell: a package, a club, a
    /// cover, a golf bag, a fashion set, a storage item or a use item, paid with the goods' price type. The
    /// answer's handler takes the money and adds the item. False when nothing was sent.
    /// </summary>
    public static bool Send(GoodsBase kGoods)
    {
        if (kGoods == null)
            return false;

        CNetwork net = Singleton<CNetwork>.Instance;
        byte moneyType = (byte)kGoods.m_ePriceType;
        if (kGoods.m_bBuyLimited)
            Singleton<GoodsManager>.Instance.SetBuyLimitedShopId(kGoods.m_iGoodsID);

        if (kGoods.m_bPackage)
            return net.GAME_REQ_PACKAGE_BUY(kGoods.m_iGoodsID);

        ItemBase item = kGoods.m_Item != null ? kGoods.m_Item : Singleton<ItemManager>.Instance.GetItem(kGoods.m_iItemID);
        if (item == null)
            return false;

        switch (item.m_eItemType)
        {
            case ITEM_TYPE.ITEM_TYPE_CLUB:
                return net.GAME_REQ_CLUB_BUY(kGoods.m_iGoodsID, moneyType);
            case ITEM_TYPE.ITEM_TYPE_CLUBCOVER:
                return net.GAME_REQ_CORVER_BUY(kGoods.m_iGoodsID, moneyType);
            case ITEM_TYPE.ITEM_TYPE_GOLFBAG:
                net.GAME_REQ_GOLFBAG_BUY(kGoods.m_iGoodsID, moneyType);
                return true;
            case ITEM_TYPE.ITEM_TYPE_FASHION:
                // a fashion set is bought as a package, whose answer gives its fashion
                return net.GAME_REQ_PACKAGE_BUY(kGoods.m_iGoodsID);
            case ITEM_TYPE.ITEM_TYPE_ETC:
                return net.GAME_REQ_ETC_BUY(kGoods.m_iGoodsID);
            case ITEM_TYPE.ITEM_TYPE_USE:
                return net.GAME_REQ_USE_BUY(kGoods.m_iGoodsID, moneyType);
        }
        return false;
    }
}
