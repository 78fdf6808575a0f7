using UnityEngine;

/// <summary>
/// The lobby's menu button: opens the menu board of icons (UI_MainLobbyMain) and closes it again.
/// </summary>
public class UI_MainMenuTopMainMenu : Gui2ImgBtn
{
	public static UI_MainMenuTopMainMenu Instance = null;

	public UI_MainLobbyMain m_Mainmenu = null;

	public UI_MainMenuTopMainMenu(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, "ios_icon_menu_normal", "ios_icon_menu_click", alignOpt, marginx, marginy)
	{
		Instance = this;
	}

	public override void ClickAction()
	{
		base.ClickAction();

		if (m_Mainmenu != null)
		{
			m_Mainmenu.CloseBoarder();
			return;
		}

		Clicked = true;
		m_Mainmenu = new UI_MainLobbyMain(GuiManager.Instance.Canvas, this);
	}

	public override void onDestroy()
	{
		if (Instance == this)
			Instance = null;
		base.onDestroy();
	}
}
