/*
 * Shows a small coupon event tip anchored to the parent's top right corner: a background, the
 * event item's image and localized name, and a header text. The constructor copies the name and
 * image from CouponManager's coupon data into the shared m_CouponEvent record, which Draw and
 * SubDraw then read every frame. Update keeps the tip fully visible for s_tipTime seconds,
 * restarting that wait while a tutorial runs, then fades it out and destroys it. A touch release
 * ends it at once.
 */
using gs;

public class UI_CouponEventBubble : GuiControl
{
    public UI_CouponEventBubble(GuiControl parent, float marginx, float marginy)
    {
        // m_BG is set by a field initializer, so it is already loaded here even though it is
        // declared further down. The control's size is the background texture's size.
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.RIGHT_TOP, marginx, marginy, m_BG.Width, m_BG.Height);
        Init(parent, info);

        // When the event's item index has no coupon data, the name becomes empty and the image
        // null, so the tip shows no item.
        if (Singleton<CouponManager>.Instance.m_dicCouponData.ContainsKey(Singleton<CouponManager>.Instance.m_CouponEvent.s_iItemIdx) == true)
        {
            Singleton<CouponManager>.Instance.m_CouponEvent.s_itemName = Singleton<CouponManager>.Instance.m_dicCouponData[Singleton<CouponManager>.Instance.m_CouponEvent.s_iItemIdx].s_ItemName;
            Singleton<CouponManager>.Instance.m_CouponEvent.s_tipItemImg = Singleton<CouponManager>.Instance.m_dicCouponData[Singleton<CouponManager>.Instance.m_CouponEvent.s_iItemIdx].s_ItemImg;
        }
        else
        {
            Singleton<CouponManager>.Instance.m_CouponEvent.s_itemName = string.Empty;
            Singleton<CouponManager>.Instance.m_CouponEvent.s_tipItemImg = null;
        }

        m_Alpha = 1.0f;
    }

    private float m_Alpha = 1.0f;
    private TexInfo m_BG = TaiManager.Instance.GetInfo("img_coupon_icon_info_bg");

    public override void Draw(UnityEngine.Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

        float pos_x = mRect.x + (0 * scale);

        // The background sits 10 left and 5 up of the control rect, in unscaled units multiplied
        // by SCALE. Every part uses m_Alpha, so they fade together.
        TextureMgr.Instance.DrawInfo(m_BG, pos_x + (-10 * scale), mRect.y + (-5 * scale), UnityEngine.Vector2.one, new UnityEngine.Color(1.0f, 1.0f, 1.0f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(Singleton<CouponManager>.Instance.m_CouponEvent.s_tipItemImg, pos_x + (59 * scale), mRect.y + (38 * scale), new UnityEngine.Vector2(0.7f, 0.7f), new UnityEngine.Color(1.0f, 1.0f, 1.0f, m_Alpha), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", pos_x + (20 * scale), mRect.y + (75 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<CouponManager>.Instance.m_CouponEvent.s_itemName), new UnityEngine.Color(0.70f, 0.70f, 0.70f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f);

        // The header starts at 115 minus 10, that is 105 unscaled units right of the rect's left
        // edge.
        float nextTalk = 115 * scale;

        TextureMgr.Instance.DrawFont("font20", pos_x + nextTalk + (-10 * scale), mRect.y + (25 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SUB_ICON_TEXT"), new UnityEngine.Color(1.0f, 0.75f, 0.0f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.85f);
        
        base.Draw(mat);
    }
    
    /// <summary>
    /// Draws the same content as Draw but skips base.Draw, so child controls are not drawn.
    /// </summary>
    public void SubDraw()
    {
        float scale = TextureMgr.Instance.SCALE;

        float pos_x = mRect.x + (0 * scale);

        TextureMgr.Instance.DrawInfo(m_BG, pos_x + (-10 * scale), mRect.y + (-5 * scale), UnityEngine.Vector2.one, new UnityEngine.Color(1.0f, 1.0f, 1.0f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(Singleton<CouponManager>.Instance.m_CouponEvent.s_tipItemImg, pos_x + (59 * scale), mRect.y + (38 * scale), new UnityEngine.Vector2(0.7f, 0.7f), new UnityEngine.Color(1.0f, 1.0f, 1.0f, m_Alpha), TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", pos_x + (20 * scale), mRect.y + (75 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<CouponManager>.Instance.m_CouponEvent.s_itemName), new UnityEngine.Color(0.70f, 0.70f, 0.70f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.7f);

        float nextTalk = 115 * scale;

        TextureMgr.Instance.DrawFont("font20", pos_x + nextTalk + (-10 * scale), mRect.y + (25 * scale), Singleton<LocalizedMgr>.Instance.GetLocalText("SUB_ICON_TEXT"), new UnityEngine.Color(1.0f, 0.75f, 0.0f, m_Alpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.85f);
    }

    private System.DateTime m_startTime = System.DateTime.Now;
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

      // While a tutorial runs the start time keeps moving, so the visible period counts only from
      // the end of the tutorial.
      if(Singleton<TutorialManager>.Instance.IsTutorialPlaying() == true)
      {
          m_startTime = System.DateTime.Now;
          return;
      }
      if((System.DateTime.Now -m_startTime).Seconds < Singleton<CouponManager>.Instance.m_CouponEvent.s_tipTime)
          return;
      
      // Alpha drops by 0.001 per unit of timeElapsed, so from 1.0 it needs just over 1000 units to
      // go below zero. The check comes before the decrement, so the control is destroyed on the
      // update after that.
      if (m_Alpha < 0.0f)
        {
            Destroy();
        }
      m_Alpha -= 0.001f * timeElapsed;
    }

    public override bool onTouchUp_1(UnityEngine.Vector2 position)
    {
        // A touch release calls DestroyAll before passing the event on, without waiting for the
        // fade.
        DestroyAll();
        return base.onTouchUp_1(position);
    }
}
