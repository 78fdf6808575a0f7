using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The line of the shot that a mulligan takes back, drawn until the new shot is played.
/// </summary>
public class CMuligunLine : MonoBehaviour
{
    static CMuligunLine instance = null;

    public static CMuligunLine Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(CMuligunLine)) as CMuligunLine;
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

    void Awake()
    {
        instance = this;
    }

    public void InitHole()
    {
        m_kRenderer = gameObject.GetComponent<MeshRenderer>();
        m_kLine.Clear();
        Enable(false);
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
    /// Takes the track of the shot a mulligan took back, to be drawn until the new shot is played.
    /// </summary>
    public void SetMuligunLine(List<Vector3> track)
    {
        m_kLine.Clear();
        m_kLine.AddRange(track);
        m_fDrawTime = 0f;
        m_bSimulating = m_kLine.Count > 0;
    }
}
