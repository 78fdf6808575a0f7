using UnityEngine;

/// <summary>
/// Old GUI tutorial step with the quest's result text (QuestConced); any tap ends it.
/// </summary>
public class UI_Tutorial_QuestConced : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestConced(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
