using UnityEngine;

/// <summary>
/// Old GUI tutorial step that tells of a shot taken back; any tap ends it.
/// </summary>
public class UI_Tutorial_Return_Shot : UI_Tutorial_Click_TextBox
{
	public UI_Tutorial_Return_Shot(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}
}
