/*
 * Builds and draws the guild war header panel, a GuiControl whose look and child controls follow
 * GuildWarMgr's war state (matching or fighting) and which page is shown (my guild or the opponent
 * guild). The constructor loads textures, reads the opponent's emblem and name, places the
 * control, and takes medal thresholds from the win-condition row whose player count matches the
 * opponent roster. TapToggle and ResetTab rebuild the child controls for the current state and
 * page. Update clamps my medal count, recomputes gauge marker positions and writes the success
 * level back into GuildWarMgr. Draw then renders the background, the state-specific section, the
 * round title and remaining time, the children, and an optional tip box.
 */
using UnityEngine;

public class UI_GuildWarBase : GuiControl
{
    /// <summary>
    /// Two status backgrounds loaded from one texture name; entry 0's width and height set this
    /// control's rect in the constructor.
    /// </summary>
    public TexInfo[] mGuildStatusBG = new TexInfo[2];

    /// <summary>
    /// Field initializers run before the constructor body, so TaiManager.Instance must already
    /// exist whenever this control is created.
    /// </summary>
    private TexInfo mBackGold = TaiManager.Instance.GetInfo("ios_guild_bg_1");

    private TexInfo mReadyTimeTopBar = TaiManager.Instance.GetInfo("ios_guild_time_bg");

    /// <summary>
    /// The matching-state and fight-state top backgrounds are two fields that load the same texture
    /// name; Draw picks one of them by war state.
    /// </summary>
    private TexInfo mTopVsBg            = TaiManager.Instance.GetInfo("ios_guild_top_vs_bg");
    private TexInfo mTopVsBg_VSTime     = TaiManager.Instance.GetInfo("ios_guild_top_vs_bg");
    private TexInfo mGuildListTop       = TaiManager.Instance.GetInfo("ios_guild_top_list_top");

    private TexInfo mTexStarTemplate;
    private TexInfo mTexEnemyEmblemImg;
    private TexInfo mTexMedal;
    private TexInfo mTexLeftMedal;
    private TexInfo mGuildVsTicket = TaiManager.Instance.GetInfo("ios_guild_ticket");

    private TexInfo mTexGuildGuageIconSmall;
    private TexInfo mTexGuildGuageIconBig;
    private TexInfo mTexGuildGuageIconSmallBack;
    private TexInfo mTexGuildGuageIconBigBack;

    private TexInfo mYellowLine     = TaiManager.Instance.GetInfo("ios_guild_top_line");
    private TexInfo mPartitionWall  = TaiManager.Instance.GetInfo("ios_guild_bg_part");

    private TexInfo mBottomBar      = TaiManager.Instance.GetInfo("ios_guild_ready_bg_01");
    private TexInfo mTipDialog      = TaiManager.Instance.GetInfo("ios_guild_ready_help_bg");

    private TexInfo mPrepareHelpDialogBox1 = TaiManager.Instance.GetInfo("ios_guild_ready_box_01");
    private TexInfo mPrepareHelpDialogBox2 = TaiManager.Instance.GetInfo("ios_guild_ready_box_02");
    private TexInfo mPrepareHelpDialogVBar = TaiManager.Instance.GetInfo("ios_guild_ready_bg_02");

    private string mRemainTime = string.Empty;
    public const float BASE_OFFSET_X = 85f;
    public const float BASE_OFFSET_Y = 105f;
    public const float MEDAL_OFFSET_X = 120f;
    public const float MEDAL_OFFSET_Y = -110.2f;
    /// <summary>
    /// Vertical offset of the gold background's bottom edge below mRect.yMax, in layout units
    /// multiplied by GuiControl.SCALE.
    /// </summary>
    float m_fBackGoldOffsetY = 47.5f;

    /// <summary>
    /// Starts true: the prepare help boxes are drawn in DrawReadyTime, and MakeChildPrepareTime
    /// does not create the tee-select and scroll controls.
    /// </summary>
    public bool mShowPrepareHelpDialog = true;

    string mEnemyGuildName = string.Empty;

    float mTapHeight;

    /// <summary>
    /// Source rect that covers the whole medal texture; the constructor sets it and DrawMedal
    /// passes it so the full medal is drawn.
    /// </summary>
    Rect mMedalFillRect;

    /// <summary>
    /// Gauge fill and gauge back pieces, each ordered left, middle, right; DrawGuage passes them to
    /// DrawInfo3Img as [0], [2], [1].
    /// </summary>
    TexInfo[] mTexMedalGuage = new TexInfo[3];
    TexInfo[] mTexMedalGuageBack = new TexInfo[3];

    /// <summary>
    /// Both medal counts are overwritten from GuildWarMgr at the end of the constructor, so these
    /// starting values of 1 are never drawn.
    /// </summary>
    int m_nMyMedalCount = 1;
    int m_nOpponentMedalCount = 1;

