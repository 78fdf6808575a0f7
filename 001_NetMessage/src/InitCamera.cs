/*
 * On entry, places the camera 4 units above the manager's start position and turns it toward the
 * target.
 */
using UnityEngine;

public class InitCamera : CameraBaseState
{
	public InitCamera()
	{
	}

	public override void OnEnter(State oldState)
	{
		base.OnEnter(oldState);
		Vector3 startPosition = CameraManager.Instance.GetStartPosition();
		Vector3 pos = new Vector3(startPosition.x, startPosition.y + 4f, startPosition.z);
		CameraManager.Instance.MovePos(pos);
		CameraManager.Instance.LookAtTowardTarget();
	}
}
