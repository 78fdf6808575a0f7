/*
 * A confirmation box naming the chosen member by login id. Its left button asks the server to hand
 * mastership of the player's current guild to that member.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before the guild master hands the guild over to the member chosen.
/// </summary>
public class UI_GuildMasterChange : UI_MessageBoxBase
{
	private GuildMemberListData mMember;

	public UI_GuildMasterChange(GuildMemberListData member)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("GuildMaster_Change", false) + "\n{0}", CUtilPlugin.Instance.MakeString(member.m_strLoginId)), false, eMsgBoxAlign.CENTER)
	{
		mMember = member;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			// The guild id is read from the guild manager at click time, not stored. The member's
			// hub unique id comes from the data given at construction.
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_MASTER_CHANGE(Singleton<GuildManager>.Instance.guildInfo.guildUniqueId, mMember.m_nHubUniqueId);
		}
		base.RunEvent(sender, args);
	}
}
