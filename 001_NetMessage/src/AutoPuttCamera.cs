/*
 * Places the camera once on entry at a random spot around the ball and aims it just above the
 * ball. The flat direction from the ball to the full-distance target is rotated by a random angle,
 * pushed out by a random distance, shifted half a unit sideways and raised; this class adds no
 * per-frame movement.
 */
using gs;
using UnityEngine;

public class AutoPuttCamera : CameraBaseState
{
    public AutoPuttCamera()
    {
    }

    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        Vector3 pos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        Vector3 holePos = Target.Instance.GetFullDistPosition();
        var vDirection = new Vector3(
                holePos.x - pos.x,
                0f,
                holePos.z - pos.z
            ).normalized;
        // Perpendicular to the flat direction in the XZ plane; for a direction of (0,0,1) it gives
        // (-1,0,0).
        var vRight = new Vector3(
                -vDirection.z,
                0f,
                vDirection.x
            ).normalized;


        // The range is lopsided, from -170 to 40 degrees, so most placements fall to one side of
        // the line to the target, and near -170 the camera sits almost behind the ball.
        var camAngle = UnityEngine.Random.Range(-170f, 40f);
        var camOffset = Random.Range(3f, 5f) * CConst.CAMERA_FOV_DISTRATIO;
        var sin = Mathf.Sin(camAngle * CConst.D2R);
        var cos = Mathf.Cos(camAngle * CConst.D2R);
        // Rotates the flat direction about the vertical axis by camAngle; at 0 degrees it equals
        // vDirection, so the camera sits on the target side of the ball.
        var vLookAt = new Vector3(
            vDirection.x * cos - vDirection.z * sin,
            0.0f,
            vDirection.z * cos + vDirection.x * sin
            ).normalized;

        var vCamPosition = pos + vRight * 0.5f + vLookAt * camOffset;
        // The camera sits 1 to 2 units above the ball and aims 0.2 to 0.5 above it, so the view
        // tilts down onto the ball.
        var camDepth = UnityEngine.Random.Range(1f, 2f);
        vCamPosition.y += camDepth;

        CameraManager.Instance.MovePos(vCamPosition);

        var lookDepth = UnityEngine.Random.Range(0.2f, 0.5f);
        CameraManager.Instance.LookAtPos(pos + new Vector3(0f, lookDepth, 0f));
    }
}
