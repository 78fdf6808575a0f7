/*
 * Builds and draws the guild war panel, picking what to show from the state held in the
 * GuildWarMgr singleton. ActionOpenAni marks the panel ready and calls ResetMemberListAndUI. For
 * the server-backed states that method only sends a request; for every other state it calls
 * ResetUI directly. ResetUI destroys all child controls and rebuilds tabs, buttons, enemy selector
 * rows or a message for the current state. Draw switches on the same state every frame, and Update
 * recomputes the countdowns stored in GuildWarMgr. When a countdown runs more than three seconds
 * past zero, Update asks the server for a fresh state.
 */
using gs;
using NetMessage;
using System;
using UnityEngine;

public class UI_GuildWar : UI_RightBorderGuildWar
{
	public static UI_GuildWar Instance;

	/// <summary>
	/// Set in the constructor from my guild's emblem. InitGuildWarSelectEnemyTeam sets it again,
	/// and InitMatchingTimeData replaces it with the league match's left emblem.
	/// </summary>
	private TexInfo mMyGuildEmblem;

	/// <summary>
	/// Only InitMatchingTimeData assigns this. DrawPreparedGuildWar and DrawSearchEnemyGuild draw
	/// it on the right side.
	/// </summary>
	private TexInfo mOpponentGuildEmblem;

	/// <summary>
	/// Passed to the my-guild tab; the constructor and InitGuildWarSelectEnemyTeam read it from
	/// GuildManager.
	/// </summary>
	private EmblemInfo mMyEmblemInfo;

	/// <summary>
	/// ResetUI reads this again before each ready or fight rebuild, so the opponent tab gets the
	/// emblem of the current opponent.
	/// </summary>
	private EmblemInfo mOpponentEmblemInfo;

	/// <summary>
	/// These atlas entries are looked up by name in field initialisers, so they resolve once per
	/// instance, before the constructor body runs.
	/// </summary>
	private TexInfo mPrepareHelpDialogBox1 = TaiManager.Instance.GetInfo("ios_guild_ready_box_01");

	private TexInfo mPrepareHelpDialogBox2 = TaiManager.Instance.GetInfo("ios_guild_ready_box_02");

	private TexInfo mPrepareHelpDialogVBar = TaiManager.Instance.GetInfo("ios_guild_ready_bg_02");

	private TexInfo mRewardInfo = TaiManager.Instance.GetInfo("ios_guild_reward_info_01");

	private TexInfo mRewardGpMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");

	private TexInfo mRewardStarMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");

	private TexInfo mGuildWarWhoIsEnemyMark = TaiManager.Instance.GetInfo("ios_guild_search_guild_01");

	private TexInfo mGuildWarGlass = TaiManager.Instance.GetInfo("ios_guild_search_guild_02");

	/// <summary>
	/// ResetUI looks this up again by the same name on every rebuild.
	/// </summary>
	private TexInfo mCenterLine = TaiManager.Instance.GetInfo("ios_guild_wait_img");

	private TexInfo mTimeBG = TaiManager.Instance.GetInfo("ios_gamble_list_time_bg");

	private TexInfo mGuildWarMark = TaiManager.Instance.GetInfo("ios_guild_search_img");

	private TexInfo mGuildWarLeftSide = TaiManager.Instance.GetInfo("ios_guild_vs_profile");

	private TexInfo mGuildBG = TaiManager.Instance.GetInfo("ios_guild_vs_bg");

	/// <summary>
	/// ResetUI sets this for the no-war and info states. Draw's GUILDWAR_NONE branch and the
	/// parameterless DrawErrorMessages show it.
	/// </summary>
	private string mStrErrorMsg = string.Empty;

	/// <summary>
	/// Filled by InitMatchingTimeData. DrawSearchEnemyGuild compares it with my guild name to
	/// decide whether the league pairing shown includes my guild.
	/// </summary>
	private string mStrLeagueLeftGuildName = string.Empty;

	private string mStrLeagueRightGuildName = string.Empty;

	/// <summary>
	/// Created only in the ready and fight states. At the end of ResetUI, a non-null value gets its
	/// help dialog flag set.
	/// </summary>
	public UI_GuildWarBase mGuildWarBase;

	public GUILD_MATCH_MEMBER_RANK mMyGuildWarMyRank;

	public GUILD_MATCH_RANK mMyGuildWarRank;

	/// <summary>
	/// Tab offsets and event ids for the two guild tabs; ResetUI passes the same values as
	/// literals.
	/// </summary>
	public const float LEFT_TAB_OFFSET_X = 95f;

	public const float RIGHT_TAB_OFFSET_X = 225f;

	public const float TAB_OFFSET_Y = 22f;

	public const string EVENT_STRING_MY_GUILD = "MY_GUILD";

