/*
 * A confirmation box for the guild master. The left button sends the entry request or the
 * withdrawal request to the server, chosen by the mode the box was made with. The right button
 * sends nothing.
 */
using UnityEngine;

/// <summary>
/// Old GUI: the guild master enters a member into the guild war (bJoin), or takes the entry back.
/// </summary>
public class UI_GuildWarJoinSetPopup : UI_MessageBoxBase
{
	private GuildMemberListData mMember;
	private bool mJoin;

	/// <summary>
	/// The message is the localized text for the mode, followed on a new line by the member's login
	/// id.
	/// </summary>
	public UI_GuildWarJoinSetPopup(GuiControl parent, GuildMemberListData member, bool bJoin)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText(bJoin ? "SOURCECODE_1941" : "SOURCECODE_1986", false) + "\n{0}", CUtilPlugin.Instance.MakeString(member.m_strLoginId)), false, eMsgBoxAlign.CENTER)
	{
		mMember = member;
		mJoin = bJoin;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// Only the left button sends a request. Every event, that one included, is still passed on
		// to the base handler.
		if (args == "clicked" && sender == leftButton)
		{
			// An entry names the member by its hub unique id. A withdrawal sends no member id at
			// all.
			if (mJoin)
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_MEMBER_IN(mMember.m_nHubUniqueId);
			else
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_MEMBER_OUT();
		}
		base.RunEvent(sender, args);
	}
}
