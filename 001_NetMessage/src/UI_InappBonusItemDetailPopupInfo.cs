/*
 * Builds one card of the detail popup from either a goods entry or an in-app product, taking the
 * goods when both are given. The constructor looks up the item, icon, localized name, grade and
 * count once, and Draw paints them over the card background each frame. With neither source, or
 * with no item found, the card keeps an empty name, a count of zero and the rank's default value.
 */
using UnityEngine;

/// <summary>
/// One card of a bonus items' detail popup: the goods' item (or the in-app product's item) with
/// its grade, name and count.
/// </summary>
public class UI_InappBonusItemDetailPopupInfo : GuiControl
{
    private TexInfo m_BG;
    private TexInfo m_ItemIcon;
    private string m_strName = string.Empty;
    private int m_nCount;
    private NetMessage.eITEM_RANK m_eRank;

    public UI_InappBonusItemDetailPopupInfo(GuiControl parent, GoodsBase goods, InAppData inAppData, int index, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_itembg");
        // When the background texture is missing, the card still takes a 140 by 200 area, so the
        // popup's layout does not collapse.
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, m_BG != null ? m_BG.Width : 140f, m_BG != null ? m_BG.Height : 200f));
        ItemBase item = null;
        if (goods != null)
        {
            item = goods.m_Item;
            m_nCount = goods.m_iBuyValue;
        }
        else if (inAppData != null)
        {
            item = Singleton<ItemManager>.Instance.GetItem(inAppData._nItemId);
            m_nCount = inAppData.GetPlusItem(1)._nPlusCount;
        }
        if (item != null)
        {
            m_ItemIcon = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(item.m_iID));
            m_strName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
            m_eRank = item.m_eItemGrade;
        }
    }

    public override void Draw(Material mat)
    {
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
        }
        if (m_ItemIcon != null)
        {
            TextureMgr.Instance.DrawInfo(m_ItemIcon, mRect.center.x, mRect.center.y - 20f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawItemGrade(mRect.x + 10f * SCALE, mRect.y + 10f * SCALE, m_eRank, new Vector2(0.6f, 0.6f));
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax - 40f * SCALE, m_strName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        // A count of 1 or less draws no badge; a count of 3 draws "x3" at the card's top right.
        if (m_nCount > 1)
        {
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.xMax - 10f * SCALE, mRect.y + 10f * SCALE, "x" + m_nCount, Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }
        base.Draw(mat);
    }
}
