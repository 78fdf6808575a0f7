/*
 * Shows the guild member list. Opening the board sends a member-list request for the current
 * guild, loads its textures and, unless master-change mode is on, adds the sort and join-request
 * buttons. The list control and the player's own row are built by MakeList, which ResetList
 * schedules after destroying the old list. Draw paints column headings, a master-change prompt,
 * or, for the master, a count of grade-40 members. Button clicks come back as argument strings to
 * RunEvent, and onDestroy clears master-change mode.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using gs;

public class UI_GuildMemberListBoard : UI_RightBorder4
{
    private UI_GuildMemberListBase mMyBase;
    private TexInfo mTopBG;
    private TexInfo mTopBtnBG;
    private UI_GuildMemberListCtrl mListUI;
    private TexInfo mWaitBG;
    /// <summary>
    /// Indexed by eBtnArgs and sized by MAX, so it holds two slots; the join-list slot stays null
    /// for anyone but the guild master.
    /// </summary>
    private Gui2ImgBtn[] mBtns = new Gui2ImgBtn[(int)eBtnArgs.MAX];

    /// <summary>
    /// Member names double as button argument strings: SetButton passes ToString() and RunEvent
    /// parses the string back, so a renamed member must match in both places.
    /// </summary>
    private enum eBtnArgs
    {
        GUILD_SORT,
        GUILD_JOIN_LIST,
        MAX
    }

    public UI_GuildMemberListBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount)
        : base(parent, alignOpt, marginx, marginy, loopCount)
    {
    }

    public override void ActionOpenAni()
    {
        base.ActionOpenAni();

        // A fresh member list is requested on every open, keyed by the current guild's unique id.
        CNetwork.Instance.GAME_REQ_GUILD_MEMBER_LIST(GuildManager.Instance.guildInfo.guildUniqueId);
        CreateChildControl();

        // 상단 BG
        mTopBG = TaiManager.Instance.GetInfo("guild_topbar2");
        mTopBtnBG = TaiManager.Instance.GetInfo("guild_topbar3");
        mWaitBG = TaiManager.Instance.GetInfo("ios_guild_choice_alarm_icon");

        // In master-change mode no buttons are made, so every mBtns entry stays null.
        if (GuildManager.Instance.mChangeMasterMode == false)
            SetButton();
    }

    private void SetButton()
    {
        #region Gui2ImgBtn button 초기 셋팅
        mBtns[(int)eBtnArgs.GUILD_SORT] = new Gui2ImgBtn2(this,
            "guild_match_ranking_toggle",
            "guild_match_ranking_toggle",
            TextureMgr.AlignOPT.CENTER_TOP,
            -395,
            10,
            eBtnArgs.GUILD_SORT.ToString(),
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_2285"),
            Color.black, 1.1f, "font20");
        // Only the guild master gets the join-request button, placed at +300 against the sort
        // button's -395 on the same top row.
        if (GuildManager.Instance.IsGuildMaster() == true)
            mBtns[(int)eBtnArgs.GUILD_JOIN_LIST] = new Gui2ImgBtn2(this
                , "guild_match_main_top_bt"
                , "guild_match_main_top_bt_on"
                , TextureMgr.AlignOPT.CENTER_TOP,
                300,
                10, eBtnArgs.GUILD_JOIN_LIST.ToString(),
                LocalizedMgr.Instance.GetLocalText("SOURCECODE_2287"),
                Color.black, 1.1f, "font20");
        #endregion
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    protected void CreateChildControl()
    {

    }

    public void ResetList()
    {
        // Tears down the current list control so the rebuild starts from an empty board.
        if (mListUI != null)
        {
            mListUI.Destroy();
            mListUI = null;
        }
        // The rebuild is scheduled with a delay of 100 rather than run at once; mListUI stays
        // null until MakeList runs.
        Singleton<ScheduleMgr>.Instance.AddFunc(MakeList, 100);

    }

    private void MakeList()
    {
        // MakeList assigns mListUI, so before the first MakeList call mListUI is null.
        mListUI = new UI_GuildMemberListCtrl(this, TextureMgr.AlignOPT.CENTER_TOP, -50, 100, 902, 370, false);

        if (GuildManager.Instance.mChangeMasterMode == false)
        {
            // The own-member row is rebuilt on each list rebuild so it shows the latest member
            // info. It is skipped when that info is missing or its grade is 40, the same grade
            // Draw counts in the badge.
            if (mMyBase != null)
                mMyBase.Destroy();

            if (GuildManager.Instance.GetMyMemberInfo() != null && GuildManager.Instance.GetMyMemberInfo().m_btGuildGrade != 40)
                mMyBase = new UI_GuildMemberListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 81, 462, GuildManager.Instance.GetMyMemberInfo(), "bar_myinfo", false);
        }
    }


    public override void DrawBG()
    {
        // mInfo1 is drawn at Constants.NewBGScale. The top button bar uses offsets scaled by
        // GuiControl.SCALE: with SCALE 2, the 86,11 offset lands at x+172, y+22.
        TextureMgr.Instance.DrawInfo(mInfo1, new UnityEngine.Vector2(mRect.x, mRect.y), new Vector2(Constants.NewBGScale, Constants.NewBGScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mTopBtnBG, new UnityEngine.Vector2(mRect.x + 86 * GuiControl.SCALE, mRect.y + 11 * GuiControl.SCALE)
            , new Vector2(1, 1), Color.white,
            TextureMgr.AlignOPT.LEFT_TOP);
    }
    public override void Draw(Material mat)
    {
        float fScale = TextureMgr.Instance.SCALE;
        float fX = mRect.x;
        base.Draw(mat);

        // The four column headings share y+75 and sit at x offsets 225, 501, 750 and 925, each
        // times SCALE and centred on that point.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 225 * GuiControl.SCALE, mRect.y + 75 * GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_229"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 501 * GuiControl.SCALE, mRect.y + 75 * GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_2228"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 750 * GuiControl.SCALE, mRect.y + 75 * GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1370"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1);
        TextureMgr.Instance.DrawFont("font20", mRect.x + 925 * GuiControl.SCALE, mRect.y + 75 * GuiControl.SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_1371"), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1);

        if (GuildManager.Instance.mChangeMasterMode == true)
        {
            TextureMgr.Instance.DrawFont("font20"
            , mRect.center.x - 55 * GuiControl.SCALE, mRect.y + 511 * GuiControl.SCALE
            , LocalizedMgr.Instance.GetLocalText("SOURCECODE_1592", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0);
        }

        // The badge recounts on every draw. For example, three members with grade 40 in
        // mGuildMemberList draw "3" over mWaitBG at centre x+402.
        if (GuildManager.Instance.IsGuildMaster() == true && GuildManager.Instance.mChangeMasterMode == false)
        {
            int count = GuildManager.Instance.mGuildMemberList.FindAll(rx => rx.m_btGuildGrade == 40).Count;

            TextureMgr.Instance.DrawInfo(mWaitBG, new Vector2(mRect.center.x + 402 * GuiControl.SCALE, mRect.y + 7 * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

            TextureMgr.Instance.DrawFont("font20"
            , mRect.center.x + 402 * GuiControl.SCALE, mRect.y + 27 * GuiControl.SCALE
            , count.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f);
        }

       
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        base.RunEvent(sender, args);
        // base.RunEvent runs first for every argument. Enum.Parse throws if args is not an
        // eBtnArgs member name.
        switch ((eBtnArgs)System.Enum.Parse(typeof(eBtnArgs), args))
        {
            case eBtnArgs.GUILD_SORT:
                {
                    // Clicked serves as toggle state. A click while it is false sets title
                    // SOURCECODE_2286 and rebuilds the children with true; the next click restores
                    // SOURCECODE_2285 and false.
                    Gui2ImgBtn2 mButtons = (Gui2ImgBtn2)mBtns[(int)eBtnArgs.GUILD_SORT];

                    if (mButtons.Clicked == true)
                    {
                        mButtons.SetTitle(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2285"));
                        mButtons.Clicked = false;
                    }
                    else
                    {
                        mButtons.SetTitle(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2286"));
                        mButtons.Clicked = true;
                    }
                    if (mListUI != null)
                        mListUI.MakeChild(mButtons.Clicked);
                }break;

            case eBtnArgs.GUILD_JOIN_LIST:
                {
                    // The board destroys itself, which also clears master-change mode in
                    // onDestroy. It then puts a join-request board in its place as UI_GuildMain's
                    // mGuildBorder.
                    Destroy();
                    UI_GuildMain.Instance.mGuildBorder = new UI_GuildJoinRequestBoard(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_TOP, 60, 87, 120);
                }break;
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        // Resetting the flag here means the next open shows the buttons and own row again.
        GuildManager.Instance.mChangeMasterMode = false;
    }

}
