/*
 * A prize slot sized by its background texture. The constructor adds one entry button as its only
 * child. Update enables it each frame only while the held coupons reach the prize's price. Draw
 * paints the background, the picture at 0.8 scale, the name, the price in orange and the tries
 * made. A tap the children don't take opens the prize's info popup.
 */
using UnityEngine;

/// <summary>
/// A prize of the coupon window: its picture, name and coupon price, the tries made, and the entry
/// button (UI_ItemBntBase); a tap on the picture shows the prize in full.
/// </summary>
public class UI_CouponItemSlot : GuiControl
{
    public CouponItem m_itemData;

    private TexInfo m_texBG = TaiManager.Instance.GetInfo("ios_img_shop_event_itembg");

    public UI_CouponItemSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, CouponItem data)
    {
        m_itemData = data;
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, (float)m_texBG.Width, (float)m_texBG.Height);
        Init(parent, info);

        new UI_ItemBntBase(this, Singleton<LocalizedMgr>.Instance.GetLocalText("ENTRY_BUTTON_NAME_1"), 0f, 10f);
    }

    public override void Update(int timeElapsed)
    {
        // This relies on the entry button being child 0, the only child the constructor adds.
        UI_ItemBntBase btn = GetChildControl(0) as UI_ItemBntBase;
        if (btn != null)
            btn.Enable = Singleton<CouponManager>.Instance.HaveCoupon >= m_itemData.s_NeedCoupon;
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.x, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(m_itemData.s_ItemImg, mRect.center.x, mRect.y + 60f * scale, new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The item's own name key is used when the prize has an item; otherwise s_ItemName is
        // used.
        string name = m_itemData.s_Item != null ? m_itemData.s_Item.m_strName : m_itemData.s_ItemName;
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 115f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(name), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 138f * scale, string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_1"), m_itemData.s_NeedCoupon), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 160f * scale, string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_3"), m_itemData.s_TryCnt), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        base.Draw(mat);
    }

    public override bool onTap_1(Vector2 position)
    {
        // Children see the tap first, so a tap on the entry button does not also open the info
        // popup.
        if (base.onTap_1(position))
            return true;

        // Every unhandled tap creates a new info popup, and the tap counts as handled.
        new UI_CouponItemInfo(this, m_itemData);
        return true;
    }
}
