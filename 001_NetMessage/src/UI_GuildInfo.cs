/*
 * Builds a message box from a GUILDINFO: name, master, member count over limit, and fame. Whether
 * the player may join is fixed when the box is built, from whether the guild manager holds a guild
 * of the player's own. Only then is there a join button, and its click asks the server to join by
 * the guild's unique id.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Old GUI: the info window of a guild: name, master, language, members and fame. A player with
/// no guild can ask to join it from here.
/// </summary>
public class UI_GuildInfo : UI_MessageBoxBase
{
	private GUILDINFO mGuildInfo;
	private bool mCanJoin;

	public UI_GuildInfo(GuiControl parent, GUILDINFO guildInfo)
		: base(MakeText(guildInfo), true, eMsgBoxAlign.CENTER)
	{
		mGuildInfo = guildInfo;
		// This is read once, so joining or leaving while the box is open does not change its
		// buttons.
		mCanJoin = (Singleton<GuildManager>.Instance.guildInfo == null);

		if (mCanJoin)
		{
			leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_GUILD_JOIN"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 135f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
			rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 135f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		}
		else
		{
			// Without a join button, the single button sits centred at margin 0 instead of at -105
			// or 105.
			rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0f, 135f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		}
	}

	private static string MakeText(GUILDINFO guildInfo)
	{
		// For example, a guild with 12 of 30 members and 500 fame gives its name, then its
		// master's name, then "12/30  500".
		return string.Format("{0}\n{1}\n{2}/{3}  {4}",
			CUtilPlugin.Instance.MakeString(guildInfo.guildName),
			CUtilPlugin.Instance.MakeString(guildInfo.guildMasterName),
			guildInfo.CurrentmemberCount, guildInfo.memberLimit, guildInfo.fame);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && mCanJoin && sender == leftButton)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_JOIN(mGuildInfo.guildUniqueId);
		}
		base.RunEvent(sender, args);
	}
}
