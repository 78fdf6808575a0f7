using UnityEngine;

/// <summary>
/// Old GUI tutorial step with the quest's result text (QuestSuccess); any tap ends it.
/// </summary>
public class UI_Tutorial_QuestSuccess : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestSuccess(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
