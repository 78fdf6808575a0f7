/*
 * Builds the guild panels: a weekly guild mission board, plus scrolling lists of pending guild
 * invitations and recommended guilds. UI_GuildMission loads four mission tiers from GuildManager
 * in its constructor and works out each tier's share of the top tier's fame. From those shares it
 * places the reward panels, tier markers and progress gauge, then draws everything each frame. The
 * two scroll classes clear and rebuild one row per GuildManager list entry whenever they are
 * created or refreshed. The row classes share one base that draws the guild bar and calls a
 * virtual SetButton hook, which lets each subclass add its own buttons and handle their clicks
 * through RunEvent.
 */
using UnityEngine;
using NetMessage;
using gs;
using System;

public class UI_GuildMission : UI_RightBorder2
{
    /// <summary>
    /// Set in the constructor and cleared in onDestroy, so it refers to the most recently built
    /// panel until that panel is destroyed.
    /// </summary>
    public static UI_GuildMission Instance;

    private TexInfo mBG;
    private TexInfo mGauge1;
    private TexInfo mGauge2;
    private TexInfo mGauge3;
    private TexInfo mBG2;
    private TexInfo mBottomBG;
    private TexInfo mNum1, mNum2, mNum3, mNum4;

    /// <summary>
    /// Each rate is a tier's fame target divided by the fourth tier's target, so mRate4 is 1. Draw
    /// uses these rates to place the number markers along the gauge.
    /// </summary>
    private float mRate1, mRate2, mRate3, mRate4;

    private UI_ResultGaugeNew mGauge;

    private GuildMissionDataSet mMission1;
    private GuildMissionDataSet mMission2;
    private GuildMissionDataSet mMission3;
    private GuildMissionDataSet mMission4;

    private TexInfo mEmblemBG;
    private TexInfo mEmblemImg;
    private string mFameStr;
    private string mDate;

    private int mStartIndex;

    private UI_TextBtn mVipShopBtn;

