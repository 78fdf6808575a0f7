/*
 * Each ranking row is sized from its background texture and finds the guild emblem from the emblem
 * id. Its columns change with the guild war manager's current ranking type: RANKING shows ladder
 * point and stars, and any other grade shows score, wins, draws and losses. Touching a row sends a
 * guild info request for that guild's name.
 */
using UnityEngine;

/// <summary>
/// Old GUI: one guild of the guild war ranking: rank, emblem, name, and its ladder point and stars (the overall
/// ranking) or its league points, won, drawn and lost (a league);
/// a tap asks for the guild's info.
/// </summary>
public class UI_GuildWarRankingListBase : GuiControl
{
	private TexInfo mBG;
	private TexInfo mEmblemBG;
	private TexInfo mEmblemImg;
	private GuildWarLeagueRankingData mRankData;

	public UI_GuildWarRankingListBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GuildWarLeagueRankingData rankData, string bgName)
	{
		mBG = TaiManager.Instance.GetInfo(bgName);
		mRankData = rankData;

		// A missing background texture gives a 0×0 row.
		float w = (mBG != null) ? mBG.Width : 0f;
		float h = (mBG != null) ? mBG.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h));

		// With no emblem for the id, both emblem textures stay null.
		EmblemInfo emblem = Singleton<GuildManager>.Instance.GetEmblemInfo(rankData.m_nEmblemId);
		if (emblem != null)
		{
			mEmblemBG = TaiManager.Instance.GetInfo(emblem.mBGImg);
			mEmblemImg = TaiManager.Instance.GetInfo(emblem.mImg);
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 75f * SCALE, mRect.center.y), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 75f * SCALE, mRect.center.y), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

		// A ranking of 0 or below shows "-". For example, 0 prints "-" and 3 prints "3".
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 28f * SCALE, mRect.center.y, (mRankData.m_nRanking > 0) ? mRankData.m_nRanking.ToString() : "-", Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 175f * SCALE, mRect.center.y, mRankData.m_strGuildName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		// The column choice is read on every draw, so all rows switch together when the ranking
		// type changes. Every x offset is scaled by SCALE.
		if (Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType == NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING)
		{
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 430f * SCALE, mRect.center.y, mRankData.m_nLadderPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 557f * SCALE, mRect.center.y, mRankData.m_nGainStar.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		else
		{
			// a league's row: its points, won, drawn and lost, under the board's league headers (UI_GuildListBoard.Draw)
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 430f * SCALE, mRect.center.y, mRankData.m_nScore.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			// Columns sit at x 430, 513, 590 and 670 in the order points, wins, draws and losses.
			// Keep these in line with the board's headers.
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 513f * SCALE, mRect.center.y, mRankData.m_nWins.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 590f * SCALE, mRect.center.y, mRankData.m_nDraw.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 670f * SCALE, mRect.center.y, mRankData.m_nLose.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}

		base.Draw(mat);
	}

	/// <summary>
	/// The request always goes out, and the touch is always reported as handled whatever the base
	/// returns.
	/// </summary>
	public override bool onTouchUp_1(Vector2 position)
	{
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(mRankData.m_strGuildName.ToCharArray());
		base.onTouchUp_1(position);
		return true;
	}
}
