/*
 * Image button that passes clicks to its base unchanged. After the base images it draws a black
 * localized progress label, centred horizontally and 22 scaled pixels below its top. The base is
 * given a scale of 1f.
 */
using UnityEngine;

public class UI_EventMatchWorldCareerProgressBtn : Gui2ImgBtn
{
	public UI_EventMatchWorldCareerProgressBtn(GuiControl parent, string imgName, string clickImgName, TextureMgr.AlignOPT alignOpt,
	float marginx, float marginy, ConstEHeader.EHTYPE eType, EventMatchCompetitionInfo p_conpeition)
	: base(parent, imgName, clickImgName, alignOpt, marginx, marginy, eType, 1f)
	{
	}


	public override void ClickAction()
	{
		base.ClickAction();
	}


	public override void Draw(Material mat)
	{
		base.Draw(mat);

		TextureMgr.Instance.DrawFont("font20", mRect.center.x,
			mRect.y + ((1f * GuiControl.SCALE) * 22f), Singleton<LocalizedMgr>.Instance.GetLocalText("EventMode_Progress"),
			Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f);
	}
}
