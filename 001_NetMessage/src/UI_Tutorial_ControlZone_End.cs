using UnityEngine;

/// <summary>
/// Old GUI tutorial step on the control zone of a round: the drag goes to the scene, and the step
/// ends when the finger that dragged is lifted.
/// </summary>
public class UI_Tutorial_ControlZone_End : UI_Tutorial_ControlZone_Start
{
	protected bool m_bDragged;

	public UI_Tutorial_ControlZone_End(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
	}

	protected override void OnDrag()
	{
		m_bDragged = true;
	}

	public override bool onTouchUp_1(Vector2 position)
	{
		GuiManager.Instance.Canvas.onTouchUp_1(position);
		if (m_bDragged)
			OnDone();
		return true;
	}
}
