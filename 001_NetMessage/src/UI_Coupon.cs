using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The coupon event window over the lobby: the prizes, how rounds earn coupons (a rolling line),
/// the coupons held and earned, and the close button. Its coupon button is CouponManager's
/// m_UI_CouponBase while it is open (closing destroys the button's parent, this window).
/// </summary>
public class UI_Coupon : GuiControl
{
    private TexInfo m_texBG = TaiManager.Instance.GetInfo("img_coupon_bg");

    public UI_Coupon()
    {
        OriginalInfo rt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, rt);
        SetLayer(2);

        // the board's top-left corner, the window centred on the screen
        float scale = TextureMgr.Instance.SCALE;
        float left = (Screen.width / scale - m_texBG.Width) / 2;
        float top = (Screen.height / scale - m_texBG.Height) / 2;

        int i = 0;
        foreach (KeyValuePair<int, CouponItem> kvp in Singleton<CouponManager>.Instance.m_dicCouponData)
        {
            new UI_CouponItemSlot(this, TextureMgr.AlignOPT.LEFT_TOP, left + 40f + 180f * (i % 4), top + 90f + 200f * (i / 4), kvp.Value);
            ++i;
        }

        new UI_CouponRollingCondition(this, Color.white, TextureMgr.AlignOPT.LEFT_TOP, left + (m_texBG.Width - 600f) / 2, top + 50f, 600f, 30f);
        Singleton<CouponManager>.Instance.m_UI_CouponBase = new UI_CouponInfoBase(this, TextureMgr.AlignOPT.LEFT_TOP, left + m_texBG.Width - 230f, top + m_texBG.Height - 90f);
        new UI_CouponCloseBtn(this, TextureMgr.AlignOPT.LEFT_TOP, left + m_texBG.Width - 60f, top);

        UIManager.Instance.UGUIPrefabShow<UI_LobbyBanner>(false);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.6f));
        TextureMgr.Instance.DrawInfo(m_texBG, new Vector2(mRect.center.x, mRect.center.y), TextureMgr.AlignOPT.CENTER_MID);
        base.Draw(mat);
    }

    public override bool IsContains(Vector2 pos)
    {
        return true;
    }
}