    public UI_GuildMission(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        int loopCount) : base(parent, alignOpt, marginx, marginy, loopCount)
    {
        // mInfo1 is a base-class field and is presumably drawn by DrawBG.
        mInfo1 = TaiManager.Instance.GetInfo("clubmission_bg");
        Instance = this;

        mEmblemBG = TaiManager.Instance.GetInfo(GuildManager.Instance.GetEmblemBG());
        mEmblemImg = TaiManager.Instance.GetInfo(GuildManager.Instance.GetEmblemImgName());

        mNum1 = TaiManager.Instance.GetInfo("num_board_01");
        mNum2 = TaiManager.Instance.GetInfo("num_board_02");
        mNum3 = TaiManager.Instance.GetInfo("num_board_03");
        mNum4 = TaiManager.Instance.GetInfo("num_board_04");

        mBG = TaiManager.Instance.GetInfo("clubmission_board");

        mGauge1 = TaiManager.Instance.GetInfo("gege_bar");

        mGauge3 = TaiManager.Instance.GetInfo("gage_guide");

        mBG2 = TaiManager.Instance.GetInfo("clubmission_info");
        mBottomBG = TaiManager.Instance.GetInfo("clubmission_text");

        // If any tier lookup throws ArgumentOutOfRangeException, all four tiers fall back to
        // zeroed data and the error is logged, so construction still finishes.
        try
        {
            mMission1 = GuildManager.Instance.GetMissionData(1);
            mMission2 = GuildManager.Instance.GetMissionData(2);
            mMission3 = GuildManager.Instance.GetMissionData(3);
            mMission4 = GuildManager.Instance.GetMissionData(4);
        }
        catch (ArgumentOutOfRangeException ex)
        {
            mMission1 = new GuildMissionDataSet(0, 0, 0, 0, string.Empty);
            mMission2 = new GuildMissionDataSet(0, 0, 0, 0, string.Empty);
            mMission3 = new GuildMissionDataSet(0, 0, 0, 0, string.Empty);
            mMission4 = new GuildMissionDataSet(0, 0, 0, 0, string.Empty);
            LogManager.Instance.LogError(ex.ToString());
        }

        // Example: targets 250, 500, 750 and 1000 give rates 0.25, 0.5, 0.75 and 1.
        mRate1 = (float)mMission1.mFameCount / (float)mMission4.mFameCount;
        mRate2 = (float)mMission2.mFameCount / (float)mMission4.mFameCount;
        mRate3 = (float)mMission3.mFameCount / (float)mMission4.mFameCount;

        mRate4 = (float)mMission4.mFameCount / (float)mMission4.mFameCount;

        // The second argument is the tier number and the third looks like a horizontal placement
        // for each reward panel, spaced 180 apart.
        new UI_GuildMissionReward(this, 1, 310, mMission1);
        new UI_GuildMissionReward(this, 2, 490, mMission2);
        new UI_GuildMissionReward(this, 3, 670, mMission3);
        new UI_GuildMissionReward(this, 4, 850, mMission4);

        // The gauge starts at x 288 with a length of 725.
        mGauge = new UI_ResultGaugeNew(this, TextureMgr.AlignOPT.LEFT_TOP, 288f, 287f, 725, null,
            "gage_green_1px", null
            );

        int weeklyFame = GuildManager.Instance.GetMyGuildWeeklyFame();

        // The fill is weekly fame divided by the top target, capped at 1. For example, 600 out of
        // 1000 gives 0.6, and 1500 out of 1000 still gives 1.
        mGauge.SetStart(Mathf.Min(1f, (float)(GuildManager.Instance.GetMyGuildWeeklyFame()) / (float)mMission4.mFameCount));

        // Only the percentage is capped at 100; the raw counts are shown as they are. For example,
        // 600 out of 1000 gives "60.0%(600/1000)", and 1500 out of 1000 gives "100.0%(1500/1000)".
        mFameStr = string.Format("{0:F1}%({1}/{2})", Mathf.Min(100f, ((float)GuildManager.Instance.GetMyGuildWeeklyFame() / (float)mMission4.mFameCount) * 100f), 
            GuildManager.Instance.GetMyGuildWeeklyFame(), mMission4.mFameCount);

        // The VIP store button is created only for users who are not VIP members. Its "VIPStore"
        // argument is handled in RunEvent.
        if (VIPManager.Instance.IsVipMember(true, false) == false)
        {
            mVipShopBtn = new UI_TextBtn(this, "button_normal", "button_click",
                LocalizedMgr.Instance.GetLocalText("SOURCECODE_1591", true), "VIPStore", TextureMgr.AlignOPT.LEFT_BOT,
                844, 18, false, 1f);
        }

        new UI_TextBtn(this, "button_normal", "button_click",
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1616", true), "MoreInfo", TextureMgr.AlignOPT.LEFT_BOT,
            844, 80, false, 1f);

        // UnityEngine.Random.Range with int arguments excludes the upper bound. With 5 strings
        // this gives 0, 1 or 2, and Draw reads mStartIndex and mStartIndex + 1, so at most index
        // 3. The value is chosen once per panel, so the same two strings stay on screen for the
        // panel's lifetime.
        mStartIndex = UnityEngine.Random.Range(0, GuildManager.Instance.mFameStrList.Count - 2);
    }

