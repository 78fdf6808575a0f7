/*
 * Draws the world rank ladder board and its week toggle. The board builds its children in
 * ActionOpenAni, not in the constructor: the rank list and its scrollbar, the week button, and the
 * my-info panel for the week held by WorldRankLadderActionManager. The list is refreshed and
 * stored on that manager along the way. Each Draw renders the countdown to WorldRankManager's end
 * time and the column titles over the base border. The week button shows one of two labels
 * depending on the manager's week and, on click, clears m_bMore and requests a ranking from
 * position 1.
 */
using System;
using UnityEngine;

public class UI_RightBorderWorldLadder : UI_RightBorder1
{

    public UI_RightBorderWorldLadder(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
		:base (parent,alignOpt,marginx,marginy,loopCount)
    {
        // Assigned after the base constructor has run, so this texture overwrites whatever the
        // base stored in mInfo1.
        mInfo1 = TaiManager.Instance.GetInfo("ios_img_ranking_bg_new");
    }
}

public class UI_WorldRankLadderBoard : UI_RightBorderWorldLadder
{
    TexInfo m_PageBG2 = TaiManager.Instance.GetInfo("ios_img_tour_ranking_menu_titlebg");
    TexInfo m_InfoBG = TaiManager.Instance.GetInfo("tour_ranking_menu_subtitlebg");
    TexInfo m_timeBG = TaiManager.Instance.GetInfo("tour_ranking_title_time_bg");
    TexInfo mTopBG = TaiManager.Instance.GetInfo("guild_topbar3");

    /// <summary>
    /// Null until ActionOpenAni creates it.
    /// </summary>
    private UI_WorldRankLadderScroll SchedulePage = null;
    public UI_WorldRankLadderMyInfo myinfoUI;

    /// <summary>
    /// Week captured when the board opens; the my-info panel is built for this value.
    /// </summary>
    WORLDRANK_RANK_WEEK m_eWeek;

    public UI_WorldRankLadderBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
    }

    public override void ActionOpenAni()
    {
        SchedulePage = new UI_WorldRankLadderScroll(this, TextureMgr.AlignOPT.LEFT_MID, 160, 13, 905, 378, 3);

        // MakeScroll needs the list created just above, so this order must stay.
        SchedulePage.MakeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 1067, 97, 378);

