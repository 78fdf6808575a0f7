/*
 * Fills the list from the guild manager's guild list or its guild war league rank list, chosen
 * once by the constructor flag. A drag that leaves the last row above 70% of the list's bottom
 * edge, while HasMore holds, arms a flag. The next touch release clears the flag and raises "next"
 * so the parent can load another page.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the rows of the guild ranking or of the guild war ranking; dragged to its end while the
/// server has more guilds, it asks its board for the next page.
/// </summary>
public class UI_GuildListCtrl : GuiListCtrl
{
	private bool mGuildWarRankList;
	private bool mFlagNext = false;

	public UI_GuildListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, int startPos, bool bGuildWarRankList)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		mGuildWarRankList = bGuildWarRankList;

		if (mGuildWarRankList)
		{
			for (int i = 0; i < Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Count; i++)
			{
				AddChild(new UI_GuildWarRankingListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, Singleton<GuildManager>.Instance.mGuildWarLeagueRankList[i], "ios_guild_vs_ranking_bar_01"));
			}
		}
		else
		{
			for (int i = 0; i < Singleton<GuildManager>.Instance.mGuildList.Count; i++)
			{
				AddChild(new UI_GuildListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, Singleton<GuildManager>.Instance.mGuildList[i], "bar_normal", false));
			}
		}
		SettingPosition();
		// This shifts the content up by startPos line heights; for example, startPos 20 puts row
		// index 20 at the top.
		mPosMgr.SetPos((float)startPos * LineHeight * -1f);
	}

	private bool HasMore()
	{
		// For the war ranking, more rows are assumed while the last page count is positive and the
		// list holds at least that many rows. For the normal ranking, there are more while the
		// server's total exceeds the rows held, for example 45 guilds against 40 rows.
		if (mGuildWarRankList)
			return Singleton<GuildManager>.Instance.mLastGuildWarRankListCount > 0 && Singleton<GuildManager>.Instance.mGuildWarLeagueRankList.Count >= Singleton<GuildManager>.Instance.mLastGuildWarRankListCount;
		return Singleton<GuildManager>.Instance.mGuildCount > Singleton<GuildManager>.Instance.mGuildList.Count;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		GuiControl last = GetLastChildControl();
		// The last row's bottom must have scrolled above 70% of the list's bottom edge, in screen
		// coordinates.
		if (last != null && last.ControlRt.yMax < mRect.yMax * 0.7f && HasMore())
		{
			mFlagNext = true;
		}
		return base.onDrag_1(h);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (mFlagNext)
		{
			// The flag is cleared before raising the event, so one release asks for one page.
			mFlagNext = false;
			RunEvent(this, "next");
		}
		return base.onTouchUp_1(position);
	}
}