    /// <summary>
    /// All positions are design-space offsets multiplied by GuiControl.SCALE and added to the
    /// panel's rect. The draw order decides what overlaps what.
    /// </summary>
    public override void Draw(Material mat)
    {
        DrawBG();

        #region 상단 바
        TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x + 95f * GuiControl.SCALE, mRect.y + 20f * GuiControl.SCALE),
            new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mGauge1, new Vector2(mRect.x + 106f * GuiControl.SCALE, mRect.y + 286f * GuiControl.SCALE),
              new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);


        // Remaining time is the mission end minus the current time, taken from TimeManager rather
        // than the device clock.
        TimeSpan ts = GuildManager.Instance.GetCurMissionEndTime() - TimeManager.Instance.GetCurrentTime();

        // While time remains, days, hours, minutes and seconds go into the localized format. Once
        // the end has passed, a fixed localized message is drawn in the same spot.
        if (ts.TotalSeconds > 0)
        {
            string time = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1608", false), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);

            TextureMgr.Instance.DrawFont("font20", mRect.x + 1014f * GuiControl.SCALE, mRect.y + 44f * GuiControl.SCALE, time, new UnityEngine.Color32(111, 81, 47, 255), TextureMgr.AlignOPT.RIGHT_MID,
            0, 1.0f, true);
        }
        else
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 1014f * GuiControl.SCALE, mRect.y + 44f * GuiControl.SCALE,
          LocalizedMgr.Instance.GetLocalText("SOURCECODE_1609", true), new UnityEngine.Color32(111, 81, 47, 255), TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true);
        }

        TextureMgr.Instance.DrawFont("font20", mRect.x + 191f * GuiControl.SCALE, mRect.y + 59f * GuiControl.SCALE,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1563", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);

        TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 193f * GuiControl.SCALE, mRect.y + 145f * GuiControl.SCALE),
           new Vector2(0.88f, 0.88f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 193f * GuiControl.SCALE, mRect.y + 145f * GuiControl.SCALE),
            new Vector2(0.88f, 0.88f), Color.white, TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 191f * GuiControl.SCALE, mRect.y + 225f * GuiControl.SCALE,
            GuildManager.Instance.GetMyGuildName(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 191f * GuiControl.SCALE, mRect.y + 308f * GuiControl.SCALE,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1370", false), Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);
        #endregion

        TextureMgr.Instance.DrawFont("font20", mRect.x + 1021 * GuiControl.SCALE, mRect.y + 347 * GuiControl.SCALE,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1553", false),
            new Color32(109, 80, 46, 255), TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true);

        TextureMgr.Instance.DrawInfo(mBG2, new Vector2(mRect.x + 88f * GuiControl.SCALE, mRect.y + 376f * GuiControl.SCALE),
            new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        TextureMgr.Instance.DrawInfo(mBottomBG, new Vector2(mRect.x + 88f * GuiControl.SCALE, mRect.y + 417f * GuiControl.SCALE),
            new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // Children, such as the reward panels, gauge and buttons, are drawn at this point.
        // Everything after this loop is drawn over them: the gauge guide, tier markers and text.
        for (int i = 0; i < mChildren.Count; ++i)
        {
            mChildren[i].DrawControl(mat);
        }

        TextureMgr.Instance.DrawInfo(mGauge3, new Vector2(mRect.x + 288f * GuiControl.SCALE, mRect.y + 314f * GuiControl.SCALE),
            new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // The marker x is 280 + 720 × rate. At rate 1 that gives 1000; at 0.5 it gives 640.
        TextureMgr.Instance.DrawInfo(mNum1, mRect.x + 280f * GuiControl.SCALE + 720f * mRate1 * GuiControl.SCALE, mRect.y + 258f * GuiControl.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mNum2, mRect.x + 280f * GuiControl.SCALE + 720f * mRate2 * GuiControl.SCALE, mRect.y + 258f * GuiControl.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mNum3, mRect.x + 280f * GuiControl.SCALE + 720f * mRate3 * GuiControl.SCALE, mRect.y + 258f * GuiControl.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawInfo(mNum4, mRect.x + 280f * GuiControl.SCALE + 720f * mRate4 * GuiControl.SCALE, mRect.y + 258f * GuiControl.SCALE,
            TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 299f * GuiControl.SCALE, mRect.y + 307f * GuiControl.SCALE, mFameStr,
            Color.black, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);


        TextureMgr.Instance.DrawFont("font20", mRect.x + 117f * GuiControl.SCALE, mRect.y + 394f * GuiControl.SCALE,
            LocalizedMgr.Instance.GetLocalText("SOURCECODE_1564", true), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);
      

        // The VIP fame multiplier comes from the guild membership type. If no data is found it
        // falls back to 1, so the two formatted strings below always have a number to show.
        VIPGuildFameData vipFameData = VIPManager.Instance.GetVipGuildFameDatawithMembershipID((int)VIPManager.Instance.
                GetMembershipIDwithPresentType(MEMBERSHIPTYPE.E_MEMBERSHIP_TYPE_GUILD));
        int VIPFame = vipFameData != null ? vipFameData.VIPFame : 1;
        string str = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1554", false), VIPFame);
        string str2 = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_1556", false), VIPFame);

        // The event fame string is looked up by GuildManager.eventIndex and shown with a fixed "
        // X  2" suffix.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 237f * GuiControl.SCALE, mRect.y + 491f * GuiControl.SCALE,
            LocalizedMgr.Instance.GetLocalText(GuildManager.Instance.GetFameStrForEvent(GuildManager.Instance.eventIndex), false) + "  X  2", Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);

        TextureMgr.Instance.DrawFont("font20", mRect.x + 426f * GuiControl.SCALE, mRect.y + 508f * GuiControl.SCALE,
            str, gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);
        TextureMgr.Instance.DrawFont("font30", mRect.x + 239f * GuiControl.SCALE, mRect.y + 458f * GuiControl.SCALE,
            str2, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true);

        // Draws the two consecutive fame strings chosen in the constructor, 28 units apart
        // vertically.
        for (int i = 0; i < 2; ++i)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.x + 426f * GuiControl.SCALE, mRect.y + (433 + (28 * i)) * GuiControl.SCALE,
          LocalizedMgr.Instance.GetLocalText(GuildManager.Instance.mFameStrList[mStartIndex + i].mStr, true), Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true);
        }
    }

    /// <summary>
    /// Arguments arrive as the string tags passed to the buttons this panel owns.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (args == "VIPStore")
        {
            // The shop ID comes from the guild membership's VIP data, falling back to 1. If no
            // goods match that ID, the click does nothing.
            var curData = VIPManager.Instance.GetVipGuildFameDatawithMembershipID((int)VIPManager.Instance.
               GetMembershipIDwithPresentType(MEMBERSHIPTYPE.E_MEMBERSHIP_TYPE_GUILD));
            int shopID = curData != null ? curData.VIPShopID : 1;

            GoodsBase curGoods = GoodsManager.Instance.GetGoods(shopID);
            if (curGoods == null)
            {
                return;
            }
            UIManager.Instance.CreateMemberShipBuy(curGoods.m_iItemID, false);

        }
        else if (args == "Join")
        {
            // "Join" closes this panel; no button built in this class uses that tag.
            Destroy(false);
        }
        else if (args == "MoreInfo")
        {
            var helpType = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_GUILD;
            // A help image container is created first, and the scroll is then attached to
            // HelpManager.m_pHelpImgMain. This order matters because that container has to exist
            // before the scroll can attach to it.
            new UI_HelpImgMain(GuiManager.Instance.Canvas);
            new UI_HelpPageScroll(HelpManager.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f,
                960f, 640f, 960f, helpType);
        }
    }

    public override bool OnKeyEvent(KeyEvent e)
    {
        // Releasing the back key or gamepad button 0 is forwarded to the scene manager as a
        // back-key event. Returning true marks the key as consumed.
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType==KeyEventType.GamepadButton0_Up)
        {
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.HTYPE_BACK_KEY, string.Empty);
            return true;
        }

        return false;
    }

    public override void onDestroy()
    {
        // The static reference is cleared before base teardown so later code does not reach a
        // destroyed panel through Instance.
        Instance = null;
        base.onDestroy();
    }
}

