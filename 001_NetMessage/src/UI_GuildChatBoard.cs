using UnityEngine;

/// <summary>
/// Old GUI: the guild message board. It shows mPageTxtCount messages of the guild's message list
/// from mCurViewIndex (1-based) on; the chat printer draws the texts in its OnGUI pass.
/// </summary>
public class UI_GuildChatBoard : UI_RightBorder4, GUILD_ONGUI_TEXT
{
	public int mPageTxtCount = 5;
	public int mCurViewIndex = 1;

	private const float TEXT_X = 120f;
	private const float TEXT_Y = 90f;
	private const float TEXT_WIDTH = 700f;
	private const float TEXT_HEIGHT = 60f;

	public UI_GuildChatBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		: base(parent, alignOpt, marginx, marginy, loopCount)
	{
	}

	/// <summary>
	/// Scrolls the board by a page; it stays inside the message list.
	/// </summary>
	public void MovePage(bool bNext)
	{
		int count = Singleton<GuildManager>.Instance.mGuildMsgList.Count;
		if (bNext)
		{
			if (mCurViewIndex + mPageTxtCount <= count)
				mCurViewIndex += mPageTxtCount;
		}
		else
		{
			mCurViewIndex = Mathf.Max(1, mCurViewIndex - mPageTxtCount);
		}
	}

	/// <summary>
	/// One message of the page, in row index.
	/// </summary>
	public void OnGUI_DrawTextBox(string text, int index, Font font)
	{
		GUIStyle style = new GUIStyle();
		style.font = font;
		style.wordWrap = true;
		style.normal.textColor = Color.white;
		GUI.Label(TextRect(index + 1), text, style);
	}

	public void OnGUI_DrawInputTextBox(string text, Font font)
	{
		GUIStyle style = new GUIStyle();
		style.font = font;
		style.normal.textColor = Color.white;
		GUI.Label(TextRect(mPageTxtCount + 1), text, style);
	}

	public void OnGUI_DrawNoticeTextBox(string text, Font font)
	{
		GUIStyle style = new GUIStyle();
		style.font = font;
		style.wordWrap = true;
		style.normal.textColor = Color.white;
		GUI.Label(TextRect(0), text, style);
	}

	private Rect TextRect(int row)
	{
		return new Rect(mRect.x + TEXT_X * SCALE, mRect.y + (TEXT_Y + row * TEXT_HEIGHT) * SCALE, TEXT_WIDTH * SCALE, TEXT_HEIGHT * SCALE);
	}
}
