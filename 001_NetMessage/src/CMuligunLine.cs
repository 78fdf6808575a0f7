using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The line of the shot that a mulligan takes back, drawn until the new shot is played.
/// </summary>
public class CMuligunLine : CShotLine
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

    void Awake()
    {
        instance = this;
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
