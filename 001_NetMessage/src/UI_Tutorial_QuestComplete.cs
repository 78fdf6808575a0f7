using UnityEngine;

/// <summary>
/// Old GUI tutorial step with the quest's result text (QuestComplete); any tap ends it.
/// </summary>
public class UI_Tutorial_QuestComplete : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestComplete(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