	public const string EVENT_STRING_OPPONENT_GUILD = "OPPONENT_GUILD";

	public UI_GuildWarBaseTab m_MyGuildTab;

	public UI_GuildWarBaseTab m_OpponentTab;

	public UI_GuildWarRoundStartBtn m_RoundingStartBtn;

	/// <summary>
	/// Offset of the magnifier glass on a circle of radius 50, recomputed by SearchGlassUpdate and
	/// drawn by DrawSearchEnemyGuild.
	/// </summary>
	private float mGlassX;

	private float mGlassY;

	/// <summary>
	/// Angle in radians that grows by mSpeed per second. At speed 5 one full turn takes 2π/5, about
	/// 1.26 s.
	/// </summary>
	private float mRadian;

	private float mSpeed = 5f;

	private int mCount;

	/// <summary>
	/// Stays false until ActionOpenAni finishes; DrawCurrentReward draws nothing while it is false,
	/// and onDestroy clears it.
	/// </summary>
	private bool mUiReadyEnd;

	public UI_GuildWar(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, int loopCount) : base(parent, alignOpt, marginx, marginy, loopCount)
	{
		this.mUiReadyEnd = false;
		// Both emblem infos come from GuildManager. The opponent's id is cast to int from
		// m_GuildWarOpponentInfo.
		this.mMyEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo(Singleton<GuildManager>.Instance.GetMyGuildEmblemID());
		this.mOpponentEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo((int)Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo.opponentEmblemId);
		// mMyEmblemInfo is dereferenced here, so a null lookup for my guild's emblem would throw.
		// The opponent texture is left for InitMatchingTimeData.
		this.mMyGuildEmblem = TaiManager.Instance.GetInfo(this.mMyEmblemInfo.mImg);
	}

	/// <summary>
	/// Chooses between asking the server and rebuilding now. Ready and defence ask for prepare
	/// info, offence and fight ask for fight data, matching round asks for the matching list, and
	/// league match asks for round info with my league grade and the current round. Any other state
	/// calls ResetUI directly, with no request.
	/// </summary>
	public void ResetMemberListAndUI()
	{
		switch (Singleton<GuildWarMgr>.Instance.m_eGuildWarState)
		{
		case eGUILDWAR_STATE.GUILDWAR_READY:
		case eGUILDWAR_STATE.GUILDWAR_READY_DEFFENCE:
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_PREPARE_INFO();
			break;
		case eGUILDWAR_STATE.GUILDWAR_READY_OFFFENCE:
		case eGUILDWAR_STATE.GUILDWAR_FIGHT:
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_FIGHT();
			break;
		case eGUILDWAR_STATE.GUILDWAR_MATCHING_ROUND:
			Singleton<CNetwork>.Instance.GAME_REQ_GUILDWAR_MATCHING_LIST();
			break;
		case eGUILDWAR_STATE.GUILDWAR_LEAGUE_MATCH:
			Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_LEAGUE_ROUND_INFO(Singleton<GuildManager>.Instance.guildInfo.leagueGrade, Singleton<GuildWarMgr>.Instance.mGuildWarCurrentRound, true);
			break;
		default:
			this.ResetUI();
			break;
		}
	}

