/*
 * A 200×40 label that reads EventMatchManager's current competition on each draw and prints the
 * time until its end as hh:mm:ss. The time is clamped at zero once the end has passed; with no
 * competition only the children are drawn.
 */
using UnityEngine;
using System;

/// <summary>
/// Countdown of the event lobby to the selected event's close.
/// </summary>
public class UI_EventMatchCounter : GuiControl
{
    public UI_EventMatchCounter(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 200f, 40f);
        Init(parent, info);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        EventMatchCompetitionInfo kCompetition = Singleton<EventMatchManager>.Instance.CurrentCompetition;
        if (kCompetition == null)
            return;

        TimeSpan kLeft = kCompetition.m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        if (kLeft.Ticks < 0)
            kLeft = TimeSpan.Zero;
        // TotalHours keeps days in the hours, so 2 days 1 h left reads 49:00:00.
        string text = string.Format("{0:00}:{1:00}:{2:00}", (int)kLeft.TotalHours, kLeft.Minutes, kLeft.Seconds);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, text, Color.white, TextureMgr.AlignOPT.CENTER_MID);
    }
}
