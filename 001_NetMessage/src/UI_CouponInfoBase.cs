/*
 * A button that shows coupon counts from the coupon manager and is skinned for the current event.
 * The constructor builds texture names from the event's info-button prefix and falls back to the
 * default pair if either lookup is missing. Update enables the button only while GetCoupon is
 * positive. Clicking it requests event info and opens the coupon window if none exists.
 */
using UnityEngine;
using NetMessage;

public class UI_CouponInfoBase : Gui2ImgBtn {
    int m_getCoupon;

    public UI_CouponInfoBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_05_normal", "ios_btn_05_click", alignOpt, marginx, marginy) {

        mImageName = TaiManager.Instance.GetInfo(Singleton<CouponManager>.Instance.m_CouponEvent.s_InfoBtn + "_normal");
        mDownImageName = TaiManager.Instance.GetInfo(Singleton<CouponManager>.Instance.m_CouponEvent.s_InfoBtn + "_click");

        if (mImageName == null || mDownImageName == null) {
            mImageName = TaiManager.Instance.GetInfo("ios_btn_05_normal");
            mDownImageName = TaiManager.Instance.GetInfo("ios_btn_05_click");
        }

        // Tall event textures (over 100 pixels) are drawn at 0.53 scale; the layout rect is sized
        // after this so it matches the drawn image.
        if (mImageName.mHeight > 100) {
            mImgScale = 0.53f;
        }

        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mImageName.Width * mImgScale, mImageName.Height * mImgScale);
        Init(parent, info);
    }

    public override void Draw(Material mat) {
        base.Draw(mat);

        // Two centred lines: the localized format filled with GetCoupon, 12 scaled units above
        // centre, then HaveCoupon, 8 units below.
        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 12f * SCALE
        , string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("RESULT_BUTTON_TEXT"), Singleton<CouponManager>.Instance.GetCoupon), Color.black, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 + 8f * SCALE
        , string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_2"), Singleton<CouponManager>.Instance.HaveCoupon), Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }

    public override void ClickAction() {
        Singleton<CNetwork>.Instance.GAME_REQ_COUPON_EVENT_INFO();

        if (Singleton<CouponManager>.Instance.m_UI_CouponBase == null) {
            new UI_Coupon();
        }

        base.ClickAction();
    }

    public override void Update(int timeElapsed) {
        // Re-evaluated every frame, so the button follows the count without further calls.
        if(Singleton<CouponManager>.Instance.GetCoupon > 0) {
            Enable = true;
        } else {
            Enable = false;
        }

        base.Update(timeElapsed);
    }
}
