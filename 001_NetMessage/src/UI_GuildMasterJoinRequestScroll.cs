using UnityEngine;
using System.Collections.Generic;
using NetMessage;

public class UI_GuildMasterJoinRequestScroll : GuiScrollY_EX2
{
	/// <summary>
	/// メンバーリスト
	/// </summary>
	private List<GuildMemberListData> mMemberList = new List<GuildMemberListData>();


	/// <summary>
	/// 基本情報
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="alignOpt">Align opt.</param>
	/// <param name="marginx">Marginx.</param>
	/// <param name="marginy">Marginy.</param>
	/// <param name="sizex">Sizex.</param>
	/// <param name="sizey">Sizey.</param>
	/// <param name="pageSize">Page size.</param>
	public UI_GuildMasterJoinRequestScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
		: base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
	{
		// The list is filtered here and again on each Refresh, so rows reflect the current
		// guild member list.
		mMemberList = Singleton<GuildManager>.Instance.mGuildMemberList.FindAll(
			delegate(GuildMemberListData rx)
			{
				// Only members whose guild grade is 40 are listed.
				return rx.m_btGuildGrade == 40;
			});

		MakeScroll(Parent, TextureMgr.AlignOPT.CENTER_TOP, 405f, 110f, 570f);
		MakeChild();
	}


	/// <summary>
	/// リフレッシュ
	/// </summary>
	public override void Refresh()
	{
		mMemberList = Singleton<GuildManager>.Instance.mGuildMemberList.FindAll(
			delegate(GuildMemberListData rx)
			{
				return rx.m_btGuildGrade == (byte)eGUILD_GRADE.GUILD_GRADE_WAITING;
			});
		MakeChild();
	}

	/// <summary>
	/// 子供
	/// </summary>
	private void MakeChild()
	{
		// Existing rows are removed first so a refresh never duplicates entries; an empty list
		// leaves the scroll empty.
		DelChild();
		for (int index = 0; index < mMemberList.Count; ++index)
		{
			AddChild(new UI_GuildMasterJoinRequestItem(
				this, TextureMgr.AlignOPT.LEFT_TOP,
				0,
				0,
				mMemberList[index]));
		}
		// Runs after all rows are added so positions reflect the final child count.
		ResetPosition();
	}
}
