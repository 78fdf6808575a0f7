/*
 * Shows a raised view of the pin from the ball's side and lets the player drag the pin and pinch
 * to zoom. OnEnter and SetLerpTrace record the current camera pose as the start. SetLastPos
 * computes the end pose from club-based distance and height. UpdateCameraToTarget blends between
 * the two each frame. Update reacts to club or skill changes, pin drags and two-finger pinches,
 * and each of these rebuilds the trace. SetLastPos, BoomCamera and UpdateCameraToTarget share
 * m_sLastCamPos, m_sLastLookVector and m_sLookTargetPos.
 */
using UnityEngine;

public class QuarterViewCamera : CameraBaseState
{
	private const float QUARTERVIEW_DISTXZ_1W5W = 110f;

	private const float QUARTERVIEW_DISTXZ_3I5I = 80f;

	private const float QUARTERVIEW_DISTXZ_6I9I = 50f;

	private const float QUARTERVIEW_DISTXZ_PWSW = 14f;

	private const float QUARTERVIEW_HEIGHT_RATIO = 0.815f;

	private bool m_bCameraDistanceTargetOnGreen;

	private gs.CLUBTYPE m_eCameraDistanceClubType;

	/// <summary>
	/// Set when entering from FixedCamera or FirstCamera. While set, the look blends by pitch
	/// angle, and SetLastPos skips its minimum-height check.
	/// </summary>
	private bool m_bFixedToQuarterCamera;

	private Vector3 m_sPreTargetPos;

	private gs.CLUBTYPE m_ePreClubType;

	/// <summary>
	/// SKILL_COUNT stands for no skill in use, so turning a skill on or off counts as a change.
	/// </summary>
	private gs.SKILL m_ePreSkillType;

	private Vector3 m_sLookTargetPos;

	private float m_fCurSpringTime;

	private Vector3 m_sStartCamPos;

	private Vector3 m_sStartLookVector;

	private float m_sStartPitchAngle;

	private Vector3 m_sLastCamPos;

	private Vector3 m_sLastLookVector;

	private float m_sLastPitchAngle;

	private float m_fLerpConst;

	private float m_fLerpTime;

	/// <summary>
	/// The pin's screen position, recorded by a tap in TS_PINBACKGROUND and used as the base when
	/// dragging the pin from the background.
	/// </summary>
	private Vector3 m_sPin2dPos;

	/// <summary>
	/// Touch state from the previous Update, used to notice when a TS_PIN drag ends.
	/// </summary>
	private CameraManager.TOUCHSTATE m_ePreTouchState;

	public QuarterViewCamera()
	{
	}

	public override void OnEnter(State oldState)
	{
		base.OnEnter(oldState);
		CameraManager.Instance.MainCam.GetComponent<Camera>().nearClipPlane = 2f;
		Singleton<EffectSoundManager>.Instance.PlayOneShot("ES_CameraZoom", 1f);
		// oldState is dereferenced, so entering this state needs a non-null previous state.
		this.m_bFixedToQuarterCamera = (oldState.GetType() == typeof(FixedCamera) || oldState.GetType() == typeof(FirstCamera));
		this.m_ePreClubType = CPlayerManager.CurPlayerInstance().GetClubType();
		this.m_ePreSkillType = (!CPlayerManager.CurPlayerInstance().IsSkillUse()) ? gs.SKILL.SKILL_COUNT : CPlayerManager.CurPlayerInstance().GetCurSkill();
		this.m_bCameraDistanceTargetOnGreen = (CTerrain.Instance().GetTerrainType(Target.Instance.GetPinPosition()) == gs.TERRAINTYPE.TT_GREEN);
		this.m_eCameraDistanceClubType = this.m_ePreClubType;
		this.SetLerpTrace(true, 0f);
		(CSceneMgr.Instance.CurrentScene as SceneMainGame).EnableGreenPoints(CPlayerManager.CurPlayerInstance().IsGreenPointsOn());
	}