    /// <summary>
    /// Default thresholds (success 100, great success 117, maximum 135), used only when the
    /// opponent member list is null in the constructor.
    /// </summary>
    int m_nSuccessMedalCount = 100;
    int m_nGreatSuccessMedalCount = 117;
    int m_nMaxMedalCount = 135;

    /// <summary>
    /// Set to false here and not read anywhere in this class.
    /// </summary>
    public bool mShowFightTimeReward = false;

    /// <summary>
    /// When true, the tip box is drawn after the children, so it appears over them, and only on the
    /// my-guild page.
    /// </summary>
    public bool mShowTipDialog = false;

    public UI_GuildWarBase(GuiControl parent)
    {
        // Looks up the opponent's emblem by the id in the opponent info and keeps its texture for
        // the header.
        EmblemInfo objemblemInfo = GuildManager.Instance.GetEmblemInfo((int)GuildWarMgr.Instance.m_GuildWarOpponentInfo.opponentEmblemId);
        mTexEnemyEmblemImg = TaiManager.Instance.GetInfo(objemblemInfo.mImg);

        // Builds the display string for the opponent guild name once, at construction time.
        mEnemyGuildName = CUtilPlugin.Instance.MakeString(GuildWarMgr.Instance.m_GuildWarOpponentInfo.opponentGuildName);

        mGuildStatusBG[0] = TaiManager.Instance.GetInfo("ios_guild_bg");
        mGuildStatusBG[1] = TaiManager.Instance.GetInfo("ios_guild_bg");

        mTexLeftMedal       = TaiManager.Instance.GetInfo("ios_guild_top_vs_medal");
        mTexStarTemplate    = TaiManager.Instance.GetInfo("ios_guild_top_vs_medal");
        mTexMedal           = TaiManager.Instance.GetInfo("ios_guild_top_vs_medal");
        mTexGuildGuageIconSmall = TaiManager.Instance.GetInfo("ios_guild_top_g_succeed_01");
        mTexGuildGuageIconBig = TaiManager.Instance.GetInfo("ios_guild_top_g_succeed_02");
        mTexGuildGuageIconSmallBack = TaiManager.Instance.GetInfo("ios_guild_top_g_succeed_01_off");
        mTexGuildGuageIconBigBack = TaiManager.Instance.GetInfo("ios_guild_top_g_succeed_02_off");

        mTexMedalGuage[0] = TaiManager.Instance.GetInfo("ios_guild_top_g_L");
        mTexMedalGuage[1] = TaiManager.Instance.GetInfo("ios_guild_top_g_M");
        mTexMedalGuage[2] = TaiManager.Instance.GetInfo("ios_guild_top_g_R");
        mTexMedalGuageBack[0] = TaiManager.Instance.GetInfo("ios_guild_top_g_bg_L");
        mTexMedalGuageBack[1] = TaiManager.Instance.GetInfo("ios_guild_top_g_bg_M");
        mTexMedalGuageBack[2] = TaiManager.Instance.GetInfo("ios_guild_top_g_bg_R");

        mTexLeftMedal = TaiManager.Instance.GetInfo("ios_guild_top_vs_medal");

        mMedalFillRect = new Rect(0, 0, mTexMedal.Width, mTexMedal.Height);

        // Places the control at 85, 105 from the parent's left-top corner, the same values as
        // BASE_OFFSET_X and BASE_OFFSET_Y, sized to the status background texture.
        OriginalInfo rc = TextureMgr.AdjRect(parent,
                                             TextureMgr.AlignOPT.LEFT_TOP,
                                                                  85f,
                                                                  105f,
                                                                  (float)mGuildStatusBG[0].mWidth,
                                                                  (float)mGuildStatusBG[0].mHeight);
        Init(parent, rc);

        // With an opponent roster, the medal maximum is three per member, so 10 members give a
        // maximum of 30. The thresholds come from the first win-condition row whose player count
        // equals the roster size.
        if (GuildWarMgr.Instance.m_OpponentGuildWarMemberList != null)
        {
            m_nMaxMedalCount = GuildWarMgr.Instance.m_OpponentGuildWarMemberList.Count * 3;

            GuildWarWinConditionData sGuildWarWinConditionData = GuildWarMgr.Instance.mGuildWarWinConditionDataList.Find(
                (GuildWarWinConditionData rx) => 
                {
                    return rx.m_nPlayerCount == GuildWarMgr.Instance.m_OpponentGuildWarMemberList.Count;
                });

            m_nSuccessMedalCount = sGuildWarWinConditionData.m_nNormalCondition;
            m_nGreatSuccessMedalCount = sGuildWarWinConditionData.m_nPerfectCondition;
        }

        // Medal counts are read once here; Update clamps m_nMyMedalCount but never reloads either
        // count.
        m_nMyMedalCount = GuildWarMgr.Instance.ResultMyGuildMedalCount();
        m_nOpponentMedalCount = GuildWarMgr.Instance.ResultOpponentGuildMedalCount();
    }

