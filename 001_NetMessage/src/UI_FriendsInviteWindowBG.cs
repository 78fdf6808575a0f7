/*
 * Panel for choosing friend-game options in three rows (match type, hole count and tee), plus a
 * course chosen through a horizontal scroll viewport. Outside room-setting mode it also shows
 * invite-reward progress. The constructor loads textures and adds either the confirm button or the
 * start button and info. It fetches matching data for the player's level and, if that exists,
 * picks a default index per row and builds tap hit areas. The hit areas forward taps to the Select
 * methods, which accept only active, unselected entries. Draw paints the frame, row highlights and
 * labels, then the children, then the rewards.
 */
using System;
using UnityEngine;

public class UI_FriendsInviteWindowBG : GuiControl
{
    /// <summary>
    /// True when the panel sits in the settings window; it hides the rewards and stops the frame
    /// from being shifted up.
    /// </summary>
    private bool      m_bRoomSettingWindow;

    /// <summary>
    /// Layout offsets added to every row position; they are zero unless in room-setting mode, where
    /// they are -217 and -21.
    /// </summary>
    private int m_nSettingOffX;
    private int m_nSettingOffY;

    /// <summary>
    /// Selected index into each row's active-flag array; an index stays -1 when its row has no
    /// active entry. The room-setting button reads these directly.
    /// </summary>
    public int m_nMatchTypeIdx;
    public int m_nHoleCountTypeIdx;
    public int m_nTeeTypeIdx;
    public int m_nCourseIdx;

    /// <summary>
    /// Each flag is true only when more than one entry in its row is active; it chooses the normal
    /// or the locked highlight image.
    /// </summary>
    private bool m_bEnableTapGameType;
    private bool m_bEnableTapHole;
    private bool m_bEnableTapTee;
    private TexInfo m_sFrameImage;
    private TexInfo m_sBigTapImage;
    private TexInfo m_sBigTapNonImage;
    private TexInfo m_sSmallTapImage;
    private TexInfo m_sSmallTapNonImage;
    private TexInfo m_sAllLockImage;
    private TexInfo m_sClearImage;

    private CMatchingData     m_pMatchingData;
    private CMatchingRewardData     m_pMatchingRewardData;
    /// <summary>
    /// Three reward icons, filled only outside room-setting mode when reward data exists.
    /// </summary>
    private TexInfo[] m_sRewardMarkImage= new TexInfo [3];

    public UI_FriendsInviteWindowBG(GuiControl parent, bool roomsetting, float fWidth, float fHeight)
    {
        OriginalInfo m_InfoOri = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, fWidth, fHeight);        
        Init(parent, m_InfoOri);

        
        // Without room setting the offsets keep their default of zero.
        if (roomsetting)
        {
            m_nSettingOffX = -217;
            m_nSettingOffY = -21;
        }

        m_sFrameImage = TaiManager.Instance.GetInfo(roomsetting ? "friendgame_friendgamesetting" : "ios_img_friend_game_bg");
        m_sBigTapImage = TaiManager.Instance.GetInfo("ios_btn_friend_game_setting_normal");
        m_sBigTapNonImage = TaiManager.Instance.GetInfo("ios_btn_friend_game_setting_lock");
        m_sSmallTapImage = TaiManager.Instance.GetInfo("ios_btn_friend_game_setting2_normal2");
        m_sSmallTapNonImage = TaiManager.Instance.GetInfo("ios_btn_friend_game_setting2_lock2");
        m_sAllLockImage = TaiManager.Instance.GetInfo("ios_img_friend_game_eventlock");
        m_sClearImage = TaiManager.Instance.GetInfo("ios_img_friendinvite_clear");

        m_bRoomSettingWindow = roomsetting;        

        if (roomsetting)
        {
            UI_FriendInviteRoomSettingButton pSettingBtn = new UI_FriendInviteRoomSettingButton(this, TextureMgr.AlignOPT.CENTER_BOT, 0, 20);
        }
        else
        {
            UI_FriendInviteWindowStart start = new UI_FriendInviteWindowStart(this, TextureMgr.AlignOPT.CENTER_BOT, 0, 20);
            new UI_PlayShopMyInfo(this, TextureMgr.AlignOPT.LEFT_TOP, 62, 540);
        }
          
