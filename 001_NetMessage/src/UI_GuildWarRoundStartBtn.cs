using UnityEngine;

/// <summary>
/// Old GUI: starts the player's round of the guild war preparation on the course and tee chosen
/// below it.
/// </summary>
public class UI_GuildWarRoundStartBtn : Gui2ImgTextBtn
{
	public UI_GuildWarRoundStartBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text, float marginx, float marginy)
		: base(parent, "ios_btn_trophy_room", "ios_btn_trophy_room_click", text, "font30", Color.white, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
	{
	}

	public override void ClickAction()
	{
		base.ClickAction();

		GuildWarRoundingActionMgr rounding = Singleton<GuildWarMgr>.Instance.m_GuildWarRoundingActionMgr;
		if (rounding.mSelectCourseEntity == null || rounding.mSelectedTee < 0)
		{
			CUtil.Instance.CreateMessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1945", false), ConstEHeader.EHTYPE.EH_NULL);
			return;
		}
		CPlayerManager.EnterGuildWarReadyMatch();
	}
}
