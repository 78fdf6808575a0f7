/*
 * Scrolling list with one row per entry in GuildMatchMgr's guild rank list. While the user drags,
 * a flag is set once the last row's bottom rises above 70% of the list's bottom coordinate and the
 * manager reports more ranked guilds than are loaded. On touch up, that flag requests the next
 * page using mListSeq and is then cleared.
 */
using UnityEngine;

public class UI_GuildMatchListCtrl : GuiListCtrl
{
	private bool m_bFlagNext;

	private float m_fMorePos;

	public UI_GuildMatchListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, int pos)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		m_bFlagNext = false;
		for (int i = 0; i < Singleton<GuildMatchMgr>.Instance.mGuildRankList.Count; i++)
		{
			AddChild(new UI_GuildMatchListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, Singleton<GuildMatchMgr>.Instance.mGuildRankList[i], "bar_normal"));
		}
		SettingPosition();
		// pos is a row index, and negating it times LineHeight gives the scroll offset, so pos 3
		// starts three rows down.
		mPosMgr.SetPos((float)pos * LineHeight * -1f);
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		GuiControl lastChildControl = GetLastChildControl();
		if (lastChildControl != null && (double)lastChildControl.ControlRt.yMax < (double)mRect.yMax * 0.7 && Singleton<GuildMatchMgr>.Instance.mRankedGuildCount > Singleton<GuildMatchMgr>.Instance.mGuildRankList.Count)
		{
			m_bFlagNext = true;
		}
		return base.onDrag_1(h);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		if (m_bFlagNext)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MATCH_RANK(Singleton<GuildMatchMgr>.Instance.mGuildLeagueId, Singleton<GuildMatchMgr>.Instance.mListSeq);
			m_bFlagNext = false;
		}
		return base.onTouchUp_1(position);
	}
}
