using UnityEngine;

/// <summary>
/// Old GUI tutorial step that starts a tutorial quest: a tap, or the first shot the quest checks (Check), ends it.
/// </summary>
public class UI_Tutorial_QuestStart : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_QuestStart(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	// the quest checked a shot: the quest is under way
	public void Check()
	{
		Next();
	}
}
