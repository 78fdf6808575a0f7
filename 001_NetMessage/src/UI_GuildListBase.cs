/*
 * One row control of the guild ranking, sized to its background texture. The constructor resolves
 * the background, the emblem's two textures and the display name once. Draw lays the row out at
 * fixed offsets scaled by SCALE. A touch release asks the server for that guild's info by name.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Old GUI: one guild of the guild ranking: rank and its change since last week, emblem, name,
/// weekly fame and members; a tap asks for the guild's info.
/// </summary>
public class UI_GuildListBase : GuiControl
{
	private TexInfo mBG;
	private TexInfo mEmblemBG;
	private TexInfo mEmblemImg;
	private GUILDLISTINFO mGuildInfo;
	private string mGuildName;

	public UI_GuildListBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILDLISTINFO guildInfo, string bgName, bool bSelect)
	{
		mBG = TaiManager.Instance.GetInfo(bgName);
		mGuildInfo = guildInfo;
		mGuildName = CUtilPlugin.Instance.MakeString(guildInfo.guildName);

		// A missing background texture gives a zero-sized row instead of failing here.
		float w = (mBG != null) ? mBG.Width : 0f;
		float h = (mBG != null) ? mBG.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h));

		// An unknown emblem id leaves both emblem textures null, and Draw passes them on as they
		// are.
		EmblemInfo emblem = Singleton<GuildManager>.Instance.GetEmblemInfo(guildInfo.emblemId);
		if (emblem != null)
		{
			mEmblemBG = TaiManager.Instance.GetInfo(emblem.mBGImg);
			mEmblemImg = TaiManager.Instance.GetInfo(emblem.mImg);
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// The emblem background and image share one anchor and a 0.32 scale, so the image lies
		// over its background.
		TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 75f * SCALE, mRect.center.y), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 75f * SCALE, mRect.center.y), new Vector2(0.32f, 0.32f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

		// A rank of 0 or below means unranked and is drawn as a dash.
		TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 28f * SCALE, mRect.center.y, (mGuildInfo.rank > 0) ? mGuildInfo.rank.ToString() : "-", Color.white, TextureMgr.AlignOPT.LEFT_MID);
		// The change since last week: a lower rank number is a rise.
		if (mGuildInfo.rank > 0 && mGuildInfo.rastWeekRank > 0 && mGuildInfo.rank != mGuildInfo.rastWeekRank)
		{
			// For example, 7th last week and 4th now gives a gap of 3, drawn green as "+3". Going
			// from 4th to 7th gives -3, drawn red, with the minus coming from the number itself.
			int gap = mGuildInfo.rastWeekRank - mGuildInfo.rank;
			TextureMgr.Instance.DrawFont("font20", mRect.x + 50f * SCALE, mRect.center.y, (gap > 0 ? "+" : string.Empty) + gap, (gap > 0) ? Color.green : Color.red, TextureMgr.AlignOPT.LEFT_MID, 0, 0.7f);
		}
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 175f * SCALE, mRect.center.y, mGuildName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 837f * SCALE, mRect.center.y, mGuildInfo.weeklyFame.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// Members are drawn as current over limit, left of the fame column (643 against 837 scaled
		// units).
		TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 643f * SCALE, mRect.center.y, string.Format("{0}/{1}", mGuildInfo.CurrentmemberCount, mGuildInfo.memberLimit), Color.white, TextureMgr.AlignOPT.CENTER_MID);

		base.Draw(mat);
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		// The raw guildName field is sent, not the converted display string.
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(mGuildInfo.guildName);
		base.onTouchUp_1(position);
		// Returning true marks the touch as handled.
		return true;
	}
}
