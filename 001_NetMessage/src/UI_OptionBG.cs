/*
 * A full-screen option page that puts the game into the option state and builds two tab buttons
 * and a close button. Under them it keeps one panel at a time. Clicks on the tabs and the close
 * button come back as RunEvent arguments. Closing clears OptionManager's reference, destroys the
 * page and tells the scene the option menu was left.
 */
using UnityEngine;

/// <summary>
/// The old GUI option screen: the game options (sound, language, logout, terms) and the display
/// options on two tabs, over the dimmed lobby. OptionManager keeps it while it is open.
/// </summary>
public class UI_OptionBG : GuiControl
{
	private GuiControl m_Panel = null;
	private bool m_bOptimize = false;

	public UI_OptionBG(GuiControl parent)
	{
		OriginalInfo rt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(parent, rt);
		SetLayer(2);

		CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_OPTION;

		new UI_TextBtn(this, "ios_btn_setting_long_off", "ios_btn_setting_long_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1467"), "game", TextureMgr.AlignOPT.LEFT_TOP, 40f, 20f);
		new UI_TextBtn(this, "ios_btn_setting_long_off", "ios_btn_setting_long_on", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_530"), "optimize", TextureMgr.AlignOPT.LEFT_TOP, 260f, 20f);
		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "close", TextureMgr.AlignOPT.RIGHT_TOP, 20f, 20f);

		// The page opens on the game options tab.
		ShowPanel(false);
	}

	private void ShowPanel(bool bOptimize)
	{
		// The old panel is destroyed before the new one is made, so two panels never stand
		// together.
		if (m_Panel != null)
			m_Panel.Destroy(false);

		m_bOptimize = bOptimize;
		if (m_bOptimize)
			m_Panel = new UI_OptionGameOptimizePanel(this, 40);
		else
			m_Panel = new UI_OptionGameOptionPanel(this, 40);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.6f));
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Clicking the tab that is already shown changes nothing, and every argument still goes on
		// to the base handler.
		if (args == "game" && m_bOptimize)
			ShowPanel(false);
		else if (args == "optimize" && !m_bOptimize)
			ShowPanel(true);
		else if (args == "close")
			Close();
		base.RunEvent(sender, args);
	}

	public void Close()
	{
		// The reference is cleared first, so OptionManager is not left pointing at a destroyed
		// page.
		Singleton<OptionManager>.Instance.mOptionMain = null;
		Destroy(false);
		CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EXIT_BTN_MENUOPTION, string.Empty);
	}

	/// <summary>
	/// This reports every position as inside, so a hit anywhere on the screen lands on this page.
	/// </summary>
	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Close();
			return true;
		}
		return false;
	}
}
