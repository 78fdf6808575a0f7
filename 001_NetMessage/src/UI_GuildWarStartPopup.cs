/*
 * A yes/no box before an attack on an opposing member. The left button checks that the player has
 * war tickets left. With tickets, it hands the defender to the guild war manager and enters the
 * fight match. Without any, it shows a message instead.
 */
using UnityEngine;

/// <summary>
/// Old GUI: asks before the player attacks a member of the opposing guild; Yes starts the fight
/// on the course and tee the defender played.
/// </summary>
public class UI_GuildWarStartPopup : UI_MessageBoxBase
{
	private GuildMemberListData mDefender;

	/// <summary>
	/// bFight is not read.
	/// </summary>
	public UI_GuildWarStartPopup(bool bFight, GuildMemberListData defender)
		: base(string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1963", false) + "\n{0}", CUtilPlugin.Instance.MakeString(defender.m_strLoginId)), false, eMsgBoxAlign.CENTER)
	{
		mDefender = defender;

		leftButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
		rightButton = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105f, 97f, ConstEHeader.EHTYPE.GUI_EVENT_NONE);
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked" && sender == leftButton)
		{
			// With no ticket remaining (0 or fewer), nothing is stored and no match is entered.
			if (Singleton<GuildWarMgr>.Instance.GetRemainMyTicketCount() <= 0)
			{
				CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1986", false), ConstEHeader.EHTYPE.EH_NULL);
			}
			else
			{
				// The defender is stored on the manager before the match is entered. This is the
				// only place here that passes it on.
				Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer = mDefender;
				CPlayerManager.EnterGuildWarFightMatch();
			}
		}
		// Every event goes on to the base handler, including the left click that was just handled.
		base.RunEvent(sender, args);
	}
}
