/*
 * Springs the camera from wherever it is toward CameraManager's start position after a one-unit
 * pause, re-aiming it each frame. IsEnd reports when the accumulated time passes the intro
 * duration constant.
 */
using gs;
using UnityEngine;

public class IntroCamera : CameraBaseState
{
    private UnityEngine.Vector3 m_sLastCamPos;
    private UnityEngine.Vector3 m_sTargetCamPos;
    private float m_fSpringPosConst;
    private float m_fCurTime;

    public IntroCamera()
    {
    }

    public override void OnEnter(State oldState)
    {
        base.OnEnter(oldState);

        m_sLastCamPos = CameraManager.Instance.GetStartPosition();
        // The target is 0.02 below the start height. Because Update clamps y at the start height,
        // the camera settles at that height and never goes below it.
        m_sTargetCamPos = new UnityEngine.Vector3(m_sLastCamPos.x, m_sLastCamPos.y - 0.02f, m_sLastCamPos.z);

        m_fSpringPosConst = 0f;
        m_fCurTime = 0f;
    }

    public override void OnExit(State newState)
    {
        base.OnExit(newState);
    }

    public override void Update()
    {
        base.Update();
                
        Vector3 camerapos = CameraManager.Instance.GetPos();

        var time = CameraManager.Instance.m_fRuntime;
        m_fCurTime += time;

        // For the first time unit the camera is neither moved nor re-aimed.
        if (m_fCurTime > 1f)
        {
            // Stiffness grows by 0.02 per time unit up to 0.05, which it reaches 2.5 units after
            // the pause.
            m_fSpringPosConst = Mathf.Min(m_fSpringPosConst + time * 0.02f, 0.05f);

            var result = CUtil.Instance.SpringDamp(camerapos, m_sTargetCamPos, m_fSpringPosConst, 0, time);
            if (result.y < m_sLastCamPos.y)
            {
                result.y = m_sLastCamPos.y;
            }

            CameraManager.Instance.MovePos(result);
            CameraManager.Instance.LookAtTowardTarget();
        }
    }

    public bool IsEnd()
    {
        // This depends only on the counter that Update advances, so it stays false until enough
        // frames have run.
        return m_fCurTime > CConst.CAMERA_INTRO_TIME;
    }
}
