/*
 * A message box that names the guild whose join request is pending. Its left button withdraws the
 * request, and the right one gets only the base handling.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Old GUI: asks before the player takes back the request to join a guild.
/// </summary>
public class UI_GuildJoinWaitCancel : UI_MessageBoxBase
{
	private GUILDINFO mGuildInfo;

	public UI_GuildJoinWaitCancel(GuiControl parent, GUILDINFO guildInfo)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2274", false) + "\n{0}", CUtilPlugin.Instance.MakeString(guildInfo.guildName)), false, eMsgBoxAlign.CENTER)
	{
		mGuildInfo = guildInfo;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			// The request is taken back through the leave request, keyed by the stored guild's
			// unique id. The base handler still runs for the click afterwards.
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_LEAVE(mGuildInfo.guildUniqueId);
		}
		base.RunEvent(sender, args);
	}
}
