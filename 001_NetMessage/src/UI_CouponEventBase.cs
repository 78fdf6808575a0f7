/*
 * Draws the coupon-event badge: a background image centred on the parent, with the event's
 * remaining time in orange below its centre, and it hosts a bubble control to its left. Update
 * advances the top animation it shares with the coupon manager's event. Update destroys the badge
 * once the event end time has passed. Touching it requests fresh event info from the server and
 * opens a coupon window only if the manager holds none, so repeated taps don't stack windows.
 */
using UnityEngine;
using System;
using NetMessage;

public class UI_CouponEventBase : GuiControl {
    TexInfo mBGImg = TaiManager.Instance.GetInfo("Main_Coupon_Event");
    DateTime eTime;
    IKAniState mEffectAni;

    private TextureMgr.AlignOPT mAlign;
    private float mMarginX;
    private float mMarginY;
    private float mScale = 1f;

    public UI_CouponEventBubble mBubble;

    public UI_CouponEventBase(GuiControl parent, float aMarginX, float aMarginY, float scale)
    {
        mScale = scale;
        mMarginX = aMarginX;
        mMarginY = aMarginY;

        mEffectAni = Singleton<CouponManager>.Instance.m_CouponEvent.s_topAni;
        mEffectAni.SetAlign(TextureMgr.AlignOPT.LEFT_TOP);

        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, mMarginX, mMarginY, mBGImg.Width *mScale, mBGImg.Height *mScale);
        Init(parent, info);

        // The bubble sits 2.8 background widths left of this control; the width is unscaled, so
        // mScale does not change the gap.
        mBubble = new UI_CouponEventBubble(this, 0 - mBGImg.Width * 2.8f, 0);
    }

    public override void Draw(Material mat) {
        // 튜토리얼에서는 그리기 스킵하기
        if (Singleton<TutorialManager>.Instance.IsTutorialPlaying()) {
            return;
        }

        float scale = TextureMgr.Instance.SCALE;

        TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.center.x, mRect.center.y), new Vector2(mScale, mScale), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // Remaining time is recomputed every frame from the event end time held by the coupon
        // manager.
        TimeSpan time = Singleton<TimeManager>.Instance.GetRemainTime(Singleton<CouponManager>.Instance.m_CouponEvent.EndTime);

        string timeStr = CUtil.Instance.GetStrRemainTime(time);

        // Offsets are design units multiplied by the global SCALE and by this badge's mScale, so
        // the text moves and shrinks with the badge.
        TextureMgr.Instance.DrawFontOld("font20_Main", mRect.center.x + -3 * SCALE *mScale, mRect.center.y + 42 * SCALE * mScale, timeStr, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 1, 0.75f * mScale);

        base.Draw(mat);
    }

    public override void Update(int timeElapsed) {
        base.Update(timeElapsed);
        mEffectAni.ToNext(timeElapsed);

        // A negative total means the end time has already passed.
        if (Singleton<TimeManager>.Instance.GetRemainTime(Singleton<CouponManager>.Instance.m_CouponEvent.EndTime).TotalSeconds < 0) {
            Destroy(false);
        }
    }

    public override bool onTouchUp_1(Vector2 position) {
        Singleton<CNetwork>.Instance.GAME_REQ_COUPON_EVENT_INFO();
        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1f);

        if (Singleton<CouponManager>.Instance.m_UI_CouponBase == null) {
            new UI_Coupon();
        }

        return true;
    }
}
