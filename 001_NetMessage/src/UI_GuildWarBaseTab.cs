/*
 * Each tab stands for one side of the war, worked out from the event string it was given. It shows
 * as chosen only while the guild war manager's current page is that side. Tapping it passes its
 * side to the guild war base on the open war UI. It draws the emblem of that guild, when one was
 * given, with the guild's name beside it.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the tab of one side of the guild war (the player's guild or the opponent) with its
/// emblem and name; it looks chosen while its page is shown, and a tap shows its page.
/// </summary>
public class UI_GuildWarBaseTab : Gui2ImgBtn
{
	private string mGuildName;
	private string mEventString;
	private TexInfo mEmblemBG;
	private TexInfo mEmblemImg;
	private bool mSelected;

	public UI_GuildWarBaseTab(GuiControl parent, TextureMgr.AlignOPT alignOpt, string guildName, float marginx, float marginy, string eventString, EmblemInfo emblem)
		: base(parent, "ios_guild_vs_tab_off", "ios_guild_vs_tab_on", alignOpt, marginx, marginy)
	{
		mGuildName = guildName;
		mEventString = eventString;
		if (emblem != null)
		{
			mEmblemBG = TaiManager.Instance.GetInfo(emblem.mBGImg);
			mEmblemImg = TaiManager.Instance.GetInfo(emblem.mImg);
		}
		ResetTab();
	}

	/// <summary>
	/// Only EVENT_STRING_MY_GUILD maps to MY_GUILD. Any other event string, the empty string
	/// included, maps to OPPONENT_GUILD.
	/// </summary>
	private GuildWarMgr.GuildWarPageInfo Page
	{
		get { return (mEventString == UI_GuildWar.EVENT_STRING_MY_GUILD) ? GuildWarMgr.GuildWarPageInfo.MY_GUILD : GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD; }
	}

	/// <summary>
	/// mSelected is set nowhere else, so the tab's look only follows a page change after this is
	/// called again.
	/// </summary>
	public void ResetTab()
	{
		mSelected = (Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == Page);
	}

	protected override TexInfo GetImgName()
	{
		return mSelected ? mDownImageName : mImageName;
	}

	/// <summary>
	/// The base click runs first. The toggle is skipped when no guild war UI or no guild war base
	/// exists at the time of the tap.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		UI_GuildWar guildWar = Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance;
		if (guildWar != null && guildWar.mGuildWarBase != null)
		{
			guildWar.mGuildWarBase.TapToggle(Page);
		}
	}

	public override void Draw(Material mat)
	{
		base.Draw(mat);
		// Emblem background and image share one anchor, 10 scaled pixels from the left edge at 0.3
		// scale. With no emblem given, both textures stay null.
		TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 10f * SCALE, mRect.center.y), new Vector2(0.3f, 0.3f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 10f * SCALE, mRect.center.y), new Vector2(0.3f, 0.3f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 70f * SCALE, mRect.center.y, mGuildName, mSelected ? Color.white : Color.gray, TextureMgr.AlignOPT.LEFT_MID);
	}
}
