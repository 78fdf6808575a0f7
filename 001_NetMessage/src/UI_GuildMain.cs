using UnityEngine;

/// <summary>
/// Old GUI: the guild menu. It holds the board of the tab chosen in the lobby top menu: joining a
/// guild while the player has none (or waits for approval), else the members, the message board,
/// the guild and guild war rankings and the guild war; mission and shop open their own screens.
/// </summary>
public class UI_GuildMain : GuiControl
{
	public static UI_GuildMain Instance = null;

	public UI_GuildMenuTop GuildMenuTop;
	public GuiControl mGuildBorder = null;
	public UI_GuildMenuTop.eGuildState mState = UI_GuildMenuTop.eGuildState.GUILD_STATE_INFO;

	private const float BORDER_MARGIN_X = 60f;
	private const float BORDER_MARGIN_Y = 87f;
	private const int BORDER_LOOP_COUNT = 120;

	public UI_GuildMain(GuiControl parent, bool bRequestMyGuild, UI_GuildMenuTop.eGuildState eState)
	{
		Instance = this;
		Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));

		GuildMenuTop = new UI_GuildMenuTop(this);
		GuildMenuTop.SetButtonState(eState);
		// The top menu holds the guild menu's tabs (UI_TopMenu's guild buttons) and the way back.
		UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK, UI_TopMenu.eTypeBtn.GUILD_INFO, UI_TopMenu.eTypeBtn.GUILD_MEMBER,
			UI_TopMenu.eTypeBtn.GUILD_BOARD, UI_TopMenu.eTypeBtn.GUILD_MISSION, UI_TopMenu.eTypeBtn.GUILD_SHOP, UI_TopMenu.eTypeBtn.GUILD_RANKING,
			UI_TopMenu.eTypeBtn.GUILD_WAR, UI_TopMenu.eTypeBtn.GUILD_WAR_RANKING);

		// The answer shows the player's own guild on the board again.
		if (bRequestMyGuild)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_MY_GUILD_INFO();
		}
	}

	public T GetBorder<T>() where T : GuiControl
	{
		return mGuildBorder as T;
	}

	public GuiControl GetBorder()
	{
		return mGuildBorder;
	}

	/// <summary>
	/// A member of a guild (approved) sees the guild's boards; anyone else the join board.
	/// </summary>
	private bool IsGuildMember()
	{
		GuildManager manager = Singleton<GuildManager>.Instance;
		return manager.guildInfo != null && manager.myGuildMemberInfo != null && manager.myGuildMemberInfo.guildGrade != 40;
	}

	public void ChangeBorder(UI_GuildMenuTop.eGuildState eState)
	{
		mState = eState;

		// The old board goes at once: its onDestroy clears the board statics (UI_GuildListBoard.Instance,
		// GuildWarMgr.m_GuildWarUiInstance) that the new board sets.
		if (mGuildBorder != null)
		{
			mGuildBorder.DestroyCtrl(false);
			mGuildBorder = null;
		}

		if (IsGuildMember() == false)
		{
			mGuildBorder = new UI_GuildInfoBoard(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT);
			return;
		}

		switch (eState)
		{
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_INFO:
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_MEMBER:
				mGuildBorder = new UI_GuildMemberListBoard(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT);
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_BOARD:
				mGuildBorder = new UI_GuildChatBoard(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT);
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_RANK:
				mGuildBorder = new UI_GuildListBoard(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT, false);
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR_RANK:
				mGuildBorder = new UI_GuildListBoard(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT, true);
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR:
				// The guild war answers redraw the screen the manager holds.
				Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance = new UI_GuildWar(this, TextureMgr.AlignOPT.CENTER_TOP, BORDER_MARGIN_X, BORDER_MARGIN_Y, BORDER_LOOP_COUNT);
				mGuildBorder = Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance;
				Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance.RefreshState();
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_MISSION:
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MISSION_INFO(true);
				break;
			case UI_GuildMenuTop.eGuildState.GUILD_STATE_SHOP:
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_SHOP_INFO(true);
				break;
		}
	}

	public override void onDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		base.onDestroy();
	}
}