public class UI_GuildRequestScroll : GuiScrollY_EX2
{
    public UI_GuildRequestScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
        // The scroll bar is attached to the parent at a fixed offset, and then the rows are built.
        MakeScroll(Parent, TextureMgr.AlignOPT.CENTER_TOP, -66f, 300f, 390f);
        MakeChild();
    }

    /// <summary>
    /// Removes any existing rows and creates one per scout entry, then lays them out again with
    /// ResetPosition. The same method serves both the first build and Refresh.
    /// </summary>
    private void MakeChild()
    {
        DelChild();

        for (int i = 0; i < GuildManager.Instance.mGuildScoutList.Count; i++)
        {
            // mGuildScoutList and mGuildScroutListTime are read by the same index, so the time
            // list needs at least as many entries as the scout list.
            AddChild(new UI_GuildRequestItem(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, GuildManager.Instance.mGuildScoutList[i], GuildManager.Instance.mGuildScroutListTime[i]));
        }

        ResetPosition();
    }

    public override void Refresh()
    {
        MakeChild();
    }
}

/// <summary>
/// Shared layout for a guild row: a bar background, the guild name, the member count and an emblem.
/// Subclasses add buttons by overriding SetButton.
/// </summary>
public class UI_GuildRequestOrRecommendItemBase : GuiControl
{
    protected TexInfo mBG;
    protected TexInfo mEmblemImg;
    protected GUILDLISTINFO mGuildInfo;
    protected string mGuildName = string.Empty;

    public UI_GuildRequestOrRecommendItemBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILDLISTINFO guildinfo)
    {
        mBG = TaiManager.Instance.GetInfo("ios_guild_join_bar");

        // The control's rect is sized to the bar texture. It has to be set up by Init before
        // anything reads mRect.
        OriginalInfo adjustedRect = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBG.Width, mBG.Height);
        Init(parent, adjustedRect);

        mGuildInfo = guildinfo;
        // guildName is converted to a display string once here, not on every frame.
        mGuildName = CUtilPlugin.Instance.MakeString(mGuildInfo.guildName);
        mEmblemImg = TaiManager.Instance.GetTexInfo(GuildManager.Instance.GetEmblemImgName((int)mGuildInfo.emblemId));
        // SetButton runs inside this base constructor, so subclass constructor bodies have not yet
        // run. Subclass field initializers, such as the mBtns arrays, have already run, so the
        // overrides can safely store into them.
        SetButton();
    }

    protected virtual void SetButton()
    {

    }

    public override void Draw(Material mat)
    {
        TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);

        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -113f * GuiControl.SCALE, mRect.y + 31f * GuiControl.SCALE, mGuildName,
            gs.gsColor.Orange, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true);

        // Shown as current members over the limit, for example "12/30".
        TextureMgr.Instance.DrawFont("font20", mRect.center.x + -83f * GuiControl.SCALE, mRect.y + 66f * GuiControl.SCALE,
            mGuildInfo.CurrentmemberCount + "/" + mGuildInfo.memberLimit, gs.gsColor.Sand, TextureMgr.AlignOPT.LEFT_MID, 0, 1.1f, true);

        TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 55f * GuiControl.SCALE, mRect.center.y), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // The base draw call comes last, so whatever it draws lands over the bar, text and emblem.
        base.Draw(mat);
    }
}

public class UI_GuildRequestItem : UI_GuildRequestOrRecommendItemBase
{
    private enum eBtnArgs
    {
        GUILD_INFO,
        GUILD_REQUEST_CANCEL,
        MAX,
    }

    TexInfo mGuildMark;
    DBTIMESTAMP mTimeStamp;

    /// <summary>
    /// The array is sized by the MAX sentinel, which gives one slot per button enum value.
    /// </summary>
    Gui2ImgBtn[] mBtns = new Gui2ImgBtn[(int)eBtnArgs.MAX];

