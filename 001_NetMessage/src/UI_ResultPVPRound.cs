/*
 * Builds the one-to-one round result screen and its two choice buttons. Continue sends a YES PVP
 * choice and the stop button sends NO. Each button first calls OnClicked on its parent screen,
 * which disables Continue and hides the stop button. The two static flags are reset whenever a
 * screen is built, and they tell Draw which players to mark as asking for the next round.
 */
using UnityEngine;

public class UI_PVPContinueBtn : Gui2ImgBtn
{
    string _btnText = null;

    public bool m_bContinue = false;

    public UI_PVPContinueBtn(GuiControl parent, int iX, int iY)
        : base(parent, "ios_btn_chance2_sell_normal", "ios_btn_chance2_sell_click", TextureMgr.AlignOPT.CENTER_MID, iX, iY, ConstEHeader.EHTYPE.bjl_msg_qna_pvp, 1.0f)
    {
        // The label key is the same one Draw shows under a player who chose to go on.
        _btnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_430");

        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");

        // Places the button with bottom-center alignment at the given offsets, which the round
        // screen passes as (0, 60).
        BtnInit(parent, TextureMgr.AlignOPT.CENTER_BOT, iX, iY);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, _btnText, Color.black,
                TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1);
    }

    public override void ClickAction()
    {
        // The button must be a child of UI_ResultPVPRound, because the as-cast yields null for any
        // other parent. The screen is updated before the request goes out.
        UI_ResultPVPRound parent = Parent as UI_ResultPVPRound;

        parent.OnClicked();

        Singleton<CNetwork>.Instance.GAME_REQ_GAME_PVP_CHOICE(NetMessage.ePVP_CHOICE.YES);
    }
}

public class UI_PVPStopNewBtn : UI_MainMenuTopBackBtn
{
    public UI_PVPStopNewBtn(GuiControl parent, string btnName)
        : base(parent, btnName, ConstEHeader.EHTYPE.bjl_msg_qna_pvp)
    {

    }

    public override void ClickAction()
    {
        UI_ResultPVPRound parent = Parent as UI_ResultPVPRound;

        parent.OnClicked();
        Singleton<CNetwork>.Instance.GAME_REQ_GAME_PVP_CHOICE(NetMessage.ePVP_CHOICE.NO);
    }


}

/// <summary>
/// Result of a one-to-one round: the two players, the winner, each player's winning streak, and
/// the choice to play the next round (Continue) or stop. Each side's choice is shown as it
/// arrives.
/// </summary>
public class UI_ResultPVPRound : GuiControl
{
    // The opponent asked for the next round; the local player asked for it.
    public static bool ReqNextRound = false;
    public static bool ms_bMyReqNextRound = false;

    private NetPlayerBase mMyPlayer;
    private NetPlayerBase mRival;
    private bool mWin;
    private UI_PVPContinueBtn mContinueBtn;
    private UI_PVPStopNewBtn mStopBtn;

    public UI_ResultPVPRound(NetPlayerBase myPlayer, NetPlayerBase rival, bool win)
    {
        mMyPlayer = myPlayer;
        mRival = rival;
        mWin = win;
        // Both flags are static, so a new screen clears any choice left over from the previous
        // round.
        ReqNextRound = false;
        ms_bMyReqNextRound = false;

        // Covers the whole canvas, so the dim background fills the screen.
        Init(GuiManager.Instance.Canvas, TextureMgr.AdjRect(GuiManager.Instance.Canvas.ControlRt));
        mContinueBtn = new UI_PVPContinueBtn(this, 0, 60);
        mStopBtn = new UI_PVPStopNewBtn(this, "SOURCECODE_129");
    }

    /// <summary>
    /// The local player chose: both buttons are off until the round goes on or ends.
    /// </summary>
    public void OnClicked()
    {
        mContinueBtn.Enable = false;
        mStopBtn.Hide();
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;
        // The dim background is drawn first and base.Draw last, so the buttons appear over the
        // text.
        TextureMgr.Instance.DrawSolidRect(mRect, gs.gsColor.FadeBlack);
        TextureMgr.Instance.DrawFont("font55", mRect.center.x, mRect.y + 120f * scale,
            Singleton<LocalizedMgr>.Instance.GetLocalText(mWin ? "strkey_WIN" : "strkey_LOSE"), mWin ? gs.gsColor.Gold : Color.white, TextureMgr.AlignOPT.CENTER_MID);

        // The local player is drawn 200 scaled units left of center and the rival the same
        // distance right. A null rival leaves only the local column.
        DrawPlayer(mMyPlayer, mRect.center.x - 200f * scale, ms_bMyReqNextRound);
        if (mRival != null)
            DrawPlayer(mRival, mRect.center.x + 200f * scale, ReqNextRound);

        base.Draw(mat);
    }

    private void DrawPlayer(NetPlayerBase player, float x, bool bNext)
    {
        float scale = TextureMgr.Instance.SCALE;
        // Each column shows the login id 40 scaled units above center and the winning streak at
        // center. The go-on label appears 40 units below center only when that side asked for the
        // next round.
        TextureMgr.Instance.DrawFont("font30", x, mRect.center.y - 40f * scale, player.LoginID, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", x, mRect.center.y, player.WinningStreakCount.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
        if (bNext)
            TextureMgr.Instance.DrawFont("font20", x, mRect.center.y + 40f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_430"), gs.gsColor.Lemon, TextureMgr.AlignOPT.CENTER_MID);
    }
}
