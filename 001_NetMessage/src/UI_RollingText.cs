/*
 * Shows one line made of a moving part followed by a fixed suffix. When both fit in the requested
 * width, the control shrinks to the text and centres it. Otherwise, after timeSleep seconds, the
 * main text scrolls left under a clip that leaves room for the suffix. Once it has fully left, it
 * returns to the left edge and the wait starts again.
 */
using UnityEngine;
using System;

public class UI_RollingText : GuiControl {

    private float _movex;
    private Rect _strRect;
    private float Str_width;
    private float sub_str_width;
    private int m_time;
    private bool bMove;
    private string _str = string.Empty;
    private string sub_str = string.Empty;

    private Color m_fontColor = Color.white;
    private bool bfix = true;

    private DateTime m_startTime = DateTime.Now;

    public UI_RollingText(GuiControl parent, string move_text, string subtext, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, int timeSleep) {
        float scale = TextureMgr.Instance.SCALE;
        m_fontColor = color;
        _str = move_text;
        sub_str = subtext;
        Str_width = TextureMgr.Instance.StrFontWidth("font20", _str, 0.83f);
        float Str_height = TextureMgr.Instance.StrFontHeight("font20", _str, 0.83f);
        sub_str_width = TextureMgr.Instance.StrFontWidth("font20", subtext, 0.83f);

        // sizex is in design units, so it is scaled before comparing with measured pixel widths;
        // e.g. sizex 200 at scale 2 gives 400, which fits 250 + 100.
        bfix = sizex * scale > Str_width + sub_str_width;

        OriginalInfo info = null;

        if (bfix) {
            info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, (Str_width + sub_str_width) / scale, Str_height / scale);
        } else {
            info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, sizex, Str_height / scale);
        }

        Init(parent, info);

        if (bfix) {
            // Centred start, so fixed text stays in the middle of its rect.
            _movex = mRect.x + (mRect.width / 2 - (Str_width + sub_str_width) / 2);
        } else {
            _movex = mRect.x;
        }

        m_time = timeSleep;
        bMove = false;
    }

    public override void Draw(Material mat) {
        // The clip stops sub_str_width short of the right edge, where the suffix is drawn
        // unclipped.
        Rect clipRect = new Rect(mRect.x, mRect.y, mRect.width - sub_str_width, mRect.height);

        TextureMgr.Instance.PushClipRect(clipRect);
        _strRect = TextureMgr.Instance.DrawFont("font20", _movex, mRect.y, _str, m_fontColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);
        TextureMgr.Instance.PopClipRect();

        TextureMgr.Instance.DrawFont("font20", mRect.x + clipRect.width, mRect.y, sub_str, m_fontColor, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true);

        base.Draw(mat);
    }

    public override void Update(int timeElapsed) {
        base.Update(timeElapsed);

        // TimeSpan.Seconds is the seconds component (0-59), not total seconds; bMove keeps the
        // scroll going after the first pass of this check.
        if ((DateTime.Now - m_startTime).Seconds >= m_time || bMove) {
            if (!bfix) {
                bMove = true;

                // Restart once the text is more than 10 scaled units past fully off the left edge,
                // and reset the timer so the wait repeats.
                if (_movex + 10 * TextureMgr.Instance.SCALE < mRect.x - _strRect.width) {
                    m_startTime = DateTime.Now;
                    bMove = false;
                    _movex = mRect.x;
                }

                _movex -= 0.04f * timeElapsed;
            }
        }
    }
}
