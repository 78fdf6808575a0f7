/*
 * Chooses and plays a hole-out celebration, then moves the camera around the player while it runs.
 * OnEnter picks an animation from the score against par, how the ball went in and a random draw,
 * and plays matching applause, music and fireworks. It then samples the animation's last frame to
 * find where the player ends up, and stores a start and end camera pose beside the player. Update
 * blends between those two poses: position along a straight line, look direction along a sphere.
 * OnEnter must run first, because Update reads only the poses it stores.
 */
using System;
using UnityEngine;

public class HoleInCamera : CameraBaseState
{
	private float m_fCurTime;

	private Vector3 m_sStartCamPos;

	private Vector3 m_sStartLookVector;

	private Vector3 m_sLastCamPos;

	private Vector3 m_sLastLookVector;

	private float m_fMoveLerpConst;

	private float m_fMoveLerpTime;

	private float m_fLookLerpConst;

	private float m_fLookLerpTime;

	private float m_fLookHeight;

	public HoleInCamera()
	{
	}

	public override void OnEnter(State oldState)
	{
		base.OnEnter(oldState);
		CPlayer cpplayer = CPlayerManager.CurPlayerInstance();
		int shotCount = cpplayer.GetShotCount();
		// Strokes relative to par, e.g. 3 shots on a par 4 gives -1.
		int num = shotCount - CTerrain.Instance().GetParNumber();
		float distXZ = CUtilPlugin.Instance.GetDistXZ(cpplayer.GetBallSourcePosition(), CTerrain.Instance().GetHolePos());
		// flag means the holing shot was not a putt. flag2, flag3 and flag4 split putts by
		// distance: under 2, from 2 up to 6, and 6 or more. Exactly one of the four is true.
		bool flag = !cpplayer.IsPutting();
		bool flag2 = !flag && distXZ < 2f;
		bool flag3 = !flag && !flag2 && distXZ < 6f;
		bool flag4 = !flag && !flag2 && !flag3;
		// flag5 is a coin flip used to vary some choices.
		bool flag5 = UnityEngine.Random.Range(0, 2) == 0;
		gs.PLAYERANIMATION eAction;
        // In PvP or gamble matches, once every player has holed out, the player's reserved
        // animation is used instead of the score-based choice.
        if ((Singleton<PvpMatchMgr>.Instance.IsPvpMatch() || Singleton<RoomManager>.Instance.IsGambleMatchMode()) && CPlayerManager.IsAllPlayerHoleOut()) {
            eAction = CPlayerManager.CurPlayerInstance().ReservedAni;
        } else {
		    // A hole in one is checked before the score, so it always gets the albatross
		    // animation.
		    if (shotCount == 1)
		    {
		    	eAction = gs.PLAYERANIMATION.PA_HOLE_ALBATROSS;
		    }
		    else if (num == -3)
		    {
		    	eAction = gs.PLAYERANIMATION.PA_HOLE_ALBATROSS;
		    }
		    else if (num == -2)
		    {
		    	if (flag || flag5)
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_ALBATROSS;
		    	}
		    	else
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_BIRDIE2;
		    	}
		    }
		    else if (num == -1)
		    {
		    	// Example for a birdie: a 10-unit putt (flag4) picks birdie2 or albatross at
		    	// random, a 4-unit putt (flag3) gives birdie, and a 1-unit putt falls through to
		    	// par.
		    	if (flag4 || (flag && flag5))
		    	{
		    		eAction = ((UnityEngine.Random.Range(0, 2) != 0) ? gs.PLAYERANIMATION.PA_HOLE_BIRDIE2 : gs.PLAYERANIMATION.PA_HOLE_ALBATROSS);
		    	}
		    	else if (flag3 || flag)
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_BIRDIE;
		    	}
		    	else
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_PAR;
		    	}
		    }
		    else if (num == 0)
		    {
		    	if (flag4 || flag)
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_BIRDIE;
		    	}
		    	else
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_PAR;
		    	}
		    }
		    else if (num == 1)
		    {
		    	if (flag4 || flag)
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_PAR;
		    	}
		    	else
		    	{
		    		eAction = gs.PLAYERANIMATION.PA_HOLE_BOGEY;
		    	}
		    }
		    else
		    {
		    	// Every score difference not matched above lands here, including +2 and worse.
		    	eAction = gs.PLAYERANIMATION.PA_HOLE_DOUBLEBOGEY;
		    }
        }
		// This rule runs after the branch above, so it replaces any choice, including the reserved
		// animation, with the par animation.
		if (Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
		{
			eAction = gs.PLAYERANIMATION.PA_HOLE_PAR;
		}
		String sound;
		String sound2;
		if (eAction == gs.PLAYERANIMATION.PA_HOLE_ALBATROSS)
		{
			sound = "Applause_verygood";
			sound2 = "BGM_HoleOutVictory";
		}
		else if (eAction == gs.PLAYERANIMATION.PA_HOLE_BIRDIE || eAction == gs.PLAYERANIMATION.PA_HOLE_BIRDIE2)
		{
			sound = "Applause_Success";
			sound2 = "BGM_HoleOutVictory";
		}
		else if (eAction == gs.PLAYERANIMATION.PA_HOLE_PAR)
		{
			sound = "Applause_good";
			sound2 = "BGM_HoleOutVictory";
		}
		else if (eAction == gs.PLAYERANIMATION.PA_HOLE_BOGEY)
		{
			sound = "Applause_UnderPar";
			sound2 = "BGM_HoleOutEncourage";
		}
		else
		{
			sound = "Applause_UnderPar";
			sound2 = "BGM_HoleOutEncourage";
		}
		// Fireworks play only outside that rule: large for a hole in one or -3, medium for -2.
		if (!Singleton<RoomManager>.Instance.IsLongPuttingOrNearPinRule())
		{
			if (shotCount == 1 || num == -3)
			{
				Singleton<CEffectManager>.Instance.Play(gs.INGAMEEFFECT.IGE_FIREWORK_L);
			}
			else if (num == -2)
			{
				Singleton<CEffectManager>.Instance.Play(gs.INGAMEEFFECT.IGE_FIREWORK_M);
			}
		}
		Singleton<EffectSoundManager>.Instance.PlayOneShot(sound, 1f);
		// The current music is stopped first so the hole-out track starts cleanly.
		Singleton<BGMManager>.Instance.Stop(true);
		Singleton<BGMManager>.Instance.Play(sound2, 0f, false);
		CPlayerManager.CurPlayerInstance().PlayDirectingAnimation(eAction, false);
		String curAnimationName = CPlayerManager.CurPlayerInstance().GetCurAnimationName();
		Animation animation = CPlayerManager.CurPlayerInstance().GetAnimation();
		AnimationState animationState = animation[curAnimationName];
		// The player's position is read before sampling, so it is the start position of the
		// animation.
		Vector3 position = CPlayerManager.CurPlayerInstance().GetTransform().position;
		// Jumping to the clip's end and sampling applies the final pose, so GetCurAnimationPos
		// returns where the animation finishes. Rewind and Play then restart the clip from the
		// beginning.
		animationState.time = animationState.length;
		animation.Sample();
		Vector3 curAnimationPos = CPlayerManager.CurPlayerInstance().GetCurAnimationPos();
		animation.Rewind();
		animation.Play();
		bool flag6 = CPlayerManager.CurPlayerInstance().IsWalkingAnimation();
		Vector3 forward = CPlayerManager.CurPlayerInstance().GetTransform().forward;
		// Forward rotated 90 degrees in the XZ plane, giving the player's sideways direction.
		Vector3 v = new Vector3(-forward.z, 0f, forward.x);
		float num2 = UnityEngine.Random.Range(-40f, -20f);
		// Example: a walking animation gives an end angle of -40 to -20 and a start angle of -100
		// to -40. Otherwise the start angle is -80 to 20.
		float y = num2 + ((!flag6) ? UnityEngine.Random.Range(-40f, 40f) : UnityEngine.Random.Range(-60f, -20f));
		// Walking animations use a closer camera (1.5 against 2.5), slightly higher (1.1 against
		// 1.0), with a higher look point (1.2 against 0.9).
		float d = (!flag6) ? 2.5f : 1.5f;
		float y2 = (!flag6) ? 1f : 1.1f;
		float num3 = (!flag6) ? 0.9f : 1.2f;
		Vector3 a = position + Vector3.up * num3;
		float num4 = Mathf.Sin(y * gs.CConst.D2R);
		float num5 = Mathf.Cos(y * gs.CConst.D2R);
		float num6 = Mathf.Sin(num2 * gs.CConst.D2R);
		float num7 = Mathf.Cos(num2 * gs.CConst.D2R);
		// Rotates v by the angle y about the vertical axis to get the horizontal offset direction
		// of the start camera. a3 does the same with num2 for the end camera.
		Vector3 a2 = new Vector3(v.x * num5 - v.z * num4, 0f, v.z * num5 + v.x * num4).normalized;
		Vector3 a3 = new Vector3(v.x * num7 - v.z * num6, 0f, v.z * num7 + v.x * num6).normalized;
		// For walking, the start camera is anchored 80% at the start position and 20% at the end
		// position.
		this.m_sStartCamPos = ((!flag6) ? position : (position * 0.8f + curAnimationPos * 0.2f)) + a2 * d + Vector3.up * y2;
		Vector3 b = curAnimationPos + Vector3.up * num3;
		this.m_sLastCamPos = curAnimationPos + a3 * d + Vector3.up * y2;
		// Look vectors are normalized, so camera position plus vector gives the look-at point used
		// by LookAtPos.
		this.m_sStartLookVector = (a - this.m_sStartCamPos).normalized;
		this.m_sLastLookVector = (b - this.m_sLastCamPos).normalized;
		CameraManager.Instance.MovePos(this.m_sStartCamPos);
		CameraManager.Instance.LookAtPos(this.m_sStartCamPos + this.m_sStartLookVector);
		this.m_fLookHeight = num3;
		this.m_fCurTime = 0f;
		this.m_fMoveLerpConst = 0f;
		this.m_fLookLerpConst = 0f;
		this.m_fMoveLerpTime = 0f;
		this.m_fLookLerpTime = 0f;
		// The shadow is hidden for walking animations.
		if (flag6)
		{
			CPlayerManager.CurPlayerInstance().EnableShadowRender(false);
		}
	}

	public override void Update()
	{
		base.Update();
		float runtime = CameraManager.Instance.m_fRuntime;
		// Time accumulates even when there is no current player.
		this.m_fCurTime += runtime;
		if (CPlayerManager.CurPlayerInstance() == null)
		{
			return;
		}
		bool flag = CPlayerManager.CurPlayerInstance().IsWalkingAnimation();
		gs.PLAYERANIMATION curAnimation = CPlayerManager.CurPlayerInstance().GetCurAnimation();
		String curAnimationName = CPlayerManager.CurPlayerInstance().GetCurAnimationName();
		AnimationState animationState = CPlayerManager.CurPlayerInstance().GetAnimation()[curAnimationName];
		// Once a walking animation has run past its length, the camera stops moving and holds its
		// last pose.
		if (flag && animationState.time > animationState.length)
		{
			return;
		}
		// The spring constant grows by 0.01 per unit of runtime up to 0.02, so the blend starts
		// slowly. SpringDamp pulls the blend factor toward 1.
		this.m_fMoveLerpConst = Mathf.Min(this.m_fMoveLerpConst + runtime * 0.01f, 0.02f);
		this.m_fMoveLerpTime = CUtil.Instance.SpringDamp(this.m_fMoveLerpTime, 1f, this.m_fMoveLerpConst, runtime);
		this.m_fLookLerpConst = Mathf.Min(this.m_fLookLerpConst + runtime * 0.01f, 0.02f);
		this.m_fLookLerpTime = CUtil.Instance.SpringDamp(this.m_fLookLerpTime, 1f, this.m_fLookLerpConst, runtime);
		Vector3 v = Vector3.Lerp(this.m_sStartCamPos, this.m_sLastCamPos, this.m_fMoveLerpTime);
		CameraManager.Instance.MovePos(v);
		Vector3 v2 = Vector3.Slerp(this.m_sStartLookVector, this.m_sLastLookVector, this.m_fLookLerpTime);
		// The look point is the new position plus the blended unit look vector.
		CameraManager.Instance.LookAtPos(v + v2);
	}
}
