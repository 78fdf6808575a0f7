/// <summary>
/// Old GUI tutorial step that a drag to the right over its area ends.
/// </summary>
public class UI_Tutorial_RightDrag : UI_Tutorial_LeftDrag
{
	public UI_Tutorial_RightDrag(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override float Direction
	{
		get { return 1f; }
	}
}
