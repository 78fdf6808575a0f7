/*
 * Full-screen modal popup on layer 2, drawn over a dimmed screen, with OK and Cancel buttons that
 * raise "OK" and "Cancel". Each frame it reads the remaining count from EnchantLimiter's waiting
 * growth and the time until the limiter's reset, so both stay live while it is open. RunEvent
 * handles either button: OK sends the waiting packet only when a count remains, and every button
 * then closes the popup.
 */
using UnityEngine;

/// <summary>
/// The item growth limit notice (limited countries): how many growths are left today and when the
/// count resets. OK sends the waiting growth request (EnchantLimiter.mBase) when one is left; -1
/// (the check failed) and 0 only close the notice.
/// </summary>
public class UI_EnchantLimitPopup : GuiControl
{
    private TexInfo m_BG;

    public UI_EnchantLimitPopup(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        SetLayer(2);
        m_BG = TaiManager.Instance.GetInfo("ios_img_popup_02");
        new Gui2ImgBtn2(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", TextureMgr.AlignOPT.CENTER_MID, -110f, 120f,
            "OK", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"));
        new Gui2ImgBtn2(this, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", TextureMgr.AlignOPT.CENTER_MID, 110f, 120f,
            "Cancel", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_73"));
    }

    /// <summary>
    /// Gives -1 when no growth is waiting; Draw shows that as 0.
    /// </summary>
    public int RemainCount
    {
        get
        {
            GrowTypeBase grow = Singleton<EnchantLimiter>.Instance.mBase;
            return grow != null ? grow.mLimitRemainCount : -1;
        }
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, 0.6f));
        if (m_BG != null)
        {
            TextureMgr.Instance.DrawInfo(m_BG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        }
        int remain = RemainCount;
        // Uses local DateTime.Now, not TimeManager; a reset time already passed is clamped to zero
        // so the clock never runs negative.
        System.TimeSpan left = Singleton<EnchantLimiter>.Instance.ResetTime - System.DateTime.Now;
        if (left.TotalSeconds < 0)
        {
            left = System.TimeSpan.Zero;
        }
        // Hours come from TotalHours, so a wait of 26 h 5 m 3 s prints 26:05:03 rather than
        // wrapping to 02.
        string text = string.Format("{0} : {1}\n{2:00}:{3:00}:{4:00}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_452"),
            remain < 0 ? 0 : remain, (int)left.TotalHours, left.Minutes, left.Seconds);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y - 40f * SCALE, text, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "OK")
        {
            GrowTypeBase grow = Singleton<EnchantLimiter>.Instance.mBase;
            if (grow != null && grow.mLimitRemainCount > 0)
            {
                grow.SendPacket();
            }
        }
        Destroy(false);
    }
}
