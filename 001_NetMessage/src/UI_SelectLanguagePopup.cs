using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The language choice (the intro's first run, the options' language buttons): one toggle per
/// language; confirming asks the server for the language, and its answer closes the popup (and goes
/// on with the intro when the intro opened it).
/// </summary>
public class UI_SelectLanguagePopup : UIBase
{
	public Toggle[] m_tglLanguage = new Toggle[(int)NetMessage.eLANGUAGE_CODE.LOCALE_MAX];
	public UIText[] m_txtLanguage = new UIText[(int)NetMessage.eLANGUAGE_CODE.LOCALE_MAX];

	private NetMessage.eLANGUAGE_CODE m_eSelect = NetMessage.eLANGUAGE_CODE.LOCALE_ENG;

	// the input the options' language button found (UGUI: none to give back)
	public UIManager.eGUIType m_eBeforeGUI = UIManager.eGUIType.UGUI;

	public override bool IsPopup { get { return true; } }

	public override void OnEnter()
	{
		base.OnEnter();
		m_eSelect = Singleton<OptionManager>.Instance.GetCurrentLocale();
		for (int i = 0; i < m_tglLanguage.Length; i++)
		{
			if (m_txtLanguage.Length > i && m_txtLanguage[i] != null)
				m_txtLanguage[i].text = UI_OptionLanguageBtn.GetName((NetMessage.eLANGUAGE_CODE)i);
			if (m_tglLanguage[i] != null)
				m_tglLanguage[i].isOn = i == (int)m_eSelect;
		}
	}

	public override void OnExit()
	{
		base.OnExit();
		if (m_eBeforeGUI != UIManager.eGUIType.UGUI)
			UIManager.Instance.SetSwitchGUIEnable(m_eBeforeGUI, true);
		m_eBeforeGUI = UIManager.eGUIType.UGUI;
	}

	public void OnSelect(int index)
	{
		if (index < 0 || index >= (int)NetMessage.eLANGUAGE_CODE.LOCALE_MAX)
			return;
		m_eSelect = (NetMessage.eLANGUAGE_CODE)index;
	}

	public void OnConfirm()
	{
		Singleton<CNetwork>.Instance.GAME_REQ_SELECT_LANGUAGE(m_eSelect);
	}

	// the intro goes on only with a language
	public override bool OnBackButton()
	{
		return true;
	}
}
