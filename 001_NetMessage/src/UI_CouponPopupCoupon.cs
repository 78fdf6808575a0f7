/*
 * Builds the coupon type popup and its buttons. UI_CouponEntryOnce spends one use, and
 * UI_CouponEntryMore spends as many uses as the player can afford. That count is HaveCoupon
 * divided by the item's s_NeedCoupon with integer division, so 7 coupons at 3 each gives 2. The
 * two buttons find each other among the parent's children: when even one use is unaffordable, the
 * More button moves the Once button to the center and destroys itself. The close button destroys
 * the whole host popup and clears the manager's popup references.
 */
using gs;
using NetMessage;
using UnityEngine;
#region UI_CouponEntryOnce Class

public class UI_CouponEntryOnce : Gui2ImgTextBtn
{
    public UI_CouponEntryOnce(GuiControl parent, float marginx, float marginy, CouponItem data)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", Singleton<LocalizedMgr>.Instance.GetLocalText("ENTRY_BUTTON_NAME_2"), "font20", Color.black, Color.white, 
        TextureMgr.AlignOPT.CENTER_BOT, marginx, marginy, ConstEHeader.EHTYPE.LOBBY)
    {
        m_item = data;

        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_popup_02_non");

        // Disabled when one use is unaffordable. Neither this constructor nor Refresh enables it
        // again.
        if (Singleton<CouponManager>.Instance.HaveCoupon < m_item.s_NeedCoupon)
            Enable = false;
    }

    public override void ClickAction()
    {
        // Inside a scratch popup the click does nothing here; only a coupon type popup spends
        // coupons through DummyCoupon.
        UI_CouponPopupScratch scratchPopup = mParentControl as UI_CouponPopupScratch;

        if (scratchPopup != null)
            return;

        Singleton<CouponManager>.Instance.DummyCoupon(m_item);
    }

    public override void Refresh()
    {
        float scale = TextureMgr.Instance.SCALE;

        if (Singleton<CouponManager>.Instance.HaveCoupon < m_item.s_NeedCoupon)
            Enable = false;

        // 쿠폰을 여러장 사용했을때 가능한 만큼 사용에 대한 버튼 안내
        for (var i = 0; i < mParentControl.GetChildControlCount(); ++i)
        {
            UI_CouponEntryMore tmpMore = mParentControl.GetChildControl(i) as UI_CouponEntryMore;
            if (tmpMore != null)
            {
                // Keeps the sibling More button's count in step with the current coupon total, for
                // example 5 coupons at 2 each shows 2.
                tmpMore.SetBtnText(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("ENTRY_BUTTON_NAME_3"), Singleton<CouponManager>.Instance.HaveCoupon / m_item.s_NeedCoupon));
            }
        }
        base.Refresh();
    }

    private CouponItem m_item;
}
#endregion

#region UI_CouponEntryMore Class

