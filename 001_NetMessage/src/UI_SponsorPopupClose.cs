/// <summary>
/// Popup button whose SponsorButtonType, NONE by default, decides both its label and its click
/// effect. The two NO types draw one localized label and every other type draws another. Clicking a
/// YES type first sends the matching CNetwork request, either contract end with 1 or contract
/// request, and every click then destroys the parent popup host.
/// </summary>
public class UI_SponsorPopupClose : Gui2ImgBtn
{
    SponsorButtonType mButtonType = SponsorButtonType.NONE;

    /// <summary>
    /// This constructor leaves mButtonType as NONE, so the button only closes the popup.
    /// </summary>
    public UI_SponsorPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy)
    {

    }

    public UI_SponsorPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, SponsorButtonType buttonType)
        : base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy)
    {
        mButtonType = buttonType;
    }

    public override void Draw(UnityEngine.Material mat)
    {
        base.Draw(mat);

        if (mButtonType == SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CANCEL_NO ||
            mButtonType == SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CONFIRM_NO)
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1598"), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_792"), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
        }
    }

    public override void ClickAction()
    {
        if (mButtonType == SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CANCEL_YES)
        {
            // Packet
            Singleton<CNetwork>.Instance.GAME_REQ_SPONSOR2_END(1);
        }
        else if (mButtonType == SponsorButtonType.SPONSOR_BUTTON_CONTRACT_CONFIRM_YES)
        {
            // Packet
            Singleton<CNetwork>.Instance.GAME_REQ_SPONSOR2_CONTRACT();
        }
        // Runs for every type, so the popup closes in the same click that sends a request.
        Parent.Destroy();
    }
}
