/*
 * Shows the hall-of-fame record panel for one active type: a background, the selected year.month
 * heading, a remaining-time text toward the first day of the next month, and a centered message
 * when the member list is empty. The constructor loads textures and localized strings, sizes
 * itself to the background panel, then calls ResetUI. ResetUI has HallOfFameManager set the
 * selected year and month and rebuilds two search buttons and the scrolling record list. Update
 * recomputes the remaining time every frame and, at one exact second on the first of a month,
 * advances the manager to the next month, raises a UI event and destroys the panel.
 */
using UnityEngine;
using System;
using gs;

public class UI_HallOfFameListRecordPanel : GuiControl
{
    public static UI_HallOfFameListRecordPanel Instance = null;

    private eActiveType m_eActiveType;
    
    private TexInfo mChildImg;
    
    private TexInfo mBGPanel;
    
    private DateTime mNextTime;
    
    private string mTitle = string.Empty;
    
    private string mCenterText = string.Empty;
    
    private string mYearAndMonth = string.Empty;
    
    private string mRemainTime = string.Empty;
    
    private Color lYearAndMonthColor = new Color(1f, 0.90588236f, 0.4745098f);

    public UI_HallOfFameListRecordPanel(GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY, eActiveType aActiveType)
    
    {
        // Instance is set here and cleared in onDestroy, so it refers to the most recently built
        // panel while that panel lives.
        Instance = this;
        mChildImg = TaiManager.Instance.GetInfo("ios_record_list");
        mBGPanel = TaiManager.Instance.GetInfo("ios_record_list_l_bg");
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2080", false);
        mCenterText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2106", false);
        mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_410", false);
        OriginalInfo a = TextureMgr.AdjRect(parent, aAlign, aX, aY, (float)mBGPanel.Width, (float)mBGPanel.Height);
        Init(parent, a);
        m_eActiveType = aActiveType;
        ResetUI();
    }

    public void ResetUI()
    {
        DelChild();
        // SetSelectedRecordYYYYDotMM must run before m_YYYY and m_MM are read on the next line.
        Singleton<HallOfFameManager>.Instance.SetSelectedRecordYYYYDotMM();
        mYearAndMonth = Singleton<HallOfFameManager>.Instance.m_YYYY + "." + Singleton<HallOfFameManager>.Instance.m_MM;
        new UI_HallOfFameSearchButton(this, TextureMgr.AlignOPT.LEFT_TOP, 1f, 15f, "ios_record_list_img_l_non", "ios_record_list_img_l", true, m_eActiveType);
        new UI_HallOfFameSearchButton(this, TextureMgr.AlignOPT.RIGHT_TOP, 1f, 15f, "ios_record_list_img_r_non", "ios_record_list_img_r", false, m_eActiveType);
        // The list sits below the heading. Its top margin is half a row image plus 25, so a row
        // height of 100 gives 75. It is 120 wider and 35 shorter than the background, and its page
        // size is one row height.
        new UI_HallOfFameRecordList(this, TextureMgr.AlignOPT.CENTER_MID, 70f, (float)(mChildImg.Height / 2 + 25), (float)(mBGPanel.Width + 120), mBGPanel.Height - 35f, mChildImg.Height);
    }

    public override void Update(int timeElapsed)
    {
        // The clock is shifted by GetHallOfFameRecordTestTime minutes for this active type.
        // Midnight on the first day of the following month is then the target; for example, the
        // 15th at 10:30 gives the 1st of the next month at 00:00.
        DateTime a = Singleton<TimeManager>.Instance.GetCurrentTime().AddMinutes((double)Singleton<HallOfFameManager>.Instance.GetHallOfFameRecordTestTime(m_eActiveType));
        mNextTime = new DateTime(a.Year, a.Month, 1).AddMonths(1);
        TimeSpan b = Singleton<TimeManager>.Instance.GetRemainTime(mNextTime, a);
        // More than a day left uses the days/hours/minutes text, at least an hour uses the
        // hours/minutes text, and less than an hour shows minutes only.
        if (b.TotalSeconds > 86400.0)
        {
            mRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_632", false), b.Days, b.Hours, b.Minutes);
        }
        else if (b.TotalSeconds >= 3600.0)
        {
            mRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_633", false), b.Hours, b.Minutes);
        }
        else if (b.TotalSeconds < 3600.0)
        {
            mRemainTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_634", false), b.Minutes);
        }
        // Viewing a month before the current record month replaces the remaining-time text with a
        // fixed text.
        if (Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth < Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth)
        {
            mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2105", false);
        }
        // This matches only the second 00:00:05 on the 1st, so the roll-over runs only if an
        // Update lands inside that second; the panel then destroys itself.
        if (a.Day == 1 && a.Hour == 0 && a.Minute == 0 && a.Second == 5)
        {
            Singleton<HallOfFameManager>.Instance.SetNowRecordNextMonth();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UPDATE, "aavvv");
            Destroy(false);
        }
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGPanel, new Vector2(mRect.center.x, mRect.y + 9f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        if (Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecordMemberListdata.Count <= 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mCenterText, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true, false);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * GuiControl.SCALE, mYearAndMonth.ToString(), lYearAndMonthColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f, true, -1, true, false);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -168f * GuiControl.SCALE, mRemainTime, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.83f, true, -1, true, false);
        base.Draw(mat);
    }

    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}