    /// <summary>
    /// Switches the shown page and rebuilds the children. Picking the page that is already shown
    /// does nothing unless aDoAbsolute is true, which forces a rebuild.
    /// </summary>
    public void TapToggle(GuildWarMgr.GuildWarPageInfo ePageInfo, bool aDoAbsolute = false)
    {
        if (GuildWarMgr.Instance.m_eGuildPageInfo == ePageInfo && aDoAbsolute == false)
            return;

        GuildWarMgr.Instance.m_eGuildPageInfo = ePageInfo;
        ResetTab();
    }

    /// <summary>
    /// Calls DelChild, resets the my-guild and opponent tabs on the shared UI instance when they
    /// exist, then rebuilds children by war state. Matching states use MakeChildPrepareTime and
    /// fight states use MakeChildFightTime; any other state adds no children.
    /// </summary>
    public void ResetTab()
    {
        DelChild();

        if (GuildWarMgr.Instance.m_GuildWarUiInstance != null)
        {
            if (GuildWarMgr.Instance.m_GuildWarUiInstance.m_MyGuildTab != null)
                GuildWarMgr.Instance.m_GuildWarUiInstance.m_MyGuildTab.ResetTab();

            if (GuildWarMgr.Instance.m_GuildWarUiInstance.m_OpponentTab != null)
                GuildWarMgr.Instance.m_GuildWarUiInstance.m_OpponentTab.ResetTab();
        }

        // ePLAYER_MATCH and eROUND_MATCH share one branch, as do eFIGHT and eFIGHT_DONT_APPLY;
        // Draw uses the same grouping.
        switch (GuildWarMgr.Instance.m_eGuildWarState)
        {
            case NetMessage.eGUILDWAR_STATE.ePLAYER_MATCH:
            case NetMessage.eGUILDWAR_STATE.eROUND_MATCH:
                MakeChildPrepareTime();
                break;
            case NetMessage.eGUILDWAR_STATE.eFIGHT:
            case NetMessage.eGUILDWAR_STATE.eFIGHT_DONT_APPLY:
                MakeChildFightTime();
                break;
        }
    }

