/// <summary>
/// The sponsor's icon in the contract window; a tap shows the sponsor's info.
/// </summary>
public class UI_SponsorIconBtn : Gui2ImgBtn
{
	public UI_SponsorIconBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, string iconName)
		: base(parent, iconName, iconName, alignOpt, marginx, marginy)
	{
	}

	public override void ClickAction()
	{
		if (Singleton<SponsorManager>.Instance.mCurInfo != null)
			new UI_SponsorInfoBG(Singleton<SponsorManager>.Instance.mCurInfo);
	}
}
