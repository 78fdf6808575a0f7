/*
 * Shows the result of a scratch coupon: the item image, then either success texts or failure texts
 * depending on Success. Success is set from outside through the property and stays false until
 * then. The only button is a centered UI_CouponEntryOnce, whose click does nothing while it sits
 * on this popup, so it only shows whether a use is affordable.
 */
using gs;
using NetMessage;
using UnityEngine;

public class UI_CouponPopupScratch : UI_CouponPopupBase
{
    public UI_CouponPopupScratch(GuiControl parent, CouponItem data)
        : base(parent, null)
    {
        float scale = TextureMgr.Instance.SCALE;

        m_item = data;

        // 쿠폰을 가진 수 만큼 확인하여 한번 사용할지 모두 사용할지 컨트롤
        centerButton = new UI_CouponEntryOnce(this, 0, 55, data); 
    }

    public bool Success
    {
        get { return m_Success; }
        set { m_Success = value; }
    }
    
    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;

        float pos_x = m_texBG.Width / 2 * scale;
        float pos_y = 40 * scale;
        
        TextureMgr.Instance.DrawInfo(m_item.s_ItemImg, mRect.x + pos_x, mRect.y + pos_y, new UnityEngine.Vector2(1.15f, 1.15f), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        // The success branch shows the raw item name, while the coupon type popup passes the name
        // through localization.
        if (m_Success)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (122 * scale), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("COUPON_POPUP_TEXT_1"), m_item.s_ItemName), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (151 * scale), string.Format("Check your MailBox."), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
            TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (177 * scale), string.Format("Congraturation!!"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (128 * scale), string.Format("Fail"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + pos_x, mRect.y + pos_y + (161 * scale), string.Format("Try next Chance"), UnityEngine.Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }
    }

    private CouponItem m_item;
    private bool m_Success;
}
