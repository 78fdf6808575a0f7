using UnityEngine;

public class CShotDataShotEntity
{
    public int m_nShotIndex; // 샷 번호
    public float m_fShotSpeed; // 초당 미터
    public bool m_bShotGreenPutt; // 그린 퍼팅 여부
    public float m_fShotResultx; // 결과 포인트x, 최종 위치
    public float m_fShotResultz; // 결과 포인트z, 최종 위치
    public float m_fShotTargetx; // 목표 포인트x, 첫 바운스 위치
    public float m_fShotTargetz; // 목표 포인트z, 첫 바운스 위치

    /// <summary>
    /// Target defaults to 0,0, which is also what the parser passes when the speed is 0 or less.
    /// </summary>
    public CShotDataShotEntity(int shotindex, float ballspeed, float resultx, float resultz, float targetx = 0, float targetz = 0)
    {
        m_nShotIndex = shotindex;
        m_fShotSpeed = ballspeed;
        // Despite the field name, it is true whenever the speed is positive.
        m_bShotGreenPutt = (ballspeed > 0);
        m_fShotResultx = resultx;
        m_fShotResultz = resultz;
        m_fShotTargetx = targetx;
        m_fShotTargetz = targetz;
    }
}
