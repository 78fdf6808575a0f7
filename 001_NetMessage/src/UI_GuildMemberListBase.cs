/*
 * Draws one row of a guild member list, with a guild-war variant. The constructor reads a
 * GuildMemberListData and calls SetBgName to pick the background texture, then sizes the control
 * from that texture. It also works out the rank change, fame percentages, avatar, flag and icon,
 * and adds child buttons (kick, guild-war join, match state) based on GuildManager, GuildWarMgr
 * and UI_GuildMain state at that moment. Draw runs per frame: it draws the background and the rank
 * or grade label, then hands off to DrawWhenGuildwar or DrawWhenGuildMemberList by the menu top's
 * guild state. Values cached in the constructor are not recomputed while drawing. Child buttons
 * report back through RunEvent, and a touch opens master change or a friend-info request.
 */
using UnityEngine;
using EGuildWarPageInfo = GuildWarMgr.GuildWarPageInfo;

public class UI_GuildMemberListBase : GuiControl
{
    /// <summary>
    /// Chosen from the member's rounding course index, zero-padded to three digits, and drawn by
    /// DrawCourseIconAndRandomMark unless the course is randomized for an enemy row.
    /// </summary>
    TexInfo mCourseIcon;
    /// <summary>
    /// Assigned only by SetBgName; its Width and Height set the control's rect, so SetBgName has to
    /// run before AdjRect in the constructor.
    /// </summary>
    TexInfo mBG;

    /// <summary>
    /// Filled medals mark the remaining medal count; blank ones fill all three slots underneath
    /// them.
    /// </summary>
    TexInfo mFillMedal = null;
    TexInfo mBlankMedal = null;

    /// <summary>
    /// Both come from constructor arguments and decide the background choice, the match-state
    /// button and the guild-war layout.
    /// </summary>
    bool mGuildWarBaseUI = false;
    bool mGuildWarEnemy = false;
    /// <summary>
    /// Created only for enemy rows in the showdown or showdown-result states and only under the
    /// spectator and round-time rules below; otherwise it stays null.
    /// </summary>
    UI_GuildWarMatchStateButton m_GuildWarMatchStateButton = null;
    NetMessage.eGUILDWAR_MATCH_STATE m_eGuildWarMatchState;

    /// <summary>
    /// Source of every value this row shows or sends; it is passed in once and read on each draw
    /// and event.
    /// </summary>
    GuildMemberListData mGuildMemberInfo = null;
    string mUserName = null;
    string mNatinalCode = null;

    /// <summary>
    /// The default photo is drawn first and mTexAvatar at the same spot and scale, so the fetched
    /// avatar is layered over it.
    /// </summary>
    TexInfo mTexAvatar = null;
    TexInfo mTexAvatarDefault = null;

    TexInfo mTexNational = null;

    /// <summary>
    /// Built once in the constructor in the form "(25.0%)"; they are not refreshed when guild
    /// totals change later.
    /// </summary>
    string mWeekFamePer = "";
    string mFamePer = "";

    /// <summary>
    /// Up or down arrow picked in the constructor from the rank change; only drawn when mRankGap is
    /// non-zero.
    /// </summary>
    TexInfo mArrowImg = null;
    /// <summary>
    /// Set only in SetBgName when the guild menu is in war state; outside that state they remain
    /// null.
    /// </summary>
    TexInfo mRandomTeeTex = null;
    TexInfo mRandomCourseTex = null;

    /// <summary>
    /// Current rank derived from the member's weekly fame through GuildManager.GetRank.
    /// </summary>
    int mCurRank = 0;

    /// <summary>
    /// Row position supplied by the caller; in war state it is drawn instead of mCurRank.
    /// </summary>
    int mIndex = 0;

    /// <summary>
    /// Size of the rank change, kept non-negative; the direction lives in mArrowImg.
    /// </summary>
    int mRankGap = 0;

    /// <summary>
    /// True for every background name other than "bar_normal", which adds offsets of 17*SCALE in x
    /// and 10*SCALE in y to most drawn elements.
    /// </summary>
    bool mUseBig = false;

    /// <summary>
    /// Compares the guild master's name with the local player's nick, so it tells whether the
    /// viewer is the master, not whether this row's member is.
    /// </summary>
    bool mIsMaster = false;