        // Matching data depends on the player's level; without it the panel has no rows to build.
        m_pMatchingData = Singleton<CMatchingScript>.Instance.GetMatchingInfo((Int32) Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
        m_pMatchingRewardData   = Singleton<CMatchingScript>.Instance.GetMatchingRewardData();        

        // Returning here leaves every index at 0 and creates no hit areas or viewport, so Draw
        // shows only the frame.
        if (m_pMatchingData == null)        
            return;
        

        // The course viewport is three taps wide (3 × 185 = 555), and each step scrolls one
        // 185-unit tap.
        float fTapSize   = 185f;

        UI_FriendInviteWindowCourseScrollX viewport = new UI_FriendInviteWindowCourseScrollX(this, TextureMgr.AlignOPT.LEFT_TOP, m_nSettingOffX + 253, m_nSettingOffY + 365, fTapSize * 3, 148f, fTapSize);
        UI_ChallengeScrollXLeftBtnBase leftBtn = new UI_ChallengeScrollXLeftBtnBase(this, TextureMgr.AlignOPT.LEFT_TOP, m_nSettingOffX + 250, m_nSettingOffY + 406, viewport, "ios_img_info_close_normal", "ios_img_info_close_click");
        UI_ChallengeScrollXRightBtnBase rightBtn = new UI_ChallengeScrollXRightBtnBase(this, TextureMgr.AlignOPT.LEFT_TOP, m_nSettingOffX + 792, m_nSettingOffY + 406, viewport, "ios_img_info_open_normal", "ios_img_info_open_click");

        int i;

        // The first active entry becomes the default, and a later active entry replaces it only if
        // it matches the recent choice. Example: flags {false, true, true} with recent 2 give 1
        // then 2; with recent 0 (inactive) the index stays 1.
        int actived = 0;
        this.m_nMatchTypeIdx = -1;
        for (i = 0; i < m_pMatchingData.m_bActiveType.Length; ++i)
        {
            if (m_pMatchingData.m_bActiveType[i])
            {
                if (m_nMatchTypeIdx == -1 || i == Singleton<CMatchingScript>.Instance.m_nRecentMatchTypeIdx)
                    m_nMatchTypeIdx = i;
                ++actived;
            }
        }
        m_bEnableTapGameType = actived > 1;

        actived = 0;
        m_nHoleCountTypeIdx = -1;
        for (i = 0; i < m_pMatchingData.m_bActiveHole.Length; ++i)
        {
            if (m_pMatchingData.m_bActiveHole[i])
            {
                if (m_nHoleCountTypeIdx == -1 || i == Singleton<CMatchingScript>.Instance.m_nRecentHoleCountTypeIdx)
                    m_nHoleCountTypeIdx = i;
                ++actived;
            }
        }
        m_bEnableTapHole = actived > 1;

        actived = 0;
        m_nTeeTypeIdx = -1;
        for (i = 0; i < m_pMatchingData.m_bActiveTee.Length; ++i)
        {
            if (m_pMatchingData.m_bActiveTee[i])
            {
                if (m_nTeeTypeIdx == -1 || i == Singleton<CMatchingScript>.Instance.m_nRecentTeeTypeIdx)
                    m_nTeeTypeIdx = i;
                ++actived;
            }
        }
        m_bEnableTapTee = actived > 1;

        // Must run after the default indices are set, since it needs the matching data and the big
        // tab image height.
        MakeChild();

        

        // Reward icons are needed only by DrawReward, which also skips room-setting mode.
        if (m_pMatchingRewardData == null || roomsetting)
            return;

        m_sRewardMarkImage[0]= GetRewardIcon(m_pMatchingRewardData.m_eRewardType[0], m_pMatchingRewardData.m_nItemId[0]);
        m_sRewardMarkImage[1] = GetRewardIcon(m_pMatchingRewardData.m_eRewardType[1], m_pMatchingRewardData.m_nItemId[1]);
        // The third reward uses the large icon set, matching DrawReward, which draws a non-item,
        // non-goods third reward with the big-icon layout.
        m_sRewardMarkImage[2] = GetRewardIcon(m_pMatchingRewardData.m_eRewardType[2], m_pMatchingRewardData.m_nItemId[2], true);

    }

