/*
 * Converts changes in a touch distance into a planar camera step along the start-to-target
 * direction, and tests whether a proposed position stays in range. SetTouchDist records each new
 * distance and sets ChangeV; CanMoved checks a position against the target and the manager's
 * regular position.
 */
using UnityEngine;

public class CameraMove
{
	protected Vector3 targetPosition;
	protected Vector3 initPosition;

	protected Vector3 curPosition;

	protected float prevDist;
	protected Vector2 unit;
	protected Vector2 changeV;
	protected float oriDist;

	public CameraMove(Vector3 targetPos, Vector3 initPos)
	{
		targetPosition = targetPos;
		initPosition = initPos;
		curPosition = initPos;

		prevDist = 0f;
		oriDist = Vector3.Distance(targetPos, initPos);
		Vector2 dirVec = new Vector2(targetPos.x-initPos.x, targetPos.z-initPos.z);
		// Each unit of distance change steps 1/500 of the XZ start-to-target offset; an offset of
		// (100, 0) gives unit (0.2, 0).
		unit = new Vector2(dirVec.x/500f, dirVec.y/500f);
	}

	public void SetTouchDist(float dist)
	{
		// A prevDist of zero or less means there is no earlier sample, so the first call only
		// records dist and yields no movement.
		if(prevDist > 0f)
		{
			float distchange = dist - prevDist;
			changeV = distchange * unit;
			prevDist = dist;
		}
		else
		{
			prevDist = dist;
			changeV = Vector2.zero;
		}
	}

	public bool CanMoved(Vector3 newPos)
	{
		Vector3 now = CameraManager.Instance.RegularPosition();
		// A move is refused if it ends farther from the target than the camera started.
		if(Vector3.Distance(newPos, targetPosition )
			> oriDist) 
		{
			return false;
		}
		if(Vector3.Distance(newPos, now) + 10f
			> Vector3.Distance(now, targetPosition))
		{
			return false;
		}
		return true;
	}

	public Vector2 ChangeV{ get{ return changeV;}}
}