public class UI_CouponEntryMore : Gui2ImgTextBtn
{
    public UI_CouponEntryMore(GuiControl parent, string btnText, float marginx, float marginy, CouponItem data)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", btnText, "font20", Color.black, Color.white,
        TextureMgr.AlignOPT.CENTER_BOT, marginx, marginy, ConstEHeader.EHTYPE.LOBBY)
    {
        float scale = TextureMgr.Instance.SCALE;

        m_item = data;

        // The integer division requires s_NeedCoupon to be nonzero.
        m_moreCnt = Singleton<CouponManager>.Instance.HaveCoupon / m_item.s_NeedCoupon;

        // 1장밖에 없는 쿠폰이 있다면 쿠폰을 1장만 사용할수 있는 버튼을 가운데로 
        for (var i = 0; i < mParentControl.GetChildControlCount(); ++i)
        {
            UI_CouponEntryOnce tmpOnce = mParentControl.GetChildControl(i) as UI_CouponEntryOnce;
            // Relies on the Once button already being a child, which holds because
            // UI_CouponPopupCoupon creates it first. Moving it 96 right from its -96 margin puts
            // it at the center before this button removes itself.
            if (Singleton<CouponManager>.Instance.HaveCoupon < m_item.s_NeedCoupon && tmpOnce != null)
            {
                tmpOnce.SetPosition(tmpOnce.GetRect.x + 96 * scale, tmpOnce.GetRect.y);
                Destroy();
            }
        }
    }

    public override void ClickAction()
    {
        // The count is recomputed at click time, so it reflects coupons spent since the popup
        // opened.
        m_moreCnt = Singleton<CouponManager>.Instance.HaveCoupon / m_item.s_NeedCoupon;

        Singleton<CouponManager>.Instance.DummyCouponAllin(m_item, m_moreCnt);
    }

    public override void Refresh()
    {
        m_moreCnt = Singleton<CouponManager>.Instance.HaveCoupon / m_item.s_NeedCoupon;
        float scale = TextureMgr.Instance.SCALE;

        for (var i = 0; i < mParentControl.GetChildControlCount(); ++i)
        {
            UI_CouponEntryOnce tmpOnce = mParentControl.GetChildControl(i) as UI_CouponEntryOnce;
            if (Singleton<CouponManager>.Instance.HaveCoupon < m_item.s_NeedCoupon && tmpOnce != null)
            {
                tmpOnce.SetPosition(tmpOnce.GetRect.x + 96 * scale, tmpOnce.GetRect.y);
                // On refresh the centered Once button is also disabled, because the same condition
                // means not even one use is affordable.
                tmpOnce.Enable = false;

                Destroy();
            }
        }
        base.Refresh();
    }

    private CouponItem m_item;
    private int m_moreCnt;
}
#endregion

#region Parent UI_CouponPopupCoupon Class
public class UI_CouponPopupCoupon : UI_CouponPopupBase
{
    public UI_CouponPopupCoupon(GuiControl parent, CouponItem data)
        : base(parent, null)
    {
        float scale = TextureMgr.Instance.SCALE;

        // The base constructor was given null for the item and does not use it, so the item is
        // kept here in m_item.
        m_item = data;

        string moreText = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("ENTRY_BUTTON_NAME_3"), Singleton<CouponManager>.Instance.HaveCoupon / m_item.s_NeedCoupon);

        // Creation order matters: UI_CouponEntryMore searches the existing children for this Once
        // button while it is being constructed.
        leftButton =  new UI_CouponEntryOnce(this, -96, 55, data);              // 쿠폰 1장만 사용
        rightButton = new UI_CouponEntryMore(this, moreText, 96, 55, data);     // 쿠폰을 가진 수 만큼 사용
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;

        // Half the scaled background width is the popup's horizontal center. The image and texts
        // are center-aligned on it and stacked downward at 122, 157 and 186 unscaled units.
        float pos_x = m_texBG.Width / 2 * scale;
        float pos_y = 31 * scale;

        TextureMgr.Instance.DrawInfo(m_item.s_ItemImg, mRect.x + pos_x, mRect.y + pos_y, new UnityEngine.Vector2(1.15f, 1.15f), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (122 * scale), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_POPUP_TEXT_1"), Singleton<LocalizedMgr>.Instance.GetLocalText(m_item.s_ItemName)), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (157 * scale), string.Format("{0} {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_TEXT_3"), m_item.s_TryCnt), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
        TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (186 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_POPUP_TEXT_2"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
    }

    private CouponItem m_item;
}
#endregion

#region UI_CouponPopupCloseBtn
public class UI_CouponPopupCloseBtn : Gui2ImgBtn
{
    public UI_CouponPopupCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.LOBBY)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        // mParentControl is the popup this button sits on, and its Parent is the full-screen
        // UI_CouponPopup, so this removes the dimmed host and everything in it.
        mParentControl.Parent.Destroy();
        // Both references are cleared whichever popup was open, so the manager keeps no reference
        // to the destroyed popup.
        Singleton<CouponManager>.Instance.m_UI_CouponPopupCoupon = null;
        Singleton<CouponManager>.Instance.m_UI_CouponPopupScratch = null;
    }
}
#endregion
