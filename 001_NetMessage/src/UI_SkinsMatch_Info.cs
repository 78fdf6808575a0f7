/*
 * Several lobby and match widgets are drawn here, each a GuiControl that reads shared manager
 * singletons, caches what it needs in its constructor and renders it in Draw. The skins-match
 * panel shows the selected round's win reward and clover count. Two countdown controls track a
 * deadline against TimeManager's clock in Update; once time runs out, only the room master clears
 * locks, sends the room-start request and destroys the control. The world-rank list scroll adds
 * one button per joining player, and a button loads that player's avatar when clicked. The quest
 * star row totals star counts for a tournament and cross-fades an event timer between its open and
 * closed looks.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using gs;
using NetMessage;

/// <summary>
/// Panel centered on its parent and sized to its background texture; the reward and clover values
/// are snapshots taken in the constructor and are not refreshed while the panel lives.
/// </summary>
public class UI_SkinsMatch_Info : GuiControl
{

    TexInfo m_BG;
    VersusGrade m_MyGrade;
    VersusGrade m_MyRewardGrade;
    /// <summary>
    /// Set only through SetPoint; it stays null until then or when the login id matches no player,
    /// which is why Draw checks it.
    /// </summary>
    NetPlayerBase kRivalPlayer;
    
    TexInfo m_Clover;
    /// <summary>
    /// Holds the ready-to-draw text, either "x" followed by the win point or "-", so Draw does no
    /// formatting for it.
    /// </summary>
    string mWinCloverCnt = string.Empty;
    /// <summary>
    /// Kept as an attach-item type so it can index REWARD_ICON directly; if the reward type matches
    /// none of the four mapped kinds it keeps the enum's default value.
    /// </summary>
    NetMessage.eATTACH_ITEM_TYPE mWinRewardType;
    int mWinRewardCnt;
    /// <summary>
    /// Indexed by an attach-item type cast to int; only the four slots filled in the constructor
    /// hold textures, the rest stay null.
    /// </summary>
    TexInfo[] REWARD_ICON = new TexInfo[14];

    public UI_SkinsMatch_Info(GuiControl parent)
    {        
        m_BG = TaiManager.Instance.GetInfo("ios_skinsmatch_wait_vs");
        // The background must be loaded first because its width and height size the control's
        // rect, placed 30 units below the parent's center.
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.CENTER_MID, 0, 30, m_BG.Width, m_BG.Height);
        Init(parent, rect);


        
        m_Clover = TaiManager.Instance.GetInfo("ios_skinsmatch_wait_clover");


        REWARD_ICON[(int)NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_CASH] = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
        REWARD_ICON[(int)NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_GP] = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
        REWARD_ICON[(int)NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_PROF_EXP] = TaiManager.Instance.GetInfo("ios_img_main_mileage");
        REWARD_ICON[(int)NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_HEART] = TaiManager.Instance.GetInfo("ios_img_main_drink");

        // The clover text is chosen once here: a count only while the clover box is proceeding,
        // otherwise a dash.
        if (GambleMatchManager.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.Proceeding)
        {
            mWinCloverCnt = string.Format("x{0}", GambleMatchManager.Instance.GetGambleMatchBoxPointInfoData().mWinPoint);
        }
        else
        {
            mWinCloverCnt = "-";
        }

        // The reward is looked up by the index of the currently selected round, so the panel
        // reflects whichever round was selected when it was built.
        GambleMatchSkinsRewardData RewardData = GambleMatchManager.Instance.GetRewardSkinsWithMatchID(GambleMatchManager.Instance.SelectRound.Index);
        mWinRewardCnt = RewardData.mWinRewardCnt;

        // Gamble reward kinds are mapped onto attach-item types so they share icons; a chip reward
        // is shown with the icon stored in the PROF_EXP slot.
        if (RewardData.mRewardType == gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CASH)
        {
            mWinRewardType = NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_CASH;
        }
        else if(RewardData.mRewardType == gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_GP)
        {
            mWinRewardType = NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_GP;
        }
        else if (RewardData.mRewardType == gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_CHIP)
        {
            mWinRewardType = NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_PROF_EXP;
        }
        else if (RewardData.mRewardType == gs.GAMBLE_REWARD_TYPE.GAMBLE_REWARD_TYPE_HEART)
        {
            mWinRewardType = NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_HEART;
        }
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
    }

    /// <summary>
    /// Only resolves the rival by login id and stores the result; nothing else is changed.
    /// </summary>
    public void SetPoint(string tRivalName)
    {
        kRivalPlayer = RoomManager.Instance.GetPlayerByLoginId(tRivalName);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);

        // Background goes first so the title, icons and numbers drawn after it appear on top.
        TextureMgr.Instance.DrawInfo(m_BG, mRect.center.x, mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);

        // Title text is placed 27 scaled units above the panel's center.
        TextureMgr.Instance.DrawFont("font30", mRect.center.x, mRect.center.y + -27f * SCALE, LocalizedMgr.Instance.GetLocalText("SOURCECODE_2224", true), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);

        // Both number texts sit 12 scaled units right of center, so the reward count and clover
        // count line up in one column.
        float itemsNumX = 12 * SCALE;
        float itemsNumY = 12 * SCALE;

        // Reward icon is left-aligned 95 scaled units left of center and enlarged to 1.2 times its
        // size; its number is drawn 2 units lower than the icon's middle.
        TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)mWinRewardType], mRect.center.x - (95) * SCALE,
            mRect.center.y + (10) * SCALE, new Vector2(1.2f, 1.2f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x + itemsNumX, mRect.center.y + (12) * SCALE, mWinRewardCnt.ToString(), Color.white,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);

        // Clover icon and its green count share the row 58 scaled units below center, 48 units
        // under the reward row.
        TextureMgr.Instance.DrawInfo(m_Clover, mRect.center.x - (90) * SCALE,
            mRect.center.y + (58) * SCALE, TextureMgr.AlignOPT.LEFT_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.center.x + itemsNumY, mRect.center.y + (58) * SCALE, mWinCloverCnt, gsColor.Green,
            TextureMgr.AlignOPT.CENTER_MID, 0, 0.7f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);

        if (PVPLobbyManager.Instance.RivalEntered && kRivalPlayer != null)
        {
        }
    }

    /// <summary>
    /// Centers an icon plus "xN" text group on fX: with an icon 40 wide, SCALE 1 and text 30 wide,
    /// the icon starts at fX - 35 + 2; the text follows 2 units after the icon. Returns fX
    /// unchanged.
    /// </summary>
    float DrawRewardText(float fX, float fY, NetMessage.eATTACH_ITEM_TYPE eType, int iValue, int iCount)
    {
        float dFontSize = 1f;
        int iTestValue = ValueTester.GetValue(20);

        // Only the four kinds that have icons in REWARD_ICON are drawn; any other type draws
        // nothing.
        if (eType == NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_CASH ||
            eType == NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_GP ||
            eType == NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_HEART ||
            eType == NetMessage.eATTACH_ITEM_TYPE.eATTACH_ITEM_TYPE_PROF_EXP)
        {
            string tStr2 = string.Format("x{0}", iCount);
            float textlength = TextureMgr.Instance.StrFontWidth("font20", tStr2, 0.8f);
            float dAviX = (fX - (REWARD_ICON[(int)eType].Width * SCALE + textlength) / 2) + 2 * SCALE;


            TextureMgr.Instance.DrawInfo(REWARD_ICON[(int)eType], dAviX, fY, Vector2.one * dFontSize, Color.white, TextureMgr.AlignOPT.LEFT_MID);

            // Text is bottom-aligned 16 scaled units below fY, starting 2 units past the icon's
            // right edge.
            Rect rt = TextureMgr.Instance.DrawFont("font20", dAviX + (REWARD_ICON[(int)eType].Width + 2) * SCALE, fY + (16) * SCALE, tStr2, Color.white,
        TextureMgr.AlignOPT.LEFT_BOT, 0, 0.8f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);
        }



        return fX;
    }
}

/// <summary>
/// Full-screen countdown overlay that locks the lobby while it runs and hands off to a room-start
/// request when it reaches zero.
/// </summary>
public class UI_SkinsMatchStartcount : GuiControl
{
    /// <summary>
    /// StartTimer is the countdown length, StartGameTime the absolute deadline; StartRemainTimer
    /// stays at MaxValue until the first Update, so Draw shows no digit before then.
    /// </summary>
    TimeSpan StartTimer = TimeSpan.MaxValue;
    TimeSpan StartRemainTimer = TimeSpan.MaxValue;
    DateTime StartGameTime = DateTime.MinValue;

    public TexInfo m_CountBG = TaiManager.Instance.GetInfo("world_readynum_bg");
    public TexInfo[] m_CountNum = new TexInfo[]
    {
        TaiManager.Instance.GetInfo("vs_ready_number_0"), TaiManager.Instance.GetInfo("vs_ready_number_1"),
        TaiManager.Instance.GetInfo("vs_ready_number_2"), TaiManager.Instance.GetInfo("vs_ready_number_3"),
        TaiManager.Instance.GetInfo("vs_ready_number_4"), TaiManager.Instance.GetInfo("vs_ready_number_5"),
        TaiManager.Instance.GetInfo("vs_ready_number_6"), TaiManager.Instance.GetInfo("vs_ready_number_7"),
        TaiManager.Instance.GetInfo("vs_ready_number_8"), TaiManager.Instance.GetInfo("vs_ready_number_9"),
    };

    public UI_SkinsMatchStartcount()
    {
        OriginalInfo rt = TextureMgr.AdjRect(new Rect(0, 0, Screen.width, Screen.height));
        Init(GuiManager.Instance.Canvas, rt);

        // mStartCount seconds are split into minutes and seconds, e.g. 75 becomes 1 minute 15
        // seconds.
        TimeSpan showtime = new TimeSpan(0, GambleMatchManager.Instance.mStartCount / 60, GambleMatchManager.Instance.mStartCount % 60);
        StartTimer = showtime;
        // The deadline is stored as an absolute time so the countdown is recomputed from the clock
        // each frame instead of summing frame times.
        StartGameTime = TimeManager.Instance.GetCurrentTime();
        StartGameTime = StartGameTime.Add(StartTimer);
        // Set on creation; within these controls it is cleared only by the room master's Update
        // once the deadline passes.
        GambleMatchManager.Instance.LobbyLock = true;
    }

    public override void Update(int timeElapsed)
    {
        // Recomputed from the shared clock every frame; timeElapsed is not used.
        StartRemainTimer = StartGameTime - TimeManager.Instance.GetCurrentTime();

        if (StartRemainTimer.TotalMilliseconds <= 0)
        {
            // Non-master clients return here every frame after the deadline, keeping the overlay
            // and the lobby lock; only the master clears the lock, sends the start request and
            // removes the control.
            if (!RoomManager.Instance.IsMaster(RoomManager.Instance.MyPlayer.UniqueID))
                return;

            GambleMatchManager.Instance.LobbyLock = false;
            // The block reservation is set before the start request is sent, and the control
            // destroys itself right after so the request goes out once.
            CNetwork.Instance.SetBlockReservation(22034, true);
            CNetwork.Instance.GAME_REQ_ROOM_START();
            this.Destroy();
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // An almost fully transparent black rect covering the screen.
        TextureMgr.Instance.DrawSolidRect(new Rect(0, 0, Screen.width, Screen.height), new Color(0, 0, 0, 0.01f));

        // A digit appears only while between 0 and 100 seconds remain.
        if (StartRemainTimer.TotalSeconds < 100 && StartRemainTimer.TotalSeconds >= 0)
        {
            // Adding 1 makes the shown number round up: 4.3 seconds shows 5, 0.2 seconds shows 1;
            // the cap keeps it at two digits.
            int showNum = Mathf.Min((int)StartRemainTimer.TotalSeconds + 1, 99);
            DrawNum(showNum, Screen.width/2, Screen.height/2);
        }
    }

    /// <summary>
    /// Splits num into tens and ones digits, e.g. 37 gives 3 and 7. A single digit is centered on
    /// (x, y); two digits start 36 scaled units left of x, the ones digit placed one tens-digit
    /// width further right.
    /// </summary>
    public void DrawNum(int num, float x, float y)
    {
        float scale = TextureMgr.Instance.SCALE;
        int tmp2 = num / 10;
        int tmp = num % 10;

        if (tmp2 > 10)
            return;

        // Both offsets are zero, so the background and digits are positioned by x and y alone.
        int idx1 = 0;
        int idx2 = 0;

        TextureMgr.Instance.DrawInfo(m_CountBG, x + idx1 * scale, y + idx2 * scale, TextureMgr.AlignOPT.CENTER_MID);

        if (tmp2 == 0)
            TextureMgr.Instance.DrawInfo(m_CountNum[tmp], x + idx1 * scale, y + idx2 * scale, TextureMgr.AlignOPT.CENTER_MID);
        else
        {
            TextureMgr.Instance.DrawInfo(m_CountNum[tmp2], x + (idx1-36) * scale, y + idx2 * scale, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(m_CountNum[tmp], x + (idx1 - 36 + m_CountNum[tmp2].Width) * scale, y + idx2 * scale, TextureMgr.AlignOPT.CENTER_MID);
        }
    }
}

/// <summary>
/// Half-transparent black panel whose size and spacing come from fixed bases plus ValueTester
/// adjustments.
/// </summary>
public class UI_LobbyTourInfo : GuiControl
{
    public UI_LobbyTourInfo(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 200 + ValueTester.GetValue(0), 300 + ValueTester.GetValue(1));
        Init(parent, rt);
    }


    /// <summary>
    /// Unscaled layout values; SCALE is applied where they are used.
    /// </summary>
    float WIDTH_FIRST_BLANK = 10 + ValueTester.GetValue(3);
    float HEIGHT_FIRST_LINE = 10 + ValueTester.GetValue(4);
    float HEIGHT_LINE_TEXT = 30 + ValueTester.GetValue(5);

    Color COLOR_BG = new Color(0, 0, 0, 0.5f);
    string m_strRound;
    string m_strRoundRank;
    string m_strBestScore;
    string m_strTopScore;



    public override void Draw(Material mat)
    {
        // Background is drawn before base.Draw so child controls render on top of it.
        TextureMgr.Instance.DrawSolidRect(mRect, COLOR_BG);

        base.Draw(mat);

        DrawTourDesc();
        DrawRank();
    }

    public void DrawTourDesc()
    {
        // Vertical center of the first text line: top margin plus half a line height, all scaled.
        float lineY = mRect.y + (HEIGHT_FIRST_LINE + HEIGHT_LINE_TEXT * 0.5f) * SCALE;
    }

    public void DrawRank()
    {
    }
}

// 월드랭킹 룸리스트 보상 버튼
public class UI_LobbyWorldRankRewardBtn : Gui2ImgBtn
{
    public UI_LobbyWorldRankRewardBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "world_reward_btn_nomal", "world_reward_btn_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.BTN_CREATE_WORLDROOM, 1)
    {
    }

    /// <summary>
    /// Opens the schedule detail only when a current competition exists; the base click behaviour
    /// runs either way, after it.
    /// </summary>
    public override void ClickAction()
    {
        if (WorldRankManager.Instance.CurrentConpetition != null)
        {
            UI_WorldRankScheduleDetailBG rankDetail = new UI_WorldRankScheduleDetailBG(false);
        }

        base.ClickAction();
    }
}

/// <summary>
/// Shows the time left before a world-rank room starts and, for the room master, starts the room
/// when time is up or the room holds 10 players.
/// </summary>
public class UI_LobbyWorldRankCounter : GuiControl
{
    /// <summary>
    /// m_RemainTime stays at MaxValue until the first Update, so Draw shows no countdown digit
    /// before that.
    /// </summary>
    DateTime m_CurrTime = DateTime.MaxValue;
    TimeSpan m_RemainTime = TimeSpan.MaxValue;
    DateTime m_CreateRoomTime = DateTime.MaxValue;

    public TexInfo m_CountBG = TaiManager.Instance.GetInfo("world_readynum_bg");
    public TexInfo m_RemainBG = TaiManager.Instance.GetInfo("world_readytime_bg");

    public TexInfo[] m_CountNum = new TexInfo[]
    {
        TaiManager.Instance.GetInfo("vs_ready_number_0"), TaiManager.Instance.GetInfo("vs_ready_number_1"),
        TaiManager.Instance.GetInfo("vs_ready_number_2"), TaiManager.Instance.GetInfo("vs_ready_number_3"),
        TaiManager.Instance.GetInfo("vs_ready_number_4"), TaiManager.Instance.GetInfo("vs_ready_number_5"),
        TaiManager.Instance.GetInfo("vs_ready_number_6"), TaiManager.Instance.GetInfo("vs_ready_number_7"),
        TaiManager.Instance.GetInfo("vs_ready_number_8"), TaiManager.Instance.GetInfo("vs_ready_number_9"),
    };

    public UI_LobbyWorldRankCounter(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
    {
        // Without a current title the constructor returns before Init, so the rect and the stored
        // times are never set.
        if (WorldRankManager.Instance.CurrentTitle == null)
        {
            return;
        }


        OriginalInfo rt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, 100, 100);
        Init(parent, rt);

   
        m_CurrTime = TimeManager.Instance.GetCurrentTime();
        // The room's creation time is converted through SetTime and kept as the base for measuring
        // how long the room has waited.
        m_CreateRoomTime = TimeManager.Instance.SetTime(RoomManager.Instance.RoomInfo.roomCreatTime);
    }

    public override void Draw(Material mat)
    {

        float scale = TextureMgr.Instance.SCALE;

        // 남은시간 표시
        string msg = string.Format("{0:00}:{1:00}",
            m_RemainTime.Minutes, m_RemainTime.Seconds);

        // Only the Minutes and Seconds components are formatted, so 65 minutes left shows as
        // 05:00.
        TextureMgr.Instance.DrawInfo(m_RemainBG, mRect.x, mRect.y, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font30", mRect.x, mRect.y, msg, gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);

        // In the last 10 seconds a large digit is drawn 89 units left and 239 units below the rect
        // origin; the clamp turns 7.8 seconds into 7 and negatives into 0.
        if (m_RemainTime.TotalSeconds < 10)
        {
            int showNum = Mathf.Clamp((int)m_RemainTime.TotalSeconds, 0, 9);
            TextureMgr.Instance.DrawInfo(m_CountBG, mRect.x + (-89) * scale, mRect.y + (239) * scale, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawInfo(m_CountNum[showNum], mRect.x + (-89) * scale, mRect.y + (239) * scale, TextureMgr.AlignOPT.CENTER_MID);

        }

        base.Draw(mat);
    }

    public override void Update(int timeElapsed)
    {
        // Time elapsed since the room was created.
        TimeSpan tTotalTime = TimeManager.Instance.GetCurrentTime() - m_CreateRoomTime;

        // A 30-second allowance added after the competition's end time.
        TimeSpan tConditionTime = new TimeSpan(0, 0, 30);

        // The title's waiting time, read as seconds.
        TimeSpan tCon = TimeSpan.FromSeconds(WorldRankManager.Instance.CurrentTitle.m_WaitingTime);

        TimeSpan tRemain = WorldRankManager.Instance.CurrentConpetition.m_EndTime - TimeManager.Instance.GetCurrentTime();
        tRemain = tRemain.Add(tConditionTime);

        // Takes the smaller of two limits: waiting time minus elapsed, and competition end plus 30
        // seconds. With waiting 120 s, elapsed 50 s and the competition ending in 20 s, the
        // choices are 70 s and 50 s, so 50 s is used.
        m_RemainTime = tCon.Subtract(tTotalTime).TotalMilliseconds > tRemain.TotalMilliseconds ? tRemain : tCon.Subtract(tTotalTime);


         // Starts when time is up or the player count is exactly 10; only the master sends the
         // request and destroys the control, other clients keep counting.
         if (m_RemainTime.TotalSeconds <= 0 || RoomManager.Instance.GetPlayerCount() == 10)
         {
             if (RoomManager.Instance.IsMaster(RoomManager.Instance.MyPlayer.UniqueID))
             {
                 CNetwork.Instance.SetBlockReservation(22034, true);
                 CNetwork.Instance.GAME_REQ_ROOM_START();
                 this.Destroy();
             }
         }

       

        base.Update(timeElapsed);
    }

    public override bool onTouchUp_1(Vector2 position)
    {
        return base.onTouchUp_1(position);
    }
}

/// <summary>
/// One row in the world-rank player list; clicking it shows that player's avatar in the lobby, and
/// it manages an add-friend button and an emotion receiver.
/// </summary>
public class UI_LobbyWorldRankBtn : UI_LobbyBaseBtn
{
    public UI_LobbyWorldRankBtn(GuiControl parent, string imgName, string downImage,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType, int nIndex,
        string name, int level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy,
        eType, nIndex, name, level, grade, uniqueid, hubid, natinalcode, kInfo)
    {
        // Kept for registering the emotion receiver in Update.
        _sUniqueId = uniqueid;
        // The add-friend button exists only in multi games and starts hidden; Update decides each
        // frame whether to show it.
        if (mIsMultiGame)
        {
            mAddFriendBtn = new UI_LobbyLobbyAddFriendBtn(this, mName, "ios_btn_game_roomlist_plus_normal", "ios_btn_game_roomlist_plus_click",
            TextureMgr.AlignOPT.RIGHT_MID, 10, 0);

            mAddFriendBtn.Hide();

        }

        // The parent is expected to be a UI_LobbyWorldRankScroll; when it holds exactly one child,
        // this row selects itself at once so the first player's avatar is shown without a tap.
        UI_LobbyWorldRankScroll kWorldRankScroll = parent as UI_LobbyWorldRankScroll;
        if (kWorldRankScroll.GetChildControlCount() == 1)
        {
            m_bNeedToSetCharacter = true;
            ClickAction();
            mClicked = true;
        }
        // A player whose roomMaster value is 0 is marked ready in the join info.
        if (mJoinInfo.roomMaster == 0)
        {
            mJoinInfo.ready = 1;
        }

        // The base flag is cleared; this class tracks emotion setup with _bCreateEmotion instead.
        mCreateEmotion = false;
    }


    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);

        if (mIsMultiGame)
        {
            // Friend status is re-read every frame so the button hides as soon as the player
            // becomes a friend; it also stays hidden on your own row.
            mIsFriend = FriendManager.Instance.IsMyFriend(mJoinInfo.hubUniqueId);
            if (mIsFriend || mIsMyPlayer)
            {
                mAddFriendBtn.Hide();
            }
            else
            {
                mAddFriendBtn.Show();
            }
        }

        // The emotion receiver is registered once, only after the right border's open animation
        // has finished, at offset (-95, -17).
        if (LobbyActionMgr.Instance.LobbyRightBorder.IsOpenAniEnd() && _bCreateEmotion)
        {
            Singleton<EmotionMgr>.Instance.AddRecvEmotion(this, _sUniqueId, -1, -95, -17, UI_EmotionRecvBtn.eEMORION_DIR.RIGHT, TextureMgr.AlignOPT.LEFT_TOP);


            _bCreateEmotion = false;
        }

        // While the row is not clicked, the flag is re-armed each frame so the next click loads
        // the avatar again.
        if (!mClicked)
            m_bNeedToSetCharacter = true;
    }


    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    /// <summary>
    /// Base click handling runs first; the avatar load then happens only if the one-shot flag is
    /// set, and the flag is consumed before anything else.
    /// </summary>
    public override void ClickAction()
    {
        base.ClickAction();

        if (m_bNeedToSetCharacter)
        {
            m_bNeedToSetCharacter = false;

            // If no player has this unique id, nothing is shown, but the flag has already been
            // cleared.
            NetPlayerBase player = RoomManager.Instance.GetPlayerByUniqueId(mJoinInfo.uniqueId);

            if (player != null)
            {
                LobbyActionMgr.Instance.SetLobbyBottom(mName, player.m_strNatinalCode, mLevel, (eCHAR_GRADE)mGrade, mJoinInfo.hubUniqueId, mJoinInfo.iconId);

                // Your own row is recognized by comparing names with your login id; it shows your
                // own avatar with your face skin instead of rebuilding it from join data.
                if (mName == RoomManager.Instance.MyPlayer.LoginID)
                {
                    OutGameEntityManager.Instance.ShowAvatar(null, null);
                    OutGameEntityManager.Instance.SetSkinColor(RoomManager.Instance.MyPlayer.m_MyInfo.faceSkin);
                }
                else
                {
                    playertype = CreateChar2Mgr.Instance.GetCharacterTypeFromArray(mJoinInfo.charType);
                    // Base body bytes are converted to ints because ShowAvatar takes an int array.
                    basebody = Array.ConvertAll(player.MakeBaseBody(), x => (int)x);
                    equippedfashionmeshs = player.MakeEquipFashionIndex();
                    equippedfashiontextures = player.MakeEquipFashionTextureIndex();
                    equippedclubtype = player.MakeEquipClubIndex();

                    // Reads the first four baseBody entries, so the array must hold at least four
                    // or this throws; index 1 is what is passed to SetSkinColor.
                    short BaseHeight = mJoinInfo.baseBody[0];
                    short muscle = mJoinInfo.baseBody[1];
                    short beauty = mJoinInfo.baseBody[2];
                    short weight = mJoinInfo.baseBody[3];

                    OutGameEntityManager.Instance.ShowAvatar(playertype, equippedfashionmeshs, equippedfashiontextures, basebody);
                    OutGameEntityManager.Instance.SetSkinColor(muscle);
                }
                // Rotation is reset after either avatar path so each newly shown avatar starts
                // facing the same way.
                OutGameEntityManager.Instance.ResetRotationAvatar();
            }
        }
    }

    protected UI_LobbyLobbyAddFriendBtn mAddFriendBtn;
    protected int playertype;
    protected int equippedclubtype;
    protected int[] equippedfashionmeshs;
    protected int[] equippedfashiontextures;
    protected int[] basebody;
    /// <summary>
    /// One-shot request to load the avatar on the next ClickAction.
    /// </summary>
    bool m_bNeedToSetCharacter;
    ushort _sUniqueId;
    /// <summary>
    /// Starts true so Update registers the emotion receiver exactly once.
    /// </summary>
    bool _bCreateEmotion = true;
}

/// <summary>
/// Scrolling list of world-rank room players that builds one button per user reported by
/// RoomManager.
/// </summary>
public class UI_LobbyWorldRankScroll : UI_LobbyBaseScroll
{
    protected TexInfo mReadyTex;
    protected TexInfo mMasterTex;

    public UI_LobbyWorldRankScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, float sizex, float sizey) :
        base(parent, alignOpt, marginx, marginy, sizex, sizey, 74)
    {
        mReadyTex = TaiManager.Instance.GetInfo("ios_img_playerlist_ready");
        mMasterTex = TaiManager.Instance.GetInfo("ios_img_playerlist_roommaster");

        // Emotion bubbles are clipped to the scroll's vertical extent.
        Singleton<EmotionMgr>.Instance.EmotionClipYMin = mRect.y;
        Singleton<EmotionMgr>.Instance.EmotionClipYMax = mRect.y + mRect.height;

        // Registers this list's add and delete handlers with the room manager, which then calls
        // AddUser as players join.
        RoomManager.Instance.Init(AddUser, DelUser);
    }

    /// <summary>
    /// For AI players the name is a localization key and is replaced by its localized text before
    /// any row is built.
    /// </summary>
    public override void AddUser(string name, byte level, int grade, ushort uniqueid, long hubid, string natinalcode, NetMessage.JOIN_INFO kInfo)
    {
        if (kInfo.aiPlayer)
        {
            name = LocalizedMgr.Instance.GetLocalText(name, false);
        }

        base.AddUser(name, level, grade, uniqueid, hubid, natinalcode, kInfo);



        // The new row's index is the current user count; the count is then advanced and children
        // realigned so rows stay in join order.
        new UI_LobbyWorldRankBtn(this, "ios_btn_game_roomlist_normal", "ios_btn_game_roomlist_click", TextureMgr.AlignOPT.LEFT_TOP, 0, 0, ConstEHeader.EHTYPE.BTN_CREATE_WORLDROOM, mUserCount,
            name, level, grade, uniqueid, hubid, natinalcode, kInfo);


        mUserCount++;

        AlignChild();
    }
}
/// <summary>
/// 로비에서 별 총갯수 계산하기
/// </summary>
public class UI_QuestTotalStar : GuiControl
{
    protected TexInfo _starDeclear;
    protected TexInfo _starClear;

    protected int _totalStar;
    protected int _clearStar;
    protected int _tournamentIndex;
    protected eDRAW_ALIGN _drawAlign = eDRAW_ALIGN.ALIGN_LEFT;
    protected TexInfo mTexEventBG;
    protected TexInfo mTexEventBG_None;

    /// <summary>
    /// Unscaled horizontal step between stars; multiplied by SCALE when drawing.
    /// </summary>
    protected const float interval = 33;

    protected Tournament mSelectedTour;

    public enum eDRAW_ALIGN
    {
        ALIGN_LEFT,
        ALIGN_CENTER,
    }
    /// <summary>
    /// Fade levels for the two timer looks. The constructor zeroes the one matching the current
    /// event state, so the first draw shows no fade; later state changes fade the old look out over
    /// about a second.
    /// </summary>
    protected float mTexEventHideAlpha = 1f;
    protected float mTexEventAppearAlpha = 1f;
    public UI_QuestTotalStar(GuiControl parent, int tournamentIdx, float marginx, float marginy, float sizex, float sizey, 
        TextureMgr.AlignOPT alignOpt, eDRAW_ALIGN drawAlign = eDRAW_ALIGN.ALIGN_LEFT)
    {
        OriginalInfo rt = TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey);
        Init(parent, rt);

        _drawAlign = drawAlign;
        _starDeclear = TaiManager.Instance.GetInfo("ios_img_quest_star_normal");
        _starClear = TaiManager.Instance.GetInfo("ios_img_quest_star_clear");
        mTexEventBG = TaiManager.Instance.GetTexInfo("ios_img_enchant_eventmark");
        mTexEventBG_None = TaiManager.Instance.GetTexInfo("ios_img_enchant_eventmark_non");

        _tournamentIndex = tournamentIdx;

        // Every quest adds its star count to the total; only confirmed-cleared quests add to the
        // cleared count.
        List<QuestData> questList = QuestManager.Instance.GetQuestList(tournamentIdx, 0);

        foreach (QuestData questData in questList)
        {
            _totalStar += questData._starCount;

            if (true == questData._clearQuestConfirm)
                _clearStar += questData._starCount;
        }
        
        mSelectedTour = LobbyActionMgr.Instance.SelectTournament;

        if (mSelectedTour != null)
        {
            if (!mSelectedTour.CheckEventDateCondition(TimeManager.Instance.GetCurrentTime()))
            {
                mTexEventHideAlpha = 0;
            }
            else
            {
                mTexEventAppearAlpha = 0;
            }
        }
    }

    public override void Refresh()
    {
        base.Refresh();

        // Both counts are zeroed first so a refresh recomputes them instead of adding onto old
        // totals.
        _totalStar = 0;
        _clearStar = 0;
        List<QuestData> questList = QuestManager.Instance.GetQuestList(_tournamentIndex, 0);

        foreach (QuestData questData in questList)
        {
            _totalStar += questData._starCount;

            if (true == questData._clearQuestConfirm)
                _clearStar += questData._starCount;
        }

    }


    /// <summary>
    /// Cleared stars come first: star i uses the cleared texture while i is at most _clearStar.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float tx = 0;
        float scale = TextureMgr.Instance.SCALE;

        if (_drawAlign == eDRAW_ALIGN.ALIGN_LEFT)
        {
            for (int i = 1; i <= _totalStar; i++)
            {
                if (i <= _clearStar)
                    TextureMgr.Instance.DrawInfo(_starClear, new Vector2(mRect.x + tx * scale, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
                else
                    TextureMgr.Instance.DrawInfo(_starDeclear, new Vector2(mRect.x + tx * scale, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);

                tx += interval;
            }
        }
        else if (_drawAlign == eDRAW_ALIGN.ALIGN_CENTER)
        {
            float tTotalWidth = 0;

            // Centering uses the span between the first and last star's left edges: 5 stars give 4
            // × 33 = 132 units, so drawing starts 66 scaled units left of the rect's center.
            tTotalWidth = (_totalStar - 1) * interval;
            tTotalWidth *= scale;
            float tstartX = mRect.x + mRect.width / 2 - tTotalWidth / 2;

            for (int i = 1; i <= _totalStar; i++)
            {
                if (i <= _clearStar)
                    TextureMgr.Instance.DrawInfo(_starClear, new Vector2(tstartX + tx * scale, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);
                else
                    TextureMgr.Instance.DrawInfo(_starDeclear, new Vector2(tstartX + tx * scale, mRect.y), TextureMgr.AlignOPT.LEFT_TOP);

                tx += interval;
            }
        }

        // The timer is drawn only for event tournaments that use a date condition.
        if (mSelectedTour != null && mSelectedTour.m_bEvent && mSelectedTour.m_bUseEventDateCondition)
        {
            DrawRemainEventTime(mSelectedTour);
        }
    }

    protected void DrawRemainEventTime(Tournament selectedTour)
    {
        float scale = TextureMgr.Instance.SCALE;
        float rmPanelWidth = 0f;

        // The timer panel starts past the full star row measured from the rect's left edge: 3
        // stars give (99 + 7) scaled units.
        rmPanelWidth = _totalStar * interval;

        float tRemainPanelSizeX = (rmPanelWidth + 7) * scale;
        
        TimeSpan remainEventTime;
        remainEventTime = selectedTour.GetRemainEventTime(TimeManager.Instance.GetCurrentTime());
        UnityEngine.Color eventTimeFontColor = Color.white;

        // Open branch: more than one second remains or the date condition holds.
        if (remainEventTime.TotalSeconds > 1 || mSelectedTour.CheckEventDateCondition(TimeManager.Instance.GetCurrentTime()))
        {
            // Days are folded into hours, so 1 day 2 hours shows as 26.
            string tEventRemainTimeStr = string.Format("{0:00}:{1:00}:{2:00}",
                remainEventTime.Days * 24 + remainEventTime.Hours, remainEventTime.Minutes, remainEventTime.Seconds);

            TextureMgr.Instance.DrawInfo(mTexEventBG, new Vector2(mRect.x + tRemainPanelSizeX, mRect.y + 21 * scale), new Vector2(1.0f, 1.0f), Color.white, TextureMgr.AlignOPT.LEFT_MID);

            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + tRemainPanelSizeX + (105) * scale, mRect.y + 21 * scale,
                tEventRemainTimeStr, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 1, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);            

            if (mTexEventAppearAlpha > 0)
            {
                // Alpha drops by one per second using Time.deltaTime, so the fade takes about a
                // second of frames.
                float tHideSpeed = 1f; //초당 변하는 알파값
                Color fontEvColor = new Color(0.8f, 0.8f, 0.8f, 1);

                mTexEventAppearAlpha -= tHideSpeed * Time.deltaTime;
                eventTimeFontColor.a = Mathf.Min(Mathf.Max(mTexEventAppearAlpha, 0), 1);
                fontEvColor.a = eventTimeFontColor.a;

                TextureMgr.Instance.DrawInfo(mTexEventBG_None, new Vector2(mRect.x + tRemainPanelSizeX, mRect.y + 21 * scale), new Vector2(1.0f, 1.0f),
                      eventTimeFontColor, TextureMgr.AlignOPT.LEFT_MID);

                TextureMgr.Instance.DrawFont("font20_Main", mRect.x + tRemainPanelSizeX + (105) * scale, mRect.y + 21 * scale,
                   tEventRemainTimeStr, fontEvColor, TextureMgr.AlignOPT.CENTER_MID, 1, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);
            }

            // Re-arms the other fade so a later switch to the closed look fades the event look
            // out.
            if (mTexEventHideAlpha <= 0)
                mTexEventHideAlpha = 1;
        }
        else //오픈 시간이 지난 경우
        {
            string tEventDateStr = string.Format("{0:00}:{1:00}:{2:00}", remainEventTime.Days * 24 + remainEventTime.Hours, remainEventTime.Minutes, remainEventTime.Seconds);

            // For a negative span each component is negated so the text has no minus signs: minus
            // 1 hour 5 minutes shows as 01:05:00.
            if (remainEventTime.Ticks < 0)
            {
                tEventDateStr = string.Format("{0:00}:{1:00}:{2:00}", -(remainEventTime.Days * 24 + remainEventTime.Hours), -(remainEventTime.Minutes), -(remainEventTime.Seconds));
            }

            

            TextureMgr.Instance.DrawInfo(mTexEventBG_None, new Vector2(mRect.x + tRemainPanelSizeX, mRect.y + 21 * scale), new Vector2(1.0f, 1.0f), 
                Color.white, TextureMgr.AlignOPT.LEFT_MID);

            TextureMgr.Instance.DrawFont("font20_Main", mRect.x + tRemainPanelSizeX + (105) * scale, mRect.y + 21 * scale,
                           tEventDateStr, new Color(0.8f, 0.8f, 0.8f, 1), TextureMgr.AlignOPT.CENTER_MID, 1, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);

            if (mTexEventHideAlpha > 0)
            {
                float tHideSpeed = 1f; //초당 변하는 알파값
                Color fontEvColor = gsColor.Orange;

                mTexEventHideAlpha -= tHideSpeed * Time.deltaTime;

                eventTimeFontColor.a = Mathf.Min(Mathf.Max(mTexEventHideAlpha, 0), 1);
                fontEvColor.a = eventTimeFontColor.a;

                TextureMgr.Instance.DrawInfo(mTexEventBG, new Vector2(mRect.x + tRemainPanelSizeX, mRect.y + 21 * scale),
                    new Vector2(1.0f, 1.0f), eventTimeFontColor, TextureMgr.AlignOPT.LEFT_MID);

                TextureMgr.Instance.DrawFont("font20_Main", mRect.x + tRemainPanelSizeX + (105) * scale, mRect.y + 21 * scale, tEventDateStr, 
                    fontEvColor, TextureMgr.AlignOPT.CENTER_MID, 1, 0.9f, true, -1, true, false, eLANGUAGE_CODE.eLANGUAGE_CODE_END);
            }

            // Re-arms the open fade so a later switch back to the open look fades the closed look
            // out.
            if (mTexEventAppearAlpha <= 0)
                mTexEventAppearAlpha = 1;
        }
    }
}
