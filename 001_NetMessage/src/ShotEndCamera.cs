/*
 * Moves the camera after a shot from its current pose to the next start pose supplied by
 * CameraManager, swinging around the ball. Horizontal and vertical offsets from the ball are
 * slerped separately, so the path arcs instead of cutting straight.
 */
using UnityEngine;

public class ShotEndCamera : CameraBaseState
{
	private float m_fCurTime;

	private Vector3 m_sBallPos;

	private Vector3 m_sBallPosXZ;

	private Vector3 m_sBallPosY;

	private Vector3 m_sStartCamPos;

	private Vector3 m_sStartCamPosXZ;

	private Vector3 m_sStartCamPosY;

	private Vector3 m_sStartLookPos;

	private Vector3 m_sStartLookVector;

	private Vector3 m_sStartLookVectorY;

	private Vector3 m_sLastCamPos;

	private Vector3 m_sLastCamPosXZ;

	private Vector3 m_sLastCamPosY;

	private Vector3 m_sLastLookPos;

	private Vector3 m_sLastLookVector;

	private Vector3 m_sLastLookVectorY;

	private float m_fLerpConst;

	private float m_fLerpTime;

	public ShotEndCamera()
	{
	}

	public override void OnEnter(State oldState)
	{
		base.OnEnter(oldState);
		this.m_fCurTime = 0f;
		this.m_sBallPos = CPlayerManager.CurPlayerInstance().GetBallPos();
		this.m_sBallPosXZ = CUtilPlugin.Instance.GetVectorXZ(this.m_sBallPos);
		this.m_sBallPosY = CUtilPlugin.Instance.GetVectorY(this.m_sBallPos);
		this.m_sStartCamPos = CameraManager.Instance.GetPos();
		this.m_sStartCamPosXZ = CUtilPlugin.Instance.GetVectorXZ(this.m_sStartCamPos);
		this.m_sStartCamPosY = CUtilPlugin.Instance.GetVectorY(this.m_sStartCamPos);
		this.m_sStartLookPos = CameraManager.Instance.GetLookPos();
		this.m_sStartLookVector = CameraManager.Instance.GetLookVector();
		this.m_sStartLookVectorY = CUtilPlugin.Instance.GetVectorY(this.m_sStartLookVector);
		CameraManager.Instance.GetNextStartPositionAndLookPosition(out this.m_sLastCamPos, out this.m_sLastLookPos);
		this.m_sLastCamPosXZ = CUtilPlugin.Instance.GetVectorXZ(this.m_sLastCamPos);
		this.m_sLastCamPosY = CUtilPlugin.Instance.GetVectorY(this.m_sLastCamPos);
		this.m_sLastLookVector = (this.m_sLastLookPos - this.m_sLastCamPos).normalized;
		this.m_sLastLookVectorY = CUtilPlugin.Instance.GetVectorY(this.m_sLastLookVector);
		Vector3 holePos = CTerrain.Instance().GetHolePos();
		Vector2 vector = (Vector2)Camera.main.WorldToScreenPoint(holePos);
		Vector3 normalized = CUtilPlugin.Instance.GetVectorXZ(this.m_sStartLookVector).normalized;
		Vector3 b = new Vector3(-normalized.z, 0f, normalized.x);
		Vector3 normalized2 = CUtilPlugin.Instance.GetVectorXZ(holePos - this.m_sStartCamPos).normalized;
		float num = Vector3.Angle(normalized, normalized2);
		this.m_fLerpTime = 0f;
		// The initial blend speed depends on how far the current look direction is from the hole:
		// 0 degrees gives 0.05, 90 gives 0.025, 180 gives 0. Update then raises it by 0.05 per
		// unit of runtime up to 0.1.
		this.m_fLerpConst = (1f - num / 180f) * 0.05f;
		// The player's shadow is hidden if the player is off screen.
		if (!CameraManager.Instance.IsVisible(CPlayerManager.CurPlayerInstance().GetTransform().position))
		{
			CPlayerManager.CurPlayerInstance().EnableShadowRender(false);
		}
	}

	public override void Update()
	{
		base.Update();
		float runtime = CameraManager.Instance.m_fRuntime;
		this.m_fCurTime += runtime;
		this.m_fLerpConst = Mathf.Min(this.m_fLerpConst + runtime * 0.05f, 0.1f);
		this.m_fLerpTime = Mathf.Min(1f, CUtil.Instance.SpringDamp(this.m_fLerpTime, 1f, this.m_fLerpConst, runtime));
		Vector3 a = Vector3.Slerp(this.m_sStartCamPosXZ - this.m_sBallPosXZ, this.m_sLastCamPosXZ - this.m_sBallPosXZ, this.m_fLerpTime);
		Vector3 v = Vector3.Slerp(this.m_sStartCamPosY - this.m_sBallPosY, this.m_sLastCamPosY - this.m_sBallPosY, this.m_fLerpTime);
		CameraManager.Instance.MovePos(this.m_sBallPos + a + v);
		Vector3 pos = CameraManager.Instance.GetPos();
		// Only the vertical part of the look vector is slerped. The horizontal part points at the
		// ball and is scaled by sqrt(1 - y²), so the sum has unit length: a vertical part of 0.6
		// gives a horizontal part of 0.8.
		Vector3 a2 = Vector3.Slerp(this.m_sStartLookVectorY, this.m_sLastLookVectorY, this.m_fLerpTime);
		Vector3 v2 = CUtilPlugin.Instance.GetVectorXZ(this.m_sBallPos - pos).normalized * Mathf.Sqrt(1f - a2.magnitude * a2.magnitude);
		CameraManager.Instance.LookAtPos(pos + a2 + v2);
	}
}