    /// <summary>
    /// True only for an index other than the current one that is inside the array and marked
    /// active, so a tap on the current choice changes nothing.
    /// </summary>
    public bool IsEnableSelectGameType(int index)
    {
        if (m_nMatchTypeIdx != index && m_pMatchingData.m_bActiveType.Length > index && m_pMatchingData.m_bActiveType[index])
            return true;

        return false;
    }

    public void SelectGameType(int index)
    {
        // Guards the matching-data dereference inside the IsEnable check.
        if (m_pMatchingData == null)
            return;

        if (IsEnableSelectGameType(index))
            m_nMatchTypeIdx = index;
    }

    public bool IsEnableSelectGameHole(int index)
    {
        if (m_nHoleCountTypeIdx != index && m_pMatchingData.m_bActiveHole.Length > index && m_pMatchingData.m_bActiveHole[index])
            return true;

        return false;
    }

    public void SelectGameHole(int index)
    {
        if (m_pMatchingData == null)
            return;

        if (IsEnableSelectGameHole(index))
            m_nHoleCountTypeIdx = index;
    }

    public bool IsEnableSelectGameTee(int index)
    {
        // Tee changes also require a nonzero course index, so tees are fixed while course 0 is
        // chosen.
        if (m_nCourseIdx != 0 && m_nTeeTypeIdx != index && m_pMatchingData.m_bActiveTee.Length > index && m_pMatchingData.m_bActiveTee[index])
            return true;

        return false;
    }

    public void SelectGameTee(int index)
    {
        if (m_pMatchingData == null)
            return;

        if (IsEnableSelectGameTee(index))
            m_nTeeTypeIdx = index;
    }

    /// <summary>
    /// One hit area is created for every entry in each row, active or not; the Select checks decide
    /// later whether a tap counts. Rows are 91 units apart, big taps step 158 units and tee taps
    /// step 83. Example: match entry 1 sits at x = offx + 70 + 158.
    /// </summary>
    public void MakeChild() {
        int i;
        int offx = m_nSettingOffX + 212;
        int offy = m_nSettingOffY + 72;
        int tmpoffx = offx;
        int tmpoffy = offy;
        int fTapBigSize = 158;
        int fTapSmallSize = 83;
        // The big tab image height is used for all three rows, including the tee row.
        int height = (int)m_sBigTapImage.Height;

        for (i = 0; i < m_pMatchingData.m_bActiveType.Length; ++i)
        {
            new UI_FriendsInviteWindowBG.UI_GameType(this, tmpoffx + 70 + i * fTapBigSize, tmpoffy + 41, fTapBigSize, height, i);
        }
        tmpoffy += 91;
        for (i = 0; i < m_pMatchingData.m_bActiveHole.Length; ++i)
        {
            new UI_FriendsInviteWindowBG.UI_GameHole(this, tmpoffx + 70 + i * fTapBigSize, tmpoffy + 41, fTapBigSize, height, i);
        }
        tmpoffy += 91;
		for (i = 0; i < m_pMatchingData.m_bActiveTee.Length; ++i)
        {
            new UI_FriendsInviteWindowBG.UI_GameTee(this, tmpoffx + 70 + i * fTapSmallSize, tmpoffy + 41, fTapSmallSize, height, i);
        }        
    }