    /// <summary>
    /// Decides whether the local player's rounding step is finished and builds the prepare-time
    /// page to match. The result is stored in the shared GuildWarMgr.m_bRoundingEnd, which
    /// DrawReadyTime reads each frame.
    /// </summary>
    public void MakeChildPrepareTime()
    {
        // Only a return value of exactly 1 counts as finished; any other value sets the flag to
        // false.
        if (GuildWarMgr.Instance.IsPreparedRoundingId(LoginData.Instance.uid, GuildWarMgr.Instance.m_MyGuildWarMemberList) == 1)      //등록로딩 완료(로딩 날라감)
        {
            GuildWarMgr.Instance.m_bRoundingEnd = true;
        }
        else  // 로딩 끝까지 
        {
            GuildWarMgr.Instance.m_bRoundingEnd = false;
        }

        // A spectator is always treated as finished, overriding the result above, so spectators
        // get the member list and never see the rounding start button.
        if (GuildWarMgr.Instance.IsSpectator(LoginData.Instance.uid))
        {
            GuildWarMgr.Instance.m_bRoundingEnd = true;
        }

        if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.MY_GUILD)                                       //MY
        {
            // Once finished, the member list is added and the start button hidden. Otherwise a
            // wait message box is shown, OpenWithGuildwarListDelete is scheduled with a delay of
            // 500, and the start button is shown.
            if (GuildWarMgr.Instance.m_bRoundingEnd == true)
            {
                GuildWarMgr.Instance.AddGuildWarMembersList();

                if (GuildWarMgr.Instance.m_GuildWarUiInstance != null && GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn != null)
                    GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn.Hide();
            }
            else
            {
                CUtil.Instance.CreateMessageBoxWait("NOT_MSG");
                ScheduleMgr.Instance.AddFunc(CNetwork.Instance.OpenWithGuildwarListDelete, 500, false);

                // The detail controls are created only while the help dialog is hidden, because
                // DrawReadyTime draws the help boxes over the same area when it is shown.
                if (!mShowPrepareHelpDialog)
                {
                    MakeChildPrepareTimeDetail();
                }

                if (GuildWarMgr.Instance.m_GuildWarUiInstance != null && GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn != null)
                    GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn.Show();
            }
        }
        else if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD)                               //OPPONENT
        {
            // The opponent page always shows the member list, first destroying any open member
            // info popup and hiding the rounding start button.
            if (GuildWarMgr.Instance.mGuildWarMemberInfoPopup != null)
            {
                GuildWarMgr.Instance.mGuildWarMemberInfoPopup.Destroy(false);
            }

            GuildWarMgr.Instance.AddGuildWarMembersList();

            if (GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn != null)
                GuildWarMgr.Instance.m_GuildWarUiInstance.m_RoundingStartBtn.Hide();
        }
    }

    /// <summary>
    /// Creates the prepare-time controls, each attached to this control as parent: tee select,
    /// member info button, a horizontal scroll area with left and right scroll buttons tied to it,
    /// and a help button.
    /// </summary>
    public void MakeChildPrepareTimeDetail()
    {
        new UI_GuildWarBaseTeeSelect(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 45f);
        new UI_GuildMemberInfoOpenBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1945", false), 10f, 5f);

        // The scroll area is kept in a local so the two arrow buttons can receive it and scroll
        // it.
        UI_GuildWarScrollXBase ui_GuildWarScrollXBase = new UI_GuildWarScrollXBase(this, TextureMgr.AlignOPT.CENTER_BOT, 0f, 170f, 900f, 148f, 230f);
        new UI_ChallengeScrollXLeftBtnBase(this, TextureMgr.AlignOPT.LEFT_BOT, 15f, 235f, ui_GuildWarScrollXBase, "ios_img_info_close_normal", "ios_img_info_close_click");
        new UI_ChallengeScrollXRightBtnBase(this, TextureMgr.AlignOPT.RIGHT_BOT, 15f, 235f, ui_GuildWarScrollXBase, "ios_img_info_open_normal", "ios_img_info_open_click");
        new UI_PrePareTimeHelpBtn(this, TextureMgr.AlignOPT.LEFT_TOP, 20f, 10f);
    }

    /// <summary>
    /// Fight-time children: the history popup button plus the member list. Both page branches make
    /// the same call; a page value that matches neither gets only the history button.
    /// </summary>
    public void MakeChildFightTime()
    {
        new UI_GuildWarHistoryPopupOpenBtn(this, TextureMgr.AlignOPT.RIGHT_TOP, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1964", false), 10f, 10f);

        if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.MY_GUILD)                                       //MY
        {
            GuildWarMgr.Instance.AddGuildWarMembersList();
        }
        else if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD)                            //OPPONENT
        {
            GuildWarMgr.Instance.AddGuildWarMembersList();
        }
    }

    /// <summary>
    /// Per-frame drawing for the matching states. Its my-guild layout depends on m_bRoundingEnd and
    /// mShowPrepareHelpDialog, both set by MakeChildPrepareTime or elsewhere.
    /// </summary>
    public void DrawReadyTime()
    {
        if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.MY_GUILD)       //MY
        {
            // The gold background is scaled 1.5 by 1.47 and anchored at its bottom center, 47.5
            // scaled units below the control's bottom edge.
            TextureMgr.Instance.DrawInfo(mBackGold, new Vector2(mRect.center.x, mRect.yMax + m_fBackGoldOffsetY * GuiControl.SCALE), new Vector2(1.5f, 1.47f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
            TextureMgr.Instance.DrawInfo(mBottomBar, new Vector2(mRect.center.x, mRect.yMax + 45f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

            if (GuildWarMgr.Instance.m_bRoundingEnd == true)
            {
                // Rounding finished: draws the list header and four column labels, centered at x
                // offsets 215, 420, 600 and 805.
                TextureMgr.Instance.DrawInfo(mGuildListTop, new Vector2(mRect.center.x, mRect.y + 58f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

                TextureMgr.Instance.DrawFont("font20", mRect.x + 215f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1950", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                TextureMgr.Instance.DrawFont("font20", mRect.x + 420f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1951", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                TextureMgr.Instance.DrawFont("font20", mRect.x + 600f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1952", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                TextureMgr.Instance.DrawFont("font20", mRect.x + 805f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1953", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            }
            else
            {
                // Rounding not finished, with help shown: two boxes at 245 scaled units left and
                // right of center with a divider between them, a title over each, body texts, and
                // an extra line near the bottom during the defense-close and defense-clean round
                // states.
                if (mShowPrepareHelpDialog)
                {
                    TextureMgr.Instance.DrawInfo(mPrepareHelpDialogBox1, new Vector2(mRect.center.x + -245f * GuiControl.SCALE, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                    // Subtracting -245 adds 245, so box 2 sits right of center while box 1, at +
                    // -245, sits left of it.
                    TextureMgr.Instance.DrawInfo(mPrepareHelpDialogBox2, new Vector2(mRect.center.x -  -245f * GuiControl.SCALE, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                    TextureMgr.Instance.DrawInfo(mPrepareHelpDialogVBar, new Vector2(mRect.center.x, mRect.center.y), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

                    // Title text 1956 goes over the right box (+245) and 1955 over the left box
                    // (-245).
                    TextureMgr.Instance.DrawFont("font30", mRect.center.x + 245f * GuiControl.SCALE, mRect.center.y + -103f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1956", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                    TextureMgr.Instance.DrawFont("font30", mRect.center.x - 245f * GuiControl.SCALE, mRect.center.y + -103f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1955", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

                    TextureMgr.Instance.DrawFont("font20", mRect.x + 70f * GuiControl.SCALE, mRect.center.y + 35f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1994", false), Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 575f * GuiControl.SCALE, mRect.center.y + 35f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1995", false), Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

                    if (GuildWarMgr.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_DefenseClose_Time || GuildWarMgr.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_DefenseClean_Time)
                    {
                        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.yMax + 43f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2004", false), Color.white, TextureMgr.AlignOPT.CENTER_BOT, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                    }
                }

                // With help hidden, only a short left-top caption is drawn; the detail children
                // draw the rest.
                if (!mShowPrepareHelpDialog)
                {
                    TextureMgr.Instance.DrawFont("font20", mRect.x + 60f * GuiControl.SCALE, mRect.y + 20f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1944", false), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
                }
            }
        }
        else if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD) //OPPONENT
        {
            TextureMgr.Instance.DrawInfo(mBackGold, new Vector2(mRect.center.x, mRect.yMax + m_fBackGoldOffsetY * GuiControl.SCALE), new Vector2(1.5f, 1.47f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);

            // The opponent page header sits at y + 60, two units below the my-guild header at 58,
            // and shows one left-aligned label.
            TextureMgr.Instance.DrawInfo(mGuildListTop, new Vector2(mRect.center.x, mRect.y + 60f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 235f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1950", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }

        // Two yellow rules frame the section, one at the control's top and one 442 scaled units
        // below it.
        TextureMgr.Instance.DrawInfo(mYellowLine, new Vector2(mRect.center.x, mRect.y), new Vector2(1.5f, 1.2f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mYellowLine, new Vector2(mRect.center.x, mRect.y + 442 * GuiControl.SCALE), new Vector2(1.5f, 1.2f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
    }

    /// <summary>
    /// Per-frame drawing for the fight states: background, list header, ticket icon, four column
    /// labels, the remaining ticket count, medals, partition walls and the two yellow rules.
    /// </summary>
    public void DrawFightTime()
    {
        TextureMgr.Instance.DrawInfo(mBackGold, new Vector2(mRect.center.x, mRect.yMax + m_fBackGoldOffsetY * GuiControl.SCALE), new Vector2(1.5f, 1.47f), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
        TextureMgr.Instance.DrawInfo(mGuildListTop, new Vector2(mRect.center.x, mRect.y + 58f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        // The ticket icon is anchored left-top at x + 672; the count text at x + 724 is centered
        // over it.
        TextureMgr.Instance.DrawInfo(mGuildVsTicket, new Vector2(mRect.x + 672 * GuiControl.SCALE, mRect.y + 10 * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // Both pages use the same first two labels and column positions (235, 425, 605, 805) but
        // different third and fourth labels.
        if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.MY_GUILD)       //MY
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 235f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1966", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 425f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1967", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 605f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1972", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 805f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1973", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 724 * GuiControl.SCALE, mRect.y + 28f * GuiControl.SCALE, GuildWarMgr.Instance.GetRemainMyTicketCount().ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.76f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }
        else if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD) //OPPONENT
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 235f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1966", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 425f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1967", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 605f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1968", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 805f * GuiControl.SCALE, mRect.y + 61f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1969", false), gs.gsColor.FadeBlack, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
            // The opponent page also shows GetRemainMyTicketCount, the same count as the my-guild
            // page.
            TextureMgr.Instance.DrawFont("font20", mRect.x + 724 * GuiControl.SCALE, mRect.y + 28f * GuiControl.SCALE, GuildWarMgr.Instance.GetRemainMyTicketCount().ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.76f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }

        // Medals and partition walls are drawn after the labels, so they appear over them.
        DrawMedal();
        DrawPartitionWalls();

        TextureMgr.Instance.DrawInfo(mYellowLine, new Vector2(mRect.center.x, mRect.y), new Vector2(1.5f, 1.2f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mYellowLine, new Vector2(mRect.center.x, mRect.y + 442 * GuiControl.SCALE), new Vector2(1.5f, 1.2f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
    }

    /// <summary>
    /// Draws a three-piece gauge: the back at full length, 12 + aWidth, then the fill at 12 +
    /// aWidth * aRatio, both times GuiControl.SCALE. For example, aWidth 300 and aRatio 0.5 give
    /// 312 and 162 units before scaling.
    /// </summary>
    public void DrawGuage(float aPosX, float aPosY, float aWidth, float aRatio)
    {
        // Fixed 12-unit base length, added to both lengths so the fill keeps its end caps even at
        // ratio 0.
        float draw_x = 12;

        TextureMgr.Instance.DrawInfo3Img(mTexMedalGuageBack[0], mTexMedalGuageBack[2], mTexMedalGuageBack[1], aPosX, aPosY, (draw_x + aWidth) * GuiControl.SCALE, Color.white);
        TextureMgr.Instance.DrawInfo3Img(mTexMedalGuage[0], mTexMedalGuage[2], mTexMedalGuage[1], aPosX, aPosY, (draw_x + (aWidth * aRatio)) * GuiControl.SCALE, Color.white);
    }

    /// <summary>
    /// Gauge length in layout units; Update maps medal counts onto it.
    /// </summary>
    const float CONST_GUAGE_WIDTH = 300f;

    /// <summary>
    /// Gauge segment lengths and marker x positions, all recomputed in every Update from the medal
    /// thresholds.
    /// </summary>
    float m_fGuildWarSuccessWidth;
    float m_fGuildWarGreatSuccessWidth;
    float m_fGuildwarPerfectSuccessWidth;

    float m_fGuildWarSuccessPosX;
    float m_fGuildWarGreatSuccessPosX;

    /// <summary>
    /// Draws the success and great-success markers and their labels above the gauge. It depends on
    /// Update having set the marker positions and GuildWarMgr.m_nSuccessLevel.
    /// </summary>
    public void DrawSuccessIcon()
    {
        //success
        TextureMgr.Instance.DrawInfo(mTexGuildGuageIconSmallBack, new Vector2(mRect.x + m_fGuildWarSuccessPosX * GuiControl.SCALE, mRect.y + -70f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        //greatsuccess
        TextureMgr.Instance.DrawInfo(mTexGuildGuageIconBigBack, new Vector2(mRect.x + m_fGuildWarGreatSuccessPosX * GuiControl.SCALE, mRect.y + -77f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // Level 0 draws nothing more, level 1 lights the success icon, and 2 or higher lights
        // both. A negative level matches no branch and also leaves both icons dim.
        if (GuildWarMgr.Instance.m_nSuccessLevel == 0)
        {
        }
        else if (GuildWarMgr.Instance.m_nSuccessLevel == 1)
        {
            TextureMgr.Instance.DrawInfo(mTexGuildGuageIconSmall, new Vector2(mRect.x + m_fGuildWarSuccessPosX * GuiControl.SCALE, mRect.y + -70f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (GuildWarMgr.Instance.m_nSuccessLevel >= 2)
        {
            TextureMgr.Instance.DrawInfo(mTexGuildGuageIconSmall, new Vector2(mRect.x + m_fGuildWarSuccessPosX * GuiControl.SCALE, mRect.y + -70f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
            TextureMgr.Instance.DrawInfo(mTexGuildGuageIconBig, new Vector2(mRect.x + m_fGuildWarGreatSuccessPosX * GuiControl.SCALE, mRect.y + -77f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }

        //success
        TextureMgr.Instance.DrawFont("font20", mRect.x + m_fGuildWarSuccessPosX * GuiControl.SCALE, mRect.y + -80f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2388", false), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

        //greatsuccess
        TextureMgr.Instance.DrawFont("font20", mRect.x + m_fGuildWarGreatSuccessPosX * GuiControl.SCALE, mRect.y + -95f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2382", false), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

        float line_offset_y = -42f;

        // Each threshold number is drawn twice, black at the marker and white one unit up and
        // left, which gives the white text a dark edge.
        TextureMgr.Instance.DrawFont("font20", mRect.x + m_fGuildWarSuccessPosX * GuiControl.SCALE, mRect.y + line_offset_y * GuiControl.SCALE, m_nSuccessMedalCount.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        TextureMgr.Instance.DrawFont("font20", mRect.x + (m_fGuildWarSuccessPosX - 1) * GuiControl.SCALE, mRect.y + (line_offset_y - 1) * GuiControl.SCALE, m_nSuccessMedalCount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

        TextureMgr.Instance.DrawFont("font20", mRect.x + m_fGuildWarGreatSuccessPosX * GuiControl.SCALE, mRect.y + line_offset_y * GuiControl.SCALE, m_nGreatSuccessMedalCount.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        TextureMgr.Instance.DrawFont("font20", mRect.x + (m_fGuildWarGreatSuccessPosX - 1) * GuiControl.SCALE, mRect.y + (line_offset_y - 1) * GuiControl.SCALE, m_nGreatSuccessMedalCount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
    }


    /// <summary>
    /// Runs base.Update first, then keeps my medal count within 0 and the maximum and derives the
    /// gauge layout and success level from it.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        // Only my count is clamped; m_nOpponentMedalCount is drawn as loaded.
        if (m_nMyMedalCount < 0)
        {
            m_nMyMedalCount = 0;
        }
        else if (m_nMyMedalCount > m_nMaxMedalCount)
        {
            m_nMyMedalCount = m_nMaxMedalCount;
        }

        // With the defaults 100, 117 and 135, the segment lengths are 300*100/135 = 222.2,
        // 300*17/135 = 37.8 and 300*18/135 = 40.0. The three always add up to 300.
        m_fGuildWarSuccessWidth = (CONST_GUAGE_WIDTH * (((float)m_nSuccessMedalCount) / ((float)m_nMaxMedalCount)));
        m_fGuildWarGreatSuccessWidth = (CONST_GUAGE_WIDTH * (((float)(m_nGreatSuccessMedalCount - m_nSuccessMedalCount)) / ((float)m_nMaxMedalCount)));
        m_fGuildwarPerfectSuccessWidth = (CONST_GUAGE_WIDTH * (((float)(m_nMaxMedalCount - m_nGreatSuccessMedalCount)) / ((float)m_nMaxMedalCount)));

        // Markers use fixed starts of 108 and 161: with the defaults, the success marker sits at
        // 108 + 222.2 = 330.2 and the great-success marker at 161 + 260 = 421.
        m_fGuildWarSuccessPosX = 108f + (CONST_GUAGE_WIDTH * (((float)m_nSuccessMedalCount) / ((float)m_nMaxMedalCount)));
        m_fGuildWarGreatSuccessPosX = 161f + (CONST_GUAGE_WIDTH * (((float)m_nGreatSuccessMedalCount) / ((float)m_nMaxMedalCount)));

        // While the opponent page is shown, any member info popup is destroyed in every frame, so
        // one cannot stay open there.
        if (GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.OPPONENT_GUILD)
        {
            //상대조회 시 열려있는 팝업 닫기
            if (GuildWarMgr.Instance.mGuildWarMemberInfoPopup != null)
            {
                GuildWarMgr.Instance.mGuildWarMemberInfoPopup.Destroy(false);
            }
        }

        // The great threshold is checked first so a count meeting both gives 2. With 117 and 100,
        // a count of 117 gives 2, 100 to 116 gives 1, and below 100 gives 0. The result goes into
        // the shared GuildWarMgr.m_nSuccessLevel that DrawSuccessIcon reads.
        if (m_nMyMedalCount >= m_nGreatSuccessMedalCount)
        {
            GuildWarMgr.Instance.m_nSuccessLevel = 2;
        }
        else if (m_nMyMedalCount >= m_nSuccessMedalCount)
        {
            GuildWarMgr.Instance.m_nSuccessLevel = 1;
        }
        else
        {
            GuildWarMgr.Instance.m_nSuccessLevel = 0;
        }
    }

    /// <summary>
    /// Draw order matters: backgrounds and the state section come first, then the round title, then
    /// base.Draw for the children, then the tip box, so later layers appear over earlier ones.
    /// </summary>
    public override void Draw(Material mat)
    {
        // Despite the name, this holds the localized text returned by GetLocalText, not a key.
        string sTopTitleTextKey = string.Empty;

        if (GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.ePLAYER_MATCH ||
            GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eROUND_MATCH)
        {
            TextureMgr.Instance.DrawInfo(mTopVsBg, new Vector2(mRect.center.x, mRect.y - 109.69f * GuiControl.SCALE), new Vector2(1.5f, 1.6f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }
        else if (GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eFIGHT || GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eFIGHT_DONT_APPLY)
        {
            TextureMgr.Instance.DrawInfo(mTopVsBg_VSTime, new Vector2(mRect.center.x, mRect.y - 109.69f * GuiControl.SCALE), new Vector2(1.5f, 1.6f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        }

        TextureMgr.Instance.DrawInfo(mYellowLine, new Vector2(mRect.center.x, mRect.y - 113 * GuiControl.SCALE), new Vector2(1.5f, 1.0f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);

        // Refreshes mRemainTime in place through ref from the manager's round time span, once per
        // frame, before any text that uses it is drawn.
        GuildWarMgr.Instance.SetGuildWarRemainTimeText(GuildWarMgr.Instance.mResultGuildWarRoundTimeSpan, ref mRemainTime, "SOURCECODE_1942", false);
        if (GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.ePLAYER_MATCH ||
            GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eROUND_MATCH)
        {
            DrawReadyTime();
        }
        else if (GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eFIGHT ||
                 GuildWarMgr.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.eFIGHT_DONT_APPLY)
        {
            DrawFightTime();
        }

        Rect rTopText = new Rect();
        float fTopTitleTextOffsetY = 5f;
        TextureMgr.AlignOPT ePivot = TextureMgr.AlignOPT.CENTER_TOP;
        // The round state is read once and used both for the title text and for the layout choice
        // below.
        eGUILD_WAR_ROUND_TIME_STATE ROUND_STATE = GuildWarMgr.Instance.GetNowTimeRoundState();

        // Round_None_Time has no case, so its title stays the empty string while the remaining
        // time is still drawn below.
        switch (ROUND_STATE)
        {
            case eGUILD_WAR_ROUND_TIME_STATE.Round_Matching_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2013", false);
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_Defense_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1941", false);
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_DefenseClose_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1986", false);
                ePivot = TextureMgr.AlignOPT.CENTER_TOP;
                fTopTitleTextOffsetY = -15f;
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_DefenseClean_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2002", false);
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_Offense_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1963", false);
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_OffenseClose_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1986", false);
                ePivot = TextureMgr.AlignOPT.CENTER_TOP;
                fTopTitleTextOffsetY = -15f;
                break;
            case eGUILD_WAR_ROUND_TIME_STATE.Round_Reward_Time:
                sTopTitleTextKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1991", false);
                ePivot = TextureMgr.AlignOPT.CENTER_TOP;
                fTopTitleTextOffsetY = -15f;
                break;
        }

        // Defense, offense, none and defense-clean states get a two-line header: a tinted title at
        // y + 9 (color 245, 221, 179) and the remaining time at y + 40. All other states get a
        // single white title at y + 17.
        if (ROUND_STATE == eGUILD_WAR_ROUND_TIME_STATE.Round_Defense_Time ||
            ROUND_STATE == eGUILD_WAR_ROUND_TIME_STATE.Round_Offense_Time ||
            ROUND_STATE == eGUILD_WAR_ROUND_TIME_STATE.Round_None_Time    ||
            ROUND_STATE == eGUILD_WAR_ROUND_TIME_STATE.Round_DefenseClean_Time)
        {
            rTopText = TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 9f * GuiControl.SCALE,
                                                    sTopTitleTextKey,
                                                    CUtil.Instance.Get255Color(_r: 245f, _g: 221f, _b: 179f, _a: 255f),
                                                    ePivot, 0, 0.76f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);

            TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.y + 40f * GuiControl.SCALE,
                                         mRemainTime,
                                         Color.white,
                                         TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y + 17f * GuiControl.SCALE, sTopTitleTextKey,
                                         Color.white, ePivot, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }

        // Children are drawn here, after the header and before the tip box.
        base.Draw(mat);

        // The tip box is drawn last, after the children, and only when mShowTipDialog is set on
        // the my-guild page.
        if (mShowTipDialog && GuildWarMgr.Instance.m_eGuildPageInfo == GuildWarMgr.GuildWarPageInfo.MY_GUILD)
        {
            TextureMgr.Instance.DrawInfo(mTipDialog, new Vector2(mRect.x + 13 * GuiControl.SCALE, mRect.y + 50f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            TextureMgr.Instance.DrawFont("font20", mRect.x + 30f * GuiControl.SCALE, mRect.y + 70f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2000", false), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        }
    }

    /// <summary>
    /// Draws two medals placed 120 scaled units either side of center and 110.2 units above the
    /// top, at 0.9 scale. The opponent count goes at +118 (right) and my count at -122 (left).
    /// </summary>
    void DrawMedal()
    {
        TextureMgr.Instance.DrawInfo(mTexMedal, new Vector2(mRect.center.x + MEDAL_OFFSET_X * GuiControl.SCALE, mRect.y + MEDAL_OFFSET_Y * GuiControl.SCALE), mMedalFillRect, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(mTexMedal, new Vector2(mRect.center.x - MEDAL_OFFSET_X * GuiControl.SCALE, mRect.y + MEDAL_OFFSET_Y * GuiControl.SCALE), mMedalFillRect, new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + 118f * GuiControl.SCALE, mRect.y + -77.2f * GuiControl.SCALE, m_nOpponentMedalCount.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.08f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
        TextureMgr.Instance.DrawFont("font20", mRect.center.x - 122f * GuiControl.SCALE, mRect.y + -77.2f * GuiControl.SCALE, m_nMyMedalCount.ToString(), Color.black, TextureMgr.AlignOPT.CENTER_TOP, 0, 1.08f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.GLOBAL);
    }

    /// <summary>
    /// Draws three vertical dividers at x offsets 295, 650 and 750, anchored left-top 10 units
    /// below the control's top.
    /// </summary>
    void DrawPartitionWalls()
    {
        TextureMgr.Instance.DrawInfo(mPartitionWall, new Vector2(mRect.x + 295 * GuiControl.SCALE, mRect.y + 10f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mPartitionWall, new Vector2(mRect.x + 650 * GuiControl.SCALE, mRect.y + 10f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mPartitionWall, new Vector2(mRect.x + 750 * GuiControl.SCALE, mRect.y + 10f * GuiControl.SCALE), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }
}
