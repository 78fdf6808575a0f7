/// <summary>
/// Old GUI tutorial step in a round that a drag to the left ends; the drag turns the view (the scene
/// takes it).
/// </summary>
public class UI_Tutorial_LeftDragInGame : UI_Tutorial_LeftDrag
{
	public UI_Tutorial_LeftDragInGame(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void PassDrag(Gesture_1drag h)
	{
		GuiManager.Instance.Canvas.onDrag_1(h);
	}
}
