using UnityEngine;

/// <summary>
/// Horizontal gauge that fills its rect from the left with its image over m_nTimeLimit ms of
/// updates after Start; m_fDrawPos is the fill edge from the left side. End runs once it is full.
/// </summary>
public class UI_RectImgGaugeX : GuiControl
{
    protected TexInfo m_GaugeTex;
    protected bool m_bProc;
    protected int m_nTime;
    protected int m_nTimeLimit = 1000;
    protected float m_fDrawPos;

    public UI_RectImgGaugeX(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, string imgName)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, info);

        m_GaugeTex = TaiManager.Instance.GetInfo(imgName);
    }

    public virtual void Start()
    {
        m_nTime = 0;
        m_fDrawPos = 0;
        m_bProc = true;
    }

    protected virtual void End()
    {
        m_bProc = false;
    }

    // How full the gauge is, from 0 to 100.
    public float GetPercent()
    {
        if (m_nTimeLimit <= 0)
            return 100f;
        return Mathf.Clamp01((float)m_nTime / m_nTimeLimit) * 100f;
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (!m_bProc)
            return;

        m_nTime += timeElapsed;
        m_fDrawPos = mRect.width * GetPercent() / 100f;

        if (m_nTime >= m_nTimeLimit)
            End();
    }

    public override void Draw(Material mat)
    {
        if (m_GaugeTex != null && m_fDrawPos > 0)
        {
            // The image is cut at the fill edge and stretched to the gauge's height.
            float width = Mathf.Min(m_GaugeTex.Width, m_fDrawPos / SCALE);
            TextureMgr.Instance.DrawInfo(m_GaugeTex, new Vector2(mRect.x, mRect.y), new Rect(0, 0, width, m_GaugeTex.Height),
                new Vector2(m_fDrawPos / SCALE / Mathf.Max(1f, width), mRect.height / SCALE / Mathf.Max(1, m_GaugeTex.Height)),
                Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        base.Draw(mat);
    }
}
