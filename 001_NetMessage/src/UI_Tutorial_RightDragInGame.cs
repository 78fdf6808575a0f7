/// <summary>
/// Old GUI tutorial step in a round that a drag to the right ends; the scene takes the drag.
/// </summary>
public class UI_Tutorial_RightDragInGame : UI_Tutorial_LeftDragInGame
{
	public UI_Tutorial_RightDragInGame(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override float Direction
	{
		get { return 1f; }
	}
}
