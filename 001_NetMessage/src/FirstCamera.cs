/*
 * Camera state that glides from the current camera pose to a computed end pose, with touch
 * gestures reshaping that end pose. Each frame Update waits for a loaded player, reacts to club
 * changes, maps one-finger drags to rotate (horizontal) and boom (vertical) and two-finger pinches
 * to zoom, then UpdateCameraToTarget springs position and look toward the end pose. SetLerpTrace
 * is the shared step: it snapshots the current pose as the start and recomputes m_sLastCamPos and
 * m_sLastLookVector. For putting, the end pose is steered by two blend values in 0..1. Several
 * gestures return control to FixedCamera.
 */
using UnityEngine;

public class FirstCamera : CameraBaseState {

	/// <summary>
	/// Blend from the start pose (0) to the end pose (1). A spring drives it toward 1, and each
	/// trace sets its starting value.
	/// </summary>
	private float					m_fLerpTime;
	/// <summary>
	/// Spring stiffness passed to SpringDamp. Each trace sets it to 0.1, and it rises with runtime
	/// to at most 0.2.
	/// </summary>
	private float					m_fLerpConst;
	/// <summary>
	/// Aim point of the last trace, read back by a non-reset trace to measure where the old end
	/// camera sat.
	/// </summary>
	private Vector3					m_sLookTargetPos;
	private Vector3					m_sStartCamPos;
	private Vector3					m_sStartLookVector;
	private Vector3					m_sLastCamPos;
	private Vector3					m_sLastLookVector;
	/// <summary>
	/// Putting blend from the camera near the start position (0) to a point above the putt line
	/// looking almost straight down (1), clamped to 0..1.
	/// </summary>
	private float					m_fLerpPuttingAngle;
	/// <summary>
	/// Putting blend from the ball-to-target midpoint view (0) toward a point by the aim or the
	/// hole, whichever is nearer (1), clamped to 0..1.
	/// </summary>
	private float					m_fLerpPuttingDistance;
	/// <summary>
	/// Club seen on the previous frame, compared each Update to detect a switch to or from a
	/// putter.
	/// </summary>
	private gs.CLUBTYPE				m_ePreClubType;
	/// <summary>
	/// False until OnEnter finds a loaded player; while it stays false, Update calls Restart.
	/// </summary>
	private bool					m_bReady;
	
	public override void OnEnter(State oldState)
	{
		base.OnEnter (oldState);
		m_bReady = false;

		// Without a loaded player nothing is set up and m_bReady stays false, so Update keeps
		// retrying.
		if(CPlayerManager.CurPlayerInstance() == null || CPlayerManager.CurPlayerInstance().IsLoaded() == false)
		{
			return;
		}
		m_ePreClubType = CPlayerManager.CurPlayerInstance().GetClubType();
		if(CPlayerManager.CurPlayerInstance().IsPutting())
		{
			// Putting begins with both blends at 0, the view closest to the fixed camera.
			SetLerpPutting(0f, 0f);
		}
		else
		{
			SetLerpTrace(Target.Instance.GetFullDistPosition(), true, 0f);
		}
		m_bReady = true;
	}

	/// <summary>
	/// Public way to set both putting blends; it rebuilds the trace with reset placement and a lerp
	/// time of 0, so the camera glides there.
	/// </summary>
	public void SetLerpPutting(float lerpputtingangle, float lerpputtingdistance)
	{
		m_fLerpPuttingAngle = lerpputtingangle;
		m_fLerpPuttingDistance = lerpputtingdistance;
		SetLerpTrace(Target.Instance.GetFullDistPosition(), true, 0f);
	}
	
