using UnityEngine;

/// <summary>
/// Old GUI tutorial step that waits, unseen, for the tutorial quest to be completed; the quest check goes on to the next step.
/// </summary>
public class UI_Tutorial_WaitQuestComplete : UI_Tutorial_Click
{
	public UI_Tutorial_WaitQuestComplete(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	public override bool IsContains(Vector2 pos)
	{
		return false;
	}

	public override void Draw(Material mat)
	{
	}
}
