/*
 * Drives one right-side board in two modes, chosen at construction: a searchable guild list, or a
 * guild war ranking with one tab per league. In list mode, the language, join and recent toggles
 * feed RunEvent, which turns them into a GAME_REQ_GUILD_LIST request and resets paging when the
 * filter changes. In ranking mode, the tab buttons go through SetGuildWarRankingButton, which
 * stores the chosen tab in GuildWarMgr and requests the matching ranking page. Update polls the
 * on-screen keyboard for a guild-name search and refreshes the war countdown that DrawRemainTime
 * shows. The static Instance is set at construction and cleared in onDestroy.
 */
using DG.Tweening;
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_GuildListBoard : UI_RightBorder4
{
	/// <summary>
	/// Set by the constructor only after CreateChildControl has run, and reset to null in
	/// onDestroy.
	/// </summary>
	public static UI_GuildListBoard Instance;

	private NetMessage.eGUILDWAR_LEAGUE_GRADE mGuildWarRankingType;

	/// <summary>
	/// Row for the player's own guild in ranking mode; CreateChildControl destroys it through
	/// Instance when a league tab other than RANKING is current.
	/// </summary>
	public GuiControl mMyGuildWarRankList;

	private UI_GuildListCtrl mListCtrl;

	private GuiScrollImgY mScrollPosCtrl;

	private bool mIsGuildWarRankList;

	private int mStartPos;

	private string m_strTitle;

	private TexInfo mTopBG;

	private TexInfo m_InfoBG;

	private TexInfo m_PageBG2;

	private TexInfo m_timeBG;

	/// <summary>
	/// Maps language filter values 0 to 11 to their display titles; key 11 is added separately
	/// after the loop over the first eleven language codes.
	/// </summary>
	private Dictionary<byte, string> mDic;

	/// <summary>
	/// Current language filter and key into mDic; RunEvent cycles it through 0 to 11.
	/// </summary>
	private int mLang;

	private bool mJoin;

	private bool mRecent;

	private UI_TextBtn mFilterLang;

	private UI_TextBtn mFilterJoin;

	private UI_TextBtn mFilterRecent;

	private UI_TextBtn mFilterEvent;

	private UI_TextBtn mFilterText;

	/// <summary>
	/// Non-null only while a search keyboard opened by OpenKeyboard is alive; CloseKeyboard hides
	/// it and drops the reference.
	/// </summary>
	private TouchScreenKeyboard m_keyboard;

	/// <summary>
	/// Slot 0 is never filled; slots 1 to 4 hold the league tab buttons in ranking mode and stay
	/// null in list mode.
	/// </summary>
	private UI_TextBtn[] m_GuildWarRankingButton;

	private TexInfo mMyInfoTexBG;

	/// <summary>
	/// Filter values sent with the previous list request, compared in RunEvent to decide whether
	/// paging restarts at zero.
	/// </summary>
	private byte mOldSearchType;

	private int mOldLangType;

	public UI_GuildListBoard(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount, bool bGuildwarRankList = false) : base(parent, alignOpt, marginx, marginy, loopCount)
	{
		this.m_strTitle = string.Empty;
		this.mDic = new Dictionary<byte, string>();
		this.m_InfoBG = TaiManager.Instance.GetInfo("tour_ranking_menu_subtitlebg");
		this.m_PageBG2 = TaiManager.Instance.GetInfo("ios_img_tour_ranking_menu_titlebg");
		this.m_timeBG = TaiManager.Instance.GetInfo("tour_ranking_title_time_bg");
		this.m_GuildWarRankingButton = new UI_TextBtn[5];
		this.mIsGuildWarRankList = bGuildwarRankList;
		this.m_strTitle = string.Empty;
		// Fills keys 0 to 10 from the first eleven eLANGUAGE_CODE values, using each enum name as
		// the localization key.
		for (int i = 0; i < 11; i++)
		{
			NetMessage.eLANGUAGE_CODE eLANGUAGE_CODE = (NetMessage.eLANGUAGE_CODE)i;
			this.mDic.Add((byte)eLANGUAGE_CODE, Singleton<LocalizedMgr>.Instance.GetLocalText(eLANGUAGE_CODE.ToString(), true));
		}
		this.mDic.Add(11, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1569", true));
		this.mMyInfoTexBG = TaiManager.Instance.GetInfo("bar_myinfo");
		// A player with no guild starts on their own client language index; a player in a guild
		// starts on filter 11.
		if (Singleton<GuildManager>.Instance.guildInfo == null)
		{
			this.mLang = Singleton<LocalizedMgr>.Instance.LocalIndex;
		}
		else
		{
			this.mLang = 11;
		}
		// Must run after mDic, mLang and mIsGuildWarRankList are set, because CreateChildControl
		// reads all three.
		this.CreateChildControl();
		UI_GuildListBoard.Instance = this;
		this.mJoin = false;
		this.mRecent = false;
		this.mTopBG = TaiManager.Instance.GetInfo("guild_topbar3");
	}

	/// <summary>
	/// Removes only plain spaces before testing, so "   " counts as empty but a tab or other
	/// whitespace does not; throws on null.
	/// </summary>
	public bool IsEmptyString(string str)
	{
		return string.IsNullOrEmpty(str.Replace(" ", string.Empty));
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		// Recomputes the war countdown each tick so DrawRemainTime always reads a current span.
		if (this.mIsGuildWarRankList)
		{
			Singleton<GuildWarMgr>.Instance.mResultGuildWarRankTimeSpan = Singleton<GuildWarMgr>.Instance.mRemainGuildWarRankDateTime - Singleton<TimeManager>.Instance.GetCurrentTime();
		}
		// A finished keyboard with text is cut to 13 characters and sent as a guild-name search
		// unless it is all spaces, for example 15 characters sends only the first 13; the title is
		// then cleared and the keyboard closed.
		if (this.m_keyboard != null && this.m_keyboard.done)
		{
			if (this.m_keyboard.text != string.Empty)
			{
				if (this.m_keyboard.text.Length > 13)
				{
					this.m_keyboard.text = this.m_keyboard.text.Substring(0, 13);
				}
				if (!string.IsNullOrEmpty(this.m_keyboard.text) && !this.IsEmptyString(this.m_keyboard.text))
				{
					Singleton<CNetwork>.Instance.GAME_REQ_GUILD_INFO(this.m_keyboard.text.ToCharArray());
				}
				this.m_strTitle = string.Empty;
				this.CloseKeyboard();
			}
		}
		else if (this.m_keyboard != null && this.m_keyboard.active)
		{
			if (this.m_keyboard.text.Length > 13)
			{
				this.m_keyboard.text = this.m_keyboard.text.Substring(0, 13);
			}
			this.m_strTitle = this.m_keyboard.text;
		}
	}

	public void CloseKeyboard()
	{
		if (this.m_keyboard != null)
		{
			this.m_keyboard.active = false;
			this.m_keyboard = null;
		}
	}

	public void OpenKeyboard()
	{
		// Opens a new keyboard only when none is active; the first argument pre-fills the text
		// from m_strTitle.
		if (this.m_keyboard == null || !this.m_keyboard.active)
		{
			this.m_keyboard = TouchScreenKeyboard.Open(this.m_strTitle, TouchScreenKeyboardType.EmailAddress, true, false, false, false, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1631", true));
		}
	}

	public override void ActionOpenAni()
	{
		base.ActionOpenAni();
		// Ranking mode selects the tab from the player's own league grade, so guildInfo must be
		// non-null here; list mode builds the list right away.
		if (this.mIsGuildWarRankList)
		{
			this.SetGuildWarRankingButton((NetMessage.eGUILDWAR_LEAGUE_GRADE)Singleton<GuildManager>.Instance.guildInfo.leagueGrade);
			Singleton<GuildWarMgr>.Instance.SetGuildWarRankRemainTime();
		}
		else
		{
			this.MakeList();
		}
	}

	/// <summary>
	/// NONE is treated as RANKING and always refreshes; any other grade equal to the current tab
	/// returns early with no request. The page sequence is reset to 0 before either request, so a
	/// new tab always starts from the first page.
	/// </summary>
	public void SetGuildWarRankingButton(NetMessage.eGUILDWAR_LEAGUE_GRADE aGuildWarRanking)
	{
		if (aGuildWarRanking == NetMessage.eGUILDWAR_LEAGUE_GRADE.NONE)
		{
			Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType = NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING;
		}
		else
		{
			if (aGuildWarRanking == Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType)
			{
				return;
			}
			Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType = aGuildWarRanking;
		}
		this.SetGuildWarRankingButtonImage(Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType);
		Singleton<GuildManager>.Instance.mGuildWarRankListSeq = 0;
		if (Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType == NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_RANKING(Singleton<GuildManager>.Instance.mGuildWarRankListSeq);
		}
		else
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_LEAGUE_RANK(Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType);
		}
	}

	/// <summary>
	/// Lights the button whose slot index equals the grade's integer value and dims the others;
	/// null slots are skipped, so in list mode this does nothing.
	/// </summary>
	public void SetGuildWarRankingButtonImage(NetMessage.eGUILDWAR_LEAGUE_GRADE aGuildWarRanking)
	{
		for (int i = 1; i < this.m_GuildWarRankingButton.Length; i++)
		{
			if (this.m_GuildWarRankingButton[i] != null)
			{
				if ((int)aGuildWarRanking == i)
				{
					this.m_GuildWarRankingButton[i].SetButtonTexInfo("tour_ranking_title_bt_on", "tour_ranking_title_bt_on");
				}
				else
				{
					this.m_GuildWarRankingButton[i].SetButtonTexInfo("tour_ranking_title_bt_off", "tour_ranking_title_bt_off");
				}
			}
		}
	}

	protected void CreateChildControl()
	{
		// Horizontal gap between the list-mode toggles: they sit at x 100, 322 and 544.
		int num = 222;
		if (this.mIsGuildWarRankList)
		{
			// Tab i is placed at x 350 + (i - 1) * 170, so slots 1 to 4 land at 350, 520, 690 and
			// 860, and each is labelled with GuildWarMgr's league name for i.
			for (int i = 1; i < this.m_GuildWarRankingButton.Length; i++)
			{
				string leagueName = Singleton<GuildWarMgr>.Instance.GetLeagueName(i);
				this.m_GuildWarRankingButton[i] = new UI_TextBtn(this, "tour_ranking_title_bt_off", "tour_ranking_title_bt_on", leagueName, ((NetMessage.eGUILDWAR_LEAGUE_GRADE)i).ToString(), TextureMgr.AlignOPT.LEFT_TOP, 350 + (i - 1) * 170, 9f, false, 0.9f);
				this.m_GuildWarRankingButton[i].SetFontScale(0.73f);
			}
		}
		else
		{
			this.mFilterLang = new UI_TextBtn(this, "toggle", "toggle", "KK KKK", string.Empty, TextureMgr.AlignOPT.LEFT_TOP, 100f, 10f, false, 1f);
			this.mFilterJoin = new UI_TextBtn(this, "toggle", "toggle", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1567", false), string.Empty, TextureMgr.AlignOPT.LEFT_TOP, (float)(100 + num), 10f, false, 1f);
			this.mFilterRecent = new UI_TextBtn(this, "toggle", "toggle", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1569", false), string.Empty, TextureMgr.AlignOPT.LEFT_TOP, (float)(100 + num * 2), 10f, false, 1f);
			this.mFilterText = new UI_TextBtn(this, "button_event", "button_event", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1546", false), string.Empty, TextureMgr.AlignOPT.RIGHT_TOP, 220f, 10f, false, 1f);
		}
		string text = string.Empty;
		// Throws if mLang is outside 0 to 11; the constructor guarantees a valid key only if
		// LocalIndex is in that range.
		text = this.mDic[(byte)this.mLang];
		if (this.mFilterLang != null)
		{
			this.mFilterLang.SetTitle(text);
		}
		if (!this.mIsGuildWarRankList)
		{
			// Builds a fixed own-guild row from the local guild data: rankHistory[0] is used as
			// the current rank and rankHistory[1] as last week's.
			if (Singleton<GuildManager>.Instance.guildInfo != null)
			{
				NetMessage.GUILDLISTINFO guild = new NetMessage.GUILDLISTINFO();
				guild.CurrentmemberCount = Singleton<GuildManager>.Instance.guildInfo.CurrentmemberCount;
				guild.emblemId = Singleton<GuildManager>.Instance.guildInfo.emblemId;
				guild.guildName = Singleton<GuildManager>.Instance.guildInfo.guildName;
				guild.guildUniqueId = Singleton<GuildManager>.Instance.guildInfo.guildUniqueId;
				guild.memberLimit = Singleton<GuildManager>.Instance.guildInfo.memberLimit;
				guild.rank = Singleton<GuildManager>.Instance.guildInfo.rankHistory[0];
				guild.rastWeekRank = Singleton<GuildManager>.Instance.guildInfo.rankHistory[1];
				guild.weeklyFame = Singleton<GuildManager>.Instance.guildInfo.weeklyFame;
				new UI_GuildListBase(this, TextureMgr.AlignOPT.LEFT_TOP, 86f, 462f, guild, "bar_myinfo", false);
			}
		}
		else if (Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType == NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING)
		{
			// Asks the server for the player's own guild ranking row only when the RANKING tab is
			// current and leagueGrade is 4.
			if (Singleton<GuildManager>.Instance.guildInfo.leagueGrade == 4)
			{
				Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_RANKING_MY_GUILD();
			}
		}
		else if (UI_GuildListBoard.Instance != null && UI_GuildListBoard.Instance.mMyGuildWarRankList != null)
		{
			UI_GuildListBoard.Instance.mMyGuildWarRankList.Destroy(false);
		}
	}

	/// <summary>
	/// Destroys the current list at once but rebuilds it through ScheduleMgr with a delay argument
	/// of 100; MakeList then reads the stored start position.
	/// </summary>
	public void ResetList(int startScrollPos)
	{
		this.mStartPos = startScrollPos;
		if (this.mListCtrl != null)
		{
			this.mListCtrl.Destroy(false);
		}
		Singleton<ScheduleMgr>.Instance.AddFunc(new ReserveFunc(this.MakeList), 100, false);
	}

	private void MakeList()
	{
		// Both the list and its scroll bar are torn down first so that rebuilding never leaves two
		// of either; the scroll bar is created by the new list and is placed to its right.
		if (this.mListCtrl != null)
		{
			this.mListCtrl.Destroy(false);
		}
		if (this.mScrollPosCtrl != null)
		{
			this.mScrollPosCtrl.Destroy(false);
		}
		this.mListCtrl = new UI_GuildListCtrl(this, TextureMgr.AlignOPT.CENTER_TOP, -50f, 100f, 902f, 370f, this.mStartPos, this.mIsGuildWarRankList);
		this.mScrollPosCtrl = this.mListCtrl.MakeScroll2(this, TextureMgr.AlignOPT.CENTER_TOP, 411f, 103f, 367f);
	}

	public override void DrawBG()
	{
		TextureMgr.Instance.DrawInfo(this.mInfo1, new Vector2(this.mRect.x, this.mRect.y), new Vector2(Constants.NewBGScale, Constants.NewBGScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		// The top bar is drawn at unit scale, offset by 86 and 10 scaled by GuiControl.SCALE,
		// while the frame uses Constants.NewBGScale.
		TextureMgr.Instance.DrawInfo(this.mTopBG, new Vector2(this.mRect.x + 86f * GuiControl.SCALE, this.mRect.y + 10f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
	}

	public void DrawRemainTime()
	{
		TimeSpan mTimeSpan = Singleton<GuildWarMgr>.Instance.mResultGuildWarRankTimeSpan;
		string empty = string.Empty;
		// A past deadline shows 00:00:00; more than 24 whole hours uses the localized format with
		// days, hours, minutes and seconds; anything else shows total hours. For example, 25h 30m
		// gives 25 and takes the day format, while exactly 24h gives "24:00:00".
		if (mTimeSpan.TotalSeconds < 0.0)
		{
			empty = string.Format("{0:00}:{1:00}:{2:00}", 0, 0, 0);
		}
		else if ((int)mTimeSpan.TotalHours > 24)
		{
			empty = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364", false), new object[]
			{
				mTimeSpan.Days,
				mTimeSpan.Hours,
				mTimeSpan.Minutes,
				mTimeSpan.Seconds
			});
		}
		else
		{
			empty = string.Format("{0:00}:{1:00}:{2:00}", (int)mTimeSpan.TotalHours, mTimeSpan.Minutes, mTimeSpan.Seconds);
		}
		TextureMgr.Instance.DrawInfo(this.m_timeBG, this.mRect.x + 229f * GuiControl.SCALE, this.mRect.y + 37f * GuiControl.SCALE, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 229f * GuiControl.SCALE, this.mRect.y + 27f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1496", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.85f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 229f * GuiControl.SCALE, this.mRect.y + 47f * GuiControl.SCALE, empty, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
	}

	public override void Draw(Material mat)
	{
		float sCALE = TextureMgr.Instance.SCALE;
		float x = this.mRect.x;
		base.Draw(mat);
		if (this.mIsGuildWarRankList)
		{
			this.DrawRemainTime();
			// Column headers are skipped while CUtil reports a wait state; the RANKING tab uses
			// five gray headers and the league tabs use seven.
			if (CUtil.Instance.mWaitState == null)
			{
				if (Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType == NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING)
				{
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 160f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2024", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 295f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2025", false), Color.gray, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 555f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2026", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 680f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2027", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 880f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2028", false), Color.gray, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
				}
				else
				{
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 160f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2024", true), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 295f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2025", true), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 555f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2547", true), Color.yellow, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 638f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2548", true), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 715f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2549", true), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 795f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2550", true), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
					TextureMgr.Instance.DrawFont("font20", this.mRect.x + 925f * GuiControl.SCALE, this.mRect.y + 75f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2028", true), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.8f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
				}
			}
		}
		else
		{
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 175f * GuiControl.SCALE, this.mRect.y + 72f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1382", false), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 445f * GuiControl.SCALE, this.mRect.y + 72f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1383", false), Color.white, TextureMgr.AlignOPT.LEFT_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 729f * GuiControl.SCALE, this.mRect.y + 72f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1373", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
			TextureMgr.Instance.DrawFont("font20", this.mRect.x + 923f * GuiControl.SCALE, this.mRect.y + 72f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1370", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.ENGLISH);
		}
	}

	protected override void RunEvent(GuiControl sender, string args)
	{
		// The three toggle branches only change filter state and then fall through to the list
		// request at the end of the method.
		if (sender == this.mFilterLang)
		{
			// Cycles 0 to 11: after 11, the value 12 wraps back to 0.
			this.mLang++;
			if (this.mLang == 12)
			{
				this.mLang = 0;
			}
			string text = string.Empty;
			text = this.mDic[(byte)this.mLang];
			this.mFilterLang.SetTitle(text);
		}
		else if (sender == this.mFilterJoin)
		{
			// The title is set from the old flag value before the flag is flipped, so it shows the
			// label for the new state.
			if (this.mJoin)
			{
				this.mFilterJoin.SetTitle(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1567", false));
			}
			else
			{
				this.mFilterJoin.SetTitle(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1566", false));
			}
			this.mJoin = !this.mJoin;
		}
		else if (sender == this.mFilterRecent)
		{
			if (this.mRecent)
			{
				this.mFilterRecent.SetTitle(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1569", false));
			}
			else
			{
				this.mFilterRecent.SetTitle(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1568", false));
			}
			this.mRecent = !this.mRecent;
		}
		else if (sender == this.mListCtrl)
		{
			if (this.mIsGuildWarRankList)
			{
				Singleton<GuildManager>.Instance.mGuildWarRankListSeq++;
			}
			else
			{
				Singleton<GuildManager>.Instance.mListSeq++;
			}
		}
		else
		{
			// Opening the search keyboard and switching league tabs return early, so they send no
			// guild list request.
			if (sender == this.mFilterText)
			{
				this.OpenKeyboard();
				return;
			}
			if (sender == this.m_GuildWarRankingButton[1])
			{
				this.SetGuildWarRankingButton(NetMessage.eGUILDWAR_LEAGUE_GRADE.BRONZE);
				return;
			}
			if (sender == this.m_GuildWarRankingButton[2])
			{
				this.SetGuildWarRankingButton(NetMessage.eGUILDWAR_LEAGUE_GRADE.SILVER);
				return;
			}
			if (sender == this.m_GuildWarRankingButton[3])
			{
				this.SetGuildWarRankingButton(NetMessage.eGUILDWAR_LEAGUE_GRADE.GOLD);
				return;
			}
			if (sender == this.m_GuildWarRankingButton[4])
			{
				this.SetGuildWarRankingButton(NetMessage.eGUILDWAR_LEAGUE_GRADE.RANKING);
				return;
			}
			// Events not handled above go to the base class and still fall through to the list
			// request.
			base.RunEvent(sender, args);
		}
		if (!this.mIsGuildWarRankList)
		{
			// Join adds 1 and recent adds 2 to the search type, for example join only gives 1 and
			// both give 3.
			byte searchType;
			if (this.mJoin && this.mRecent)
			{
				searchType = 3;
			}
			else if (!this.mJoin && this.mRecent)
			{
				searchType = 2;
			}
			else if (this.mJoin && !this.mRecent)
			{
				searchType = 1;
			}
			else
			{
				searchType = 0;
			}
			// A changed search type or language restarts paging at sequence 0; an unchanged filter
			// keeps the current sequence, which the list control may have advanced.
			if (this.mOldSearchType != searchType || this.mOldLangType != this.mLang)
			{
				Singleton<GuildManager>.Instance.mListSeq = 0;
			}
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_LIST((byte)this.mLang, searchType, Singleton<GuildManager>.Instance.mListSeq);
			this.mOldSearchType = searchType;
			this.mOldLangType = this.mLang;
		}
	}

	public override void onDestroy()
	{
		// Resetting the shared tab to NONE means the next board's first SetGuildWarRankingButton
		// call is not skipped by the same-tab early return.
		Singleton<GuildWarMgr>.Instance.mCurrentGuildWarRankingUIType = NetMessage.eGUILDWAR_LEAGUE_GRADE.NONE;
		this.CloseKeyboard();
		UI_GuildListBoard.Instance = null;
		base.onDestroy();
	}

	public override bool OnKeyEvent(KeyEvent e)
	{
		// Handles only back key up and gamepad button 0 up; all other keys return false so they
		// pass on.
		if (e.keyType != KeyEventType.BackKey_Up && e.keyType != KeyEventType.GamepadButton0_Up)
		{
			return false;
		}
		// The first back press only dismisses an open keyboard; a press with no keyboard open asks
		// the scene manager to close the board.
		if (this.m_keyboard != null)
		{
			this.CloseKeyboard();
		}
		else
		{
			CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.UI_CLOSE, string.Empty);
		}
		return true;
	}
}
