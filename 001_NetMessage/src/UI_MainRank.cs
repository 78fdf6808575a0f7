/*
 * Builds the ranking menu screen and its PVP ladder view. UI_MainRank fills the screen, registers
 * itself and a state-specific board in the shared MainRankActionMgr singleton, and clears those
 * references on back-key or destroy. The top bar holds a back button and a tab set whose
 * preselected tab is the child at the index of the requested state. On the PVP ladder board, a
 * scroll list, a "my info" row and an optional week-toggle button are created when the open
 * animation runs. The toggle raises an event string that the board turns into a network request
 * for the current or previous week's ranking.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_MainRank_GuildRankBtn : UI_MainMenuTopBtn
{
	public UI_MainRank_GuildRankBtn(GuiControl parent, string btnName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType) : base(parent, "tour_ranking_title_icon_support", "tour_ranking_title_icon_support_on", "SOURCECODE_1532", alignOpt, marginx, marginy, eType)
	{
	}

	/// <summary>
	/// Ignores the click if this tab is already selected or the right board is still animating, so
	/// a half-open board is never replaced. Otherwise it lets the parent tab set update the
	/// selection, switches the shared state to guild ranking, closes any open guild mission window,
	/// and requests the guild list for the current option locale with both trailing arguments zero.
	/// </summary>
	public override void ClickAction()
	{
		if (base.Clicked || Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder.IsAni())
		{
			return;
		}
		UI_MainRankTopBtnSet uI_MainRankTopBtnSet = base.Parent as UI_MainRankTopBtnSet;
		if (uI_MainRankTopBtnSet != null)
		{
			uI_MainRankTopBtnSet.ChildClick(this);
		}
		Singleton<MainRankActionMgr>.Instance.mState = MainRankActionMgr.eState.MAIN_RANKING_GUILD;
		if (UI_GuildMission.Instance != null)
		{
			UI_GuildMission.Instance.Destroy(false);
		}
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_LIST((byte)Singleton<OptionManager>.Instance.m_kCurOption.m_eLocale, 0, 0);
	}
}
public class UI_MainRankTopBtnSet : UI_MenuTopBtnSet
{
    /// <summary>
    /// The four tabs are created in this order and are assumed to land in mChildren in the same
    /// order. The integer value of p_tap therefore picks the tab to preselect. For example, a state
    /// whose value is 2 marks the third tab (world rank) as clicked.
    /// </summary>
    public UI_MainRankTopBtnSet(GuiControl parent, MainRankActionMgr.eState p_tap) : base(parent)
    {
        new UI_MainRank_PVPBtn(this, "SOURCECODE_1529", TextureMgr.AlignOPT.CENTER_TOP, -343f, 0f, ConstEHeader.EHTYPE.eUI_MAINRANK_PVP
           );
        new UI_MainRank_TourBtn(this, "SOURCECODE_1527", TextureMgr.AlignOPT.CENTER_TOP, -243f, 0f, ConstEHeader.EHTYPE.eUI_MAINRANK_PVP
           );
        new UI_MainRank_WorldRankBtn(this, "SOURCECODE_1528", TextureMgr.AlignOPT.CENTER_TOP, -143f, 0f, ConstEHeader.EHTYPE.eUI_MAINRANK_PVP
           );
        new UI_MainRank_GuildWarRankBtn(this, "SOURCECODE_2034", TextureMgr.AlignOPT.CENTER_TOP, -43f, 0f, ConstEHeader.EHTYPE.eUI_MAINRANK_PVP
           );
        // A state whose value is at or past the child count, such as one with no tab in this set,
        // leaves every tab unselected instead of indexing out of range.
        if ((int)p_tap < this.mChildren.Count)
        {
            UI_MainMenuTopBtn uI_MainMenuTopBtn = this.mChildren[(int)p_tap] as UI_MainMenuTopBtn;
            if (uI_MainMenuTopBtn != null)
            {
                uI_MainMenuTopBtn.Clicked = true;
            }
        }
    }
}
public class UI_MainRankTop : UI_MenuTop
{
    public UI_MainRankTop(GuiControl parent, MainRankActionMgr.eState p_tap) : base(parent)
    {
        new UI_MainMenuTopBackBtn(this, "SOURCECODE_234", ConstEHeader.EHTYPE.eUI_MAIM);
        new UI_MainRankTopBtnSet(this, p_tap);
    }
}
public class UI_MainRank : GuiControl
{
    public List<Gui2ImgTextBtn> m_lstBtn = new List<Gui2ImgTextBtn>();

    /// <summary>
    /// Sets the game state to MENU and publishes this control and its right board through
    /// MainRankActionMgr, which other controls read. That includes the guild tab, which checks
    /// m_UI_RightBorder.IsAni() before acting.
    /// </summary>
    public UI_MainRank(GuiControl parent, MainRankActionMgr.eState tState = MainRankActionMgr.eState.MAIN_RANKING_PVP)
    {
        OriginalInfo rect = TextureMgr.AdjRect(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height));
        this.Init(parent, rect);
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.MENU;
        float sCALE = TextureMgr.Instance.SCALE;
        new UI_MainRankTop(this, tState);
        Singleton<MainRankActionMgr>.Instance.mState = tState;
        Singleton<MainRankActionMgr>.Instance.m_UI_MainRank = this;
        // Each state gets its own board class. Guild and guild-war share UI_GuildListBoard and
        // differ only by the last flag; they use a fixed 87 offset and 120 where the others use 87
        // plus a tunable value and 130. A state not listed here leaves whatever board was already
        // stored in the manager.
        switch (tState)
        {
        case MainRankActionMgr.eState.MAIN_RANKING_TOUR:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_TourRoundRankingBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, (float)(87 + ValueTester.GetValue(2, 0)), 130);
            break;
        case MainRankActionMgr.eState.MAIN_RANKING_WR:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_WorldRankLadderBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, (float)(87 + ValueTester.GetValue(2, 0)), 130);
            break;
        case MainRankActionMgr.eState.MAIN_RANKING_PVP:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_MainRankLadderBoard_PVP(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, (float)(87 + ValueTester.GetValue(2, 0)), 130);
            break;
        case MainRankActionMgr.eState.MAIN_RANKING_GUILD:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_GuildListBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, 87f, 120, false);
            break;
        case MainRankActionMgr.eState.MAIN_RANKING_GUILD_WAR:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_GuildListBoard(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, 87f, 120, true);
            break;
        case MainRankActionMgr.eState.MAIN_RANKING_FRIEND:
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = new UI_MainRankLadderBoard_Friend(this, TextureMgr.AlignOPT.CENTER_TOP, 60f, (float)(87 + ValueTester.GetValue(2, 0)), 130);
            break;
        }
        // Entering the ranking screen hides the out-game avatar and destroys the club entity
        // before IsMainRank is raised.
        Singleton<OutGameEntityManager>.Instance.HideAvatar();
        Singleton<OutGameEntityManager>.Instance.DestroyClub();
        Singleton<MainRankActionMgr>.Instance.IsMainRank = true;
    }
    /// <summary>
    /// Back key or gamepad button 0 release returns to the main menu. The manager references and
    /// flag are cleared before the scene event so nothing keeps pointing at this screen. Returns
    /// true to mark the key as consumed; any other key returns false.
    /// </summary>
    public override bool OnKeyEvent(KeyEvent e)
    {
        if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
        {
            Singleton<MainRankActionMgr>.Instance.m_UI_MainRank = null;
            Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = null;
            Singleton<MainRankActionMgr>.Instance.IsMainRank = false;
            CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.eUI_MAIM, string.Empty);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Clears the same manager state as the back-key path, so the references are reset however the
    /// screen closes.
    /// </summary>
    public override void onDestroy()
    {
        Singleton<MainRankActionMgr>.Instance.m_UI_MainRank = null;
        Singleton<MainRankActionMgr>.Instance.m_UI_RightBorder = null;
        Singleton<MainRankActionMgr>.Instance.IsMainRank = false;
        base.onDestroy();
    }
}
public class UI_MainRankLadderBoard_PVP : UI_RightBorderWorldLadder
{
    private UI_MainRankLadderBase_PVP_Scroll m_Scroll;
    private UI_MainRankLadderPVP_Btn mRankingBtn;
    private TexInfo mTexTextBG;
    private TexInfo m_InfoBG = TaiManager.Instance.GetInfo("tour_ranking_menu_subtitlebg");
    private TexInfo m_PageBG2 = TaiManager.Instance.GetInfo("ios_img_tour_ranking_menu_titlebg");
    private TexInfo m_timeBG = TaiManager.Instance.GetInfo("tour_ranking_title_time_bg");
    private TexInfo mTopBG = TaiManager.Instance.GetInfo("guild_topbar3");
    /// <summary>
    /// Not read in the code shown here; the countdown is computed from
    /// PVPStreakInfoManager.NextweekResetTime instead.
    /// </summary>
    private DateTime RemainTime = DateTime.MinValue;
    private int MAX_NICK_NAME_WIDTH = 140;
    private string mStrLadderPoint = string.Empty;

	/// <summary>
	/// Refreshes the weekly reset times before anything reads them. It then builds the ladder-point
	/// text from two localized formats (start points and reset points) joined by the "#$#$"
	/// separator. A ladder point of zero or less is treated as not yet loaded, so match info is
	/// requested from the server.
	/// </summary>
	public UI_MainRankLadderBoard_PVP(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount) : base(parent, alignOpt, marginx, marginy, loopCount)
	{
		Singleton<PVPStreakInfoManager>.Instance.SetLastweekResetTime();
		this.mTexTextBG = TaiManager.Instance.GetInfo("ios_img_ranking_text_bg");
		this.mStrLadderPoint = string.Format("{0}#$#${1}", string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2250", false), Singleton<PVPStreakInfoManager>.Instance.RankingStartPVPPoint), string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2251", false), Singleton<PVPStreakInfoManager>.Instance.RankingResetPVPPoint));
		if (Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint <= 0)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_PVP_MATCH_INFO();
		}
	}

	/// <summary>
	/// Children are created here rather than in the constructor. Order matters: the scroll list is
	/// built, given its scrollbar and filled before the my-info row, then the base animation runs.
	/// The week toggle only exists when there are ranking rewards, so mRankingBtn can stay null.
	/// SetLayerSort runs last so it includes every child.
	/// </summary>
	public override void ActionOpenAni()
	{
		this.m_Scroll = new UI_MainRankLadderBase_PVP_Scroll(this, TextureMgr.AlignOPT.LEFT_MID, 160f, (float)ValueTester.GetValue(5, 11), 905f, (float)ValueTester.GetValue(6, 371), 3f);
		this.m_Scroll.MakeScroll(this, TextureMgr.AlignOPT.LEFT_TOP, 1067f, 97f, 378f);
		this.m_Scroll.Refresh();
		new UI_MainRankLadderBase_PVP_MyInfo(this);
		base.ActionOpenAni();
		if (Singleton<PVPStreakInfoManager>.Instance.VersusRankingRewardListCnt > 0)
		{
			this.mRankingBtn = new UI_MainRankLadderPVP_Btn(this, TextureMgr.AlignOPT.CENTER_TOP, 280f, 10f);
		}
		this.SetLayerSort();
    }
    public override void DrawBG()
    {
        base.DrawBG();
        // Both title backgrounds are centred 60 scaled units left of the board centre, at 11 and
        // 67 scaled units below its top.
        TextureMgr.Instance.DrawInfo(this.m_PageBG2, this.mRect.center.x + -60f * GuiControl.SCALE, this.mRect.y + 11f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
        TextureMgr.Instance.DrawInfo(this.m_InfoBG, this.mRect.center.x + -60f * GuiControl.SCALE, this.mRect.y + 67f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_TOP);
    }
    /// <summary>
    /// When the next weekly reset time has passed (negative tick difference), the reset times are
    /// recomputed. This keeps the countdown drawn in Draw from going negative.
    /// </summary>
    public override void Update(int timeElapsed)
    {
        if ((Singleton<PVPStreakInfoManager>.Instance.NextweekResetTime - Singleton<TimeManager>.Instance.GetCurrentTime()).Ticks < 0L)
        {
            Singleton<PVPStreakInfoManager>.Instance.SetLastweekResetTime();
        }
        base.Update(timeElapsed);
    }
    /// <summary>
    /// num/num2 are the origin of the column header row, 176 and 75 scaled units inside the board;
    /// header x positions below are offsets from it.
    /// </summary>
    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        float num = this.mRect.x + 176f * sCALE;
        float num2 = this.mRect.y + 75f * sCALE;
        base.Draw(mat);
        TimeSpan timeSpan = Singleton<PVPStreakInfoManager>.Instance.NextweekResetTime - Singleton<TimeManager>.Instance.GetCurrentTime();
        string text = string.Empty;
        // During the delay period a localized message replaces the countdown.
        if (Singleton<PVPStreakInfoManager>.Instance.IsDelayTime())
        {
            text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1363", false);
        }
        else
        {
            // Uses total hours so spans over a day still show correctly, e.g. 26h 5m 3s gives
            // "26:05:03". Above 24 hours this is replaced by the localized day format, and the
            // same span gives days 1, hours 2, minutes 5, seconds 3.
            text = string.Format("{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
            if (timeSpan.TotalHours > 24.0)
            {
                text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364", false), new object[]
                {
                    timeSpan.Days,
                    timeSpan.Hours,
                    timeSpan.Minutes,
                    timeSpan.Seconds
                });
            }
        }
        // The countdown box is shown only together with the week toggle, that is, when there are
        // ranking rewards.
        if (Singleton<PVPStreakInfoManager>.Instance.VersusRankingRewardListCnt > 0)
        {
            TextureMgr.Instance.DrawInfo(this.m_timeBG, this.mRect.x + 229f * sCALE, this.mRect.y + 37f * sCALE, TextureMgr.AlignOPT.CENTER_MID);
            TextureMgr.Instance.DrawFont("font20", this.mRect.x + 229f * sCALE, this.mRect.y + 27f * sCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1496", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
            TextureMgr.Instance.DrawFont("font20", this.mRect.x + 229f * sCALE, this.mRect.y + 47f * sCALE, text, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        }
        TextureMgr.Instance.DrawFont("font20", num, num2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1243", false), Color.gray, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawFont("font20", num + 221f * sCALE, num2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1244", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawFont("font20", num + (float)ValueTester.GetValue(20, 433) * sCALE, num2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2356", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawFont("font20", num + (float)ValueTester.GetValue(21, 565) * sCALE, num2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2249", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawFont("font20", num + (float)ValueTester.GetValue(22, 749) * sCALE, num2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2416", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawFont("font20", num + 389f * GuiControl.SCALE, num2 + -40f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2264", false), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        // The toggle is drawn explicitly after the headers and title text; it may be null when
        // there are no rewards.
        if (this.mRankingBtn != null)
        {
            this.mRankingBtn.Draw(mat);
        }
    }
    /// <summary>
    /// The toggle sends the target week as the enum name string. LAST_WEEK asks for the previous
    /// week's ranking and CURRENT_WEEK for the current one. Any other sender or string only reaches
    /// the base handler.
    /// </summary>
    protected override void RunEvent(GuiControl sender, string args)
    {
        if (sender == this.mRankingBtn)
        {
            if (args == PvPRankMgr.eWeekRanking.LAST_WEEK.ToString())
            {
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_BEFORE_RANKING();
            }
            else if (args == PvPRankMgr.eWeekRanking.CURRENT_WEEK.ToString())
            {
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANKING();
            }
        }
        base.RunEvent(sender, args);
    }
    public override void onDestroy()
    {
        base.DestroyAll();
        base.onDestroy();
    }
}
public class UI_MainRankLadderBase_PVP_Scroll : GuiListCtrl
{
    /// <summary>
    /// Rows are built at once from PvPRankMgr, so the rank data must already be loaded when the
    /// list is created.
    /// </summary>
    public UI_MainRankLadderBase_PVP_Scroll(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey, float gap) : base(parent, alignOpt, marginx, marginy, sizex, sizey, gap)
    {
        this.ResetWorldList();
    }
    public override void Refresh()
    {
        this.ResetWorldList();
    }
    /// <summary>
    /// Deleting first is required: CreateWorldList does nothing while any child exists, so this is
    /// the way to rebuild the rows.
    /// </summary>
    public void ResetWorldList()
    {
        base.DeleteAllChild();
        this.CreateWorldList();
    }
    /// <summary>
    /// Walks PvPRankMgr's first/next cursor until it returns null, adding one row per rank entry.
    /// An empty ranking produces no rows, but the position is still reset. ResetPosition and
    /// SetPos(0) lay the rows out and scroll back to the top.
    /// </summary>
    public void CreateWorldList()
    {
        if (this.mChildren.Count > 0)
        {
            return;
        }
        int cuseridx = -1;
        PvPRankData firstWorldRank = Singleton<PvPRankMgr>.Instance.GetFirstWorldRank();
        int num = 0;
        while (firstWorldRank != null)
        {
            new UI_MainRankLadderBase_PVP_InfoBase(this, firstWorldRank, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
            // The entry's login id is compared with the local player's nick to find the player's
            // own row index; cuseridx stays -1 when the player is not ranked.
            string a = CUtilPlugin.Instance.MakeString(firstWorldRank._rankInfo.rankUserData.loginId);
            if (a == Singleton<RoomManager>.Instance.MyPlayer.m_strNick)
            {
                cuseridx = num;
            }
            firstWorldRank = Singleton<PvPRankMgr>.Instance.GetNextWorldRank();
            num++;
        }
        this.ResetPosition();
        this.mPosMgr.SetPos(0f);
    }
}
public class UI_MainRankLadderBase_PVP_MyInfo : GuiControl
{
    private TexInfo _texDefault;
    private TexInfo _texProfile;
    private TexInfo _texAvatar;
    private TexInfo _texNatinal;
    private TexInfo mIconTex;
    private string strNickName;
    private bool mIsIconShow;
    private VersusGrade mGrade;
    private int MAX_NICK_NAME_WIDTH = 140;
    private TexInfo m_PartitionBG = TaiManager.Instance.GetInfo("ios_img_ranking_bg_partition");
    private TexInfo _texPartition = TaiManager.Instance.GetInfo("tour_ranking_title_can");

    /// <summary>
    /// Anchored to the parent's bottom-left, 160 units in, 905 by 70. Equipped icon data takes
    /// priority over the join-info icon id when deciding whether to show an icon, and a non-zero id
    /// means shown. The icon texture is only looked up if the icon data exists, so mIconTex can be
    /// null while mIsIconShow is true.
    /// </summary>
    public UI_MainRankLadderBase_PVP_MyInfo(GuiControl parent)
    {
        this._texDefault = TaiManager.Instance.GetInfo("ios_img_myinfo_photo");
        this._texProfile = TaiManager.Instance.GetInfo("ios_img_myinfo_profile_photoW");
        this._texAvatar = HUB2.GetUserInfoFromWWW(Singleton<LoginData>.Instance.uid);
        this._texNatinal = TaiManager.Instance.GetCountryFlag(Singleton<RoomManager>.Instance.MyPlayer.m_strNatinalCode);
        OriginalInfo rect = TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_BOT, 160f, 0f, 905f, 70f);
        this.Init(parent, rect);
        if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
        {
            this.mIsIconShow = (Singleton<IconManager>.Instance.m_EquipedIconData.m_Index != 0);
        }
        else
        {
            this.mIsIconShow = (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId != 0);
        }
        if (this.mIsIconShow)
        {
            if (Singleton<IconManager>.Instance.m_EquipedIconData != null)
            {
                if (Singleton<IconManager>.Instance.GetIconData(Singleton<IconManager>.Instance.m_EquipedIconData.m_Index) != null)
                {
                    this.mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(Singleton<IconManager>.Instance.m_EquipedIconData.m_Index).m_strIconImg);
                }
            }
            else if (Singleton<IconManager>.Instance.GetIconData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId) != null)
            {
                this.mIconTex = TaiManager.Instance.GetInfo(Singleton<IconManager>.Instance.GetIconData(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.equipIconId).m_strIconImg);
            }
            // Showing an icon narrows the nickname budget to 130, so the trimmed name is fitted to
            // (130+40) scaled width instead of (140+40).
            this.MAX_NICK_NAME_WIDTH = 130;
        }
        this.strNickName = Singleton<RoomManager>.Instance.MyPlayer.LoginID;
        if (!string.IsNullOrEmpty(this.strNickName))
        {
            this.strNickName = CUtil.Instance.StringReduece("font30_Main", this.strNickName.TrimEnd(new char[0]), (float)(this.MAX_NICK_NAME_WIDTH + 40) * GuiControl.SCALE, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f);
        }
        // Grade is derived from the current ladder point once, at construction; later ladder
        // changes need a new row.
        this.mGrade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<RoomManager>.Instance.MyPlayer.GetJoinInfo().ladderPoint);
    }
    public override void Draw(Material mat)
    {
        float sCALE = TextureMgr.Instance.SCALE;
        base.Draw(mat);
        // Three column dividers sit at tunable x offsets (defaults 400, 513, 654) and line up with
        // the header columns drawn by the board.
        TextureMgr.Instance.DrawInfo(this._texPartition, this.mRect.x + (float)ValueTester.GetValue(10, 400) * sCALE, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(this._texPartition, this.mRect.x + (float)ValueTester.GetValue(11, 513) * sCALE, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawInfo(this._texPartition, this.mRect.x + (float)ValueTester.GetValue(12, 654) * sCALE, this.mRect.center.y, TextureMgr.AlignOPT.CENTER_MID);
        float num = 25f;
        TextureMgr.Instance.DrawInfo(this._texDefault, new Vector2(this.mRect.x + (90f - num) * sCALE, this.mRect.y + this.mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        // The profile frame is drawn only when an avatar texture was obtained; the default photo
        // underneath is always drawn.
        if (this._texAvatar != null)
        {
            TextureMgr.Instance.DrawInfo(this._texProfile, new Vector2(this.mRect.x + (90f - num) * sCALE, this.mRect.y + this.mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawInfo(this._texAvatar, new Vector2(this.mRect.x + (90f - num) * sCALE, this.mRect.y + this.mRect.height * 0.5f), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TexInfo gradeRankingBG = TextureMgr.Instance.GetGradeRankingBG((NetMessage.eCHAR_GRADE)Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
        if (gradeRankingBG != null)
        {
            TextureMgr.Instance.DrawInfo(gradeRankingBG, new Vector2(this.mRect.x + (60f - num) * sCALE, this.mRect.y + this.mRect.height * 0.8f), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawFont("font20OutLine", this.mRect.x + (60f - num) * sCALE, this.mRect.y + this.mRect.height * 0.8f, Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        TextureMgr.Instance.DrawInfo(this._texNatinal, new Vector2(this.mRect.x + (155f - num) * sCALE, this.mRect.center.y), new Vector2(0.395f, 0.395f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        float num2 = 0f;
        // With an icon the nickname shifts 32 units right, e.g. from x+160 to x+192 scaled,
        // leaving room for the icon at x+170.
        if (this.mIsIconShow)
        {
            num2 = 32f;
            TextureMgr.Instance.DrawInfo(this.mIconTex, new Vector2(this.mRect.x + 170f * GuiControl.SCALE, this.mRect.center.y), new Vector2(0.9f, 0.9f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + (160f + num2) * GuiControl.SCALE, this.mRect.center.y, this.strNickName, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
        // No grade means a null emblem texture is passed to DrawInfo.
        TexInfo info = (this.mGrade != null) ? TaiManager.Instance.GetInfo(this.mGrade.m_strImgGradeEmblem) : null;
        TextureMgr.Instance.DrawInfo(info, new Vector2(this.mRect.x + (float)ValueTester.GetValue(14, 459) * sCALE, this.mRect.center.y), Vector2.one * 0.36f, Color.white, TextureMgr.AlignOPT.CENTER_MID);
        TextureMgr.Instance.DrawFont("font20", this.mRect.x + (float)ValueTester.GetValue(15, 580) * sCALE, this.mRect.center.y, Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LC_KR);
    }
    /// <summary>
    /// Returns null for any grade outside the 12 table entries, e.g. a negative value or 12 and
    /// above.
    /// </summary>
    private TexInfo GetGradeMedal(NetMessage.eCHAR_GRADE grade)
    {
        int num = (int)grade;
        if (num < 0 || num >= UI_MainRankLadderBase_PVP_MyInfo.mGradeIcon.Length)
        {
            return null;
        }
        return UI_MainRankLadderBase_PVP_MyInfo.mGradeIcon[(int)grade];
    }
    /// <summary>
    /// Touching the player's own row requests their friend info by user id, then normal touch
    /// handling continues.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        if (Singleton<RoomManager>.Instance.MyPlayer != null)
        {
            Singleton<FriendsInfoManager>.Instance.RequestFriendInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.uId);
        }
        return base.onTouchUp_1(position);
    }
    /// <summary>
    /// Indexed by eCHAR_GRADE value; entries 0 and 1 share the beginner background.
    /// </summary>
    private static TexInfo[] mGradeIcon = new TexInfo[]
    {
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_beginner"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_beginner"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_junior"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_amateur"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_semipro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_pro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_tourpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_nationalman"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_worldclass"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_masterpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_honorpro"),
        TaiManager.Instance.GetInfo("ios_img_main_ranking_lvbg_legend")
    };
}
public class UI_MainRankLadderPVP_Btn : Gui2ImgTextBtn
{
    private float mTime;
    private string mCurrentWeek = string.Empty;
    private string mLastWeek = string.Empty;
    /// <summary>
    /// Seconds the toggle stays disabled after a click; mTime starts at 0, so the button is enabled
    /// from the first update.
    /// </summary>
    private float mCoolTime = 2f;

	public UI_MainRankLadderPVP_Btn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) : base(parent, "toggle", "toggle", "TEXT", "font20", Color.black, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.eUI_MAINRANK_PVP
		, 0.8f, false)
	{
		this.mCurrentWeek = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2019", false);
		this.mLastWeek = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2020", false);
		this.SetText();
	}

	/// <summary>
	/// Re-enables the button once the cooldown end time set in ClickAction has passed.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		if (Time.time > this.mTime)
		{
			this.Enable = true;
		}
		base.Update(timeElapsed);
	}

	/// <summary>
	/// Shows the label of the week being viewed. A WeekRanking value other than the two handled
	/// leaves the previous text.
	/// </summary>
	private void SetText()
	{
		PvPRankMgr.eWeekRanking weekRanking = Singleton<PvPRankMgr>.Instance.WeekRanking;
		if (weekRanking != PvPRankMgr.eWeekRanking.CURRENT_WEEK)
		{
			if (weekRanking == PvPRankMgr.eWeekRanking.LAST_WEEK)
			{
				this.mBtnText = this.mLastWeek;
			}
		}
		else
		{
			this.mBtnText = this.mCurrentWeek;
		}
	}

	public override void Refresh()
	{
		this.SetText();
	}

	/// <summary>
	/// Raises the opposite week: CURRENT_WEEK while viewing the current week gives LAST_WEEK,
	/// anything else gives CURRENT_WEEK. The board's RunEvent matches this sender and string. The
	/// button is then disabled for mCoolTime seconds, e.g. a click at 10.0 re-enables after 12.0,
	/// so requests cannot be repeated quickly.
	/// </summary>
	public override void ClickAction()
	{
		this.RunEvent(this, (Singleton<PvPRankMgr>.Instance.WeekRanking != PvPRankMgr.eWeekRanking.CURRENT_WEEK) ? PvPRankMgr.eWeekRanking.CURRENT_WEEK.ToString() : PvPRankMgr.eWeekRanking.LAST_WEEK.ToString());
		this.mTime = Time.time + this.mCoolTime;
		this.Enable = false;
		base.ClickAction();
	}
}
