/// <summary>
/// Old GUI: the guild menu's state, the tab the lobby top menu chose; setting it shows that tab's
/// board in UI_GuildMain.
/// </summary>
public class UI_GuildMenuTop : GuiControl
{
	public enum eGuildState
	{
		GUILD_STATE_INFO,
		GUILD_STATE_MEMBER,
		GUILD_STATE_BOARD,
		GUILD_STATE_MISSION,
		GUILD_STATE_SHOP,
		GUILD_STATE_RANK,
		GUILD_STATE_WAR,
		GUILD_STATE_WAR_RANK,
	}

	public eGuildState mGuildState = eGuildState.GUILD_STATE_INFO;

	private UI_GuildMain mGuildMain;

	public UI_GuildMenuTop(UI_GuildMain parent)
	{
		mGuildMain = parent;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, 0f, 0f));
	}

	/// <summary>
	/// Shows the board of a tab; the same tab again builds its board again.
	/// </summary>
	public void SetButtonState(eGuildState eState)
	{
		mGuildState = eState;
		mGuildMain.ChangeBorder(eState);
	}
}
