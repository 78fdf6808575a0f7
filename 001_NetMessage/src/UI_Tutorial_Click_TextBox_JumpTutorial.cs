using UnityEngine;

/// <summary>
/// Old GUI tutorial step of text that, tapped, jumps ahead by the step count of its first value.
/// </summary>
public class UI_Tutorial_Click_TextBox_JumpTutorial : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_Click_TextBox_JumpTutorial(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void OnDone()
	{
		End();
		Singleton<TutorialManager>.Instance.JumpTutorial(m_tutorialData.m_TutorialType, (int)GetValue(0));
	}
}
