using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical scroll of a grid of buttons (GuiScrollBtns): the controls in rows of CountPerLine, the
/// scroll offset a drag moves, the glide after the touch is released (it slows down and springs
/// back inside the list), and the range of controls that fall in the view.
/// </summary>
public class ScrollHelper
{
    private List<GuiControl> m_Controls = new List<GuiControl>();
    private int m_nCountPerLine = 1;
    private float m_fViewHeight;
    private int m_nSpeed;
    private float m_fLineHeight;

    private float m_fScrollPos;
    private float m_fVelocity;
    private bool m_bAni;

    private int m_nDrawStartIndex;
    private int m_nDrawEndIndex;

    public int CountPerLine
    {
        get { return m_nCountPerLine; }
    }

    public int DrawStartIndex
    {
        get { return m_nDrawStartIndex; }
    }

    public int DrawEndIndex
    {
        get { return m_nDrawEndIndex; }
    }

    /// <summary>
    /// countPerLine controls a row, the height of the view, the glide's speed in pixels a second.
    /// </summary>
    public void Setup(int countPerLine, float viewHeight, int speed)
    {
        m_nCountPerLine = Mathf.Max(1, countPerLine);
        m_fViewHeight = viewHeight;
        m_nSpeed = speed;
        m_fScrollPos = 0;
        m_fVelocity = 0;
        UpdateDrawRange();
    }

    public void AddControl(GuiControl control)
    {
        m_Controls.Add(control);
        m_fLineHeight = Mathf.Max(m_fLineHeight, control.ControlRt.height);
        UpdateDrawRange();
    }

    /// <summary>The control's top, from the view's top.</summary>
    public float ControlDrawStartPos(int index)
    {
        return (index / m_nCountPerLine) * m_fLineHeight - m_fScrollPos;
    }

    /// <summary>A drag of delta pixels (down is positive) moves the list with the finger.</summary>
    public void Move(int delta)
    {
        m_fScrollPos -= delta;
        m_fVelocity = -delta;
        UpdateDrawRange();
    }

    /// <summary>false stops the glide where it is; true lets the list glide on and settle.</summary>
    public void SetAniState(bool ani)
    {
        m_bAni = ani;
        if (!ani)
            m_fVelocity = 0;
    }

    public void Update(int timeElapsed)
    {
        if (m_bAni)
        {
            float sec = timeElapsed * 0.001f;
            float max = MaxScrollPos();

            if (m_fScrollPos < 0)
            {
                m_fVelocity = 0;
                m_fScrollPos = Mathf.Min(0, m_fScrollPos + m_nSpeed * sec);
            }
            else if (m_fScrollPos > max)
            {
                m_fVelocity = 0;
                m_fScrollPos = Mathf.Max(max, m_fScrollPos - m_nSpeed * sec);
            }
            else if (m_fVelocity != 0)
            {
                m_fScrollPos = Mathf.Clamp(m_fScrollPos + m_fVelocity, 0, max);
                float slow = m_nSpeed * sec;
                m_fVelocity = Mathf.Abs(m_fVelocity) <= slow ? 0 : m_fVelocity - (m_fVelocity > 0 ? slow : -slow);
            }
        }

        UpdateDrawRange();
    }

    private float MaxScrollPos()
    {
        int lines = (m_Controls.Count + m_nCountPerLine - 1) / m_nCountPerLine;
        return Mathf.Max(0, lines * m_fLineHeight - m_fViewHeight);
    }

    private void UpdateDrawRange()
    {
        if (m_Controls.Count == 0 || m_fLineHeight <= 0)
        {
            m_nDrawStartIndex = 0;
            m_nDrawEndIndex = m_Controls.Count;
            return;
        }

        int firstLine = Mathf.Max(0, Mathf.FloorToInt(m_fScrollPos / m_fLineHeight));
        int lastLine = Mathf.CeilToInt((m_fScrollPos + m_fViewHeight) / m_fLineHeight);
        m_nDrawStartIndex = Mathf.Min(m_Controls.Count, firstLine * m_nCountPerLine);
        m_nDrawEndIndex = Mathf.Clamp(lastLine * m_nCountPerLine, m_nDrawStartIndex, m_Controls.Count);
    }
}
