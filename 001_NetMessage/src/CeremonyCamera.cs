/*
 * Sweeps the camera around the ball's position for a ceremony. On entry it clears the talk UI,
 * hole result text and screen fade, then builds a start and an end camera and look-at pair. Each
 * pair comes from rotating world forward by an angle, pushing out along it and raising. The start
 * angle is random, 15 to 30 degrees to one side, and the end angle is a fixed 20 degrees on the
 * other side. Update springs a 0 to 1 blend factor and slerps between the two poses.
 */
using gs;
using UnityEngine;

public class CeremonyCamera : CameraBaseState
{
    private Vector3 m_sStandPos;
    private Vector3 m_sStandForwardDirection;

    private Vector3 m_sStartCamPos;
    private Vector3 m_sStartLookPos;

    private Vector3 m_sLastCamPos;
    private Vector3 m_sLastLookPos;

    private float m_fCurTime;
    private float m_fLerpTime;
    private float m_fLerpConst;

    public CeremonyCamera()
    {
    }

    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        Singleton<NpcTalkManager>.Instance.RemoveCurTalkUI();
        JudgeEffectCreator.EndHoleResultText();
        CEngine.Instance.EndScreenFade();
        m_sStandPos = CPlayerManager.CurPlayerInstance().GetBallSourcePosition();
        // World forward is used instead of the direction to a target, so the framing ignores where
        // the hole lies.
        m_sStandForwardDirection = Vector3.forward;

        bool isLeft = UnityEngine.Random.Range(0, 2) == 0;
        float camAngle = isLeft ? Random.Range(-30f, -15f) : Random.Range(15f, 30f);
        float camOffset = 3f;
        float camDepth = 0.8f;
        float lookDepth = 0.9f;
        float lookOffset = 0f;

        float startSin = Mathf.Sin(camAngle * CConst.D2R);
        float startCos = Mathf.Cos(camAngle * CConst.D2R);
        Vector3 vLookAt = new Vector3(
            m_sStandForwardDirection.x * startCos - m_sStandForwardDirection.z * startSin,
            0f,
            m_sStandForwardDirection.z * startCos + m_sStandForwardDirection.x * startSin
            ).normalized;
        m_sStartCamPos = m_sStandPos + vLookAt * camOffset + Vector3.up * camDepth;
        // With lookOffset at 0, the look point is directly above the stand position: 0.9 up at the
        // start and 1.3 at the end.
        m_sStartLookPos = m_sStandPos + m_sStandForwardDirection * lookOffset + Vector3.up * lookDepth;

        // The end pose uses the opposite sign of the start angle. It is closer (2 against 3) and
        // higher (1.2 against 0.8).
        camAngle = isLeft ? 20f : -20f;
        camOffset = 2f;
        camDepth = 1.2f;
        lookDepth = 1.3f;
        startSin = Mathf.Sin(camAngle * CConst.D2R);
        startCos = Mathf.Cos(camAngle * CConst.D2R);
        vLookAt = new Vector3(
            m_sStandForwardDirection.x * startCos - m_sStandForwardDirection.z * startSin,
            0f,
            m_sStandForwardDirection.z * startCos + m_sStandForwardDirection.x * startSin
            ).normalized;
        m_sLastCamPos = m_sStandPos + vLookAt * camOffset + Vector3.up * camDepth;
        m_sLastLookPos = m_sStandPos + m_sStandForwardDirection * lookOffset + Vector3.up * lookDepth;

        CameraManager.Instance.MovePos(m_sStartCamPos);
        CameraManager.Instance.LookAtPos(m_sStartLookPos);

        // Resetting the blend state makes every entry start the sweep from the start pose.
        m_fCurTime = 0f;
        m_fLerpConst = 0f;
        m_fLerpTime = 0f;
    }

    public override void Update()
    {
        base.Update();

        var time = CameraManager.Instance.m_fRuntime;
        m_fCurTime += time;
        // Spring stiffness grows by 0.01 per unit of runtime and caps at 0.015. After 1 unit it is
        // 0.01, and it reaches the cap at 1.5, so the sweep starts gently.
        m_fLerpConst = Mathf.Min(m_fLerpConst + time * 0.01f, 0.015f);
        // The blend springs toward 1, and Min keeps it from passing 1.
        m_fLerpTime = Mathf.Min(1f, CUtil.Instance.SpringDamp(m_fLerpTime, 1f, m_fLerpConst, time));

        {
            // Slerping the offsets from the stand point moves the camera along an arc around it. A
            // straight line between the absolute positions would cut closer to the stand point.
            Vector3 camerapos = Vector3.Slerp(m_sStartCamPos - m_sStandPos, m_sLastCamPos - m_sStandPos, m_fLerpTime) + m_sStandPos;
            CameraManager.Instance.MovePos(camerapos);

            Vector3 pos = Vector3.Slerp(m_sStartLookPos - m_sStandPos, m_sLastLookPos - m_sStandPos, m_fLerpTime) + m_sStandPos;
            CameraManager.Instance.LookAtPos(pos);
        }
    }
}
