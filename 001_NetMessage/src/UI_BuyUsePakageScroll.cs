/*
 * Lists a package's goods as rows of a vertical scroll, one row per goods found through
 * GoodsManager. Each row draws the item's icon and its "name xcount" text. A lucky pack, or goods
 * without an item, show only "?".
 */
using UnityEngine;

/// <summary>
/// A package's contents as a vertical list: one row per goods of the package (PACKAGE1-10) with its
/// item, name and count; a lucky pack hides what its goods are.
/// </summary>
public class UI_BuyUsePakageScroll : GuiScrollY_EX1
{
    public UI_BuyUsePakageScroll(GuiControl parent, GoodsBase goods, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize, bool showOnly, bool luckyPack)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        if (goods == null)
        {
            return;
        }
        // A zero slot in m_iPackage is empty and is skipped, and goods that GoodsManager cannot
        // find add no row.
        for (int i = 0; i < goods.m_iPackage.Length; i++)
        {
            if (goods.m_iPackage[i] == 0)
            {
                continue;
            }
            GoodsBase content = Singleton<GoodsManager>.Instance.GetGoods(goods.m_iPackage[i]);
            if (content != null)
            {
                new UI_BuyUsePakageRow(this, content, luckyPack);
            }
        }
    }

    /// <summary>One goods of the package.</summary>
    private class UI_BuyUsePakageRow : GuiControl
    {
        private TexInfo m_ItemIcon;
        private string m_strName = string.Empty;

        public UI_BuyUsePakageRow(GuiControl parent, GoodsBase goods, bool luckyPack)
        {
            // The row spans the parent's width, divided by SCALE into the same unit as its 80
            // height.
            Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, parent.ControlRt.width / SCALE, 80f));
            // No icon is loaded here, so Draw shows only the "?" text.
            if (luckyPack || goods.m_Item == null)
            {
                m_strName = "?";
                return;
            }
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(goods.m_Item.m_iID));
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName) + " x" + goods.m_iBuyValue;
        }

        public override void Draw(Material mat)
        {
            if (m_ItemIcon != null)
            {
                // The icon is drawn at 60% size, left-aligned. The name starts 90 scaled units to
                // its right.
                TextureMgr.Instance.DrawInfo(m_ItemIcon, mRect.x, mRect.center.y, new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
            }
            TextureMgr.Instance.DrawFont("font20", mRect.x + 90f * SCALE, mRect.center.y, m_strName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
            base.Draw(mat);
        }
    }
}
