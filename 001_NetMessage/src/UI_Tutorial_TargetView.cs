using UnityEngine;

/// <summary>
/// Old GUI tutorial step that shows the target of the hole with its text; any tap ends it.
/// </summary>
public class UI_Tutorial_TargetView : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_TargetView(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
