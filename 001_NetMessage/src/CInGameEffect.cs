using UnityEngine;

public class CInGameEffect
{
    public bool m_bPlaying;
    public Quaternion m_sDefaultRotation;
    public GameObject m_sObject;
    public ParticleSystem[] m_sParticleSystems;
    public Animation[] m_sAnimations;
    public ParticleEmitter[] m_sParticleEmitter;
    public TrailRenderer[] m_sTrailRenderer;
    public Material m_sShotDivotGroundMat; // CameraFollowNormalBall 의 그림자를 (m_pShotDivotGround) 페이드 시킬 때 필요
    public float m_fShotDivotGroundAlpha;  // CameraFollowNormalBall 의 그림자를 (m_pShotDivotGround) 페이드 시킬 때 필요
    /// <summary>
    /// Time stamp of the last refresh of this effect, used by the effect code to track its state.
    /// </summary>
    public float m_fRefreshedTime;
}
