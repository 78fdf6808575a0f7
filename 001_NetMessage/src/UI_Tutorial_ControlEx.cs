using UnityEngine;

/// <summary>
/// Old GUI tutorial step that has the player move the aim to a mark on the course (the step's target
/// point); the camera lets the pin move only closer to the mark, and the step ends once the pin is
/// within its first value (metres, 1 when none) of it.
/// </summary>
public class UI_Tutorial_ControlEx : UI_Tutorial_Click
{
	public GameObject mTargetobject;

	public UI_Tutorial_ControlEx(TutorialDataInfo data, bool bStart)
		: base(data, bStart)
	{
		mTargetobject = new GameObject("TutorialTarget");
		mTargetobject.transform.position = new Vector3(data.m_TargetPos.x, 0f, data.m_TargetPos.y);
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

		float range = GetValue(0) > 0f ? GetValue(0) : 1f;
		if (CUtilPlugin.Instance.GetDistXZ(Target.Instance.GetPinPosition(), mTargetobject.transform.position) <= range)
			Next();
	}

	public override void DestroyTutorial()
	{
		Object.Destroy(mTargetobject);
		base.DestroyTutorial();
	}
}
