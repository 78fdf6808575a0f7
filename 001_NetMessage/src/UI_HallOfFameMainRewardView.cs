/*
 * A read-only popup on a dimmed screen. It has the same background and text layout as the reward
 * popup, but sends no request. A close button in the top-right corner, the back key, or gamepad
 * button 0 all destroy it. IsContains accepts every position.
 */
using UnityEngine;

/// <summary>
/// Old GUI popup over the fame conditions: what entering the hall of fame gives.
/// </summary>
public class UI_HallOfFameMainRewardView : GuiControl
{
    private TexInfo mBGImg;

    private string m_Title = string.Empty;

    private string m_Message = string.Empty;

    public UI_HallOfFameMainRewardView(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_complete");
        OriginalInfo aInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)mBGImg.Width, (float)mBGImg.Height);
        Init(parent, aInfo);

        // Only the localized texts differ from the reward popup. The layout matches it.
        m_Title = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2111", false);
        m_Message = Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Reward_Detail", false);
        // The close button is right-top aligned, moved 7 pixels in from the right edge.
        new UI_TextBtn(this, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", string.Empty, "Close", TextureMgr.AlignOPT.RIGHT_TOP, -7f, 0f, false, 1f);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.3f));
        TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 55f * GuiControl.SCALE, m_Title, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, m_Message, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false);
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // There is no return after Destroy, so the base handler also gets "Close".
        if (args == "Close")
        {
            Destroy(false);
        }
        base.RunEvent(sender, args);
    }

    /// <summary>
    /// Every position counts as inside, whatever the rect.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }

    /// <summary>
    /// Only the release of the back key or gamepad button 0 closes the popup, and that release is
    /// reported as handled. Every other key returns false, leaving it for other handlers.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Destroy(false);
            return true;
        }
        return false;
    }
}
