using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The basic shot guide shown without an item: the straight aim line from the ball to the aimed landing point.
/// </summary>
public class CBasicShotGuide : MonoBehaviour
{
    static CBasicShotGuide instance = null;

    public static CBasicShotGuide Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CBasicShotGuide)) as CBasicShotGuide;
            }
            return instance;
        }
    }

    // seconds the line takes to draw out to its end
    const float DRAW_TIME = 0.5f;

    bool m_bEnable = false;
    bool m_bEnableRender = true;
    bool m_bSimulating = false;
    float m_fDrawTime = 0f;
    MeshRenderer m_kRenderer;
    List<Vector3> m_kLine = new List<Vector3>();

    const int SEGMENTS = 1;

    void Awake()
    {
        instance = this;
    }

    public void InitHole()
    {
        m_kRenderer = gameObject.GetComponent<MeshRenderer>();
        StopSimulation();
    }

    public bool IsEnable()
    {
        return m_bEnable;
    }

    public void Enable(bool enable)
    {
        m_bEnable = enable;
        gameObject.SetActive(enable);
        EnableRender(m_bEnableRender);
    }

    public void EnableRender(bool enablerender)
    {
        m_bEnableRender = enablerender;
        if (m_kRenderer != null)
            m_kRenderer.enabled = m_bEnable && enablerender;
    }

    public void UpdateTime(float runtime)
    {
        if (!m_bEnable || !m_bSimulating)
            return;
        m_fDrawTime += runtime;
        if (m_fDrawTime >= DRAW_TIME)
            m_bSimulating = false;
    }

    /// <summary>
    /// Lays the line from the current player's ball to the aimed landing point and starts drawing it out.
    /// </summary>
    public void StartSimulation(bool settargetpos, bool retry)
    {
        CPlayer player = CPlayerManager.CurPlayerInstance();
        if (player == null)
            return;
        Vector3 start = player.GetBallSourcePosition();
        Vector3 end = Target.Instance.GetFullDistPosition();
        
        m_kLine.Clear();
        for (int i = 0; i <= SEGMENTS; i++)
        {
            float t = (float)i / SEGMENTS;
            m_kLine.Add(Vector3.Lerp(start, end, t) + Vector3.up * (0f * 4f * t * (1f - t)));
        }
        m_fDrawTime = 0f;
        m_bSimulating = true;
        Enable(true);
    }

    public void StopSimulation()
    {
        m_bSimulating = false;
        m_fDrawTime = 0f;
        m_kLine.Clear();
        if (m_kRenderer != null)
            Enable(false);
    }
}
