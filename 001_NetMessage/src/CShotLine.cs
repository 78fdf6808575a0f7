using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A line the round draws over the course: the shot guides and the mulligan's line. It holds its points and
/// draws them out over DRAW_TIME once laid; it shows while enabled and its renderer is on.
/// </summary>
public class CShotLine : MonoBehaviour
{
    // seconds the line takes to draw out to its end
    const float DRAW_TIME = 0.5f;

    bool m_bEnable = false;
    bool m_bEnableRender = true;
    protected bool m_bSimulating = false;
    protected float m_fDrawTime = 0f;
    MeshRenderer m_kRenderer;
    protected List<Vector3> m_kLine = new List<Vector3>();

    public virtual void InitHole()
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
    /// Lays the line in segments from the current player's ball to end, arcing up to arcRate of the
    /// distance at its middle, and starts drawing it out; false without a current player.
    /// </summary>
    protected bool LayLine(Vector3 end, int segments, float arcRate)
    {
        CPlayer player = CPlayerManager.CurPlayerInstance();
        if (player == null)
            return false;
        Vector3 start = player.GetBallSourcePosition();
        float height = Vector3.Distance(start, end) * arcRate;
        m_kLine.Clear();
        for (int i = 0; i <= segments; i++)
        {
            float t = (float)i / segments;
            m_kLine.Add(Vector3.Lerp(start, end, t) + Vector3.up * (height * 4f * t * (1f - t)));
        }
        m_fDrawTime = 0f;
        m_bSimulating = true;
        Enable(true);
        return true;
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
