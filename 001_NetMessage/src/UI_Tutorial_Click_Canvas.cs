using UnityEngine;

/// <summary>
/// Old GUI tutorial step: a tap on the marked area goes to the screen itself (the scene) and ends the step.
/// </summary>
public class UI_Tutorial_Click_Canvas : UI_Tutorial_Click
{
	public UI_Tutorial_Click_Canvas(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void OnAction(Vector2 position)
	{
		GuiManager.Instance.Canvas.onTap_1(position);
	}
}
