/*
 * Sets a fixed camera view once on entry, built the same way as the auto-putt view but tighter.
 * The angle stays within 60 degrees of the direction to the full-distance target, the distance is
 * 1.8 to 2.2 times the FOV ratio, the height is 0.5 to 1.5, and the camera aims 0.8 to 1.2 above
 * the ball.
 */
using UnityEngine;

using gs;

public class ReplaySwingCamera : CameraBaseState
{

    public ReplaySwingCamera()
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

        var vRight = new Vector3(
                -vDirection.z,
                0f,
                vDirection.x
            ).normalized;


        // Keeping the angle within ±60 degrees places the camera on the target side of the ball.
        var camAngle = UnityEngine.Random.Range(-60f, 60f);
        var camOffset = UnityEngine.Random.Range(1.8f, 2.2f) * CConst.CAMERA_FOV_DISTRATIO;
        var sin = Mathf.Sin(camAngle * CConst.D2R);
        var cos = Mathf.Cos(camAngle * CConst.D2R);
        var vLookAt = new Vector3(
            vDirection.x * cos - vDirection.z * sin,
            0.0f,
            vDirection.z * cos + vDirection.x * sin
            ).normalized;

        var vCamPosition = pos + vRight * 0.5f + vLookAt * camOffset;
        vCamPosition.y += UnityEngine.Random.Range(0.5f, 1.5f);

        CameraManager.Instance.MovePos(vCamPosition);

        // The aim point is straight above the ball rather than on the ball itself.
        var lookDepth = UnityEngine.Random.Range(0.8f, 1.2f);        
        CameraManager.Instance.LookAtPos(pos + new Vector3(0f, lookDepth, 0f));
    }
}
