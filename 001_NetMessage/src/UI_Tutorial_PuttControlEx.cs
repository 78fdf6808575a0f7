using UnityEngine;

/// <summary>
/// Old GUI tutorial step that has the player turn the putting aim onto a guide line (the step's
/// target point); a turn is kept only when it comes closer, and the step ends once the aim is within
/// its first value (metres, 0.3 when none) of the line's point.
/// </summary>
public class UI_Tutorial_PuttControlEx : UI_Tutorial_Click
{
	public Vector3 mTargetLinePos;

	public UI_Tutorial_PuttControlEx(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
		mTargetLinePos = new Vector3(data.m_TargetPos.x, 0f, data.m_TargetPos.y);
	}

	public override bool onTap_1(Vector2 position)
	{
		GuiManager.Instance.Canvas.onTap_1(position);
		return true;
	}

	public override bool onDrag_1(Gesture_1drag h)
	{
		GuiManager.Instance.Canvas.onDrag_1(h);
		return true;
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (Target.Instance == null)
			return;

		float range = GetValue(0) > 0f ? GetValue(0) : 0.3f;
		if (CUtilPlugin.Instance.GetDistXZ(Target.Instance.position, mTargetLinePos) <= range)
			Next();
	}
}
