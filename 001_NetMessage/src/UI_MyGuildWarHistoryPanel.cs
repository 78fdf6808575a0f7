using UnityEngine;

/// <summary>
/// Old GUI: the guild war record of the player's guild in the history popup: each finished war's
/// round, opponent and medals.
/// </summary>
public class UI_MyGuildWarHistoryPanel : GuiControl
{
	public UI_MyGuildWarHistoryPanel(GuiControl parent, int marginx, int marginy)
	{
		Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, marginx, marginy, 860f, 400f));
		new UI_GuildWarLeagueHistoryList(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, 860f, 400f, 100f);
	}
}
