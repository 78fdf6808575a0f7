using UnityEngine;

/// <summary>
/// Old GUI tutorial step with the quest's result text (QuestFail); any tap ends it.
/// </summary>
public class UI_Tutorial_QuestFail : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestFail(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
