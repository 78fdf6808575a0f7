/*
 * A full-screen, dimmed page lists the current war's attacks. It asks the guild war manager to
 * build its versus history list when it opens, and then redraws every entry of that list on each
 * frame. Each entry shows both players with their scores, and the enemy guild's attacks are drawn
 * in red. The close button destroys the page.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the history of the current guild war: every attack of both guilds with its result,
/// from the guild war manager's versus history.
/// </summary>
public class UI_GuildWarHistoryPage : GuiControl
{
	private TexInfo mBGImg;

	public UI_GuildWarHistoryPage(GuiControl parent)
	{
		mBGImg = TaiManager.Instance.GetInfo("club_board_info");
		Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 0, Screen.width, Screen.height));
		// The list is built here, before the first Draw reads m_GuildWarVsHistoryDataList.
		Singleton<GuildWarMgr>.Instance.MakeGuildWarVsHistoryList();

		new UI_TextBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", string.Empty, "Close", TextureMgr.AlignOPT.CENTER_MID, 405, -250);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Close returns right after Destroy, so the base handler never sees that event.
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

		// Rows start 200 scaled pixels above the centre and step down 32 scaled pixels each. The
		// third entry sits at centre − 200 + 64 = centre − 136.
		float y = mRect.center.y - 200f * SCALE;
		foreach (GuildWarVsHistoryData history in Singleton<GuildWarMgr>.Instance.m_GuildWarVsHistoryDataList)
		{
			string line = string.Format("{0}. {1} ({2}) vs {3} ({4})", history.m_nPlayerNumber, history.m_strAttackerLoginID, Singleton<GuildWarMgr>.Instance.GetScoreToString(history.m_nAttackerScore),
				history.m_strDefenderLoginID, Singleton<GuildWarMgr>.Instance.GetScoreToString(history.m_nDefenderScore));
			TextureMgr.Instance.DrawFont("font20", mRect.center.x, y, line, history.m_bEnemy ? gs.gsColor.SmoothRed : Color.white, TextureMgr.AlignOPT.CENTER_MID);
			y += 32f * SCALE;
		}

		base.Draw(mat);
	}
}