	public override void OnExit(State newState)
	{
		(CSceneMgr.Instance.CurrentScene as SceneMainGame).EnableGreenPoints(false);
	}

	
	/// <summary>
	/// Starts a new blend from the current camera pose to the pose SetLastPos computes. A
	/// startlerptime of 1 snaps straight to the end pose, 0 starts from the current pose.
	/// </summary>
	private void SetLerpTrace(bool resetpos, float startlerptime)
	{
		Vector3 vector = Target.Instance.GetPinPosition();
		Vector3 ballPos = CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 pos = CameraManager.Instance.GetPos();
		Vector3 normalized = (vector - pos).normalized;
		this.m_sPreTargetPos = vector;
		this.m_fCurSpringTime = 0f;
		this.m_sStartCamPos = pos;
		this.m_sStartLookVector = CameraManager.Instance.GetLookVector();
		this.m_sStartPitchAngle = CUtil.Instance.GetAngleY(this.m_sStartLookVector, normalized);
		// The start pitch is made negative when the current look points lower than the line to the
		// pin.
		if (this.m_sStartLookVector.y < normalized.y)
		{
			this.m_sStartPitchAngle = -this.m_sStartPitchAngle;
		}
		this.m_sLastPitchAngle = gs.CConst.CAMERA_QUARTERVIEW_LOOKATANGLE;
		this.SetLastPos(vector, resetpos);
		this.m_fLerpConst = 0.1f;
		this.m_fLerpTime = startlerptime;
	}

	
	private void SetLastPos(Vector3 targetpos, bool resetpos)
	{
		Vector3 ballPos = CPlayerManager.CurPlayerInstance().GetBallPos();
		float distXZ = CUtilPlugin.Instance.GetDistXZ(ballPos, targetpos);
		gs.CLUBTYPE eCameraDistanceClubType = this.m_eCameraDistanceClubType;
		float num;
		// Relies on CLUBTYPE ordering, so one >= comparison covers a group of clubs. Horizontal
		// distances: 14 on the green or PW and up, 50 from 6I, 80 from 3I, 110 otherwise.
		if (this.m_bCameraDistanceTargetOnGreen || eCameraDistanceClubType >= gs.CLUBTYPE.CT_PW)
		{
			num = 14f;
		}
		else if (eCameraDistanceClubType >= gs.CLUBTYPE.CT_6I)
		{
			num = 50f;
		}
		else if (eCameraDistanceClubType >= gs.CLUBTYPE.CT_3I)
		{
			num = 80f;
		}
		else
		{
			num = 110f;
		}
		// Height is 0.815 times the distance, e.g. a distance of 50 gives a height of 40.75.
		float num2 = num * 0.815f;
		Vector3 normalized = CUtilPlugin.Instance.GetVectorXZ(ballPos - targetpos).normalized;
		// The camera sits on the ball's side of the target, num units away horizontally.
		Vector3 vector = targetpos + normalized * num + Vector3.up * num2;
		float distXZ2 = CUtilPlugin.Instance.GetDistXZ(vector, targetpos);
		float num3 = Mathf.Asin((targetpos - vector).normalized.y) * gs.CConst.R2D;
		// Adds m_sLastPitchAngle to the camera-to-target angle and finds where that tilted line
		// meets the vertical through the target. The look vector aims at that point.
		float y = vector.y + distXZ2 * Mathf.Tan((num3 + this.m_sLastPitchAngle) * gs.CConst.D2R);
		Vector3 a = new Vector3(targetpos.x, y, targetpos.z);
		Vector3 vector2 = (a - vector).normalized;
		// Without a reset, the previous camera-to-target distance is kept but placed along the new
		// direction, so a zoom from BoomCamera survives.
		if (!resetpos)
		{
			vector = targetpos - vector2 * Vector3.Distance(this.m_sLookTargetPos, this.m_sLastCamPos);
		}
		float y2 = targetpos.y;
		// The new pose is accepted only if the camera is more than CamConst.MinHeight above the
		// target, unless m_bFixedToQuarterCamera is set. Otherwise the old pose stays.
		if (vector.y > y2 + CamConst.MinHeight || this.m_bFixedToQuarterCamera)
		{
			this.m_sLookTargetPos = targetpos;
			this.m_sLastCamPos = vector;
			this.m_sLastLookVector = vector2;
		}
	}

