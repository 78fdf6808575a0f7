/// <summary>
/// The quick help: the help window with the pages of the screen's help (CurrHelpBtn), or of the
/// play rules where the screen has none.
/// </summary>
public class UI_HelpBG : UI_HelpImgMain
{
	public UI_HelpBG()
		: base(GuiManager.Instance.Canvas)
	{
		HelpStruct.HELP_BTN_INDEX eIndex = Singleton<HelpManager>.Instance.CurrHelpBtn;
		if (eIndex == HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MAX)
			eIndex = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE;

		new UI_HelpPageScroll(this, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 640.0f, 960.0f, eIndex);
	}
}
