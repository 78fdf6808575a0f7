using UnityEngine;

/// <summary>
/// Old GUI tutorial step that a drag to the left over its area ends; the drag goes on to the
/// control under it, so the list it marks moves.
/// </summary>
public class UI_Tutorial_LeftDrag : UI_Tutorial_Click
{
	protected const float DRAG_LENGTH = 50f;

	public UI_Tutorial_LeftDrag(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	// -1 to the left, 1 to the right
	protected virtual float Direction
	{
		get { return -1f; }
	}

	public override bool onTap_1(Vector2 position)
	{
		return true;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		if (!IsInClickArea(h.Pos))
			return true;

		PassDrag(h);
		if (h.DeltaFromStart.x * Direction >= DRAG_LENGTH * TextureMgr.Instance.SCALE)
			OnDone();
		return true;
	}

	protected virtual void PassDrag(Gesture_1drag h)
	{
		GuiControl ctrl = ControlUnder(h.Pos);
		if (ctrl != null)
			ctrl.onDrag_1(h);
	}
}