	private void UpdateCameraToTarget(Vector3 targetpos, float runtime)
	{
		this.m_fCurSpringTime += runtime;
		// The spring constant grows by 0.05 per unit of runtime up to 0.1, and the blend factor is
		// capped at 1.
		this.m_fLerpConst = Mathf.Min(this.m_fLerpConst + runtime * 0.05f, 0.1f);
		this.m_fLerpTime = Mathf.Min(1f, CUtil.Instance.SpringDamp(this.m_fLerpTime, 1f, this.m_fLerpConst, runtime));
		Vector3 v = Vector3.Lerp(this.m_sStartCamPos, this.m_sLastCamPos, this.m_fLerpTime);
		CameraManager.Instance.MovePos(v);
		Vector3 pos = CameraManager.Instance.GetPos();
		// In fixed mode, the pitch is interpolated with LerpAngle and re-aimed at
		// m_sLookTargetPos. Otherwise the two stored look vectors are slerped.
		if (this.m_bFixedToQuarterCamera)
		{
			Vector3 sLookTargetPos = this.m_sLookTargetPos;
			float distXZ = CUtilPlugin.Instance.GetDistXZ(pos, sLookTargetPos);
			float num = Mathf.Asin((sLookTargetPos - pos).normalized.y) * gs.CConst.R2D;
			float num2 = Mathf.LerpAngle(this.m_sStartPitchAngle, this.m_sLastPitchAngle, this.m_fLerpTime);
			float y = pos.y + distXZ * Mathf.Tan((num + num2) * gs.CConst.D2R);
			Vector3 p = new Vector3(sLookTargetPos.x, y, sLookTargetPos.z);
			CameraManager.Instance.LookAtPos(p);
		}
		else
		{
			Vector3 v2 = Vector3.Slerp(this.m_sStartLookVector, this.m_sLastLookVector, this.m_fLerpTime);
			CameraManager.Instance.LookAtPos(pos + v2);
		}
	}

	
	/// <summary>
	/// Moves the end camera along its look line. A positive touchpixeldist moves it back, a
	/// negative one moves it forward. The step grows with log10 of the pixel distance, never below
	/// 1: 1000 px gives a factor of 3.
	/// </summary>
	public void BoomCamera(float touchpixeldist, float runtime)
	{
		Vector3 pos = CameraManager.Instance.GetPos();
		float num = gs.CConst.NEWCAMERA_QUARTERVIEW_BOOM_SPEED;
		float num2 = Mathf.Max(1f, Mathf.Log10(Mathf.Abs(touchpixeldist)));
		float d = num * touchpixeldist * num2 * runtime;
		Vector3 ballPos = CPlayerManager.CurPlayerInstance().GetBallPos();
		Vector3 fullDistPosition = Target.Instance.GetFullDistPosition();
		Vector3 v = this.m_sLastCamPos - this.m_sLastLookVector * d;
		float num3 = Vector3.Distance(v, this.m_sLookTargetPos);
		// The move is applied only if the new distance to the look target stays strictly between
		// the minimum and maximum.
		if (num3 > gs.CConst.NEWCAMERA_QUARTERVIEW_MINTARGETDIST && num3 < gs.CConst.NEWCAMERA_QUARTERVIEW_MAXTARGETDIST)
		{
			this.m_sLastCamPos = v;
		}
		this.m_bFixedToQuarterCamera = false;
		// resetpos false keeps the new distance, and a lerp time of 1 snaps the camera to it.
		this.SetLerpTrace(false, 1f);
	}