        new UI_WorldRankLadderWeekBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 870, 10, ConstEHeader.EHTYPE.CGuiObjectMgr);

        // The list's Refresh reads the same manager field, so the list and the my-info panel show
        // the same week.
        m_eWeek = WorldRankLadderActionManager.Instance.m_eRankWeek;
        SchedulePage.Refresh();

        WorldRankLadderActionManager.Instance.scroll = SchedulePage;

        myinfoUI = new UI_WorldRankLadderMyInfo(this, m_eWeek);

      
        // The base open step runs only after all children exist.
        base.ActionOpenAni();
    }

    public override void Draw(Material mat)
    {
        float scale = TextureMgr.Instance.SCALE;

		base.Draw(mat);
        float x = mRect.x + 176 * scale;
        float y = mRect.y + 14 * scale;
        
        // Column titles sit 75 units below the top; the first is left-aligned at x = 176, and the
        // rest are centred at fixed offsets from it.
        y = mRect.y + 75 * scale;
        //남은시간 표시
        TimeSpan dt = WorldRankManager.Instance.m_CurrnetEndTime - TimeManager.Instance.GetCurrentTime();
        String s = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1496");

        TextureMgr.Instance.DrawInfo(m_timeBG, mRect.x + 229 * scale, mRect.y + 37 * scale, TextureMgr.AlignOPT.CENTER_MID);
        if (dt.Ticks <= 0)
        {
            s = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269");
            TextureMgr.Instance.DrawFont("font20", mRect.x + 229 * scale, mRect.y + 37 * scale, s, Color.white,TextureMgr.AlignOPT.CENTER_MID,0,0.85f);
        }
        else
        {
            // Hours are total hours, not wrapped: 5 h 3 min 9 s prints 05:03:09, and exactly 24 h
            // still prints 24:00:00.
            string sTime = string.Format("{0:00}:{1:00}:{2:00}", (int)dt.TotalHours, dt.Minutes, dt.Seconds);
            // Above 24 hours, a localized format takes days, hours, minutes and seconds as
            // arguments 0 to 3; 50 h 10 min gives 2, 2, 10, 0.
            if (dt.TotalHours > 24)
            {
                sTime = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364"),
                dt.Days,dt.Hours,dt.Minutes,dt.Seconds);
            }

            // The label and the time sit 10 units above and below the line at 37 where the time
            // background is centred.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 229 * scale, mRect.y + 27 * scale, s, Color.white, TextureMgr.AlignOPT.CENTER_MID,0,0.85f);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 229 * scale, mRect.y + 47 * scale, sTime, gs.gsColor.Orange,TextureMgr.AlignOPT.CENTER_MID,0,1f);
        }

        //순위 표시



        string tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1243");
        TextureMgr.Instance.DrawFont("font20", x, y, tempString, Color.gray, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);

        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1244");
        TextureMgr.Instance.DrawFont("font20", x + 221 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);


        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1305");

        TextureMgr.Instance.DrawFont("font20", x + 412 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);

        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1306");
        TextureMgr.Instance.DrawFont("font20", x + 485 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);

        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1307");
        TextureMgr.Instance.DrawFont("font20", x + 562 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);

        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1312");
        TextureMgr.Instance.DrawFont("font20", x + 658 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
        
        tempString = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_595");
        TextureMgr.Instance.DrawFont("font20", x + 798 * scale, y, tempString, Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f);
    }
    public override void DrawBG()
    {
        base.DrawBG();

        // Both banners are centred 60 units left of the board's middle: the title at 11 and the
        // subtitle at 67.
        TextureMgr.Instance.DrawInfo(m_PageBG2, mRect.center.x + -60f * SCALE, mRect.y + 11 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(m_InfoBG, mRect.center.x + -60f * SCALE, mRect.y + 67 * SCALE, TextureMgr.AlignOPT.CENTER_TOP);
    }

    public override void onDestroy()
    {
        DestroyAll();
        base.onDestroy();
    }

}

public class UI_WorldRankLadderWeekBtn : Gui2ImgBtn
{
    public UI_WorldRankLadderWeekBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "toggle", "toggle", alignOpt, marginx, marginy, eType)
    {

    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

		float scale = TextureMgr.Instance.SCALE;
        
        String text;
        // The label follows the week currently held by the manager and is read on every draw.
        text = (WorldRankLadderActionManager.Instance.m_eRankWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_FRIST) ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2019") : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2020");

		TextureMgr.Instance.DrawFont("font20", mRect.center.x + ValueTester.GetValue(15) * scale, mRect.center.y, 
            text, Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f);
    }

    public override void ClickAction()
    {
        // From FRIST the previous-week request is sent, and from LAST the current one, each from
        // position 1. Clearing m_bMore makes the list's Refresh put the view back at the top.
        if (WorldRankLadderActionManager.Instance.m_eRankWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_FRIST)
        {
            WorldRankLadderActionManager.Instance.m_bMore = false;
            CNetwork.Instance.GAME_REQ_WORLDRANK_BEFORE_RANK_INFO(1);
        }
        else if (WorldRankLadderActionManager.Instance.m_eRankWeek == WORLDRANK_RANK_WEEK.WORLDRANK_RANK_WEEK_LAST)
        {
            WorldRankLadderActionManager.Instance.m_bMore = false;
            CNetwork.Instance.GAME_REQ_WORLDRANK_RANK_INFO(1);
        }
        base.ClickAction();
    }
}
