/*
 * A centred popup on a dimmed screen. It is sized from its background texture, with a localized
 * title and message and one OK button. OK sends the hall-of-fame reward request and then destroys
 * the popup. IsContains accepts every position.
 */
using UnityEngine;

/// <summary>
/// Old GUI popup shown when the server says the player entered the hall of fame; OK takes the
/// reward.
/// </summary>
public class UI_HallOfFameMainReward : GuiControl
{
    private TexInfo mBGImg;

    private string m_Title = string.Empty;

    private string m_Message = string.Empty;

    public UI_HallOfFameMainReward(GuiControl parent)
    {
        mBGImg = TaiManager.Instance.GetInfo("ios_img_popup_complete");
        // The control takes the size of the popup background, centred in the parent.
        OriginalInfo aInfo = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f, (float)mBGImg.Width, (float)mBGImg.Height);
        Init(parent, aInfo);

        m_Title = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2094", false);
        m_Message = Singleton<LocalizedMgr>.Instance.GetLocalText("Fame_Reward_Info", false);
        new UI_TextBtn(this, "ios_img_popup_btn_normal", "ios_img_popup_btn_click", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false), "ok", TextureMgr.AlignOPT.CENTER_BOT, 0f, 30f, false, 1f);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawSolidRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), new Color(0f, 0f, 0f, 0.3f));
        TextureMgr.Instance.DrawInfo(mBGImg, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // The title sits 55 scaled pixels below the top at 0.75 scale. The message is centred at
        // 0.9 scale.
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 55f * GuiControl.SCALE, m_Title, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, m_Message, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f, true, -1, true, false);
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // The request is sent before Destroy. There is no return, so the base handler also
        // receives "ok".
        if (args == "ok")
        {
            Singleton<CNetwork>.Instance.GAME_REQ_HOLE_OF_FAME_REWARD();
            Destroy(false);
        }
        base.RunEvent(sender, args);
    }

    /// <summary>
    /// Every touch position counts as inside this control, whatever its rect.
    /// </summary>
    public override bool IsContains(Vector2 pos)
    {
        return true;
    }
}
