/*
 * An item button for coupon slots with its own normal, pressed and disabled textures. On click,
 * when its parent is a UI_CouponItemSlot, coupon-type and 100-type items go to the coupon
 * manager's DummyCoupon, while scratch items do nothing here.
 */
using UnityEngine;

public class UI_ItemBntBase : Gui2ImgTextBtn {
    public UI_ItemBntBase(GuiControl parent, string btnText, float marginx, float marginy)
        : base(parent, "ios_img_shop_event_itembtn", "ios_img_shop_event_itembtn_click", btnText, "font20", Color.black, Color.white, TextureMgr.AlignOPT.CENTER_BOT, marginx, marginy, ConstEHeader.EHTYPE.EH_NONE, 0.89f, false, 0f, 2f) 
    {
        mDisableImageName = TaiManager.Instance.GetInfo("ios_img_shop_event_itembtn_non");
    }

    public override void ClickAction() {
        base.ClickAction();

        // Any other parent gives null and skips the whole switch.
        UI_CouponItemSlot item = mParentControl as UI_CouponItemSlot;

        if (item != null) {
            switch (item.m_itemData.s_ItemType) {
                case CouponItem.eCouponItemType.TYPE_COUPON_ITEM_COUPON:
                case CouponItem.eCouponItemType.TYPE_COUPON_ITEM_100:
                    
                    Singleton<CouponManager>.Instance.DummyCoupon(item.m_itemData);
                    break;
                case CouponItem.eCouponItemType.TYPE_COUPON_ITEM_SCRATCH:
                break;
            }
        }
    }
}
