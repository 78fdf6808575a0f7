/*
 * Frames the hall-of-fame list for one month. It shows the selected year and month and a countdown
 * to the start of next month, and it hosts two month-navigation buttons and the scrolling list.
 * ResetUI rebuilds those children from HallOfFameManager's state. Update recomputes the countdown
 * every frame and, at one fixed second after a month begins, advances the manager to the next
 * month and destroys the panel. The static Instance points at the live panel from construction
 * until onDestroy.
 */
using System;
using UnityEngine;

public class UI_HallOfFameListPanel : GuiControl
{
    private eActiveType m_eActiveType;

    private TexInfo mChildImg;
    private TexInfo mBGPanel;
    private DateTime mNextTime;

    private String mTitle = string.Empty;
    private String mCenterText = string.Empty;
    private String mYearAndMonth = string.Empty;
    private String mRemainTime = string.Empty;

    private Color lYearAndMonthColor = new Color(1f, 0.90588236f, 0.4745098f);

    public static UI_HallOfFameListPanel Instance = null;
    public UI_HallOfFameListPanel(GuiControl parent, TextureMgr.AlignOPT aAlign, float aX, float aY, eActiveType aActiveType)
    {
        Instance = this;
        mChildImg = TaiManager.Instance.GetInfo("ios_record_list");
        mBGPanel = TaiManager.Instance.GetInfo("ios_record_list_l_bg");

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2080");
        mCenterText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2106");
        mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_410");

        OriginalInfo rect = TextureMgr.AdjRect(parent, aAlign, aX, aY, mBGPanel.Width, mBGPanel.Height);
        Init(parent, rect);
        m_eActiveType = aActiveType;
        ResetUI();
    }


    public void ResetUI()
    {
        // Children are removed first, so repeated calls replace the buttons and list instead of
        // stacking new ones on them.
        DelChild();
        // This must run before m_YYYY and m_MM are read on the next line.
        Singleton<HallOfFameManager>.Instance.SetSelectedRecordYYYYDotMM();
        mYearAndMonth = Singleton<HallOfFameManager>.Instance.m_YYYY + "." + Singleton<HallOfFameManager>.Instance.m_MM;
        new UI_HallOfFameSearchButton(this, TextureMgr.AlignOPT.LEFT_TOP, 1f, 15f, "ios_record_list_img_l_non", "ios_record_list_img_l", true, m_eActiveType);
        new UI_HallOfFameSearchButton(this, TextureMgr.AlignOPT.RIGHT_TOP, 1f, 15f, "ios_record_list_img_r_non", "ios_record_list_img_r", false, m_eActiveType);
        // Page size is one row's height, taken from the same background image each row uses.
        new UI_HallOfFameList(this, TextureMgr.AlignOPT.CENTER_MID, 70f, mChildImg.Height / 2 + 25  , mBGPanel.Width + 120, mBGPanel.Height -35f , mChildImg.Height);
    }

    public override void Update(int timeElapsed)
    {
        // Current time shifted by the per-type number of minutes from GetHallOfFameRecordTestTime;
        // a value of zero leaves the real time.
        DateTime lDateTime = Singleton<TimeManager>.Instance.GetCurrentTime().AddMinutes(Singleton<HallOfFameManager>.Instance.GetHallOfFameRecordTestTime(m_eActiveType));
        // Midnight on the first day of the month after lDateTime, e.g. 2016-03-17 gives 2016-04-01
        // 00:00.
        mNextTime = new DateTime(lDateTime.Year , lDateTime.Month , 1).AddMonths(1);
        TimeSpan lTimeSpan = Singleton<TimeManager>.Instance.GetRemainTime(mNextTime, lDateTime);
   
        // More than a day left shows days, hours and minutes, one hour up to a day shows hours and
        // minutes, and under an hour shows minutes only; e.g. 30 hours is 108000 seconds, above
        // 86400, so it reads 1 day 6 hours.
        if (lTimeSpan.TotalSeconds > (24 * 60 * 60))
        {
            mRemainTime = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_632"), lTimeSpan.Days, lTimeSpan.Hours, lTimeSpan.Minutes);
        }
        else if (lTimeSpan.TotalSeconds >= (1 * 60 * 60))
        {
            mRemainTime = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_633"), lTimeSpan.Hours, lTimeSpan.Minutes);
        }
        else if (lTimeSpan.TotalSeconds < (1 * 60 * 60))
        {
            mRemainTime = String.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_634"), lTimeSpan.Minutes);
        }
        //다음달 넘어가면 
        if (Singleton<HallOfFameManager>.Instance.m_nSelectedRecordMonth < Singleton<HallOfFameManager>.Instance.m_nNowRecordMonth)
        {
            mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2105");
        }
       //시간지나면 다음달로 넘기자 
        if (lDateTime.Day == 1 && 
            lDateTime.Hour == 0 && 
            lDateTime.Minute == 0 && 
            lDateTime.Second == 5 )
        {
            Singleton<HallOfFameManager>.Instance.SetNowRecordNextMonth();
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UPDATE, "aavvv");
            // The panel removes itself after raising the UPDATE event; it does not rebuild itself
            // for the new month.
            Destroy(); 
        }
        base.Update(timeElapsed);
    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBGPanel, new Vector2(mRect.center.x, mRect.y + 9f * SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        ///////////////////값이 없을때//////////
        if (Singleton<HallOfFameManager>.Instance.m_ListHallOfFameRecord.Count <= 0)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mCenterText, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        }
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * SCALE, mYearAndMonth.ToString(), lYearAndMonthColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.95f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y + -168f * SCALE, mRemainTime, Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.NORMAL);
        
        base.Draw(mat);
    }
    public override void onDestroy()
    {
        Instance = null;
        base.onDestroy();
    }
}
