using UnityEngine;

/// <summary>
/// A guild board whose texts the chat printer draws in its OnGUI pass: the guild notice and the
/// message being written.
/// </summary>
public interface GUILD_ONGUI_TEXT
{
	void OnGUI_DrawInputTextBox(string text, Font font);
	void OnGUI_DrawNoticeTextBox(string text, Font font);
}
