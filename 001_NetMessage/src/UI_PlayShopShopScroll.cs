/*
 * Builds one UI_PlayShopShopItem child for each non-empty entry of the five PlayShopMgr lists, in
 * the order club, golf bag, pin, ball, cover. It records a page number per kind in
 * PlayShopUIManager's shared dictionary. The constructor registers this list in PlayShopUIManager,
 * and CreatePlayShopScroll can run again to rebuild it; onDestroy clears that reference only while
 * it still points here. SetPage finds the first row whose kind value is at least the page and
 * scrolls to it. A row's tap writes the chosen entry and index back into PlayShopMgr, then either
 * sends a buy request or equips an owned item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play shop's item list: for each slot kind (club, golf bag, pin, ball, cover) a row of the
/// player's list for it (equipped, owned, then the shop's goods). PlayShopUIManager keeps the page
/// (row) where each kind starts; SetPage scrolls there. A tap on an owned item equips it, on a
/// shop goods buys it (the bought item is equipped when the answer arrives, PlayShop2BuyData).
/// </summary>
public class UI_PlayShopShopScroll : GuiScrollY_EX1
{
    /// <summary>
    /// Row height in unscaled units, which SetPage multiplies by SCALE to turn a row number into a
    /// scroll offset.
    /// </summary>
    private float m_fPageSize;

    public UI_PlayShopShopScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        m_fPageSize = pageSize;
        Singleton<PlayShopUIManager>.Instance._mPlayShopShopScroll = this;
        CreatePlayShopScroll();
    }

    public void CreatePlayShopScroll()
    {
        // Old rows are removed first, so a rebuild does not stack duplicate rows.
        DelChild();
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        Dictionary<UI_PlayShopEquipBase.eEquipBtnType, int> pages = Singleton<PlayShopUIManager>.Instance._dicPlayShopPage;
        // Cleared and refilled on each rebuild, so the dictionary holds just the five kinds added
        // below, at pages 0 to 4 in that order.
        pages.Clear();
        int page = 0;
        AddPage(pages, ref page, UI_PlayShopEquipBase.eEquipBtnType.CLUB, mgr._listCurClubItems);
        AddPage(pages, ref page, UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG, mgr._listCurClubBagItems);
        AddPage(pages, ref page, UI_PlayShopEquipBase.eEquipBtnType.PIN, mgr._listCurPinItems);
        AddPage(pages, ref page, UI_PlayShopEquipBase.eEquipBtnType.BALL, mgr._listCurBallItems);
        AddPage(pages, ref page, UI_PlayShopEquipBase.eEquipBtnType.COVER, mgr._listCurCoverItems);
        // an answer rebuilds the rows where the list was scrolled to
        SetPos(mStartY);
    }

    private void AddPage(Dictionary<UI_PlayShopEquipBase.eEquipBtnType, int> pages, ref int page, UI_PlayShopEquipBase.eEquipBtnType type, List<PlayShopDataViewItem> list)
    {
        // The page counts kinds, not rows: a kind with no rows still gets its own page number, and
        // the counter still advances.
        pages[type] = page;
        for (int i = 0; i < list.Count; i++)
        {
            // ITEM_EMPTY entries get no row, but i still counts them, so each row keeps its
            // entry's index in the full list for ClickAction.
            if (list[i]._eShopType != PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_EMPTY)
            {
                new UI_PlayShopShopItem(this, type, list[i], i);
            }
        }
        page++;
    }

    public void SetPage(int page)
    {
        int row = 0;
        // Scans the children in build order; with no match, row stays 0 and the list goes to the
        // top.
        for (int i = 0; i < mChildren.Count; i++)
        {
            UI_PlayShopShopItem item = mChildren[i] as UI_PlayShopShopItem;
            if (item != null && (int)item.Type >= page)
            {
                row = i;
                break;
            }
        }
        // The offset grows more negative with the row: row 3 with page size 100 and SCALE 1 gives
        // -300, or MinStartY when that is greater.
        SetPos(Mathf.Max(MinStartY, -row * m_fPageSize * SCALE));
    }

    public override void onDestroy()
    {
        if (Singleton<PlayShopUIManager>.Instance._mPlayShopShopScroll == this)
        {
            Singleton<PlayShopUIManager>.Instance._mPlayShopShopScroll = null;
        }
        base.onDestroy();
    }

    /// <summary>One entry of the list: its item, count and kind (equipped, owned, shop).</summary>
    private class UI_PlayShopShopItem : Gui2ImgBtn
    {
        private UI_PlayShopEquipBase.eEquipBtnType m_eType;
        private PlayShopDataViewItem m_View;
        private int m_nIndex;
        private TexInfo m_ItemIcon;

        public UI_PlayShopShopItem(GuiControl parent, UI_PlayShopEquipBase.eEquipBtnType type, PlayShopDataViewItem view, int index)
            : base(parent, "ios_btn_quickshop_item_normal", "ios_btn_quickshop_item_click", TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f)
        {
            m_eType = type;
            m_View = view;
            m_nIndex = index;
            // The icon is looked up once, from the entry's item id.
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(view._nItemId));
        }

        public UI_PlayShopEquipBase.eEquipBtnType Type
        {
            get { return m_eType; }
        }

        public override void Draw(Material mat)
        {
            base.Draw(mat);
            if (m_ItemIcon != null)
            {
                TextureMgr.Instance.DrawInfo(m_ItemIcon, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
            }
            // A count of 1 or less draws no label.
            if (m_View._nCount > 1)
            {
                TextureMgr.Instance.DrawFont("font20OutLine", mRect.xMax, mRect.yMax, "x" + m_View._nCount, Color.white, TextureMgr.AlignOPT.RIGHT_BOT);
            }
            // Shop goods also show their price, from GoodsManager, just under the row.
            if (m_View._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP && m_View._Goods != null)
            {
                TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, string.Format("{0:n0}", Singleton<GoodsManager>.Instance.GetPrice(m_View._Goods)),
                    Color.yellow, TextureMgr.AlignOPT.CENTER_TOP);
            }
        }

        public override void ClickAction()
        {
            base.ClickAction();
            PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
            // Set on every tap, whatever the entry's kind.
            mgr.PlayShop2SelectData = m_View;
            switch (m_eType)
            {
                // Cover has no case here; UI_PlayShopEquipCover always shows index 0 of its list.
                case UI_PlayShopEquipBase.eEquipBtnType.CLUB: mgr._nCurClubPlayShopItem = m_nIndex; break;
                case UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG: mgr._nCurClubbagPlayShopItem = m_nIndex; break;
                case UI_PlayShopEquipBase.eEquipBtnType.PIN: mgr._nCurPinPlayShopItem = m_nIndex; break;
                case UI_PlayShopEquipBase.eEquipBtnType.BALL: mgr._nCurBallPlayShopItem = m_nIndex; break;
            }
            if (m_View._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
            {
                // The error check runs before anything is sent; missing goods or a failed check
                // send nothing, and the return below skips the equip path either way.
                if (m_View._Goods != null && UIManager.Instance.ErrorCheck(m_View._Goods, true) == eErrorType.eErrorType_NONE)
                {
                    // Stored so that the buy answer can tell which entry was bought.
                    mgr.PlayShop2BuyData = m_View;
                    GoodsBuyRequest.Send(m_View._Goods);
                }
                return;
            }
            // Only owned inventory entries go on to be equipped.
            if (m_View._eShopType != PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN)
            {
                return;
            }
            switch (m_eType)
            {
                case UI_PlayShopEquipBase.eEquipBtnType.CLUB: mgr.EquipClub(m_View); break;
                case UI_PlayShopEquipBase.eEquipBtnType.CLUBBAG: mgr.EquipClubBag(m_View); break;
                case UI_PlayShopEquipBase.eEquipBtnType.COVER: mgr.EquipCover(m_View); break;
                // Pin and ball fall into default and are equipped as use items, together with
                // their ItemManager data.
                default: mgr.EquipUseItem(m_View, Singleton<ItemManager>.Instance.GetItem(m_View._nItemId)); break;
            }
        }
    }
}
