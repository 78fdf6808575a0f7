/*
 * A close button for the coupon popup: clicking it shows the lobby banner again, destroys the
 * parent of the coupon manager's open coupon UI and clears that reference.
 */
using UnityEngine;

public class UI_CouponCloseBtn : Gui2ImgBtn {

    public UI_CouponCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy) { 
    }

    public override void ClickAction() {

        base.ClickAction();

        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(true);

        Singleton<CouponManager>.Instance.m_UI_CouponBase.Parent.Destroy(false);
        Singleton<CouponManager>.Instance.m_UI_CouponBase = null;
    }
}
