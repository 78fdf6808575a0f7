/*
 * One row of the guild match ranking, sized to its background. The display name is converted once
 * in the constructor, and Draw puts rank, name and points at fixed offsets.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Old GUI: one guild of the guild match ranking: rank, name and points.
/// </summary>
public class UI_GuildMatchListBase : GuiControl
{
	private GUILD_MATCH_RANK mRank;
	private string mGuildName;
	private TexInfo mBG;

	public UI_GuildMatchListBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILD_MATCH_RANK rank, string bgName)
	{
		mRank = rank;
		mGuildName = CUtilPlugin.Instance.MakeString(rank.guildName);
		mBG = TaiManager.Instance.GetInfo(bgName);
		// With no texture, the row gets zero width and height.
		float w = (mBG != null) ? mBG.Width : 0f;
		float h = (mBG != null) ? mBG.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h));
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// A rank of 0 or below is drawn as a dash.
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 28f * SCALE, mRect.center.y, (mRank.rank > 0) ? mRank.rank.ToString() : "-", Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 175f * SCALE, mRect.center.y, mGuildName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		// Points are anchored 120 scaled units in from the right edge, so they follow the row's
		// width.
		TextureMgr.Instance.DrawFont("font20_Main", mRect.xMax - 120f * SCALE, mRect.center.y, mRank.point.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
