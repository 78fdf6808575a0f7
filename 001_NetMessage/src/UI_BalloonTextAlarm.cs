/*
 * Speech-balloon alarm that fades in, holds, fades out and then sets m_bAlarmEnd rather than
 * destroying itself, leaving teardown to its owner. The text is wrapped to the balloon width
 * unless it already contains the line-feed macro.
 */
using System;
using UnityEngine;
using gs;

public class UI_BalloonTextAlarm : GuiControl
{
    private TexInfo m_sImgBalloon;
    private int m_nTextOffX;
    private int m_nTextOffY;
    private string m_sText;
    private float m_fAlpha;
    private int m_nCurTime;
    /// <summary>
    /// Set once the timeline passes 6000 and never cleared here; the owner reads it to decide when
    /// to remove the balloon.
    /// </summary>
    public bool m_bAlarmEnd;

    public UI_BalloonTextAlarm(GuiControl parent, string imgballoon, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int textoffx, int textoffy, string text)
    {
        float scale = TextureMgr.Instance.SCALE;
        this.m_sImgBalloon = TaiManager.Instance.GetInfo(imgballoon);
        this.m_nTextOffX = textoffx;
        this.m_nTextOffY = textoffy;
        if (text.Contains(gsString.LineFeedMacro))
        {
            this.m_sText = text;
        }
        else
        {
            // The wrap width is the balloon width less textoffx on each side: a balloon 180 wide
            // with textoffx 8 wraps at 164.
            this.m_sText = CUtil.Instance.InsertStringLineFeed(text, 2, (this.m_sImgBalloon.Width - textoffx) - textoffx, "font20", 0, 1f);
        }
        OriginalInfo originalInfo = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, this.m_sImgBalloon.Width, this.m_sImgBalloon.Height);
        this.Init(parent, originalInfo);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;
        TextureMgr.Instance.DrawInfo(this.m_sImgBalloon, new Vector2(this.mRect.x, this.mRect.y), Vector2.one, new Color(1f, 1f, 1f, this.m_fAlpha), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", ((float) (this.mRect.x + (this.m_nTextOffX * scale))), ((float) (this.mRect.y + (this.m_nTextOffY * scale))), this.m_sText, new Color(1f, 1f, 1f, this.m_fAlpha), TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH_UK);
    }

    /// <summary>
    /// A tap skips the hold by jumping to 5000, which starts the fade-out at once. Taps during the
    /// fade-out change nothing.
    /// </summary>
    public override bool onTap_1(Vector2 position)
    {
        if (this.m_nCurTime < 0x1388)
        {
            this.m_nCurTime = 0x1388;
        }
        return base.onTap_1(position);
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        float num = 0.002f;
        this.m_nCurTime += timeElapsed;
        // Fade-in is twice as steep as fade-out: alpha rises 0.004 per unit until 500, reaching 1
        // at about 250. It is held at 1 until 5000, then falls 0.002 per unit until 6000.
        if (this.m_nCurTime < 500)
        {
            this.m_fAlpha += (timeElapsed * num) * 2f;
        }
        else if (this.m_nCurTime < 0x1388)
        {
            this.m_fAlpha = 1f;
        }
        else if (this.m_nCurTime < 0x1770)
        {
            this.m_fAlpha -= timeElapsed * num;
        }
        else
        {
            this.m_bAlarmEnd = true;
        }
    }
}