	/// <summary>
	/// resetpos true puts a non-putting end camera at the start position; false keeps the previous
	/// end camera's signed distance along the new aim. A startlerptime of 1 makes the next update
	/// land on the end pose at once.
	/// </summary>
	private void SetLerpTrace(Vector3 targetpos, bool resetpos, float startlerptime)
	{
		Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 campos = CameraManager.Instance.GetPos();

		m_sStartCamPos = campos;
		m_sStartLookVector = CameraManager.Instance.GetLookVector();

		Vector3 camfixedpos = CameraManager.Instance.GetStartPosition();
		Vector3 startLook = (CameraManager.Instance.GetLookAtTowardTargetPos(camfixedpos, targetpos, CPlayerManager.CurPlayerInstance().GetClubType()) - camfixedpos).normalized;
		Vector3 normalTargetVector = CUtilPlugin.Instance.GetVectorXZ(targetpos - camfixedpos).normalized;

		bool isputting = CPlayerManager.CurPlayerInstance().IsPutting();

		if(isputting == true)
		{
			{
				// set start trace
				float heightconstforground = 3f;
				Vector3 middlepos = (targetpos + ballpos) * 0.5f;
				middlepos.y = CTerrain.Instance().GetTerrainHeight(middlepos);
				float maxdist = CUtilPlugin.Instance.GetDistXZ(ballpos, middlepos);
				// Raise over the midpoint clears the highest of ball, midpoint and target, plus 3
				// units per unit of ball-to-midpoint distance; with all at height 0 and a 4-unit
				// half-putt, fixheight is 12.
				float fixheight = Mathf.Max(Mathf.Max(ballpos.y, middlepos.y), targetpos.y) - middlepos.y + maxdist * heightconstforground;
				Vector3 anglefixparam1 = new Vector3(middlepos.x, middlepos.y + fixheight, middlepos.z);
				Vector3 anglefixparam2 = camfixedpos;

				// set last trace
				Vector3 holepos = CTerrain.Instance().GetHolePos();
				float holedist = CUtilPlugin.Instance.GetDistXZ(ballpos, holepos);
				float reftargetdist = CUtilPlugin.Instance.GetDistXZ(ballpos, targetpos);
				// The far point stops at the hole when the hole is nearer than the aim point.
				float distmatchdist = Mathf.Min(holedist, reftargetdist);
				Vector3 distmatchpos = ballpos + normalTargetVector * distmatchdist;
				distmatchpos.y = CTerrain.Instance().GetTerrainHeight(distmatchpos);
				float distmatchposconstxz = 0.2f;
				float distmatchposconstheight = 2f;
				// Distance-end pair: a spot 2 up and 0.2 back from the matched point, and the
				// start position pushed forward to 1 short of the matched distance.
				Vector3 distchangeparam1 = distmatchpos - normalTargetVector * distmatchposconstxz + Vector3.up * distmatchposconstheight;
				Vector3 distchangeparam2 = anglefixparam2 + normalTargetVector * (Mathf.Min(holedist, reftargetdist) - 1f);

				// main trace
				Vector3 finalparam1 = Vector3.Lerp(anglefixparam1, distchangeparam1, m_fLerpPuttingDistance);
				Vector3 finalparam2 = Vector3.Lerp(anglefixparam2, distchangeparam2, m_fLerpPuttingDistance);

				float heightconst = CPlayerManager.CurPlayerInstance().GetClubDist() * 3f;
				Vector3 anglefixparam0 = new Vector3(finalparam1.x, finalparam1.y - heightconst, finalparam1.z);
				// The slerp pivots about a point below finalparam1, at three times the club
				// distance, so the camera swings on an arc between the two params.
				m_sLastCamPos = Vector3.Slerp(finalparam2 - anglefixparam0, finalparam1 - anglefixparam0, m_fLerpPuttingAngle) + anglefixparam0;

				// look
				Vector3 startLook2 = startLook;
				// Almost straight down, tipped slightly toward the aim.
				Vector3 endLook = normalTargetVector * 0.01f + Vector3.down * 0.99f;
				m_sLookTargetPos = targetpos;
				m_sLastLookVector = Vector3.Slerp(startLook2, endLook, m_fLerpPuttingAngle);
			}
		}
		else
		{
			Vector3 normalCamVector = camfixedpos;
			if(resetpos == false)
			{
				// Non-reset: measure the old end camera's XZ distance from the start position for
				// the old aim, negative when it lies behind that start. Then reapply it along the
				// new aim from the fixed start at the old height.
				Vector3 lookstartpos = CameraManager.Instance.GetStartPosition(ballpos, m_sLookTargetPos);
				Vector3 normalCamVector2 = CUtilPlugin.Instance.GetVectorXZ(m_sLookTargetPos - lookstartpos).normalized;
				float dist = CUtilPlugin.Instance.GetDistXZ(lookstartpos, m_sLastCamPos);
				Vector3 inputCamDir = CUtilPlugin.Instance.GetVectorXZ(m_sLastCamPos - lookstartpos).normalized;
				bool isnegativedist = Vector3.Dot(inputCamDir, normalCamVector2) < 0f;
				if(isnegativedist == true)
				{
					dist *= -1f;
				}
				normalCamVector = camfixedpos + normalTargetVector * dist;
				normalCamVector.y = m_sLastCamPos.y;
			}
			m_sLookTargetPos = targetpos;
			m_sLastCamPos = normalCamVector;
			m_sLastLookVector = startLook;
		}

		// Every trace restarts the spring at its lowest stiffness.
		m_fLerpConst = 0.1f;
		m_fLerpTime = startlerptime;
	}

