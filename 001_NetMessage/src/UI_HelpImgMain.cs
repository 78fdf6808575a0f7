using UnityEngine;

/// <summary>
/// The help window of the old GUI: a dimmed full screen that holds the pages of a help menu and a
/// close button. HelpManager keeps it while it is open.
/// </summary>
public class UI_HelpImgMain : GuiControl
{
	private GuiControl m_CloseBtn = null;

	public UI_HelpImgMain(GuiControl parent)
	{
		if (Singleton<HelpManager>.Instance.m_pHelpImgMain != null)
			Singleton<HelpManager>.Instance.m_pHelpImgMain.Destroy(false);

		OriginalInfo rt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
		Init(parent, rt);
		SetLayer(3);

		Singleton<HelpManager>.Instance.m_pHelpImgMain = this;

		m_CloseBtn = new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "close", TextureMgr.AlignOPT.RIGHT_TOP, 10f, 10f);
	}

	// the pages its callers add after it go under its close button (drawn before it, touched after it)
	protected override void PostAddChildControl(GuiControl childControl)
	{
		base.PostAddChildControl(childControl);
		if (m_CloseBtn != null)
		{
			mChildren.Remove(m_CloseBtn);
			mChildren.Add(m_CloseBtn);
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.85f));
		base.Draw(mat);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		base.RunEvent(sender, args);
		if (args == "close")
			Destroy(false);
	}

	public override bool IsContains(Vector2 pos)
	{
		return true;
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy(false);
			return true;
		}
		return false;
	}

	public override void onDestroy()
	{
		if (Singleton<HelpManager>.Instance.m_pHelpImgMain == this)
			Singleton<HelpManager>.Instance.m_pHelpImgMain = null;
		base.onDestroy();
	}
}