    /// <summary>
    /// An icon id of 0 means no icon; mIconTex can still be null when mIsShowIcon is true if
    /// IconManager has no data for the id.
    /// </summary>
    TexInfo mIconTex = null;
    bool mIsShowIcon = false;
    /// <summary>
    /// bgName picks the row style, aGuildWarBaseUI and aGuildWarEnemy choose the guild-war layout,
    /// and aIndex is the number shown in war state.
    /// </summary>
    public UI_GuildMemberListBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GuildMemberListData guildmemberinfo, string bgName = "bar_normal", bool aGuildWarBaseUI = false , bool aGuildWarEnemy = false , int aIndex = 0)
    {
        // Exact string compare: any other name, "bar_myinfo" included, turns on the big layout.
        // The test uses the name as passed, before SetBgName may replace it.
        if (bgName == "bar_normal")
            mUseBig = false;
        else
            mUseBig = true;

        mNatinalCode = "A1";
        mGuildMemberInfo = guildmemberinfo;
        mGuildWarEnemy = aGuildWarEnemy;
        mGuildWarBaseUI = aGuildWarBaseUI;
        // SetBgName reads mGuildWarBaseUI and mGuildWarEnemy, so both must be assigned first, as
        // they are just above.
        SetBgName(bgName,guildmemberinfo);

        // Course index 7 becomes "ios_img_main_ranking_course_007" through the {0:000} format.
        mCourseIcon = TaiManager.Instance.GetInfo("ios_img_main_ranking_course_" + string.Format("{0:000}", mGuildMemberInfo.m_nGuildwarRoundingCourseIndex));
		// The control rect is the background texture's size, placed against the parent with the
		// given alignment and margins.
		OriginalInfo rsMine = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBG.Width, mBG.Height);
        Init(parent, rsMine);

        // Match-state buttons exist only on enemy rows and only in the two showdown states.
        if (mGuildWarEnemy)
        {
            if ( Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN ||
                 Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN_RESULT )
            {
                string languageKey = string.Empty;
                string buttonBGName = string.Empty;
                string buttonBGBlackName = string.Empty;
                bool bWin = false;
                // Default spot for the text button; a finished match moves it to -37, 12 for the
                // win or lose badge.
                float xPos = 29f;
                float yPos = 0f;

                // State 0 shows an enabled button with text, 1 a disabled one, and 2 a win or lose
                // badge with no text; other values keep the empty strings and bWin false.
                switch (mGuildMemberInfo.m_nGuildWarMatchState)
                {
                    case 0:
                        languageKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1970", false);
                        buttonBGName = "button_normal";
                        buttonBGBlackName = "button_disable";
                        break;
                    case 1:
                        languageKey = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1971", false);
                        buttonBGName = "button_disable";
                        buttonBGBlackName = "button_disable";
                        break;
                    case 2:
                        languageKey = string.Empty;
                        // IsWin gets the local uid, this member's hub id and the local guild's
                        // member history list, and its result picks the badge texture.
                        bWin = Singleton<GuildWarMgr>.Instance.IsWin(Singleton<LoginData>.Instance.uid, mGuildMemberInfo.m_nHubUniqueId, Singleton<GuildWarMgr>.Instance.m_MyGuildMemeberHistoryList);
                        xPos = -37f;
                        yPos = 12f;

                        if (bWin)
                        {
                            buttonBGName = "quickmatch_win";
                            buttonBGBlackName = "quickmatch_win";
                        }
                        else
                        {
                            buttonBGName = "quickmatch_lose";
                            buttonBGBlackName = "quickmatch_lose";
                        }
                        break;
                }
                // Spectators get no match-state button at all.
                if (Singleton<GuildWarMgr>.Instance.IsSpectator(Singleton<LoginData>.Instance.uid) == false)
                {
                    // In the result phase, only rows whose match is finished (state 2) get a
                    // button.
                    if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN_RESULT)
                    {
                        if (mGuildMemberInfo.m_nGuildWarMatchState == 2)
                        {
                            m_GuildWarMatchStateButton = new UI_GuildWarMatchStateButton(this, buttonBGName, buttonBGBlackName, TextureMgr.AlignOPT.RIGHT_MID, languageKey,
                                                                                        xPos, yPos,
                                                                                        mGuildMemberInfo, bWin);
                        }
                    }
                    else if( Singleton<GuildWarMgr>.Instance.GetNowTimeRoundState() ==  eGUILD_WAR_ROUND_TIME_STATE.Round_OffenseClose_Time )
					{
                        // In the offense-close round time, rows in state 0 get no button; states 1
                        // and 2 still get one.
                        if (mGuildMemberInfo.m_nGuildWarMatchState != 0)
                        {
                            m_GuildWarMatchStateButton = new UI_GuildWarMatchStateButton(this, buttonBGName, buttonBGBlackName, TextureMgr.AlignOPT.RIGHT_MID, languageKey,
                                                                                        xPos, yPos,
                                                                                        mGuildMemberInfo, bWin);
                        }
					}else
					{
						// In any other round time, every enemy row gets a button whatever its
						// state.
						m_GuildWarMatchStateButton = new UI_GuildWarMatchStateButton(this, buttonBGName, buttonBGBlackName, TextureMgr.AlignOPT.RIGHT_MID, languageKey,
                                                                                        xPos, yPos,
                                                                                        mGuildMemberInfo, bWin);
					}

                }
            }
        }
        mFillMedal = TaiManager.Instance.GetInfo("ios_guild_medal_vs_01");
        mBlankMedal = TaiManager.Instance.GetInfo("ios_guild_medal_vs_02");
        mIndex = aIndex;
        // Rank change example: last week 5, now 8 gives 5-8 = -3, a down arrow and gap 3. Last
        // week 8, now 5 gives an up arrow and gap 3. Equal ranks take the up branch with gap 0,
        // which Draw shows as "-".
        mCurRank = Singleton<GuildManager>.Instance.GetRank(guildmemberinfo.m_nWeeklyFame);
        if (guildmemberinfo.m_nLastWeekRank - mCurRank < 0)
        {
            mArrowImg = TaiManager.Instance.GetInfo("ios_img_leaderboard_position_down");
            mRankGap = mCurRank - guildmemberinfo.m_nLastWeekRank;
        }
        else
        {
            mArrowImg = TaiManager.Instance.GetInfo("ios_img_leaderboard_position_up");
            mRankGap = guildmemberinfo.m_nLastWeekRank - mCurRank;
        }

        mTexAvatarDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        // Avatar looked up by the member's hub unique id; mTexAvatarDefault is drawn under it.
        mTexAvatar = HUB2.GetUserInfoFromWWW(guildmemberinfo.m_nHubUniqueId);

        // Flag texture looked up by hub id from GuildManager, not from mNatinalCode.
        mTexNational = Singleton<GuildManager>.Instance.GetNational(mGuildMemberInfo.m_nHubUniqueId);

        mIsShowIcon = (mGuildMemberInfo.m_nIconId != 0);
        if (mIsShowIcon)
        {
            // The icon data is looked up twice; the null check keeps a missing entry from being
            // dereferenced, leaving mIconTex null.
            if (Singleton<IconManager>.Instance.GetIconData(mGuildMemberInfo.m_nIconId) != null)
                mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(mGuildMemberInfo.m_nIconId).m_strIconImg);
        }

        // Display name built from the member's login id; it is also compared with the local nick
        // to spot the viewer's own row.
        mUserName = CUtilPlugin.Instance.MakeString(mGuildMemberInfo.m_strLoginId);

        mIsMaster = CUtilPlugin.Instance.MakeString(Singleton<GuildManager>.Instance.guildInfo.guildMasterName) == Singleton<RoomManager>.Instance.MyPlayer.m_strNick;

        // Kick appears only outside war state, only when the viewer is master, never on the
        // viewer's own row, and not while master-change mode is on. It aligns LEFT_TOP when
        // UI_GuildMain exists and LEFT_MID otherwise.
        if (UI_GuildMain.Instance != null)
        {
            if (UI_GuildMain.Instance.GuildMenuTop.mGuildState != UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR
            && mIsMaster && mUserName != Singleton<RoomManager>.Instance.MyPlayer.m_strNick
            && Singleton<GuildManager>.Instance.mChangeMasterMode == false)
                new UI_TextBtn(this, "ios_compose_cancel", "ios_compose_cancel_on", string.Empty, "Kick", TextureMgr.AlignOPT.LEFT_TOP, 508, 0, false, 1f);
        }
        else
        {
            if (mIsMaster && mUserName != Singleton<RoomManager>.Instance.MyPlayer.m_strNick
            && Singleton<GuildManager>.Instance.mChangeMasterMode == false)
                new UI_TextBtn(this, "ios_compose_cancel", "ios_compose_cancel_on", string.Empty, "Kick", TextureMgr.AlignOPT.LEFT_MID, 508, 0, false, 1f);
        }

        // Join toggle for non-master rows that are not "bar_myinfo", hidden in war state. The on
        // or off texture reflects m_bIsJoinGuildWar, and both raise "GuildWarJoin".
        if (bgName != "bar_myinfo" && mGuildMemberInfo.m_btGuildGrade != (byte)NetMessage.eGUILD_GRADE.GUILD_GRADE_MASTER
            && (UI_GuildMain.Instance == null || UI_GuildMain.Instance.GuildMenuTop.mGuildState != UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR))
        {
            if (mGuildMemberInfo.m_bIsJoinGuildWar == true)
            {
                new UI_TextBtn(this, "ios_guild_record_ranking_on", "ios_guild_record_ranking_on", string.Empty, "GuildWarJoin", TextureMgr.AlignOPT.LEFT_MID, 10, 0, false, 1f);
            }
            else
            {
                new UI_TextBtn(this, "ios_guild_record_ranking_off", "ios_guild_record_ranking_off", string.Empty, "GuildWarJoin", TextureMgr.AlignOPT.LEFT_MID, 10, 0, false, 1f);
            }
        }

        // Share of the guild total, guarded by the > 0 check so a zero total gives "(0.0%)"
        // instead of a division by zero. Example: weekly fame 250 of a guild total of 1000 gives
        // 0.25, shown as "(25.0%)".
        float myWeeklyFamePer = 0;

        if (Singleton<GuildManager>.Instance.GetMyGuildWeeklyFame() > 0)
        {
            myWeeklyFamePer = ((float)mGuildMemberInfo.m_nWeeklyFame / (float)Singleton<GuildManager>.Instance.GetMyGuildWeeklyFame());
        }
        mWeekFamePer = string.Format("({0:F1}%)", myWeeklyFamePer * 100);

        float myFamePer = 0;
        if (Singleton<GuildManager>.Instance.GetMyGuildFame() > 0)
        {
            myFamePer = ((float)mGuildMemberInfo.m_nFame / (float)Singleton<GuildManager>.Instance.GetMyGuildFame());
        }
        mFamePer = string.Format("({0:F1}%)", myFamePer * 100);
    }

    /// <summary>
    /// Outside war state, aBgName is used as given. In war state it is replaced by a war texture
    /// chosen from the base-UI flag, the enemy flag, the war phase and whether the row is the
    /// logged-in user. Enemy base-UI rows outside the offense and showdown phases keep the passed
    /// name.
    /// </summary>
    public void SetBgName(string aBgName, GuildMemberListData aGuildmemberinfo)
    {
        string userName = CUtilPlugin.Instance.MakeString(aGuildmemberinfo.m_strLoginId);
        // Loads the random-mark textures only in war state, which is the only state where
        // DrawCourseIconAndRandomMark is reached.
        if (UI_GuildMain.Instance != null && UI_GuildMain.Instance.GuildMenuTop.mGuildState == UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR)
        {
            mRandomTeeTex = TaiManager.Instance.GetInfo("ios_guild_ranking_popup_bar_r");
            mRandomCourseTex = TaiManager.Instance.GetInfo("ios_img_main_ranking_course_random");

            if (mGuildWarBaseUI)
            {
                if (mGuildWarEnemy)
                {
                    if ( Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_OFFENSE_WAIT ||
                         Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_OFFENSE)
                    {
                        aBgName = "ios_guild_ranking_bar_03";
                    }
                    else if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN ||
                             Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN_RESULT )
                    {
                        aBgName = "ios_guild_ranking_bar_04";
                    }
                }
                else if (userName == Singleton<LoginData>.Instance.GetLoginID() )
                {
                    aBgName = "ios_guild_ranking_bar_02";
                }
                else
                {
                    aBgName = "ios_guild_ranking_bar_01";
                }
            }
            else
            {
                if ( userName == Singleton<LoginData>.Instance.GetLoginID() )
                {
                    aBgName = "guild_match_list_my_bar";
                }
                else
                {
                    aBgName = "guild_match_list_bar";
                }
            }
        }
        // Loaded in every case, because the constructor needs mBG's size right after this call.
        mBG = TaiManager.Instance.GetInfo(aBgName);
    }

    /// <summary>
    /// Draws up to three medals from mRect.x + 490*SCALE, spaced 50 apart. Trace: i=0 gives sx 43,
    /// i=1 gives 93, i=2 gives 143, all at sy 22. Callers draw the blank set first and the filled
    /// set second, so filled medals cover the first N blank slots.
    /// </summary>
    public void DrawMedals(bool aFill = false, int aFillMedalCount = 3)
    {
        float sx = 43.0f;
        float sy = 22.0f;
        float ddScale = 50.0f;

        int aMedalCount = 0;
        TexInfo medal_;
        if (aFill == true)
        {
            medal_ = mFillMedal;
            aMedalCount = aFillMedalCount;
        }
        else
        {
            medal_ = mBlankMedal;
            aMedalCount = 3;
        }

        // Counts above three are clamped to three; zero or a negative count draws nothing.
        if (aMedalCount > 3)
            aMedalCount = 3;

        int medal_flow = 0;
        for (int i = 0; i < aMedalCount; i++)
        {
            if (medal_flow == 3)
                sx = 0;
            else if(medal_flow != 0)
                sx += ddScale;

            if (medal_flow >= 3)
                sy = 0;

            medal_flow++;
            
            TextureMgr.Instance.DrawInfo(medal_, new Vector2(mRect.x + (490) * SCALE + sx * SCALE, mRect.y + 10 * SCALE + sy * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    /// <summary>
    /// aX, aY place the course icon and aTeeX, aTeeY the tee text. Enemy rows replace the course
    /// icon and tee text with random marks when those are randomized. Own rows always show the real
    /// course and tee and add a small mRandomTeeTex badge, offset by 25, 12 scaled, next to
    /// whichever part is random.
    /// </summary>
    public void DrawCourseIconAndRandomMark(float aX, float aY, float aTeeX, float aTeeY)
    {
        if (mGuildWarEnemy)
        {
            // COURSE_TEE_RANDOM counts as both course random and tee random, so both checks accept
            // it.
            if (mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_RANDOM
            || mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_TEE_RANDOM)
            {
                TextureMgr.Instance.DrawInfo(mRandomCourseTex, new Vector2(aX, aY), new Vector2(0.72f, 0.72f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
            else
                TextureMgr.Instance.DrawInfo(mCourseIcon, new Vector2(aX, aY), new Vector2(0.72f, 0.72f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

            if (mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.TEE_RANDOM
            || mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_TEE_RANDOM)
            {
                TextureMgr.Instance.DrawInfo(mRandomTeeTex, new Vector2(aTeeX, aTeeY), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
            else
                TextureMgr.Instance.DrawFont("font30_Main", aTeeX, aTeeY, mGuildMemberInfo.m_nGuildwarRoundingTee + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
        }
        else
        {
            TextureMgr.Instance.DrawInfo(mCourseIcon, new Vector2(aX, aY), new Vector2(0.72f, 0.72f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font30_Main", aTeeX, aTeeY, mGuildMemberInfo.m_nGuildwarRoundingTee + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);

            if (mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_RANDOM
            || mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_TEE_RANDOM)
            {
                TextureMgr.Instance.DrawInfo(mRandomTeeTex, new Vector2(aX + 25 * SCALE, aY + 12 * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
            if (mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.TEE_RANDOM || mGuildMemberInfo.m_eRandState == NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE.COURSE_TEE_RANDOM)
            {
                TextureMgr.Instance.DrawInfo(mRandomTeeTex, new Vector2(aTeeX + 25 * SCALE, aTeeY + 12 * SCALE), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            }
        }
    }

    /// <summary>
    /// Guild-war layout. In the offense phases, columns appear only for members with a positive war
    /// point, and enemy base-UI rows draw no columns. In the showdown phases the course info needs
    /// a positive war point, but the medals are always drawn. The avatar and name are drawn in
    /// every phase.
    /// </summary>
    public void DrawWhenGuildwar()
    {
        float sy = 0;
        float sx = 0;
        if (mUseBig)
        {
            sy = 10 * SCALE;
            sx = 17 * SCALE;
        }

        if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_OFFENSE_WAIT
        || Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_OFFENSE )
        {
            if ( mGuildMemberInfo.m_nGuildWarPoint > 0 )
            {
                if (mGuildWarBaseUI)
                {
                    if (mGuildWarEnemy)
                    {

                    }
                    else
                    {
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 780 * SCALE, mRect.y + 20 * SCALE, mGuildMemberInfo.m_nGuildWarPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
                        // The score column appears only when the war page info is the showdown
                        // page.
                        if (Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == EGuildWarPageInfo.wp_UITYPE_SHOODOWN)
                        {
                            TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 580 * SCALE, mRect.y + 20 * SCALE, Singleton<GuildWarMgr>.Instance.GetScoreToString(mGuildMemberInfo.m_nGuildWarScore), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
                        }
                        DrawCourseIconAndRandomMark(mRect.x + 360 * SCALE, mRect.center.y, mRect.x + 435 * SCALE, mRect.center.y);
                    }
                }
                else
                {
                    TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 570 * SCALE, mRect.y + 20 * SCALE, mGuildMemberInfo.m_nGuildWarPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
                    if (Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == EGuildWarPageInfo.wp_UITYPE_SHOODOWN)
                    {
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 475 * SCALE, mRect.y + 20 * SCALE, Singleton<GuildWarMgr>.Instance.GetScoreToString(mGuildMemberInfo.m_nGuildWarScore), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
                    }

                    DrawCourseIconAndRandomMark(mRect.x + 335 * SCALE, mRect.center.y, mRect.x + 390 * SCALE, mRect.center.y);
                }
            }
        }
        else if( Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN
        || Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_SHOWDOWN_RESULT )
        {
            if (mGuildMemberInfo.m_nGuildWarPoint > 0)
            {
                if (mGuildWarEnemy)
                {
                    DrawCourseIconAndRandomMark(mRect.x + 360 * SCALE, mRect.center.y, mRect.x + 435 * SCALE, mRect.center.y);
                }
                else
                {
                    if (Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == EGuildWarPageInfo.wp_UITYPE_SHOODOWN)
                    {
                        TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 780 * SCALE, mRect.y + 20 * SCALE, Singleton<GuildWarMgr>.Instance.GetScoreToString(mGuildMemberInfo.m_nGuildWarScore), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
                    }
                    DrawCourseIconAndRandomMark(mRect.x + 360 * SCALE, mRect.center.y, mRect.x + 435 * SCALE, mRect.center.y);
                }
            }

            // Blank first, then filled, so the remaining-medal count shows as filled slots over
            // three blanks.
            DrawMedals(false, 3);
            DrawMedals(true, mGuildMemberInfo.m_nGuildWarRemainMedalCount);
        }

        // The avatar is nudged 3*SCALE upward and shifted by the big-layout offsets.
        float xCorrection = 30;
        TextureMgr.Instance.DrawInfo(mTexAvatarDefault, new Vector2(mRect.x + xCorrection * SCALE + sx, mRect.y + sy + SCALE * -3), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mTexAvatar, new Vector2(mRect.x + xCorrection * SCALE + sx, mRect.y + sy + SCALE * -3), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        float iconOffsetX = 0;
        float userOffsetX = 145;
        // The base UI moves the name 36 units right when an icon is drawn and also shows the
        // national flag; the other layout shows only the name at x 95.
        if (mGuildWarBaseUI)
        {
            if (mIsShowIcon)
            {
                iconOffsetX = 36;
                TextureMgr.Instance.DrawInfo(mIconTex, new Vector2(mRect.x + userOffsetX * SCALE + sx, mRect.center.y - 25 * SCALE + sy), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            }

            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + (userOffsetX + iconOffsetX) * SCALE + sx, mRect.center.y, mUserName, Color.white, TextureMgr.AlignOPT.LEFT_MID);

            TextureMgr.Instance.DrawInfo(mTexNational, new Vector2(mRect.x + 97 * SCALE + sx, mRect.y + 9 * SCALE + sy), new Vector2(0.47f, 0.47f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        else
        {
            userOffsetX = 95;
            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + userOffsetX * SCALE + sx, mRect.center.y, mUserName, Color.white, TextureMgr.AlignOPT.LEFT_MID);
        }
    }

    /// <summary>
    /// Normal member-list layout with name, fame columns, avatar, flag, grade badge and level. The
    /// fame columns use sx*3, so the big layout moves them three times as far as the other
    /// elements.
    /// </summary>
    public void DrawWhenGuildMemberList()
    {
        float sy = 0;
        float sx = 0;
        if (mUseBig)
        {
            sy = 10 * SCALE;
            sx = 17 * SCALE;
        }

        float iconOffsetX = 0;
        if (mIsShowIcon)
        {
            // The name moves 40 units right to make room for the icon.
            iconOffsetX = 40;
            TextureMgr.Instance.DrawInfo(mIconTex, new Vector2(mRect.x + 329 * SCALE + sx, mRect.y + 9 * SCALE + sy), new Vector2(0.88f, 0.88f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        TextureMgr.Instance.DrawFont("font20_Main", mRect.x + (329 + iconOffsetX) * SCALE + sx, mRect.center.y, mUserName, Color.white, TextureMgr.AlignOPT.LEFT_MID);

        // Master rows skip the weekly and total fame columns.
        if (mGuildMemberInfo.m_btGuildGrade != (byte)NetMessage.eGUILD_GRADE.GUILD_GRADE_MASTER)
        {
            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 628 * SCALE + sx * 3, mRect.y + 18 * SCALE + sy, mGuildMemberInfo.m_nWeeklyFame.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 628 * SCALE + sx * 3, mRect.y + 40 * SCALE + sy, mWeekFamePer, Color.white, TextureMgr.AlignOPT.CENTER_MID);

            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 802 * SCALE + sx * 3, mRect.y + 18 * SCALE + sy, mGuildMemberInfo.m_nFame.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 802 * SCALE + sx * 3, mRect.y + 40 * SCALE + sy, mFamePer, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawInfo(mTexAvatarDefault, new Vector2(mRect.x + 203 * SCALE + sx, mRect.y + 1 * SCALE + sy), new Vector2(0.57f, 0.57f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mTexAvatar, new Vector2(mRect.x + 203 * SCALE + sx, mRect.y + 1 * SCALE + sy), new Vector2(0.57f, 0.57f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mTexNational, new Vector2(mRect.x + 274 * SCALE + sx, mRect.y + 15 * SCALE + sy), new Vector2(0.47f, 0.47f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // The grade ranking background may be null for some grades, in which case only the level
        // number is drawn.
        TexInfo rankingBG = TextureMgr.Instance.GetGradeRankingBG((NetMessage.eCHAR_GRADE)mGuildMemberInfo.m_btGrade);
        if (rankingBG != null)
        {
            TextureMgr.Instance.DrawInfo(rankingBG, new Vector2(mRect.x + 198 * SCALE + sx, mRect.y + 42 * SCALE + sy), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 198 * SCALE + sx, mRect.y + 42 * SCALE + sy, mGuildMemberInfo.m_btLevel.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
    }

    /// <summary>
    /// Rows are drawn only when UI_GuildMain exists. Background, then the rank or grade label, then
    /// the state-specific layout, then base.Draw.
    /// </summary>
    public override void Draw(Material mat)
    {
        // This early return is what allows the unguarded UI_GuildMain.Instance access further
        // down.
        if (UI_GuildMain.Instance == null)
            return;

        // During offense wait on the showdown page in war state, the row is hidden entirely unless
        // rounding has ended or the member info popup is open.
        if (!Singleton<GuildWarMgr>.Instance.m_bRoundingEnd
        && Singleton<GuildWarMgr>.Instance.mGuildWarMemberInfoPopup == null
        && Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.GW_OFFENSE_WAIT
        && Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == EGuildWarPageInfo.wp_UITYPE_SHOODOWN
        && UI_GuildMain.Instance.GuildMenuTop.mGuildState == UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR)
        {
            return;
        }

        // The background is drawn first so every later element overlays it.
        TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        float sy = 0;
        float sx = 0;
        if (mUseBig)
        {
            sy = 10 * SCALE;
            sx = 17 * SCALE;
        }

        // Master rows show a localized label instead of a rank or index.
        if (mGuildMemberInfo.m_btGuildGrade == (byte)NetMessage.eGUILD_GRADE.GUILD_GRADE_MASTER)
            TextureMgr.Instance.DrawFont("font20", mRect.x + 53 * SCALE, mRect.y + 19 * SCALE + sy, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1536", false), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        else
        {
            if (UI_GuildMain.Instance != null)
            {
                if (UI_GuildMain.Instance.GuildMenuTop.mGuildState == UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR)
                {
                    // In war state the caller-given index replaces the fame rank.
                    TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 8 * SCALE + sx, mRect.center.y, mIndex.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID);
                }
                else
                {
                    TextureMgr.Instance.DrawFont("font30_Main", mRect.x + 60 * SCALE + sx, mRect.center.y + sy, mCurRank.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_MID);

                    // A rank change is shown only when a last-week rank above zero exists; a gap
                    // of 0 shows "-" instead of an arrow.
                    if (mGuildMemberInfo.m_nLastWeekRank > 0)
                    {
                        if (mRankGap == 0)
                        {
                            TextureMgr.Instance.DrawFont("font20", mRect.x + 110 * SCALE + sx, mRect.y + 28 * SCALE + sy, "-", Color.white, TextureMgr.AlignOPT.LEFT_TOP);
                        }
                        else
                        {
                            TextureMgr.Instance.DrawInfo(mArrowImg, new Vector2(mRect.x + 94 * SCALE + sx, mRect.y + 29 * SCALE + sy), new Vector2(1, 1), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
                            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + 110 * SCALE + sx, mRect.y + 28 * SCALE + sy, mRankGap.ToString(), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f);
                        }
                    }
                }
            }
        }

        // Picks the layout for the rest of the row from the same guild state that chose the
        // background and buttons.
        if (UI_GuildMain.Instance.GuildMenuTop.mGuildState == UI_GuildMenuTop.eGuildState.GUILD_STATE_WAR)
        {
            DrawWhenGuildwar();
        }
        else
        {
            DrawWhenGuildMemberList();
        }

        base.Draw(mat);
    }

    /// <summary>
    /// Handles the args strings from the buttons made in the constructor. "Kick" opens the kick-out
    /// dialog with the guild id and this member's hub id. "GuildWarJoin" opens the join popup only
    /// when the viewer is master, the member has not joined yet, and the row is not the local user;
    /// otherwise the press has no effect.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "Kick")
            new UI_GuildMemberKickOut(Singleton<GuildManager>.Instance.guildInfo.guildUniqueId, mGuildMemberInfo.m_nHubUniqueId);
        else if (args == "GuildWarJoin")
        {
            if (Singleton<GuildManager>.Instance != null
            && mGuildMemberInfo != null
            && mIsMaster == true
            && mGuildMemberInfo.m_bIsJoinGuildWar == false
            && mGuildMemberInfo.m_nHubUniqueId != Singleton<LoginData>.Instance.uid)
            {
                new UI_GuildWarJoinSetPopup(GuiManager.Instance.Canvas, mGuildMemberInfo, true);
            }
        }
    }

    /// <summary>
    /// In master-change mode, a tap opens the change dialog for this member, but only if the local
    /// user is the guild master. Otherwise it requests friend info: by id for known friends, or
    /// from a FriendData built from this row's fields with an empty FriendRankData for others. The
    /// base handler and click sound run in every case, and the method always returns true.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (Singleton<GuildManager>.Instance.mChangeMasterMode)
        {
            if (Singleton<GuildManager>.Instance.IsGuildMaster())
            {
                new UI_GuildMasterChange(mGuildMemberInfo);
            }
        }
        else
        {
            if (mGuildMemberInfo != null)
            {
                if (Singleton<FriendManager>.Instance.GetMyFriend(mGuildMemberInfo.m_nHubUniqueId) == null)
                {
                    // For non-friends, the request is seeded with nick, flag code, level and grade
                    // taken from the guild member data, since no friend record exists to supply
                    // them.
                    FriendData friendData = new FriendData();
                    friendData.uid = mGuildMemberInfo.m_nHubUniqueId;
                    friendData.strUserNick = CUtilPlugin.Instance.MakeString(mGuildMemberInfo.m_strLoginId);
                    friendData.strNatinalCode = Singleton<GuildManager>.Instance.GetNationalString(mGuildMemberInfo.m_nHubUniqueId);
                    friendData.nUserLevel = mGuildMemberInfo.m_btLevel;
                    friendData.eGrade = (NetMessage.eCHAR_GRADE)mGuildMemberInfo.m_btGrade;

                    friendData.rankInfo = new FriendRankData();

                    Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(friendData);
                }
                else
                {
                    Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(mGuildMemberInfo.m_nHubUniqueId);
                }
            }
        }

        base.onTouchUp_1(position);
        Singleton<EffectSoundManager>.Instance.PlayOneShot("UI/Click", 1);

        return true;
    }
}
