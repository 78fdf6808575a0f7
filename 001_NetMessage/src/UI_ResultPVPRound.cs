using UnityEngine;

/// <summary>
/// Continue button for a PvP round; clicking it sends a YES choice.
/// </summary>
public class UI_PVPContinueBtn : Gui2ImgBtn
{
    string _btnText = null;

    public bool m_bContinue = false;

    public UI_PVPContinueBtn(GuiControl parent, int iX, int iY)
        : base(parent, "ios_btn_chance2_sell_normal", "ios_btn_chance2_sell_click", TextureMgr.AlignOPT.CENTER_MID, iX, iY, ConstEHeader.EHTYPE.bjl_msg_qna_pvp, 1.0f)
    {
        _btnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_430");

        // Image shown when the button is disabled.
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_chance2_sell_non");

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
        // The parent must be a UI_ResultPVPRound, or OnClicked throws on null.
        UI_ResultPVPRound parent = Parent as UI_ResultPVPRound;

        // The parent is notified before the choice request is sent.
        parent.OnClicked();

        Singleton<CNetwork>.Instance.GAME_REQ_GAME_PVP_CHOICE(NetMessage.ePVP_CHOICE.YES);
    }
}

/// <summary>
/// Stop button for a PvP round; clicking it sends a NO choice after notifying the parent.
/// </summary>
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
