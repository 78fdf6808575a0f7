/// <summary>
/// The contract window's close button.
/// </summary>
public class UI_SponsorContractClose : Gui2ImgBtn
{
	public UI_SponsorContractClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_btn_close_normal", "ios_btn_close_click", alignOpt, marginx, marginy)
	{
	}

	public override void ClickAction()
	{
		// Destroys the whole parent window, not only this button, so a click closes the contract
		// window.
		Parent.Destroy();
	}
}