	/// <summary>
	/// Turns the aim by a drag-scaled angle, then rebuilds the trace with lerp time 1, so the
	/// camera snaps to the new end pose.
	/// </summary>
	private void RotateCamera(float touchpixeldist, float runtime)
	{
		bool isputting = CPlayerManager.CurPlayerInstance().IsPutting();
		float rotatespeed = isputting ? gs.CConst.NEWCAMERA_DEFAULTVIEW_PUTTROTATE_SPEED : gs.CConst.NEWCAMERA_DEFAULTVIEW_ROTATE_SPEED;
		// Log10 boost for long drags: under 10 px the factor is 1, 100 px gives 2 and 1000 px
		// gives 3.
		float multconst = Mathf.Max(1f, Mathf.Log10(Mathf.Abs(touchpixeldist)));
		float rotateangle = rotatespeed * touchpixeldist * multconst * runtime;

		Target.Instance.RotateTarget (rotateangle);
		SetLerpTrace(Target.Instance.GetFullDistPosition(), false, 1.0f);
	}

	/// <summary>
	/// Vertical drag: when putting it moves the angle blend; otherwise it raises or lowers the end
	/// camera. Pushing past the lowest view hands control to FixedCamera.
	/// </summary>
	private void BoomCamera(float touchpixeldist, float runtime)
	{
		float multconst = Mathf.Max(1f, Mathf.Log10(Mathf.Abs(touchpixeldist)));
		if(CPlayerManager.CurPlayerInstance().IsPutting() == true)
		{
			{
				float lerpspeed = gs.CConst.NEWCAMERA_FIRSTVIEW_PUTTSLERP_SPEED;
				float lerpangle = lerpspeed * touchpixeldist * multconst * runtime;
				// Subtracted, so a positive drag moves the angle blend back toward 0.
				m_fLerpPuttingAngle = CUtilPlugin.Instance.GetMinMaxRestriction(m_fLerpPuttingAngle - lerpangle, 0f, 1f);
				// With both blends already at 0 and the drag still positive, control goes back to
				// FixedCamera.
				if(touchpixeldist > 0f && m_fLerpPuttingAngle == 0f && m_fLerpPuttingDistance == 0f)
				{
					CameraManager.Instance.ChangeState("FixedCamera");
				}
				else
				{
					SetLerpTrace(Target.Instance.GetFullDistPosition(), false, 1.0f);
				}
			}
		}
		else
		{
			float camspeed = gs.CConst.NEWCAMERA_DEFAULTVIEW_BOOM_SPEED;
			float camheight = camspeed * touchpixeldist * multconst * runtime;
			
			// A positive drag lowers the end camera by camheight.
			Vector3 normalCamVector = m_sLastCamPos + Vector3.down * camheight;
			Vector3 camerapos = CameraManager.Instance.GetPos();
			Vector3 campos = CameraManager.Instance.GetStartPosition();
			// The end height stays between 0.1 below and 100 above the start position's height.
			normalCamVector.y = CUtilPlugin.Instance.GetMinMaxRestriction(normalCamVector.y, campos.y - 0.1f, campos.y + 100f);
			// If both the new end height and the actual camera are below start height, a positive
			// drag returns control to FixedCamera.
			if(touchpixeldist > 0f && normalCamVector.y < campos.y && camerapos.y < campos.y)
			{
				CameraManager.Instance.ChangeState("FixedCamera");
			}
			else
			{
				m_sLastCamPos = normalCamVector;
				SetLerpTrace(Target.Instance.GetFullDistPosition(), false, 1.0f);
			}
		}
	}

	/// <summary>
	/// A pinch changes the distance blend only when putting; positive input (fingers moved
	/// together) lowers it toward 0.
	/// </summary>
	public void ZoomCamera(float touchpixeldist, float runtime)
	{
		float multconst = Mathf.Max(1f, Mathf.Log10(Mathf.Abs(touchpixeldist)));
		if(CPlayerManager.CurPlayerInstance().IsPutting() == true)
		{
			float lerpspeed = gs.CConst.NEWCAMERA_FIRSTVIEW_PUTTSLERP_SPEED;
			float lerpangle = lerpspeed * touchpixeldist * multconst * runtime;
			m_fLerpPuttingDistance = CUtilPlugin.Instance.GetMinMaxRestriction(m_fLerpPuttingDistance - lerpangle, 0f, 1f);
			if(touchpixeldist > 0f && m_fLerpPuttingAngle == 0f && m_fLerpPuttingDistance == 0f)
			{
				CameraManager.Instance.ChangeState("FixedCamera");
			}
			else
			{
				SetLerpTrace(Target.Instance.GetFullDistPosition(), false, 1.0f);
			}
		}
	}

