/*
 * Slowly orbits the camera back and forth over a blurred screen. On entry it puts the camera 4
 * units above a point that CameraManager derives from the tee shot and hole positions, aims it
 * toward the hole, clears the talk UI, result text and fade, and starts the blur. Update advances
 * a counter through a 30-unit phase. Speed ramps up over the first half and down over the second,
 * and the direction reverses at each phase end.
 */
using gs;
using UnityEngine;

public class HoleOutCamera : CameraBaseState
{
    private const float CAMERA_MOVE_PHASE_TIME = 30.0f;

    private float m_fCurTime;
    private float m_fCurRotationSpeed;
    private bool m_bRightPhase;

    public HoleOutCamera()
    { 
    }

    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        Vector3 startPosition = CTerrain.Instance().GetTShotPos(CPlayerManager.CurPlayerInstance().GetTeeNumber());
        Vector3 holePosition = CTerrain.Instance().GetHolePos();

        Vector3 lookAtPosition = CameraManager.Instance.GetStartPosition(startPosition, holePosition);
        Vector3 playerPosition = new Vector3(lookAtPosition.x, lookAtPosition.y + 4.0f, lookAtPosition.z);

        CameraManager.Instance.MovePos(playerPosition);
        CameraManager.Instance.LookAtTowardTarget(playerPosition, holePosition, CLUBTYPE.CT_COUNT);

        // Starting at 15, the middle of the phase, means the first swing runs only the slowing
        // half. It begins at full speed and stops at 30.
        m_fCurTime = 15.0f;
        m_bRightPhase = true;

        Singleton<NpcTalkManager>.Instance.RemoveCurTalkUI();
        JudgeEffectCreator.EndHoleResultText();
        CEngine.Instance.EndScreenFade();

        CameraManager.Instance.StartScreenBlur();
    }

    public override void Update()
    {
        base.Update();

        var time = CameraManager.Instance.m_fRuntime;
        m_fCurTime += time;

        if (m_fCurTime < 15f)
        {
            // Speed rises by 0.3 per time unit and caps at 1 after about 3.3 units. At 2 it is
            // 0.6.
            m_fCurRotationSpeed = Mathf.Min(1f, m_fCurTime * 0.3f);
        }
        else if (m_fCurTime < CAMERA_MOVE_PHASE_TIME)
        {
            // This mirrors the rise: at 29 the speed is 0.3, and at 30 it is 0.
            m_fCurRotationSpeed = Mathf.Min(1f, (CAMERA_MOVE_PHASE_TIME - m_fCurTime) * 0.3f);
        }
        else
        {
            // At phase end the direction flips, and the next phase starts from zero speed.
            m_bRightPhase = !m_bRightPhase;
            m_fCurTime = 0f;
            m_fCurRotationSpeed = 0f;
        }

        Vector3 position = CameraManager.Instance.GetPos();
        // The angle turned this frame is time times speed, with the sign set by the phase.
        CameraManager.Instance.RotatePos(time * m_fCurRotationSpeed * (m_bRightPhase ? 1f : -1f), position);
    }
}
