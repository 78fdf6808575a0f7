/*
 * A confirmation box that holds the guild and member ids given at construction; its left button
 * sends the kick request with them.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before the guild master puts a member out of the guild.
/// </summary>
public class UI_GuildMemberKickOut : UI_MessageBoxBase
{
	private int mGuildUniqueId;
	private long mHubUniqueId;

	public UI_GuildMemberKickOut(int guildUniqueId, long hubUniqueId)
		: base(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2290", false), false, eMsgBoxAlign.CENTER)
	{
		mGuildUniqueId = guildUniqueId;
		mHubUniqueId = hubUniqueId;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			// Both ids come from the constructor, so the request goes out with the ids the caller
			// chose, whatever the guild manager holds now.
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_KICKOUT(mGuildUniqueId, mHubUniqueId);
		}
		base.RunEvent(sender, args);
	}
}
