/*
 * A background bubble that stays opaque for five seconds after creation, then fades out each
 * update and destroys itself once fully transparent. Its owner calls DrawBubble and reads m_fAlpha
 * to fade its own text.
 */
using System;

public class UI_SuppportEventBubble : GuiControl
{
    private TexInfo mBubble = TaiManager.Instance.GetInfo("main_bottom_support_bg");
    public float m_fAlpha = 1.0f;
    private DateTime m_startTime;
    private readonly float RESERVE_DELETE_SEC = 5.0f;

    public UI_SuppportEventBubble(GuiControl parent, float marginx, float marginy)
	{
        OriginalInfo rtParent = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, mBubble.Width, mBubble.Height);
        this.Init(parent, rtParent);

        this.m_startTime = DateTime.Now;
    }

    public void DrawBubble()
    {
        if(mBubble != null)
        {
            TextureMgr.Instance.DrawInfo(mBubble, mRect.x, mRect.y, UnityEngine.Vector2.one, new UnityEngine.Color(1f, 1f, 1f, m_fAlpha));
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        TimeSpan currSpan = DateTime.Now - m_startTime;

        // TimeSpan.Seconds is the seconds component (0–59), not the total, so at 65 s elapsed it
        // reads 5.
        if (currSpan.Seconds < RESERVE_DELETE_SEC)
            return;
        
        FadeOutProcess(timeElapsed);
    }

    public void FadeOutProcess(int timeElapsed)
    {
        // Alpha falls by 0.002 per elapsed unit, so it reaches 0 after a total of 500 units.
        m_fAlpha -= 0.002f * timeElapsed;

        if (m_fAlpha <= 0)
        {
            DestroyAll();
        }
    }
}
