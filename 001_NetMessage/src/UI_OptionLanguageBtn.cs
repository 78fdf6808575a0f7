using UnityEngine;

/// <summary>
/// A language button of the option panel. The button of the current language is disabled;
/// clicking another opens the language popup on it, whose confirm asks the server to switch: the
/// answer reloads the texts and closes the popup (CNetwork.OnGameAnsSelectLanguage).
/// </summary>
public class UI_OptionLanguageBtn : UI_GameInfoBtn
{
	// each language named in its own words
	private static readonly string[] LANGUAGE_NAME = { "한국어", "日本語", "简体中文", "繁體中文", "English", "Français", "Deutsch" };

	public NetMessage.eLANGUAGE_CODE m_eLocale;

	public UI_OptionLanguageBtn(GuiControl parent, NetMessage.eLANGUAGE_CODE eLocale, float marginx, float marginy)
	: base(parent, "ios_btn_setting_toggle_off", "ios_btn_setting_toggle_off", GetName(eLocale),
			"font30", Color.black, Color.white, TextureMgr.AlignOPT.LEFT_TOP,
			marginx, marginy, ConstEHeader.EHTYPE.BTN_COMMON_ALERT_YES, 0.733333337f)
	{
		m_eLocale = eLocale;

		mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_setting_toggle_on");

		OriginalInfo mControlRt = TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, (float)mTexInfo.Width, (float)mTexInfo.Height);
		Init(parent, mControlRt);
	}

	public static string GetName(NetMessage.eLANGUAGE_CODE eLocale)
	{
		int index = (int)eLocale;
		return (index >= 0 && index < LANGUAGE_NAME.Length) ? LANGUAGE_NAME[index] : eLocale.ToString();
	}

	public override void ClickAction()
	{
		// the options under the popup take no tap while it is up (it gives the input back as it goes)
		UIManager.eGUIType before = UIManager.Instance.CurrentGUI;
		UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
		UI_SelectLanguagePopup popup = UIManager.Instance.Push<UI_SelectLanguagePopup>("MessageBox/SelectLanguagePopup", false, false);
		popup.OnSelect((int)m_eLocale);
		popup.m_eBeforeGUI = before;
	}
}