    public override void Draw(Material mat)
    {        
        // Outside room-setting mode the frame is drawn 44 scaled units higher.
        TextureMgr.Instance.DrawInfo(m_sFrameImage, new Vector2(mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - (m_bRoomSettingWindow ? 0 : 44) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);

        if (m_pMatchingData == null)        
            return;
        

        int i;
        int offx = m_nSettingOffX + 302;
        int offy = m_nSettingOffY + 102;
        int tmpoffx = offx;
        int tmpoffy = offy;
        int fTapBigSize = 158;

        TextureMgr.Instance.DrawFont("font20", mRect.x + (offx + 228) * SCALE, mRect.y + (offy - 37) * SCALE
            , Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_955"), Color.white
            , TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);

        DrawTitleText(tmpoffx, tmpoffy, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_956"));

        
        // The highlight sits under the selected column, at the same x formula as the labels below.
        TextureMgr.Instance.DrawInfo(m_bEnableTapGameType ? m_sBigTapImage : m_sBigTapNonImage, new Vector2(mRect.x + (tmpoffx + 70 + m_nMatchTypeIdx * fTapBigSize) * SCALE, mRect.y + (tmpoffy + 41) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        for (i = 0; i < m_pMatchingData.m_bActiveType.Length; ++i)
        {
            // Labels come from consecutive localized keys, one per index starting at 957.
            DrawTapText(tmpoffx + 70 + i * fTapBigSize, tmpoffy + 41, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_" + (957+i)), m_nMatchTypeIdx == i, m_pMatchingData.m_bActiveType[i]);
        }

        tmpoffy += 91;
        DrawTitleText(tmpoffx, tmpoffy, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_959"));


        TextureMgr.Instance.DrawInfo(m_bEnableTapHole ? m_sBigTapImage : m_sBigTapNonImage, new Vector2(mRect.x + (tmpoffx + 70 + m_nHoleCountTypeIdx * fTapBigSize) * SCALE, mRect.y + (tmpoffy + 41) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        for (i = 0; i < m_pMatchingData.m_bActiveHole.Length; ++i)
        {
            DrawTapText(tmpoffx + 70 + i * fTapBigSize, tmpoffy + 41, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_" + (960 + i)), m_nHoleCountTypeIdx == i, m_pMatchingData.m_bActiveHole[i]);
        }

        tmpoffy += 91;
        // The tee row uses a narrower 79-unit step and a +30 start instead of +70.
        fTapBigSize = 79; 
        DrawTitleText(tmpoffx, tmpoffy, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_963"));

        // The tee highlight uses the normal image only when a nonzero course is chosen, matching
        // the tee-selection rule.
        TextureMgr.Instance.DrawInfo(m_nCourseIdx != 0 ? m_sSmallTapImage : m_sSmallTapNonImage, new Vector2(mRect.x + (tmpoffx + 30 + m_nTeeTypeIdx * fTapBigSize) * SCALE, mRect.y + (tmpoffy + 41) * SCALE), Vector2.one, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        for (i = 0; i < m_pMatchingData.m_bActiveTee.Length; ++i)
        {
            // Tee labels are the 1-based tee number plus a localized suffix, shown as enabled only
            // for a nonzero course.
            DrawTapText(tmpoffx + 30 + i * fTapBigSize, tmpoffy + 41, (i+1).ToString() + Singleton<LocalizedMgr>.Instance.GetLocalText("strkey_T", true), m_nTeeTypeIdx == i, m_nCourseIdx != 0 && m_pMatchingData.m_bActiveTee[i]);
        }

       
        // Children are drawn after the panel's own content, so they appear on top of it.
        for (i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].DrawControl(mat);
        }


        DrawReward();
    }

    public void DrawReward()
    {
        if (m_pMatchingRewardData == null || m_bRoomSettingWindow)
            return;

        bool bAllClear = false;

        // A positive hour count means the event is timed: the countdown is shown, and it turns
        // into the all-clear state once the remaining time is negative.
        if (m_pMatchingRewardData.m_nAddHours > 0)
        {
            TimeSpan timeSpan = Singleton<TimeManager>.Instance.GetRemainTime(this.m_pMatchingRewardData.m_sEndTime);

            bAllClear = timeSpan.TotalSeconds < 0;

            // Days are folded into hours and negative parts clamped to zero. Example: 1 day 2 h 5
            // m 9 s shows 26:05:09, and an expired time shows 00:00:00.
            string timestr = string.Format("{0:00}:{1:00}:{2:00}", Mathf.Max(0, timeSpan.Days * 24 + timeSpan.Hours), Mathf.Max(0, timeSpan.Minutes), Mathf.Max(0, timeSpan.Seconds));

            TextureMgr.Instance.DrawFont("font30", mRect.x + 57f * SCALE, mRect.y + 390f * SCALE, timestr, gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true);
        }

        string str = m_pMatchingRewardData.m_bActive ? Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_998") : Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_999");
        TextureMgr.Instance.DrawFont("font20", mRect.x + 57f * SCALE, mRect.y + 408f * SCALE, str, new Color(1f, 1f, 1f, 0.7f), TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, 14, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_KO);


        // The invite play count is spread over the three tiers in order. Each tier passes the
        // remaining count, with bounds 0 and its requirement, to GetMinMaxRestriction, then
        // subtracts its requirement. Example: 7 plays with requirements {3, 5, 10} give remaining
        // values of 7, 4 and -1.
        int inviteplaycount    = Singleton<FriendManager>.Instance.InviteFriendPlayCount;

        for (int i = 0; i < 3; ++i)
        {
            int countvalue = m_pMatchingRewardData.m_bActive ? CUtilPlugin.Instance.GetMinMaxRestriction(inviteplaycount, 0, m_pMatchingRewardData.m_nRequiredPlayCount[i]) : 0;
            // The subtraction runs even when the event is inactive, although the shown count is
            // then 0.
            inviteplaycount -= m_pMatchingRewardData.m_nRequiredPlayCount[i];

            string countstr = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_" + (951 + i)), countvalue);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 138f * SCALE, mRect.y + (88 + 75 * i) * SCALE, countstr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true);


            // The third tier is drawn 25 units lower than the row spacing alone would place it.
            float offy = i < 2 ? 0 : 25 ;

            string rewardstr = GetRewardString(m_pMatchingRewardData.m_eRewardType[i], m_pMatchingRewardData.m_nRewardCount[i], m_pMatchingRewardData.m_nItemId[i]);
            
            // The first two tiers, and a third tier that is an item or goods, use the small-icon
            // layout; other third-tier rewards use the big icon with cyan text.
            if (i < 2 || m_pMatchingRewardData.m_eRewardType[i] == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || m_pMatchingRewardData.m_eRewardType[i] == gs.eREWARD_TYPE.REWARD_TYPE_GOODS)
            {
                DrawRewardInfo(m_pMatchingRewardData.m_eRewardType[i], m_sRewardMarkImage[i], mRect.x + 138f * SCALE, mRect.y + (120 + 75 * i + offy) * SCALE, rewardstr, gs.gsColor.Orange);
            }
            else
            {
                DrawRewardInfoBigIcon(m_sRewardMarkImage[i], mRect.x + 138f * SCALE, mRect.y + (120 + 75 * i + offy) * SCALE, rewardstr, new Color(0, 1, 1));                
            }

            // A tier is marked cleared when its count reaches its requirement, the event is active
            // and the timer has not run out.
            if (countvalue == this.m_pMatchingRewardData.m_nRequiredPlayCount[i] && m_pMatchingRewardData.m_bActive && !bAllClear)
                TextureMgr.Instance.DrawInfo(m_sClearImage, mRect.x + 25f * SCALE, mRect.y + (43 + 75 * i) * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }

        // When the event is inactive or expired, a lock image covers the reward area.
        if (!m_pMatchingRewardData.m_bActive || bAllClear)
            TextureMgr.Instance.DrawInfo(m_sAllLockImage, mRect.x + 58f * SCALE, mRect.y + 76f * SCALE, Vector2.one, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
    }

    /// <summary>
    /// Draws a black copy one unit lower and then the white text, which gives a drop shadow.
    /// </summary>
    public void DrawTitleText(float offx, float offy, string str)
    {
        TextureMgr.Instance.DrawFont("font20", mRect.x + offx * SCALE, mRect.y + (offy + 1f) * SCALE, str, Color.black,   TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true); 
        TextureMgr.Instance.DrawFont("font20", mRect.x + offx * SCALE, mRect.y + (offy) * SCALE, str, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true); 
    }

    public void DrawTapText(float offx, float offy, string str, bool selected, bool enable)
    {
        // Selected text is black, enabled text is pale orange and disabled text is translucent
        // white.
        Color color = selected ? Color.black : (enable ? new Color(1f, 0.86f, 0.59f) : new Color(1f, 1f, 1f, 0.3f));
        TextureMgr.Instance.DrawFont("font30", mRect.x + offx * SCALE, mRect.y + offy * SCALE, str, color, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true);
    }

    /// <summary>
    /// Tests a screen point against a box centered at panel-local (cx, cy) in unscaled units; the
    /// left and top edges count, the right and bottom do not. Example: with SCALE 1 and mRect.x 0,
    /// cx 100 and width 20 accept x from 90 up to but not including 110.
    /// </summary>
    public bool IsInRect(float cx, float cy, float width, float height, float x, float y)
    {
        return x >= mRect.x + (cx - width * 0.5f) * SCALE && x < mRect.x + (cx + width * 0.5f) * SCALE &&
                y >= mRect.y + (cy - height * 0.5f) * SCALE && y < mRect.y + (cy + height * 0.5f) * SCALE;
    }

    /// <summary>
    /// Course choices reach the panel through this method; course 0 resets the tee to 0, because
    /// tees can't be changed while course 0 is chosen.
    /// </summary>
    public void SetCourse(int courseidx)
    {
        this.m_nCourseIdx = courseidx;

        if (courseidx == 0)
            this.m_nTeeTypeIdx = 0;
            
    }

    /// <summary>
    /// Currency types map to a small mark, or to the large result image when bigicon is set. Items
    /// use their texture name, and goods use the image of the item with the same ID. Other types,
    /// or missing goods or items, leave the name empty.
    /// </summary>
    public TexInfo GetRewardIcon(gs.eREWARD_TYPE rewardType, int rewardValue = 0, bool bigicon = false)
    {
        string infostr = string.Empty;

        switch (rewardType)
        {
            case gs.eREWARD_TYPE.REWARD_TYPE_FCASH:
                infostr = bigicon ? "ios_img_popup_result_cash" : "ios_img_main_cashmark";
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_FCOIN:
                infostr = bigicon ? "ios_img_popup_result_coin" : "ios_img_main_chancemark";
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_FDRINK:
                infostr = bigicon ? "ios_img_popup_result_drink" : "ios_img_main_drink";
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_FGP:
                infostr = bigicon ? "ios_img_popup_result_gp" : "ios_img_main_gpmark";
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_ITEM:
                infostr = gs.gsString.GetItemTextureName(rewardValue);
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_GOODS:
                GoodsBase pGoods = Singleton<GoodsManager>.Instance.GetGoods((int)rewardValue);

                if (pGoods != null)
                {
                    ItemBase pItem = Singleton<ItemManager>.Instance.GetItem(rewardValue);

                    if (pItem != null)
                    {
                        infostr = pItem.m_strImageFile;
                    }
                }
                break;
        }

        return TaiManager.Instance.GetInfo(infostr);
    }

    /// <summary>
    /// Items show their localized name plus " xN" when N is above 1, so 3 of an item gives "Name
    /// x3". Goods show the name plus " N". Every other type shows only the number.
    /// </summary>
    public string GetRewardString(gs.eREWARD_TYPE rewardType, int rewardValue, int rewardItem)
    {
        string ret = string.Empty;

        switch (rewardType)
        {
            case gs.eREWARD_TYPE.REWARD_TYPE_ITEM:
                ItemBase item = Singleton<ItemManager>.Instance.GetItem(rewardItem);
                if (item != null)
                {
                    ret = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName); 
                    if (rewardValue > 1)
                        ret = ret + " x" + rewardValue;
                }
                break;

            case gs.eREWARD_TYPE.REWARD_TYPE_GOODS:
                // Goods use rewardItem as the goods and item id and rewardValue as the shown
                // count.
                GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(rewardItem);
                if (goods != null)
                {
                    item = Singleton<ItemManager>.Instance.GetItem(rewardItem);

                    if (item != null)
                    {
                        ret = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);

                        if (rewardValue > 1)
                            ret = ret + " " + rewardValue;
                    }
                }
                break;

            default:
                ret = rewardValue.ToString();
                break;
        }

        return ret;

    }

    /// <summary>
    /// Currency rewards put the icon left of the text. The icon moves left by half of (3 + 15 ×
    /// length), and the text moves right by (3 + 32) / 2 = 17.5. Example: a three-character value
    /// puts the icon 24 units left. Items and goods center the icon 5 units up and the text 53
    /// units below in the smaller font.
    /// </summary>
    public void DrawRewardInfo(gs.eREWARD_TYPE rewardtype, TexInfo rewardmarkimage, float cx, float cy, string rewardvaluestr, Color textcolor)
    {       
        if (rewardvaluestr == null)
            rewardvaluestr = string.Empty;

        float strsize = 15 * rewardvaluestr.Length;
        float strleft = 32f;
        float markmargin = 3f;

        float markalignx;
        float markaligny;
        float textalignx;
        float textaligny;

        float markscale = 1f;
        string font = rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_GOODS ? "font20" : "font30";

        // With no icon, only the text is drawn.
        if (rewardmarkimage != null)
        {
           
            markalignx = (rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_GOODS) ? 0f : -(markmargin + strsize) * 0.5f;
            markaligny = (rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_GOODS) ? -5 : 0;

            TextureMgr.Instance.DrawInfo(rewardmarkimage, cx + markalignx * SCALE, cy + markaligny * SCALE, new Vector2(markscale, markscale), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }

        if (!string.IsNullOrEmpty(rewardvaluestr))
        {
            textalignx = (rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_GOODS) ? 0f : (markmargin + strleft) * 0.5f;
            textaligny = (rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_ITEM || rewardtype == gs.eREWARD_TYPE.REWARD_TYPE_GOODS) ? 53 : 0;

            TextureMgr.Instance.DrawFont(font, cx + textalignx * SCALE, cy + textaligny * SCALE, rewardvaluestr, textcolor, TextureMgr.AlignOPT.CENTER_MID, 0, markscale, true, -1, true);
        }     
    }

    public void DrawRewardInfoBigIcon(TexInfo rewardmarkimage, float cx, float cy, string rewardvaluestr, Color textcolor)
    {
        // The icon moves left only once the text is long: xalign = min(0, 9 − 6 × length). One
        // character gives 0, and four give −15.
        float strsize      = 12f * rewardvaluestr.Length;
        float xalign       = Mathf.Min(0, 9f - strsize *0.5f);

        TextureMgr.Instance.DrawInfo(rewardmarkimage, cx + xalign * SCALE, cy + 5f * SCALE, TextureMgr.AlignOPT.CENTER_MID);
        // The count is prefixed with "x" and drawn 47 units right of the icon in an outlined font.
        TextureMgr.Instance.DrawFont("font20OutLine", cx + (xalign + 47) * SCALE, cy + 38f * SCALE, "x" + rewardvaluestr, textcolor, TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true, -1, true);        
    }
    /// <summary>
    /// Tap area for one match-type column. It passes its index to the panel and returns true even
    /// when the selection is refused.
    /// </summary>
    public class UI_GameType : GuiControl
    {
        private int mIndex;

        public UI_GameType(GuiControl parent, float fX , float fY, float fWidth, float fHeight, int index)
        {
            this.mIndex = index;
            OriginalInfo m_InfoOri = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, fX, fY, fWidth, fHeight);
            Init(parent, m_InfoOri);
        }

        public override bool onTap_1(Vector2 position)
        {
            UI_FriendsInviteWindowBG hWindow = Parent as UI_FriendsInviteWindowBG;
            if (hWindow != null)
            {
                hWindow.SelectGameType(mIndex);
            }
            return true;
        }
    }

    /// <summary>
    /// Tap area for one hole-count column; it works the same way but calls SelectGameHole.
    /// </summary>
    public class UI_GameHole : GuiControl
    {
        private int mIndex;

        public UI_GameHole(GuiControl parent, float fX, float fY, float fWidth, float fHeight, int index)
        {
            this.mIndex = index;
            OriginalInfo m_InfoOri = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, fX, fY, fWidth, fHeight);
            Init(parent, m_InfoOri);
        }

        public override bool onTap_1(Vector2 position)
        {
            UI_FriendsInviteWindowBG hWindow = Parent as UI_FriendsInviteWindowBG;
            if (hWindow != null)
            {
                hWindow.SelectGameHole(mIndex);
            }
            return true;
        }
    }

    /// <summary>
    /// Tap area for one tee column; the panel's tee rule also needs a nonzero course.
    /// </summary>
    public class UI_GameTee : GuiControl
    {
        private int mIndex;

        public UI_GameTee(GuiControl parent, float fX, float fY, float fWidth, float fHeight, int index)
        {
            this.mIndex = index;
            OriginalInfo m_InfoOri = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, fX, fY, fWidth, fHeight);
            Init(parent, m_InfoOri);
        }

        public override bool onTap_1(Vector2 position)
        {
            UI_FriendsInviteWindowBG hWindow = Parent as UI_FriendsInviteWindowBG;
            if (hWindow != null)
            {
                hWindow.SelectGameTee(mIndex);
            }
            return true;
        }
    }
}
