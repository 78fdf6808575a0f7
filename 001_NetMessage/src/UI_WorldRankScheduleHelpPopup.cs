/*
 * A help bubble that stays fully visible for five seconds, then fades out and destroys itself. On
 * closing it clears WorldRankManager's first-show flag and saves that locally. While any tutorial
 * is playing, the five-second wait keeps restarting. A touch on the bubble dismisses it at once
 * and records the flag the same way.
 */
using UnityEngine;
using System;

public class UI_WorldRankScheduleHelpPopup : GuiControl
{
    TexInfo     m_BG = TaiManager.Instance.GetInfo("ios_img_record_info_popup_01");
    float       m_fAlpha = 1.0f;
    DateTime    m_startTime = DateTime.Now;

    public UI_WorldRankScheduleHelpPopup(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_TOP, marginx, marginy, m_BG.Width, m_BG.Height);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(m_BG, mRect.x, mRect.y, Vector2.one, new Color(1.0f, 1.0f, 1.0f, m_fAlpha), TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + 7 * TextureMgr.Instance.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1321"), new Color(1.0f, 1.0f, 1.0f, m_fAlpha), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f);
        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        if (Singleton<TutorialManager>.Instance.IsTutorialPlaying())
        {
            // Restarting the timer here means the wait only counts down after the tutorial ends.
            m_startTime = DateTime.Now;
            return;
        }

        if ((DateTime.Now - m_startTime).Seconds < 5)       // 5초 이내
            return;

        // The check comes before the decrement, so the popup is destroyed on the update after
        // alpha first drops below zero.
        if (m_fAlpha < 0.0f)
        {
            Singleton<WorldRankManager>.Instance.m_bIsHelpFirstShow = false;            // 한번만 보여줌
            Singleton<WorldRankManager>.Instance.SaveLocalHelpData();
            Destroy(false);
        }
        // Alpha falls by 0.001 per elapsed unit: at 16 per update it loses 0.016, so about 63
        // updates take it from 1.0 to below zero.
        m_fAlpha -= 0.001f * timeElapsed;
        base.Update(timeElapsed);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        Singleton<WorldRankManager>.Instance.m_bIsHelpFirstShow = false;            // 한번만 보여줌
        Singleton<WorldRankManager>.Instance.SaveLocalHelpData();
        Destroy(false);
        return base.onTouchUp_1(position);
    }
}