	/// <summary>
	/// Each frame this advances the spring and places the camera and its look from the current
	/// blend.
	/// </summary>
	private void UpdateCameraToTarget(float runtime) 
	{
		// Stiffness climbs 0.1 per unit of runtime up to 0.2; from 0.1 with runtime 0.5 it becomes
		// 0.15.
		m_fLerpConst = Mathf.Min(m_fLerpConst + runtime * 0.1f, 0.2f);
		m_fLerpTime = Mathf.Min(1f, CUtil.Instance.SpringDamp(m_fLerpTime, 1f, m_fLerpConst, runtime));

		Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallPos();
		// Slerping offsets from the ball moves the camera on an arc around the ball, not along a
		// straight line.
		Vector3 trailpos = Vector3.Slerp(m_sStartCamPos-ballpos, m_sLastCamPos-ballpos, m_fLerpTime) + ballpos;
		CameraManager.Instance.MovePos(trailpos);
		
		Vector3 camerapos = CameraManager.Instance.GetPos();
		Vector3 lookvector = Vector3.Slerp(m_sStartLookVector, m_sLastLookVector, m_fLerpTime);
		CameraManager.Instance.LookAtPos(camerapos + lookvector);
	}

	// Update
	public override void Update()
	{
		base.Update();

		if(CPlayerManager.CurPlayerInstance() == null || CPlayerManager.CurPlayerInstance().IsLoaded() == false)
		{
			return;
		}
		if(m_bReady == false)
		{
			// Runs on every frame until setup has succeeded.
			Restart();
		}

		float runtime = CameraManager.Instance.m_fRuntime;

		gs.CLUBTYPE curClubType = CPlayerManager.CurPlayerInstance ().GetClubType ();
		// A switch to or from a putter-group club hands control to FixedCamera; every club change
		// is recorded.
		if(m_ePreClubType != CPlayerManager.CurPlayerInstance().GetClubType())
		{
			if(CUtil.Instance.GetClubGroup (m_ePreClubType) == NetMessage.eEQ_CLUB_TYPE.Putter ||
			   CUtil.Instance.GetClubGroup (curClubType) == NetMessage.eEQ_CLUB_TYPE.Putter)
			{
				CameraManager.Instance.ChangeState("FixedCamera");
			}
			m_ePreClubType = CPlayerManager.CurPlayerInstance ().GetClubType ();
		}

		// Control
		if(CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_BACKGROUND 
		   && CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchAccPos)
		{
			Vector2 dist = CameraManager.Instance.m_sTouchCurrentPos - CameraManager.Instance.m_sTouchAccPos;
			// Thresholds of 0.64 on the unit drag give about 50° cones around each axis, so a drag
			// between roughly 40° and 50° both rotates and booms.
			bool isCheckHorizonal = Mathf.Abs(dist.normalized.x) > 0.64f;
			bool isCheckVertical = Mathf.Abs(dist.normalized.y) > 0.64f;
			if(isCheckHorizonal == true) 
			{
				RotateCamera(dist.x, runtime);
			}
			if(isCheckVertical == true)
			{
				BoomCamera(dist.y, runtime);
			}

		}

		if(CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_BACKGROUNDTWOTOUCH) 
		{
			if(CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchAccPos
			   || CameraManager.Instance.m_sTouchCurrentPos2 != CameraManager.Instance.m_sTouchAccPos2)
			{
				// Previous finger spread minus current spread: pinching in gives a positive value.
				float beforedist = Vector2.Distance(CameraManager.Instance.m_sTouchAccPos, CameraManager.Instance.m_sTouchAccPos2);
				float afterdist = Vector2.Distance(CameraManager.Instance.m_sTouchCurrentPos, CameraManager.Instance.m_sTouchCurrentPos2);
				ZoomCamera(beforedist - afterdist, runtime);
			}
		}

		// Camera Update
		UpdateCameraToTarget(runtime);
	}
}