    public UI_GuildRequestItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILDLISTINFO guildinfo,
        DBTIMESTAMP timestamp)
        : base(parent, alignOpt, marginx, marginy, guildinfo)
    {
        // This assignment runs after the base constructor, and therefore after SetButton.
        mTimeStamp = timestamp;
    }

    protected override void SetButton()
    {
        base.SetButton();
        // Each button's argument string is its enum name, which RunEvent parses back into the
        // enum.
        mBtns[(int)eBtnArgs.GUILD_INFO] = new Gui2ImgBtn2(this,
          "ios_guild_join_info_btn", "ios_guild_join_info_btn_on", TextureMgr.AlignOPT.CENTER_TOP, 143, 12,
          eBtnArgs.GUILD_INFO.ToString(), LocalizedMgr.Instance.GetLocalText("SOURCECODE_2273", false), Color.black, 1.1f, "font20");

        mBtns[(int)eBtnArgs.GUILD_REQUEST_CANCEL] = new Gui2ImgBtn2(this,
         "ios_guild_join_bar_btn", "ios_guild_join_bar_btn_on", TextureMgr.AlignOPT.CENTER_TOP, 143, 65,
         eBtnArgs.GUILD_REQUEST_CANCEL.ToString(), LocalizedMgr.Instance.GetLocalText("SOURCECODE_2276", false), Color.black, 1.1f, "font20");
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Enum.Parse expects args to be exactly one of the names set in SetButton.
        eBtnArgs t = (eBtnArgs)Enum.Parse(typeof(eBtnArgs), args);

        switch (t)
        {
            case eBtnArgs.GUILD_INFO:
                // The request uses the guild's name, while the cancel below uses its unique ID.
                CNetwork.Instance.GAME_REQ_GUILD_INFO(mGuildInfo.guildName);
                break;
            case eBtnArgs.GUILD_REQUEST_CANCEL:
                // The deny request is sent and the row is removed at once, without waiting for a
                // server reply. The list only rebuilds fully on the next Refresh.
                CNetwork.Instance.GAME_REQ_GUILD_SCOUT_DENY(mGuildInfo.guildUniqueId);
                Destroy(false);
                break;
            default:
                break;
        }
    }
    
}

public class UI_GuildRecommendScroll : GuiScrollY_EX2
{
    public UI_GuildRecommendScroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float pageSize)
        : base(parent, alignOpt, marginx, marginy, sizex, sizey, pageSize)
    {
            // Same structure as the request scroll, but with a different scroll bar offset and
            // length.
            MakeScroll(Parent, TextureMgr.AlignOPT.CENTER_TOP, 400f, 70f, 700f);
            MakeChild();
    }

    private void MakeChild()
    {
        DelChild();

        // One row is created per recommended guild. An empty list leaves the scroll with no rows.
        for (int i = 0; i < GuildManager.Instance.mRecommendList.Count; i++)
        {
            AddChild(new UI_GuildRecommendItem(this, TextureMgr.AlignOPT.LEFT_TOP, 0, 0, GuildManager.Instance.mRecommendList[i]));
        }

        ResetPosition();
    }

    public override void Refresh()
    {
        MakeChild();
    }
}

public class UI_GuildRecommendItem : UI_GuildRequestOrRecommendItemBase
{
    private enum eBtnArgs
    {
        GUILD_INFO,
        MAX,
    }


    /// <summary>
    /// Holds a single slot, since GUILD_INFO is the only button before MAX.
    /// </summary>
    Gui2ImgBtn[] mBtns = new Gui2ImgBtn[(int)eBtnArgs.MAX];

    public UI_GuildRecommendItem(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GUILDLISTINFO guildinfo)
        : base(parent, alignOpt, marginx, marginy, guildinfo)
    {

    }

    protected override void SetButton()
    {
        base.SetButton();

        // This is placed lower than the request row's info button (28 instead of 12) because it is
        // the only button on the bar.
        mBtns[(int)eBtnArgs.GUILD_INFO] = new Gui2ImgBtn2(this,
           "ios_guild_join_info_btn", "ios_guild_join_info_btn_on", TextureMgr.AlignOPT.CENTER_TOP, 143, 28,
           eBtnArgs.GUILD_INFO.ToString(), LocalizedMgr.Instance.GetLocalText("SOURCECODE_2273", false), Color.black, 1.1f, "font20");
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
    }

    protected override void RunEvent(GuiControl sender, string args)
    {
        // Args can only be "GUILD_INFO", the single tag this row assigns.
        eBtnArgs t = (eBtnArgs)Enum.Parse(typeof(eBtnArgs), args);

        switch (t)
        {
            case eBtnArgs.GUILD_INFO:
                CNetwork.Instance.GAME_REQ_GUILD_INFO(mGuildInfo.guildName);
                break;
            default:
                break;
        }
    }
}
