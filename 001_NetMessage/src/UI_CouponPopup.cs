/*
 * Full-screen modal host at layer 900. It dims the whole screen with 60% black and builds, as its
 * child, the coupon popup that matches the item's type.
 */
using UnityEngine;

public class UI_CouponPopup : GuiControl
{
    public UI_CouponPopup(CouponItem data)
    {
        OriginalInfo originalInfo = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, originalInfo);
        SetLayer(900);

        EnterResultPopup(data);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.6f));
        base.Draw(mat);
    }

    /// <summary>
    /// Only items found as values in CouponManager's coupon data are shown. The coupon type popup
    /// is also stored in the manager, while the scratch popup exists only as a child of this host.
    /// Other types leave just the dimmed screen.
    /// </summary>
    public void EnterResultPopup(CouponItem pItem)
    {
        if (Singleton<CouponManager>.Instance.m_dicCouponData.ContainsValue(pItem) == true)
        {
            switch (pItem.s_ItemType)
            {
                case CouponItem.eCouponItemType.TYPE_COUPON_ITEM_COUPON:
                    Singleton<CouponManager>.Instance.m_UI_CouponPopupCoupon = new UI_CouponPopupCoupon(this, pItem);
                    break;
                case CouponItem.eCouponItemType.TYPE_COUPON_ITEM_SCRATCH:
                    new UI_CouponPopupScratch(this, pItem);
                    break;
                default:
                    break;
            }
        }
        else
        {
            Singleton<LogManager>.Instance.Log("devlog] There is no Item as it.");
        }
    }
}
