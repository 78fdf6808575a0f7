using UnityEngine;

/// <summary>
/// Old GUI tutorial step with the quest's result text (QuestClear); any tap ends it.
/// </summary>
public class UI_Tutorial_QuestClear : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestClear(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
