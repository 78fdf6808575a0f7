using UnityEngine;

/// <summary>
/// Old GUI tutorial step: a tap on the marked button presses it and ends the step.
/// </summary>
public class UI_Tutorial_ClickBtn : UI_Tutorial_Click
{
	public UI_Tutorial_ClickBtn(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void OnAction(Vector2 position)
	{
		PassTap(position);
	}
}
