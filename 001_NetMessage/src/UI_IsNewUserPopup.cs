using UnityEngine.UI;

/// <summary>
/// The first question of the intro tutorial: a new player goes on to the language choice; a player
/// who knows the game leaves the intro.
/// </summary>
public class UI_IsNewUserPopup : UIBase
{
	public Button m_NewUserBtn;
	public Button m_OldUserBtn;

	public override bool IsPopup { get { return true; } }

	public override void OnEnter()
	{
		base.OnEnter();
		m_NewUserBtn.onClick.RemoveAllListeners();
		m_NewUserBtn.onClick.AddListener(OnNewUser);
		m_OldUserBtn.onClick.RemoveAllListeners();
		m_OldUserBtn.onClick.AddListener(OnOldUser);
	}

	public void OnNewUser()
	{
		UIManager.Instance.Pop(true);
		Singleton<IntroTutorialMgr>.Instance.mCheckerFromIntroModeUI = true;
		UIManager.Instance.Push<UI_SelectLanguagePopup>("MessageBox/SelectLanguagePopup", false, false);
	}

	public void OnOldUser()
	{
		UIManager.Instance.Pop(true);
		Singleton<IntroTutorialMgr>.Instance.ModeSkip();
	}

	public override bool OnBackButton()
	{
		return true;
	}
}
