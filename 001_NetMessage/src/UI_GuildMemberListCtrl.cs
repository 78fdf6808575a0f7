using System.Collections.Generic;

/// <summary>
/// Old GUI: the rows of a member list. Built on a guild board it lists the guild's approved
/// members; built on the guild war member window it lists the war members of the page shown.
/// </summary>
public class UI_GuildMemberListCtrl : GuiListCtrl
{
	private bool mGuildWar = false;
	private bool mGuildWarEnemy = false;

	public UI_GuildMemberListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, bool bSortWeekly)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		MakeChild(bSortWeekly);
	}

	public UI_GuildMemberListCtrl(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, bool bSortWeekly, bool bGuildWarEnemy)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey)
	{
		mGuildWar = true;
		mGuildWarEnemy = bGuildWarEnemy;
		MakeChild(bSortWeekly);
	}

	/// <summary>
	/// Builds the rows again, by weekly fame or by total fame, the higher first.
	/// </summary>
	public void MakeChild(bool bSortWeekly)
	{
		DeleteAllChild();

		List<GuildMemberListData> members;
		if (mGuildWar)
		{
			members = new List<GuildMemberListData>(mGuildWarEnemy ? Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList : Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList);
		}
		else
		{
			// Members still waiting for approval are in the master's join request list instead.
			members = Singleton<GuildManager>.Instance.mGuildMemberList.FindAll(rx => rx.m_btGuildGrade != 40);
		}

		if (bSortWeekly)
			members.Sort((a, b) => b.m_nWeeklyFame.CompareTo(a.m_nWeeklyFame));
		else
			members.Sort((a, b) => b.m_nFame.CompareTo(a.m_nFame));

		for (int i = 0; i < members.Count; i++)
		{
			AddChild(new UI_GuildMemberListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f, members[i], "bar_normal", false, mGuildWarEnemy, i));
		}
		SettingPosition();
	}
}
