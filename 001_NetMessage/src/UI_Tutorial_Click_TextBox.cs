using UnityEngine;

/// <summary>
/// Old GUI tutorial step of text alone: any tap ends it.
/// </summary>
public class UI_Tutorial_Click_TextBox : UI_Tutorial_Click
{
	public UI_Tutorial_Click_TextBox(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override bool IsInClickArea(Vector2 pos)
	{
		return true;
	}
}
