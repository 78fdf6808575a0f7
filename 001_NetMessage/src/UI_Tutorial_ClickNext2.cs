using UnityEngine;

/// <summary>
/// Old GUI tutorial step with a next mark over the lobby menu: it shows once the menu is built
/// (mIsDraw, set by UI_Menu), and a tap then goes on to the next step.
/// </summary>
public class UI_Tutorial_ClickNext2 : UI_Tutorial_ClickNext
{
	public bool mIsDraw;

	public UI_Tutorial_ClickNext2(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	public override bool IsContains(Vector2 pos)
	{
		return mIsDraw && base.IsContains(pos);
	}

	public override void Draw(Material mat)
	{
		if (!mIsDraw)
			return;
		base.Draw(mat);
	}
}
