using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The golf shop's right board: its tabs (clubs and gear, fashion, use items, storage items) and
/// the list of the goods the shop shows for the tab (GoodsManager.IsShowAtShop), in shop id
/// order. A row's tap selects its goods for the item board, whose buy button buys it.
/// </summary>
public class UI_ShopRightBorder : UI_ShopRightBorderBase
{
    public UI_ShopRightBorder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        string club = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_412");
        new UI_ShopClubTapBtn(this, "ios_icon_club", "ios_icon_club_click", club, TextureMgr.AlignOPT.RIGHT_TOP, 25f, 8f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
        new UI_ShopFashionTapBtn(this, "ios_icon_fashion", "ios_icon_fashion_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_413"),
            TextureMgr.AlignOPT.RIGHT_TOP, 133f, 8f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
        new UI_ShopUseTapBtn(this, "ios_icon_use", "ios_icon_use_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_414"),
            TextureMgr.AlignOPT.RIGHT_TOP, 241f, 8f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
        new UI_ShopEtcTapBtn(this, "ios_icon_pouch_off", "ios_icon_pouch_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1476"),
            TextureMgr.AlignOPT.RIGHT_TOP, 349f, 8f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
        GolfShopActionMgr.Instance.ShopRightBorder = this;
        AddScrollMenu((int)GolfShopActionMgr.Instance.mSelectLockerTap);
    }

    /// <summary>The item kinds a tab lists: clubs with bags and covers, fashion, use items, storage items.</summary>
    public static bool IsTabItem(UI_ShopRightBorderBase.TapIndex tap, gs.ITEM_TYPE type)
    {
        switch (tap)
        {
            case TapIndex.CLUB:
            case TapIndex.GOLFBAG:
            case TapIndex.COVER:
                return type == gs.ITEM_TYPE.ITEM_TYPE_CLUB || type == gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG || type == gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER;
            case TapIndex.FASHION:
                return type == gs.ITEM_TYPE.ITEM_TYPE_FASHION;
            case TapIndex.USE:
                return type == gs.ITEM_TYPE.ITEM_TYPE_USE;
            case TapIndex.ETC:
                return type == gs.ITEM_TYPE.ITEM_TYPE_ETC;
        }
        return false;
    }

    /// <summary>The goods a tab lists, in shop id order.</summary>
    public static List<GoodsBase> GetTabGoods(UI_ShopRightBorderBase.TapIndex tap)
    {
        List<GoodsBase> list = new List<GoodsBase>();
        foreach (GoodsBase goods in Singleton<GoodsManager>.Instance.GetAllGoods())
        {
            ItemBase item = goods.m_Item;
            if (item != null && IsTabItem(tap, item.m_eItemType) && Singleton<GoodsManager>.Instance.IsShowAtShop(goods))
            {
                list.Add(goods);
            }
        }
        list.Sort((a, b) => a.m_iGoodsID.CompareTo(b.m_iGoodsID));
        return list;
    }

    protected override UI_ShopScroll FactoryScrollMenu(int nTapNum)
    {
        UI_ShopScroll scroll = new UI_ShopScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 20f, 80f, 540f, 440f);
        foreach (GoodsBase goods in GetTabGoods((TapIndex)nTapNum))
        {
            new UI_ShopItemListBtn(scroll, "ios_btn_shoplist_normal", "ios_btn_shoplist_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f,
                ConstEHeader.EHTYPE.GUI_EVENT_NONE, goods);
        }
        GolfShopActionMgr.Instance.ScrollY = scroll;
        return scroll;
    }
}
