using UnityEngine;

/// <summary>
/// Old GUI tutorial step on the control zone of a round: the drag goes to the scene, and the step
/// ends as the drag starts.
/// </summary>
public class UI_Tutorial_ControlZone_Start : UI_Tutorial_Click
{
	public UI_Tutorial_ControlZone_Start(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	public override bool onTap_1(Vector2 position)
	{
		return true;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		if (!IsInClickArea(h.Pos))
			return true;

		GuiManager.Instance.Canvas.onDrag_1(h);
		OnDrag();
		return true;
	}

	protected virtual void OnDrag()
	{
		OnDone();
	}
}