	public override void Update()
	{
		base.Update();
		float runtime = CameraManager.Instance.m_fRuntime;
		Vector3 pinPosition = Target.Instance.GetPinPosition();
		gs.CLUBTYPE clubType = CPlayerManager.CurPlayerInstance().GetClubType();
		gs.SKILL y = (!CPlayerManager.CurPlayerInstance().IsSkillUse()) ? gs.SKILL.SKILL_COUNT : CPlayerManager.CurPlayerInstance().GetCurSkill();
		if (this.m_ePreClubType != clubType || this.m_ePreSkillType != y)
		{
			// Choosing a putter hands over to FixedCamera. The rest of this Update still runs.
			if (CUtil.Instance.GetClubGroup(clubType) == NetMessage.eEQ_CLUB_TYPE.eEQ_CLUB_TYPE_PUTTER)
			{
				CameraManager.Instance.ChangeState("FixedCamera");
			}
			// The distance club is updated only when the change did not come from dragging the
			// pin. It also clears the on-green flag, so distance then follows the club.
			if (this.m_ePreClubType != clubType && CameraManager.Instance.m_eTouchState != CameraManager.TOUCHSTATE.TS_PINBACKGROUND && CameraManager.Instance.m_eTouchState != CameraManager.TOUCHSTATE.TS_PIN)
			{
				this.m_bCameraDistanceTargetOnGreen = false;
				this.m_eCameraDistanceClubType = clubType;
			}
			this.m_ePreClubType = clubType;
			this.m_ePreSkillType = y;
			this.m_bFixedToQuarterCamera = false;
			// No new trace while dragging from the background. In TS_PIN the trace keeps the
			// current distance, because resetpos is false.
			if (CameraManager.Instance.m_eTouchState != CameraManager.TOUCHSTATE.TS_PINBACKGROUND)
			{
				bool resetpos = CameraManager.Instance.m_eTouchState != CameraManager.TOUCHSTATE.TS_PIN;
				this.SetLerpTrace(resetpos, 0.5f);
			}
		}
		if (CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_PIN || CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_PINBACKGROUND)
		{
			if (CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchPreviousPos)
			{
				Vector2 vector = CameraManager.Instance.m_sTouchCurrentPos - CameraManager.Instance.m_sTouchPreviousPos;
				Vector2 position = Vector2.zero;
				if (CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_PIN)
				{
					// TS_PIN follows the finger plus the pressing offset. TS_PINBACKGROUND adds
					// this frame's finger movement to the saved pin screen position.
					position = CameraManager.Instance.m_sTouchCurrentPos + CameraManager.Instance.m_sPinPressingOffset;
				}
				else
				{
					position = new Vector2(this.m_sPin2dPos.x + vector.x, this.m_sPin2dPos.y + vector.y);
				}
				Vector3 vector2;
				// Nothing happens if the screen point does not hit the ground.
				if (CameraManager.Instance.ToGroundPoint(position, out vector2))
				{
					float num = 0f;
					float num2 = 0f;
					UI_Tutorial_ControlEx ui_Tutorial_ControlEx = null;
					if (Singleton<IntroTutorialMgr>.Instance.IsIntroMode() || (Singleton<RoomManager>.Instance.CurTournament != null && Singleton<QuestManager>.Instance.IsTutorialTournament(Singleton<RoomManager>.Instance.CurTournament.ID)))
					{
						ui_Tutorial_ControlEx = (Singleton<TutorialManager>.Instance.m_pCurTutorial as UI_Tutorial_ControlEx);
						if (ui_Tutorial_ControlEx != null)
						{
							num = CUtilPlugin.Instance.GetDistXZ(Target.Instance.GetPinPosition(), ui_Tutorial_ControlEx.mTargetobject.transform.position);
							num2 = CUtilPlugin.Instance.GetDistXZ(vector2, ui_Tutorial_ControlEx.mTargetobject.transform.position);
						}
					}
					// In tutorials, a move is accepted only if the new point is closer to the
					// tutorial target than the current pin.
					if (ui_Tutorial_ControlEx == null || num > num2)
					{
						CPlayer cpplayer = CPlayerManager.CurPlayerInstance();
						Vector3 ballPos = cpplayer.GetBallPos();
						gs.CLUBTYPE clubType2 = cpplayer.GetClubType();
						gs.CLUBTYPE clubAtPinPosition = cpplayer.GetClubAtPinPosition(vector2);
						// The club is switched to suit the new pin distance, except in observer
						// mode.
						if (clubAtPinPosition != clubType2 && !CameraManager.Instance.IsObserverMode())
						{
							cpplayer.SetClub(clubAtPinPosition);
						}
						Target.Instance.MovePinPosition(vector2, false, !CameraManager.Instance.IsObserverMode());
						this.m_bFixedToQuarterCamera = false;
						this.SetLerpTrace(false, 1f);
					}
				}
			}
		}
		if (CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_BACKGROUNDTWOTOUCH)
		{
			if (CameraManager.Instance.m_sTouchCurrentPos != CameraManager.Instance.m_sTouchAccPos || CameraManager.Instance.m_sTouchCurrentPos2 != CameraManager.Instance.m_sTouchAccPos2)
			{
				// Start distance minus current distance between the fingers. Spreading them gives
				// a negative value, which moves the camera forward.
				float d = Vector2.Distance(CameraManager.Instance.m_sTouchAccPos, CameraManager.Instance.m_sTouchAccPos2);
				float num3 = Vector2.Distance(CameraManager.Instance.m_sTouchCurrentPos, CameraManager.Instance.m_sTouchCurrentPos2);
				this.BoomCamera(d - num3, runtime);
			}
		}
		// The camera holds still while the pin is held. When a TS_PIN drag ends, the blend
		// restarts from 0.
		if (CameraManager.Instance.m_eTouchState != CameraManager.TOUCHSTATE.TS_PIN)
		{
			if (this.m_ePreTouchState == CameraManager.TOUCHSTATE.TS_PIN)
			{
				this.m_fLerpTime = 0f;
			}
			this.UpdateCameraToTarget(pinPosition, runtime);
		}
		this.m_ePreTouchState = CameraManager.Instance.m_eTouchState;
	}

	public override void onTap_1(Vector2 position)
	{
		if (CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_PIN)
		{
			this.SetLerpTrace(false, 1f);
		}
		else if (CameraManager.Instance.m_eTouchState == CameraManager.TOUCHSTATE.TS_PINBACKGROUND)
		{
			// Snaps the camera to the end pose, then saves the pin's screen position as the drag
			// base.
			this.m_bFixedToQuarterCamera = false;
			this.m_fLerpTime = 1f;
			Vector3 pinPosition = Target.Instance.GetPinPosition();
			this.UpdateCameraToTarget(pinPosition, CameraManager.Instance.m_fRuntime);
			this.m_sPin2dPos = CUtil.Instance.GetScreenPosition(pinPosition);
		}
	}

	public override void onTouchUp_1(Vector2 position)
	{
		base.onTouchUp_1(position);
		Target.Instance.RefreshPinPosition();
	}
}
