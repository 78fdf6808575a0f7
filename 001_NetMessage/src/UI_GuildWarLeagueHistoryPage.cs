/*
 * A full-screen league page with two modes, set in m_PageState. RECORD adds a league history list
 * as a child. ROUND_INFO instead draws the guild manager's round results straight from Draw. The
 * static Instance points at the newest page and is cleared when that page is destroyed. CreateUI
 * rebuilds the children for a round number, which is also what the title shows next to the guild's
 * name.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Old GUI: the guild war league page: the matches of one round (ROUND_INFO) or the guild's record
/// of the war's rounds (RECORD). Only one page is open; Instance is it.
/// </summary>
public class UI_GuildWarLeagueHistoryPage : GuiControl
{
	public enum GUILDWAR_LEAGUE_HISTORY_PAGE
	{
		ROUND_INFO,
		RECORD,
	}

	/// <summary>
	/// This is set by each new page. onDestroy clears it only when it still points at the page
	/// being destroyed.
	/// </summary>
	public static UI_GuildWarLeagueHistoryPage Instance = null;

	/// <summary>
	/// RECORD is the default, so a page made without changing the state shows the record list.
	/// </summary>
	public GUILDWAR_LEAGUE_HISTORY_PAGE m_PageState = GUILDWAR_LEAGUE_HISTORY_PAGE.RECORD;

	private GUILDINFO mGuildInfo;
	private int mRound;
	private TexInfo mBGImg;

	public UI_GuildWarLeagueHistoryPage(GuiControl parent, GUILDINFO guildInfo, int round)
	{
		Instance = this;
		mGuildInfo = guildInfo;
		mBGImg = TaiManager.Instance.GetInfo("club_board_info");
		Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, Screen.width, Screen.height));
		CreateUI(round);
	}

	/// <summary>
	/// Builds the page again for the round given and the page state.
	/// </summary>
	public void CreateUI(int round)
	{
		mRound = round;
		// The close button is created again on every call, together with the list when the mode is
		// RECORD. Change m_PageState before calling so the right children are built.
		DelChild();

		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.CENTER_MID, 405, -250);

		if (m_PageState == GUILDWAR_LEAGUE_HISTORY_PAGE.RECORD)
		{
			new UI_GuildWarLeagueHistoryList(this, TextureMgr.AlignOPT.CENTER_MID, 0f, 20f, 860f, 400f, 100f);
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "Close")
		{
			Destroy(false);
			return;
		}
		base.RunEvent(sender, args);
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0, 0, 0, 0.3f));
		TextureMgr.Instance.DrawInfo(mBGImg, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y - 230f * SCALE, string.Format("{0} - {1}", CUtilPlugin.Instance.MakeString(mGuildInfo.guildName), mRound), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		// In ROUND_INFO, rows start 170 scaled pixels above the centre, 40 apart. A result of
		// NOTHING prints a localized text instead of names and medals.
		if (m_PageState == GUILDWAR_LEAGUE_HISTORY_PAGE.ROUND_INFO)
		{
			float y = mRect.center.y - 170f * SCALE;
			foreach (GuildWarLeagueRoundResult result in Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData)
			{
				string line = (result.m_eRoundResult == eGUILD_WAR_LEAGUE_ROUND_RESULT.NOTHING)
					? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2009", false)
					: string.Format("{0}  {1} : {2}  {3}", result.m_strLeftGuildName, result.m_nLeftMedal, result.m_nRightMedal, result.m_strRightGuildName);
				TextureMgr.Instance.DrawFont("font20", mRect.center.x, y, line, Color.white, TextureMgr.AlignOPT.CENTER_MID);
				y += 40f * SCALE;
			}
		}

		base.Draw(mat);
	}

	/// <summary>
	/// A newer page may have replaced Instance, so only a match is cleared.
	/// </summary>
	public override void onDestroy()
	{
		if (Instance == this)
			Instance = null;
		base.onDestroy();
	}
}
