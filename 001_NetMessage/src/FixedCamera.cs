/*
 * Camera state that holds the camera at the manager's start position and aims it at the target,
 * with horizontal drags turning the aim. Once a player is loaded, Update rebuilds the trace when
 * switching to or from a putter and rotates on horizontal drags. It switches to FirstCamera on a
 * mostly vertical drag with y below -10, or on a two-finger spread while putting. SetLerpTrace
 * snapshots the current pose as the start and sets the end pose. UpdateCameraToTarget then springs
 * toward that end pose each frame.
 */
using UnityEngine;

public class FixedCamera : CameraBaseState {

	private float					m_fLerpTime;
	private float					m_fLerpConst;
	private Vector3					m_sStartCamPos;
	private Vector3					m_sStartLookVector;
	private Vector3					m_sLastCamPos;
	private Vector3					m_sLastLookVector;
	private gs.CLUBTYPE				m_ePreClubType;
	private bool					m_bReady;

	public override void OnEnter(State oldState)
	{
		base.OnEnter (oldState);
		m_bReady = false;

		if(CPlayerManager.CurPlayerInstance() == null || CPlayerManager.CurPlayerInstance().IsLoaded() == false)
		{
			return;
		}
		// The camera is moved before SetLerpTrace reads its pose, so the snapshot starts from the
		// fixed position.
		CameraManager.Instance.MoveToStartPosition();
		CGauge.Instance.SetImpactGaugeArea();
		m_ePreClubType = CPlayerManager.CurPlayerInstance().GetClubType();
		// Lerp time 1 and no rotation: the end pose is the start position, applied at once.
		SetLerpTrace(Target.Instance.GetFullDistPosition(), 1.0f, 0f);
		m_bReady = true;
	}

	/// <summary>
	/// When putting or with zero rotation, the end camera is the start position. Otherwise the
	/// regular position is turned about the ball's vertical axis by at most ±5°.
	/// </summary>
	private void SetLerpTrace(Vector3 targetpos, float startlerptime, float rotateangle)
	{
		Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 campos = CameraManager.Instance.GetPos();
		Vector3 camfixedpos = CameraManager.Instance.GetStartPosition();
		Vector3 campos2 = CameraManager.Instance.RegularPosition();

		if(rotateangle == 0f || CPlayerManager.CurPlayerInstance().IsPutting())
		{
			m_sLastCamPos = camfixedpos;
		}
		else
		{
			float maxangle = 5f;
			// XZ angle between ball-to-target and camera-to-ball; above 2.5° half the drag angle
			// is counted against it.
			float rotateangle2 = Vector3.Angle(CUtilPlugin.Instance.GetVectorXZ(targetpos - ballpos), CUtilPlugin.Instance.GetVectorXZ(ballpos - campos));
			float fixangle = rotateangle2 > maxangle * 0.5f ? 0.5f : 0.0f;

			bool isleft = Vector3.Cross(CUtilPlugin.Instance.GetVectorXZ(targetpos - campos), CUtilPlugin.Instance.GetVectorXZ(ballpos - campos)).y > 0.0f;
			if(isleft == true)
			{
				rotateangle2 *= -1f;
			}
			// With an offset of 4°, not on the left, and a drag angle of 2, trueangle is 4 − 1 =
			// 3. With an offset of 2°, fixangle is 0 and the drag has no effect.
			float trueangle = CUtilPlugin.Instance.GetMinMaxRestriction(rotateangle2 + rotateangle * fixangle * -1f, -maxangle, maxangle);
			m_sLastCamPos = CUtil.Instance.GetVectorRotateAroundYAxis(campos2, ballpos, trueangle);
		}

		m_sStartCamPos = campos;
		m_sStartLookVector = CameraManager.Instance.GetLookVector();
		// End look is computed from the current camera position, not from the end position.
		m_sLastLookVector = (CameraManager.Instance.GetLookAtTowardTargetPos(campos, targetpos, CPlayerManager.CurPlayerInstance().GetClubType()) - campos).normalized;
		m_fLerpConst = 0.1f;
		m_fLerpTime = startlerptime;
	}

