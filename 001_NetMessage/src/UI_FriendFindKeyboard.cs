using UnityEngine;

/// <summary>
/// The device keyboard the find-friend field types the nickname into.
/// </summary>
public class UI_FriendFindKeyboard
{
	private TouchScreenKeyboard m_keyboard;

	public UI_FriendFindKeyboard(string text)
	{
		m_keyboard = TouchScreenKeyboard.Open(text, TouchScreenKeyboardType.Default, false, false, false, false, string.Empty);
	}

	public string GetInputStr()
	{
		return (m_keyboard != null) ? m_keyboard.text : string.Empty;
	}

	public void CloseKeyboard()
	{
		if (m_keyboard != null)
		{
			m_keyboard.active = false;
			m_keyboard = null;
		}
	}
}