	/// <summary>
	/// Rebuilds the panel's children for the current state. Ready and fight states get a base view
	/// and two tabs. Matching round and league match load selector rows or emblems. The info states
	/// only store the text that Draw shows later.
	/// </summary>
	public void ResetUI()
	{
		// Clears the old child controls first, so that calling this repeatedly does not stack
		// duplicate tabs, buttons or selector rows.
		this.DestroyAll();
		switch (Singleton<GuildWarMgr>.Instance.m_eGuildWarState)
		{
		case eGUILDWAR_STATE.GUILDWAR_READY:
		case eGUILDWAR_STATE.GUILDWAR_READY_DEFFENCE:
			this.mOpponentEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo((int)Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo.opponentEmblemId);
			this.mGuildWarBase = new UI_GuildWarBase(this);
			this.m_MyGuildTab = new UI_GuildWarBaseTab(this, TextureMgr.AlignOPT.LEFT_TOP, Singleton<GuildManager>.Instance.GetMyGuildName(), 95f, 22f, "MY_GUILD", this.mMyEmblemInfo);
			// The opponent tab sits right-aligned at 225 and the my-guild tab left-aligned at 95,
			// both 22 from the top. The opponent name is built as a new string from
			// opponentGuildName.
			this.m_OpponentTab = new UI_GuildWarBaseTab(this, TextureMgr.AlignOPT.RIGHT_TOP, new string(Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo.opponentGuildName), 225f, 22f, "OPPONENT_GUILD", this.mOpponentEmblemInfo);
			// The round start button exists only during the defence round time.
			if (Singleton<GuildWarMgr>.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_Defense_Time)
			{
				this.m_RoundingStartBtn = new UI_GuildWarRoundStartBtn(this, TextureMgr.AlignOPT.CENTER_BOT, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1996", false), -67f, 15f);
				// The prepare opening plays only when GuildWarMgr requests it. Saving 1 through
				// SaveViewPrepareOpening follows right after the opening is shown.
				if (Singleton<GuildWarMgr>.Instance.mDoPrepareOpening)
				{
					new UI_GuildWarOpening(GuiManager.Instance.Canvas);
					Singleton<SaveManager>.Instance.SaveViewPrepareOpening(1);
				}
			}
			break;
		case eGUILDWAR_STATE.GUILDWAR_READY_OFFFENCE:
		case eGUILDWAR_STATE.GUILDWAR_FIGHT:
			this.mGuildWarBase = new UI_GuildWarBase(this);
			this.mOpponentEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo((int)Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo.opponentEmblemId);
			this.m_MyGuildTab = new UI_GuildWarBaseTab(this, TextureMgr.AlignOPT.LEFT_TOP, Singleton<GuildManager>.Instance.GetMyGuildName(), 95f, 22f, "MY_GUILD", this.mMyEmblemInfo);
			this.m_OpponentTab = new UI_GuildWarBaseTab(this, TextureMgr.AlignOPT.RIGHT_TOP, new string(Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentInfo.opponentGuildName), 225f, 22f, "OPPONENT_GUILD", this.mOpponentEmblemInfo);
			// Unlike the defence branch, all three conditions must hold here: offence round time,
			// the READY_OFFFENCE state (not FIGHT), and the mDoFightOpening flag. Only then does
			// the fight opening play, and its view is saved as 1.
			if (Singleton<GuildWarMgr>.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_Offense_Time && Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_READY_OFFFENCE && Singleton<GuildWarMgr>.Instance.mDoFightOpening)
			{
				new UI_GuildWarOpening(GuiManager.Instance.Canvas);
				Singleton<SaveManager>.Instance.SaveViewFightOpening(1);
			}
			break;
		case eGUILDWAR_STATE.GUILDWAR_NONE:
			this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2009", false);
			break;
		case eGUILDWAR_STATE.GUILDWAR_INFO_ERROR:
			this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1988", false);
			break;
		case eGUILDWAR_STATE.GUILDWAR_INFO_MYGUILDWAR_INFOGETTING:
			// High-rank leagues use the 2557 text, the same key that DrawSearchEnemyGuild shows
			// when my guild is not in the pairing.
			if (Singleton<GuildWarMgr>.Instance.GetIsHighRankLeague())
			{
				this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2557", false);
			}
			else
			{
				this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1990", false);
			}
			break;
		case eGUILDWAR_STATE.GUILDWAR_INFO_GETTING:
			this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1989", false);
			break;
		case eGUILDWAR_STATE.GUILDWAR_INFO_NOGUILDWAR:
			this.mStrErrorMsg = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1987", false);
			break;
		case eGUILDWAR_STATE.GUILDWAR_MATCHING_ROUND:
			// the rows to pick from until a guild is picked
			if (Singleton<GuildWarMgr>.Instance.m_bNowEnemySelectPhase)
			{
				this.InitGuildWarSelectEnemyTeam();
			}
			break;
		case eGUILDWAR_STATE.GUILDWAR_LEAGUE_MATCH:
			// Loads the emblems and guild names of my league round, which DrawSearchEnemyGuild
			// then draws.
			this.InitMatchingTimeData();
			break;
		}
		this.mCenterLine = TaiManager.Instance.GetInfo("ios_guild_wait_img");
		if (this.mGuildWarBase != null)
		{
			// The prepare help dialog is shown unless GuildWarMgr reports that rounding has ended.
			if (Singleton<GuildWarMgr>.Instance.m_bRoundingEnd)
			{
				this.mGuildWarBase.mShowPrepareHelpDialog = false;
			}
			else
			{
				this.mGuildWarBase.mShowPrepareHelpDialog = true;
			}
		}
	}

	/// <summary>
	/// Runs base updates first. The rest is skipped when no guild war exists and during the info
	/// states.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_NONE)
		{
			return;
		}
		// This range test uses the enum's numeric order, so any state declared between INFO_ERROR
		// and INFO_MYGUILDWAR_INFOGETTING is skipped too.
		if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState >= eGUILDWAR_STATE.GUILDWAR_INFO_ERROR && Singleton<GuildWarMgr>.Instance.m_eGuildWarState <= eGUILDWAR_STATE.GUILDWAR_INFO_MYGUILDWAR_INFOGETTING)
		{
			return;
		}
		this.SearchGlassUpdate();
		// Stores the remaining league time in GuildWarMgr as remain minus now. It turns negative
		// once the deadline has passed, and the draw methods read it from there.
		Singleton<GuildWarMgr>.Instance.mResultGuildWarLeagueTimeSpan = Singleton<GuildWarMgr>.Instance.mRemainGuildWarLeagueDateTime - Singleton<TimeManager>.Instance.GetCurrentTime();
		// During league round time the round deadline decides the refresh; otherwise the league
		// deadline does. Outside round time the round span keeps its last value.
		if (Singleton<GuildWarMgr>.Instance.GetNowTimeLeagueState() == eGUILD_WAR_LEAGUE_TIME_STATE.League_Round_Time)
		{
			Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan = Singleton<GuildWarMgr>.Instance.mRemainGuildWarRoundDateTime - Singleton<TimeManager>.Instance.GetCurrentTime();
			// The -3.0 s threshold gives a short grace period. For example, with the deadline at
			// 12:00:00 and now at 12:00:04 the span is -4 s, so RefreshState runs. The mRefresh
			// test stops it from sending a request on every later frame.
			if (Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan.TotalSeconds < -3.0 && !Singleton<GuildWarMgr>.Instance.mRefresh)
			{
				this.RefreshState();
			}
		}
		else if (Singleton<GuildWarMgr>.Instance.mResultGuildWarLeagueTimeSpan.TotalSeconds < -3.0 && !Singleton<GuildWarMgr>.Instance.mRefresh)
		{
			this.RefreshState();
		}
	}

	/// <summary>
	/// Recomputes the remaining league time locally, asks the server for the guild war state, and
	/// sets mRefresh so that Update stops calling this.
	/// </summary>
	public void RefreshState()
	{
		Singleton<GuildWarMgr>.Instance.SetGuildWarLeagueRemainTime();
		Singleton<CNetwork>.Instance.GAME_REQ_GUILD_WAR_STATE();
		Singleton<GuildWarMgr>.Instance.mRefresh = true;
	}

	/// <summary>
	/// Moves the glass along a circle of radius 50. For example, at mRadian = π/2 the glass offset
	/// is (0, 50). Time.deltaTime is used here, not the timeElapsed passed to Update.
	/// </summary>
	public void SearchGlassUpdate()
	{
		float num = 50f;
		this.mRadian += Time.deltaTime * this.mSpeed;
		this.mGlassX = Mathf.Cos(this.mRadian) * num;
		this.mGlassY = Mathf.Sin(this.mRadian) * num;
	}

	/// <summary>
	/// Child controls are drawn by the base first, then the state-specific overlay on top. The -50
	/// scaled offset shifts most content left of the rect centre.
	/// </summary>
	public override void Draw(Material mat)
	{
		base.Draw(mat);
		float num = -50f * GuiControl.SCALE;
		switch (Singleton<GuildWarMgr>.Instance.m_eGuildWarState)
		{
		case eGUILDWAR_STATE.GUILDWAR_READY:
		case eGUILDWAR_STATE.GUILDWAR_READY_DEFFENCE:
		case eGUILDWAR_STATE.GUILDWAR_READY_OFFFENCE:
		case eGUILDWAR_STATE.GUILDWAR_FIGHT:
			this.DrawCurrentReward();
			break;
		case eGUILDWAR_STATE.GUILDWAR_NONE:
			// The no-war view has the mark, the message and the centre line, but none of the extra
			// 2010 text line that DrawErrorMessages adds.
			TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + num, this.mRect.center.y + -100f * GuiControl.SCALE), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y, this.mStrErrorMsg, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
			TextureMgr.Instance.DrawInfo(this.mCenterLine, new Vector2(this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			break;
		case eGUILDWAR_STATE.GUILDWAR_LEAGUE_MATCH:
			this.DrawSearchEnemyGuild();
			break;
		case eGUILDWAR_STATE.GUILDWAR_MATCHING_ROUND:
			// the guild picked: ours against it
			if (!Singleton<GuildWarMgr>.Instance.m_bNowEnemySelectPhase)
			{
				this.DrawPreparedGuildWar();
			}
			break;
		case eGUILDWAR_STATE.GUILDWAR_INFO_ERROR:
		case eGUILDWAR_STATE.GUILDWAR_INFO_NOGUILDWAR:
		case eGUILDWAR_STATE.GUILDWAR_INFO_MYGUILDWAR_INFOGETTING:
		case eGUILDWAR_STATE.GUILDWAR_INFO_GETTING:
			this.DrawErrorMessages();
			break;
		// The four league timing states each show a countdown with matching help text.
		case eGUILDWAR_STATE.COMMON_LEAGUE_MATCH_OPEN:
		case eGUILDWAR_STATE.LEADUE_MATCH_CLOSED:
		case eGUILDWAR_STATE.LEAGUE_MATCH_FIGHT:
		case eGUILDWAR_STATE.LEAGUE_MATCH_RECESS:
			this.LeagueTimeHelpText(Singleton<GuildWarMgr>.Instance.m_eGuildWarState);
			break;
		}
	}

	public void DrawErrorMessages()
	{
		float num = -50f * GuiControl.SCALE;
		TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + num, this.mRect.center.y + -100f * GuiControl.SCALE), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y, this.mStrErrorMsg, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2010", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawInfo(this.mCenterLine, new Vector2(this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

	/// <summary>
	/// Same layout as the overload above, but with text supplied by the caller;
	/// DrawSearchEnemyGuild uses it for the high-rank message.
	/// </summary>
	public void DrawErrorMessages(string aErrorMessage)
	{
		float num = -50f * GuiControl.SCALE;
		TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + num, this.mRect.center.y + -100f * GuiControl.SCALE), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y, aErrorMessage, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2010", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawInfo(this.mCenterLine, new Vector2(this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

	/// <summary>
	/// Picks a help key and a countdown format key for each league state. Only the fight state
	/// counts down the round span; the others use the league span. Draw calls this only with the
	/// four states listed.
	/// </summary>
	public void LeagueTimeHelpText(eGUILDWAR_STATE aState)
	{
		float num = -50f * GuiControl.SCALE;
		string text = string.Empty;
		string aText = string.Empty;
		TimeSpan timeSpan = Singleton<GuildWarMgr>.Instance.mResultGuildWarLeagueTimeSpan;
		if (aState == eGUILDWAR_STATE.COMMON_LEAGUE_MATCH_OPEN)
		{
			text = "SOURCECODE_2512";
			aText = "SOURCECODE_2513";
		}
		else if (aState == eGUILDWAR_STATE.LEADUE_MATCH_CLOSED)
		{
			text = "SOURCECODE_2514";
			aText = "SOURCECODE_2515";
		}
		else if (aState == eGUILDWAR_STATE.LEAGUE_MATCH_RECESS)
		{
			text = "SOURCECODE_2519";
			aText = "SOURCECODE_2520";
		}
		else if (aState == eGUILDWAR_STATE.LEAGUE_MATCH_FIGHT)
		{
			text = "SOURCECODE_2517";
			aText = "SOURCECODE_2518";
			timeSpan = Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan;
		}
		string timeBuffer = string.Empty;
		// SetGuildWarRemainTimeText fills timeBuffer from the span and format key, and the result
		// is drawn at 1.3 scale in orange.
		Singleton<GuildWarMgr>.Instance.SetGuildWarRemainTimeText(timeSpan, ref timeBuffer, aText, true);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + -40f * GuiControl.SCALE, this.mRect.center.y, timeBuffer, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + -40f * GuiControl.SCALE, this.mRect.center.y + 100f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText(text, false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + num, this.mRect.center.y + -100f * GuiControl.SCALE), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mCenterLine, new Vector2(this.mRect.center.x + num, this.mRect.center.y + 115f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
	}

	/// <summary>
	/// Shows my guild against the picked enemy after the enemy select phase. A translucent tint
	/// with alpha about 0.27 covers the whole rect.
	/// </summary>
	public void DrawPreparedGuildWar()
	{
		float num = -50f * GuiControl.SCALE;
		TextureMgr.Instance.DrawSolidRect(this.mRect.xMin, this.mRect.yMin, this.mRect.xMax, this.mRect.yMax, new Color(0.5529412f, 0.46666667f, 0.31764707f, 0.27450982f));
		TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + -20f * GuiControl.SCALE, this.mRect.center.y - 70f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mMyGuildEmblem, new Vector2(this.mRect.center.x + num + -270f * GuiControl.SCALE, this.mRect.center.y + -30f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// num - -320 equals num + 320, so at SCALE 1 the opponent emblem sits 270 right of centre
		// and mine 320 left of it.
		TextureMgr.Instance.DrawInfo(this.mOpponentGuildEmblem, new Vector2(this.mRect.center.x + num - -320f * GuiControl.SCALE, this.mRect.center.y + -30f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		string text = string.Empty;
		Singleton<GuildWarMgr>.Instance.SetGuildWarRemainTimeText(Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan, ref text, "SOURCECODE_1942", false);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -30f * GuiControl.SCALE, this.mRect.center.y + 140f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2369", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.95f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -30f * GuiControl.SCALE, this.mRect.center.y + 110f * GuiControl.SCALE, text, Color.yellow, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		// The enemy name comes from m_strMatchingTimeSelectedGuildName. At SCALE 1 its x is centre
		// + 320 - 47 = 273, mirroring my name at centre - 275 - 47 = -322.
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + 320f * GuiControl.SCALE + -47f * GuiControl.SCALE, this.mRect.center.y + 60f * GuiControl.SCALE, Singleton<GuildWarMgr>.Instance.m_strMatchingTimeSelectedGuildName, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x - 275f * GuiControl.SCALE + -47f * GuiControl.SCALE, this.mRect.center.y + 60f * GuiControl.SCALE, Singleton<GuildManager>.Instance.GetMyGuildName(), gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
	}

	/// <summary>
	/// Draws the league pairing of the current round and its countdown. If the league is high-rank
	/// and its left guild is not mine, only the 2557 message appears and nothing else is drawn.
	/// </summary>
	public void DrawSearchEnemyGuild()
	{
		if (Singleton<GuildWarMgr>.Instance.GetIsHighRankLeague() && !this.mStrLeagueLeftGuildName.Equals(Singleton<GuildManager>.Instance.GetMyGuildName()))
		{
			this.DrawErrorMessages(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2557", true));
			return;
		}
		float num = -50f * GuiControl.SCALE;
		TextureMgr.Instance.DrawInfo(this.mGuildWarMark, new Vector2(this.mRect.center.x + -20f * GuiControl.SCALE, this.mRect.center.y - 25f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mMyGuildEmblem, new Vector2(this.mRect.center.x + num + -270f * GuiControl.SCALE, this.mRect.center.y + -30f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mOpponentGuildEmblem, new Vector2(this.mRect.center.x + num - -320f * GuiControl.SCALE, this.mRect.center.y + -30f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		// High-rank leagues name both guilds. Otherwise an unknown-enemy mark fills the right
		// slot, with the glass circling it at 330 plus the current offset.
		if (Singleton<GuildWarMgr>.Instance.GetIsHighRankLeague())
		{
			TextureMgr.Instance.DrawFont("font55", this.mRect.center.x + num, this.mRect.center.y + -250f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2516", false), gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.76f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + 320f * GuiControl.SCALE + -47f * GuiControl.SCALE, this.mRect.center.y + 60f * GuiControl.SCALE, this.mStrLeagueRightGuildName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x - 275f * GuiControl.SCALE + -47f * GuiControl.SCALE, this.mRect.center.y + 60f * GuiControl.SCALE, this.mStrLeagueLeftGuildName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.92f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font55", this.mRect.center.x + num, this.mRect.center.y + -250f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1940", false), gsColor.Orange, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.76f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
			TextureMgr.Instance.DrawInfo(this.mGuildWarWhoIsEnemyMark, new Vector2(this.mRect.center.x + num - -320f * GuiControl.SCALE, this.mRect.center.y + -30f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
			TextureMgr.Instance.DrawInfo(this.mGuildWarGlass, new Vector2(this.mRect.center.x + num + (330f + this.mGlassX) * GuiControl.SCALE, this.mRect.center.y + this.mGlassY * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		}
		string text = string.Empty;
		Singleton<GuildWarMgr>.Instance.SetGuildWarRemainTimeText(Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan, ref text, "SOURCECODE_1942", false);
		// The countdown text is built from the round span. It is drawn over the time background
		// 175 above the centre, nudged 10 right of the background's x.
		TextureMgr.Instance.DrawInfo(this.mCenterLine, new Vector2(this.mRect.center.x, this.mRect.center.y + -80f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mTimeBG, new Vector2(this.mRect.center.x + -55f * GuiControl.SCALE, this.mRect.center.y + -175f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + -45f * GuiControl.SCALE, this.mRect.center.y + -175f * GuiControl.SCALE, text, gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 0.83f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
	}

	/// <summary>
	/// Builds one selector row per non-null entry of mGuildWarMatchingList. It also reloads my
	/// emblem, since this path does not go through InitMatchingTimeData.
	/// </summary>
	public void InitGuildWarSelectEnemyTeam()
	{
		this.mMyEmblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo(Singleton<GuildManager>.Instance.GetMyGuildEmblemID());
		this.mMyGuildEmblem = TaiManager.Instance.GetInfo(this.mMyEmblemInfo.mImg);
		for (int i = 0; i < Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList.Count; i++)
		{
			if (Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i] != null)
			{
				EmblemInfo emblemInfo = Singleton<GuildManager>.Instance.GetEmblemInfo((int)Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i].m_sEmblemId);
				TexInfo tex = null;
				// A failed emblem lookup leaves tex null; the row is still created.
				if (emblemInfo != null)
				{
					tex = TaiManager.Instance.GetInfo(emblemInfo.mImg);
				}
				// Every row shows the same m_nMatchingTimeMemberCount, not a per-guild count.
				int num2 = Singleton<GuildWarMgr>.Instance.m_nMatchingTimeMemberCount;
				int num3 = Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i].m_nGuildWarRank;
				string aGuildName = Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i].m_strGuildName;
				int nGuildUniqueId = Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i].m_nGuildUniqueId;
				int nLadderPoint = Singleton<GuildWarMgr>.Instance.mGuildWarMatchingList[i].m_nLadderPoint;
				// The rank text is the 2375 format string filled with the entry's m_nGuildWarRank.
				string rank = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2375", false), num3);
				// Row y uses the list index, so a null entry leaves a gap. For example, the entry
				// at i = 2 sits at 10 + 102 * 2 = 214.
				new UI_GuildWarEnemyTeamSelecter(this, 120f, (float)(10 + 102 * i), aGuildName, rank, num2.ToString(), nLadderPoint, tex, nGuildUniqueId);
			}
		}
	}

	public void InitMatchingTimeData()
	{
		// The round result is dereferenced at once, so GetMyGuildWarLeagueRoundInfo must return an
		// object here. Left is treated as my side for emblem placement.
		GuildWarLeagueRoundResult myGuildWarLeagueRoundInfo = Singleton<GuildWarMgr>.Instance.GetMyGuildWarLeagueRoundInfo();
		this.mMyGuildEmblem = myGuildWarLeagueRoundInfo.m_LeftEmblem;
		this.mOpponentGuildEmblem = myGuildWarLeagueRoundInfo.m_RightEmblem;
		this.mStrLeagueRightGuildName = myGuildWarLeagueRoundInfo.m_strRightGuildName;
		this.mStrLeagueLeftGuildName = myGuildWarLeagueRoundInfo.m_strLeftGuildName;
	}

	public void DrawGuildWarSelectEnemyTeam()
	{
	}

	/// <summary>
	/// Lays out two help boxes mirrored ±245 around an x 57 left of centre, with a divider bar
	/// between them. Every element is lifted by the extra -60 offset in num, and the round
	/// countdown is drawn near the bottom.
	/// </summary>
	public void DrawGuildWarMatchingClean()
	{
		TextureMgr.Instance.DrawSolidRect(this.mRect.xMin, this.mRect.yMin, this.mRect.xMax, this.mRect.yMax, new Color(0.5529412f, 0.46666667f, 0.31764707f, 0.27450982f));
		float num = -60f * GuiControl.SCALE;
		string aTimeBuffer = string.Empty;
		Singleton<GuildWarMgr>.Instance.SetGuildWarRemainTimeText(Singleton<GuildWarMgr>.Instance.mResultGuildWarRoundTimeSpan, ref aTimeBuffer, "SOURCECODE_1942", false);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -55f * GuiControl.SCALE, this.mRect.center.y + 150f * GuiControl.SCALE, aTimeBuffer, Color.yellow, TextureMgr.AlignOPT.CENTER_MID, 0, 1.3f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawInfo(this.mPrepareHelpDialogBox1, new Vector2(this.mRect.center.x + -245f * GuiControl.SCALE + -57f * GuiControl.SCALE, this.mRect.center.y + -50f * GuiControl.SCALE + num), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mPrepareHelpDialogBox2, new Vector2(this.mRect.center.x - -245f * GuiControl.SCALE + -57f * GuiControl.SCALE, this.mRect.center.y + -50f * GuiControl.SCALE + num), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(this.mPrepareHelpDialogVBar, new Vector2(this.mRect.center.x + -57f * GuiControl.SCALE, this.mRect.center.y + -50f * GuiControl.SCALE + num), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + 245f * GuiControl.SCALE + -57f * GuiControl.SCALE, this.mRect.center.y + -155f * GuiControl.SCALE + num, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1956", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x - 245f * GuiControl.SCALE + -57f * GuiControl.SCALE, this.mRect.center.y + -155f * GuiControl.SCALE + num, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1955", false), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.75f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		// The two body texts are left-aligned from the rect's left edge, not its centre, at 170
		// and 675 scaled units in.
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 70f * GuiControl.SCALE + 100f * GuiControl.SCALE, this.mRect.center.y + -15f * GuiControl.SCALE + num, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1994", false), Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font20", this.mRect.x + 575f * GuiControl.SCALE + 100f * GuiControl.SCALE, this.mRect.center.y + -15f * GuiControl.SCALE + num, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1995", false), Color.black, TextureMgr.AlignOPT.LEFT_TOP, 0, 0.83f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		TextureMgr.Instance.DrawFont("font30", this.mRect.center.x + -30f * GuiControl.SCALE, this.mRect.center.y + 60f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2378", false), Color.white, TextureMgr.AlignOPT.CENTER_TOP, 0, 0.95f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
	}

	/// <summary>
	/// Draws the reward line only after the open animation has finished. Spectators get the 2001
	/// text instead, and the two ready states draw nothing.
	/// </summary>
	public void DrawCurrentReward()
	{
		if (!this.mUiReadyEnd)
		{
			return;
		}
		if (Singleton<GuildWarMgr>.Instance.IsSpectator(Singleton<LoginData>.Instance.uid))
		{
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + -500f * GuiControl.SCALE, this.mRect.yMax + -400f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2001", false), Color.white, TextureMgr.AlignOPT.LEFT_BOT, 0, 0.83f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
			return;
		}
		if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_READY || Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_READY_DEFFENCE)
		{
			return;
		}
		// The MATCHING_WIN_1ST reward data decides both the value colour (gold if m_bStar is set,
		// light green otherwise) and which icon follows the label.
		Color aColor = gsColor.LightGreen;
		if (Singleton<GuildWarMgr>.Instance.GetRewardDescData(eGUILDWAR_RESULT.MATCHING_WIN_1ST).m_bStar)
		{
			aColor = gsColor.Gold;
		}
		// The label's returned rect anchors the rest: the icon goes 5 to the right of its end and
		// the value 40 to the right, vertically centred on it.
		Rect rect = TextureMgr.Instance.DrawFont("font20", this.mRect.center.x + -485f * GuiControl.SCALE, this.mRect.yMax + -400f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2528", false), new Color(0.7411765f, 0.6745098f, 0.5568628f, 1f), TextureMgr.AlignOPT.LEFT_BOT, 0, 0.83f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
		if (Singleton<GuildWarMgr>.Instance.GetRewardDescData(eGUILDWAR_RESULT.MATCHING_WIN_1ST).m_bStar)
		{
			TextureMgr.Instance.DrawInfo(this.mRewardStarMark, new Vector2(rect.xMax + 5f * GuiControl.SCALE, rect.center.y), new Vector2(0.83f, 0.83f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		}
		else
		{
			TextureMgr.Instance.DrawInfo(this.mRewardGpMark, new Vector2(rect.xMax + 5f * GuiControl.SCALE, rect.center.y), new Vector2(0.83f, 0.83f), Color.white, TextureMgr.AlignOPT.LEFT_MID);
		}
		TextureMgr.Instance.DrawFont("font20", rect.xMax + 40f * GuiControl.SCALE, rect.center.y, Singleton<GuildWarMgr>.Instance.GetCurrentReward().ToString(), aColor, TextureMgr.AlignOPT.LEFT_MID, 0, 1f, true, -1, true, false, eLANGUAGE_CODE.LANGUAGE_CODE_MAX);
	}

	/// <summary>
	/// The medal opening plays only on return from the in-game result UI. This requires offence or
	/// offence-close round time, the READY_OFFFENCE or FIGHT state, and an opponent member that
	/// needs it.
	/// </summary>
	public override void ActionOpenAni()
	{
		base.ActionOpenAni();
		if (Singleton<GuildWarMgr>.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_Offense_Time || Singleton<GuildWarMgr>.Instance.GetNowTimeRoundState() == eGUILD_WAR_ROUND_TIME_STATE.Round_OffenseClose_Time)
		{
			if (Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_READY_OFFFENCE || Singleton<GuildWarMgr>.Instance.m_eGuildWarState == eGUILDWAR_STATE.GUILDWAR_FIGHT)
			{
				if (Singleton<GuildWarMgr>.Instance.mOpenFromInGameResultUI)
				{
					if (Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer != null && Singleton<GuildWarMgr>.Instance.IsTakingMedalOpeningNeeded(Singleton<GuildWarMgr>.Instance.m_GuildWarOpponentMemberPlayer.m_nHubUniqueId))
					{
						new UI_GuildWarMedalGetOpening(this);
						Singleton<SaveManager>.Instance.ResetGuildWarEnemyData();
					}
					// Cleared whether or not the opening played, so the check runs once per return
					// from the result UI.
					Singleton<GuildWarMgr>.Instance.mOpenFromInGameResultUI = false;
				}
			}
		}
		// The ready flag is set before the reset, so rewards can be drawn as soon as the rebuilt
		// UI exists.
		this.mUiReadyEnd = true;
		this.ResetMemberListAndUI();
	}

	public void ChangeMainView()
	{
	}

	public void ResetMemberRankList()
	{
	}

	public void ResetGuildRankList(int n)
	{
	}

	public override void onDestroy()
	{
		base.onDestroy();
		// Drops GuildWarMgr's reference to this panel and resets the ready flag, so a torn-down
		// panel is not used through the manager.
		Singleton<GuildWarMgr>.Instance.m_GuildWarUiInstance = null;
		this.mUiReadyEnd = false;
	}
}