	/// <summary>
	/// In intro or tutorial tournaments with a putt-control tutorial active, a turn is kept only if
	/// it brings the target nearer (in XZ) to the tutorial's line position; otherwise the target is
	/// put back.
	/// </summary>
	private void RotateCamera(float touchpixeldist, float runtime)
	{
		bool isputting = CPlayerManager.CurPlayerInstance().IsPutting();
		float rotatespeed = isputting ? gs.CConst.NEWCAMERA_DEFAULTVIEW_PUTTROTATE_SPEED : gs.CConst.NEWCAMERA_DEFAULTVIEW_ROTATE_SPEED;
		float multconst = Mathf.Max(1f, Mathf.Log10(Mathf.Abs(touchpixeldist)));
		float rotateangle = rotatespeed * touchpixeldist * multconst * runtime;

		if(Singleton<IntroTutorialMgr>.Instance.IsIntroMode() == true ||
		   (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID)))
		{
			UI_Tutorial_PuttControlEx ex = Singleton<TutorialManager>.Instance.m_pCurTutorial as UI_Tutorial_PuttControlEx;
			if(ex != null)
			{
				Vector3 ultimatepos = ex.mTargetLinePos;
				float beforedist = CUtilPlugin.Instance.GetDistXZ(Target.Instance.position, ultimatepos);
				Vector3 beforeposition = Target.Instance.position;
				Target.Instance.RotateTarget (rotateangle);
				float afterdist = CUtilPlugin.Instance.GetDistXZ(Target.Instance.position, ultimatepos);
				if(afterdist < beforedist)
				{
					SetLerpTrace(Target.Instance.GetFullDistPosition(), 1.0f, rotateangle);
				}
				else
				{
					Target.Instance.SetPosition(beforeposition, true);
				}
			}
			else
			{
				Target.Instance.RotateTarget (rotateangle);
				SetLerpTrace(Target.Instance.GetFullDistPosition(), 1.0f, rotateangle);
			}
		}
		else
		{
			Target.Instance.RotateTarget (rotateangle);
			SetLerpTrace(Target.Instance.GetFullDistPosition(), 1.0f, rotateangle);
		}
	}

	private void UpdateCameraToTarget(float runtime) 
	{
		// Same spring as in FirstCamera: stiffness climbs to 0.2 and the blend is capped at 1.
		m_fLerpConst = Mathf.Min(m_fLerpConst + runtime * 0.1f, 0.2f);
		m_fLerpTime = Mathf.Min(1f, CUtil.Instance.SpringDamp(m_fLerpTime, 1f, m_fLerpConst, runtime));

		Vector3 ballpos = CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 trailpos = Vector3.Slerp(m_sStartCamPos-ballpos, m_sLastCamPos-ballpos, m_fLerpTime) + ballpos;
		CameraManager.Instance.MovePos(trailpos);

		Vector3 camerapos = CameraManager.Instance.GetPos();
		Vector3 lookvector = Vector3.Slerp(m_sStartLookVector, m_sLastLookVector, m_fLerpTime);
		bool isputttingmode = CPlayerManager.CurPlayerInstance().IsPutting();
		if(isputttingmode == true)
		{
			// When putting, the horizontal part of the look is redirected from the camera toward
			// the ball, keeping its horizontal length and vertical part.
			lookvector = CUtilPlugin.Instance.GetVectorXZ(ballpos - camerapos).normalized * CUtilPlugin.Instance.GetVectorXZ(lookvector).magnitude + CUtilPlugin.Instance.GetVectorY(lookvector);
		}
		CameraManager.Instance.LookAtPos(camerapos + lookvector);
	}
		
	// Update
	public override void Update()
	{
		base.Update();

		// Entered before the player was loaded: wait for it, then enter again.
		if(CPlayerManager.CurPlayerInstance() == null || CPlayerManager.CurPlayerInstance().IsLoaded() == false)
		{
			return;
		}
		if(m_bReady == false)
		{
			Restart();
		}

		float runtime = CameraManager.Instance.m_fRuntime;

		gs.CLUBTYPE curClubType = CPlayerManager.CurPlayerInstance ().GetClubType ();
		// A switch to or from a putter rebuilds with lerp time 0, so the camera glides from its
		// current pose.
		if(m_ePreClubType != CPlayerManager.CurPlayerInstance().GetClubType())
		{
			if(CUtil.Instance.GetClubGroup (m_ePreClubType) == NetMessage.eEQ_CLUB_TYPE.Putter ||
				CUtil.Instance.GetClubGroup (curClubType) == NetMessage.eEQ_CLUB_TYPE.Putter)
			{
				SetLerpTrace(Target.Instance.GetFullDistPosition(), 0f, 0f);
			}
			m_ePreClubType = CPlayerManager.CurPlayerInstance ().GetClubType ();
		}

		// Control
		if(CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_BACKGROUND 
			&& CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchAccPos)
		{
			Vector2 dist = CameraManager.Instance.m_sTouchCurrentPos - CameraManager.Instance.m_sTouchAccPos;
			bool isCheckHorizonal = Mathf.Abs(dist.normalized.x) > 0.64f;
			// Vertical switching also needs y to fall by more than 10, so only one drag direction
			// leaves this state.
			bool isCheckVertical = Mathf.Abs(dist.normalized.y) > 0.64f && dist.y < -10.0f;
			if(isCheckHorizonal == true) 
			{
				RotateCamera(dist.x, runtime);
			}
			if(isCheckVertical == true)
			{
				CameraManager.Instance.ChangeState("FirstCamera");
			}
		}

		if(CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_BACKGROUNDTWOTOUCH) 
		{
			if(CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchAccPos
				|| CameraManager.Instance.m_sTouchCurrentPos2 != CameraManager.Instance.m_sTouchAccPos2)
			{
				float beforedist = Vector2.Distance(CameraManager.Instance.m_sTouchAccPos, CameraManager.Instance.m_sTouchAccPos2);
				float afterdist = Vector2.Distance(CameraManager.Instance.m_sTouchCurrentPos, CameraManager.Instance.m_sTouchCurrentPos2);
				// True when the current finger spread exceeds the previous spread.
				bool iscloser = beforedist - afterdist < 0.0f;
				if(iscloser == true && CPlayerManager.CurPlayerInstance().IsPutting() == true)
				{
					CameraManager.Instance.ChangeState("FirstCamera");
				}
			}
		}

		// Camera Update
		UpdateCameraToTarget(runtime);
	}
}
