using UnityEngine;

/// <summary>
/// Old GUI tutorial step in which the guide (the step's NPC) tells of the shot; any tap ends it.
/// </summary>
public class UI_Tutorial_NPCShot : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_NPCShot(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void DrawStep()
	{
		base.DrawStep();
		float scale = TextureMgr.Instance.SCALE;
		Vector2 pos = m_tutorialData.m_TextBoxPos;
		TextureMgr.Instance.DrawFont("font20", pos.x + 160f * scale, pos.y - 40f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText(m_tutorialData.m_strTutorial_NPC_NAME), gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.9f);
	}
}
