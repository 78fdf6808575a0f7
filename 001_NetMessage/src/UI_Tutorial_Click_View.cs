using UnityEngine;

/// <summary>
/// Old GUI tutorial step: a tap on the marked part of the course view goes to the scene and ends the step.
/// </summary>
public class UI_Tutorial_Click_View : UI_Tutorial_Click_Canvas
{
	public UI_Tutorial_Click_View(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
