/*
 * A 150×40 banner whose event data is picked once at construction, for the player's level at that
 * moment. It looks the event up by kind alone, or by kind and sub-kind when strType2 is given.
 * SetText fills the label and value once, and subclasses override it for their own wording. Update
 * advances the looping animation and rebuilds the time-left text every frame. Draw hides
 * everything unless the data exists and its date condition holds at the current time.
 */
using System;
using UnityEngine;

/// <summary>
/// An event banner over a control: the banner animation, the event's text and value, and the time
/// left. The event is looked up by kind (and sub-kind) for the player's level; the banner shows
/// nothing once the event is over.
/// </summary>
public class UI_EventBanner_Normal : GuiControl
{
    protected eEVENT_BANNER m_eType;
    protected string m_strType2;
    protected EventBannerData m_EventData;
    protected IKAniState m_BannerAni;
    protected string m_strNotify = string.Empty;
    protected string m_strValue = string.Empty;
    protected string m_strRemainTime = string.Empty;

    public UI_EventBanner_Normal(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, eEVENT_BANNER eType, string strType2 = null)
    {
        m_eType = eType;
        m_strType2 = strType2;

        OriginalInfo info = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 150f, 40f);
        Init(parent, info);

        m_BannerAni = new IKAniState("TinyAni/event_banner_long", true);

        int level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        if (m_strType2 == null)
            m_EventData = Singleton<EventBannerManager>.Instance.GetEventBannerData(m_eType, level);
        else
            m_EventData = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(m_eType, level, m_strType2);

        // Runs inside the base constructor, so a subclass override runs before its own constructor
        // body; the overrides shown only read m_EventData, which is already set here.
        SetText();
    }

    protected virtual void SetText()
    {
        if (m_EventData == null)
            return;
        m_strNotify = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1226");
        m_strValue = "+" + m_EventData.m_value.ToString() + "%";
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // The animation advances even with no event; only the time text is skipped.
        m_BannerAni.ToNext(timeElapsed);

        if (m_EventData == null)
            return;

        TimeSpan leftTime = m_EventData.m_endTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        // Picks the largest unit. With 1 day 3 h 20 m left, the days format gets 1, 3, 20. With 45
        // minutes left, the minutes format gets 45. An ended event clears the text.
        if (leftTime.TotalSeconds <= 0)
            m_strRemainTime = string.Empty;
        else if (leftTime.TotalDays >= 1)
            m_strRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_632"), leftTime.Days, leftTime.Hours, leftTime.Minutes);
        else if (leftTime.TotalHours >= 1)
            m_strRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_633"), leftTime.Hours, leftTime.Minutes);
        else
            m_strRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_634"), leftTime.Minutes);
    }

    public bool IsRunning()
    {
        return m_EventData != null && m_EventData.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime());
    }

    public override void Draw(Material mat)
    {
        if (!IsShow() || !IsRunning())
            return;

        m_BannerAni.Draw(mRect.center.x, mRect.y);
        // The value starts at the label's right edge, so it follows the label whatever its
        // localized width.
        Rect notifyRt = TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y - 2 * SCALE, m_strNotify, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font30", notifyRt.xMax, mRect.y, m_strValue, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
        if (!string.IsNullOrEmpty(m_strRemainTime))
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 20 * SCALE, m_strRemainTime, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f);

        base.Draw(mat);
    }
}
