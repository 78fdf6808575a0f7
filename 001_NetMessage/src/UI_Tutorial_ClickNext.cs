using UnityEngine;

/// <summary>
/// Old GUI tutorial step with a next mark: any tap goes on to the next step.
/// </summary>
public class UI_Tutorial_ClickNext : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_ClickNext(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
