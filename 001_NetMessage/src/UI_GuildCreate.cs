/*
 * Shows a message box with the creation cost and opens the device keyboard on the name already
 * kept in the guild manager. Each frame, Update copies the typed text back into
 * GuildManager.mCreateName. The left button sends that name, trimmed, with the emblem and language
 * chosen in the manager. Because the name lives in the manager, the next box opened starts the
 * keyboard on it.
 */
using UnityEngine;

/// <summary>
/// Old GUI: founds a guild. It asks for the name on the device keyboard; Create sends the name
/// with the emblem and language chosen in the guild manager, and its cost is shown.
/// </summary>
public class UI_GuildCreate : UI_MessageBoxBase
{
	/// <summary>
	/// Longer input is cut to this many characters each frame, both in the manager and in the
	/// keyboard's own text, so the field never shows more than is kept. For example, a 15-character
	/// entry becomes its first 13.
	/// </summary>
	private const int MAX_GUILD_NAME = 13;

	private TouchScreenKeyboard m_keyboard;

	public UI_GuildCreate(GuiControl parent)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1369", false) + "\n{0} {1}", Singleton<GuildManager>.Instance.mCreateCost, Singleton<GuildManager>.Instance.mCreateCostType), false, eMsgBoxAlign.CENTER)
	{
		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1369", false), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);

		m_keyboard = TouchScreenKeyboard.Open(Singleton<GuildManager>.Instance.mCreateName, TouchScreenKeyboardType.Default, false, false, false, false, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1631", true));
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		if (m_keyboard != null)
		{
			string name = m_keyboard.text;
			if (name.Length > MAX_GUILD_NAME)
			{
				name = name.Substring(0, MAX_GUILD_NAME);
				m_keyboard.text = name;
			}
			Singleton<GuildManager>.Instance.mCreateName = name;
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			string name = Singleton<GuildManager>.Instance.mCreateName;
			// A name of only spaces counts as empty. The method returns before base.RunEvent, so
			// the base handling of this click does not run either.
			if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
			{
				return;
			}
			// The trimmed name is sent, while mCreateName keeps the untrimmed text. The language
			// index is cast to a byte for the request.
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_CREATE(name.Trim(), Singleton<GuildManager>.Instance.SelectedGuildEmblemID_Create, (byte)Singleton<GuildManager>.Instance.mSelectedLan_Create);
		}
		base.RunEvent(sender, args);
	}

	public override void onDestroy()
	{
		// Setting active to false hides the keyboard on the device, and the null stops Update from
		// reading it after the box is gone.
		if (m_keyboard != null)
		{
			m_keyboard.active = false;
			m_keyboard = null;
		}
		base.onDestroy();
	}
}
