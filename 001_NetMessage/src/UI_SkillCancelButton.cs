using UnityEngine;

/// <summary>
/// The small cancel mark on the skill button: shown while a skill is set, it cancels the skill.
/// </summary>
public class UI_SkillCancelButton : Gui2ImgBtn
{
	public UI_SkillCancelButton(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
		: base(parent, imgName, downImage, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN)
	{
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);

		bool bSkillUse = CPlayerManager.MyPlayerInstance() != null && CPlayerManager.MyPlayerInstance().IsSkillUse();
		if (mIsShow && !bSkillUse)
			Hide();
		else if (!mIsShow && bSkillUse)
			Show();
	}

	public override void ClickAction()
	{
		if (CPlayerManager.MyPlayerInstance() != null && CPlayerManager.MyPlayerInstance().IsAllowInput())
			CPlayerManager.MyPlayerInstance().CancelSkill();
	}
}
