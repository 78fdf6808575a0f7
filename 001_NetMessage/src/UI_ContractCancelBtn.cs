/// <summary>
/// The running contract's cancel button: it asks whether to end the contract.
/// </summary>
public class UI_ContractCancelBtn : Gui2ImgBtn
{
	public UI_ContractCancelBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_popup_02_normal", "ios_btn_popup_02_click", alignOpt, marginx, marginy)
	{
	}

	public override void Draw(UnityEngine.Material mat)
	{
		base.Draw(mat);
		// The localized label is centred on the button in black at 0.8 scale, after the base image
		// so it lies on top.
		TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2), mRect.y + (mRect.height / 2), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1797"), UnityEngine.Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f);
	}

	public override void ClickAction()
	{
		// The click opens only the cancel popup for SponsorManager's current contract; this button
		// sends nothing itself.
		new UI_SponsorPopupBG(Singleton<SponsorManager>.Instance.mCurContractInfo, SponsorPopupType.SPONSOR_POPUP_CONTRACT_CANCEL);
	}
}
