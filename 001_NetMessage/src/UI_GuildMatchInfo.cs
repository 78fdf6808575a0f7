/*
 * Builds and draws the guild match summary panel: league name, own rank, guild name and emblem,
 * score and points, course details, a countdown to the match end, and the reward entry that
 * GetRewardData(1) returns. The constructor reads GuildMatchMgr, DivisionManager, GuildManager and
 * TrophyMgr once, then caches the textures and strings. Update rebuilds only the countdown text on
 * each tick. Draw places everything at fixed offsets scaled by GuiControl.SCALE, and reads the
 * league name, guild name, score and points live. The static Instance points at this panel from
 * construction until onDestroy, and a child button sends "rewardinfo" to RunEvent, which opens the
 * reward popup.
 */
using System;
using UnityEngine;

public class UI_GuildMatchInfo : GuiControl
{
	private TexInfo mBG;

	private TexInfo mCircleInfo;

	private TexInfo mEmblemBG;

	private TexInfo mEmblemImg;

	private TexInfo mRewardTrophy;

	private TexInfo mRewardEmblem;

	private TexInfo mTrophyLight;

	private TexInfo mEmblemLight;

	/// <summary>
	/// Assigned in the constructor and cleared in onDestroy, so it is null before the panel exists
	/// and after it is torn down.
	/// </summary>
	public static UI_GuildMatchInfo Instance;

	private string mCourseName;

	private string mPlayHole;

	private string mTee;

	private string mWind;

	/// <summary>
	/// Countdown text that only Update writes, so it stays unset until the first Update call.
	/// </summary>
	private string mRemainTime;

	/// <summary>
	/// Fixed once at construction, and Update measures the countdown from it against TimeManager's
	/// current time.
	/// </summary>
	private DateTime mEndTime;

	/// <summary>
	/// May be null, and the constructor allows for that: the trophy and reward emblem textures and
	/// mRewardStr1 are then left unset, and mRewardStr2 stays empty.
	/// </summary>
	private GuildMatchRewardData mRewardData;

	private string mRewardStr1;

	private string mRewardStr2;

	private string mRewardStr3;

	/// <summary>
	/// A dash when the manager's rank is 0; otherwise the rank is inserted into a localized format
	/// string.
	/// </summary>
	private string mRankStr;

	public UI_GuildMatchInfo(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
	{
		// The background's width and height size the whole control, so this lookup has to come
		// before AdjRect places the panel against its parent.
		mBG = TaiManager.Instance.GetInfo("guild_match_main_bg");
		OriginalInfo origRt = TextureMgr.AdjRect(parent, alignOpt, marginx, marginy, mBG.Width, mBG.Height);
		Init(parent, origRt);
		int nCourseSetID = Singleton<GuildMatchMgr>.Instance.GetCourseSetID();
		Tournament tournament = Singleton<DivisionManager>.Instance.GetTournament(nCourseSetID);
		// The course art name is this prefix plus the course index, so index 3 gives
		// img_course_03.
		string text = "img_course_0";
		text += tournament.m_kCourse.m_nCourseIndex;
		mCourseName = Singleton<LocalizedMgr>.Instance.GetLocalText(tournament.m_kCourse.m_sCourseName, true);
		mPlayHole = string.Format("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_154", false), tournament.m_kCourse.m_nHoleCount);
		mTee = string.Format("{0} : {1}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_155", false), tournament.m_byTee);
		// TimeSpan(hours, minutes, seconds) with hours at 0 treats ResetTime * GuildMatchId -
		// Reward_Time as minutes after mMatch_StartTime. For example, 1440 * 2 - 60 = 2820
		// minutes, which puts the end 1 day 23 hours after the start.
		TimeSpan span = new TimeSpan(0, Singleton<GuildMatchMgr>.Instance.mGuildMatch_ResetTime * Singleton<GuildMatchMgr>.Instance.mGuildMatchId - Singleton<GuildMatchMgr>.Instance.mReward_Time, 0);
		mEndTime = Singleton<GuildMatchMgr>.Instance.mMatch_StartTime + span;
		mCircleInfo = TaiManager.Instance.GetInfo(text);
		mTrophyLight = TaiManager.Instance.GetInfo("guild_match_main_tro_light");
		mEmblemLight = TaiManager.Instance.GetInfo("guild_match_main_em_light");
		mRewardData = Singleton<GuildMatchMgr>.Instance.GetRewardData(1);
		mEmblemBG = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemBG());
		mEmblemImg = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemImgName());
		// The trophy image and name come from reward value 1 looked up in TrophyMgr, and the
		// reward emblem image comes from reward value 2.
		if (mRewardData != null)
		{
			TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mRewardData.mReward_Value_1);
			mRewardTrophy = TaiManager.Instance.GetInfo(data.imgName);
			mRewardEmblem = TaiManager.Instance.GetInfo(Singleton<GuildManager>.Instance.GetEmblemImgName(mRewardData.mReward_Value_2));
			mRewardStr1 = Singleton<LocalizedMgr>.Instance.GetLocalText(data.trophyName, true);
		}
		mRewardStr2 = string.Empty;
		// The second reward line is filled only when reward type 3 equals REWARD_TYPE_NONE. Count
		// 3 is shown with STAR, and count 4 with GP is appended when type 4 is GP, so counts 5 and
		// 300 give "5 STAR, 300GP". Otherwise the line stays empty.
		if (mRewardData != null && mRewardData.mReward_Type_3 == gs.GUILDMATCH_REWARD_TYPE.REWARD_TYPE_NONE)
		{
			mRewardStr2 = $"{mRewardData.mReward_Count_3} STAR";
			if (mRewardData.mReward_Type_4 == gs.GUILDMATCH_REWARD_TYPE.REWARD_TYPE_GP)
			{
				mRewardStr2 += $", {mRewardData.mReward_Count_4}GP";
			}
		}
		// The localized name of the emblem from GetEmblemInfo, set whether or not reward data
		// exists.
		mRewardStr3 = Singleton<LocalizedMgr>.Instance.GetLocalText(Singleton<GuildManager>.Instance.GetEmblemInfo().mNameKey, false);
		// The args value "rewardinfo" is the string RunEvent matches to open the reward popup.
		new UI_TextBtn(this, "ios_img_record_list_info", "ios_img_record_list_info", string.Empty, "rewardinfo", TextureMgr.AlignOPT.LEFT_TOP, 862f, 310f);
		Instance = this;
		new UI_GuildMatchDesc(this, TextureMgr.AlignOPT.LEFT_TOP, 475f, 60f, 420f, 60f);
		if (Singleton<GuildMatchMgr>.Instance.mRank == 0)
		{
			mRankStr = "-";
		}
		else
		{
			mRankStr = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207", false), Singleton<GuildMatchMgr>.Instance.mRank);
		}
	}

	/// <summary>
	/// Runs on every tick and rewrites mRemainTime from the gap between mEndTime and TimeManager's
	/// clock; Draw only reads the result.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		TimeSpan span = mEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
		// Once the end time has passed, a localized text replaces the countdown, so no negative
		// time is ever shown.
		if (span.TotalSeconds < 0.0)
		{
			mRemainTime = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1921", true);
			return;
		}
		// When a whole day or more remains, the day count comes first, so 1 day 2 h 3 m 4 s gives
		// "1day 02:03:04". Under a day, only hh:mm:ss such as "05:07:09" is shown.
		if (span.Days > 0)
		{
			mRemainTime = $"{span.Days}day {span.Hours:00}:{span.Minutes:00}:{span.Seconds:00}";
			return;
		}
		mRemainTime = $"{span.Hours:00}:{span.Minutes:00}:{span.Seconds:00}";
	}

	/// <summary>
	/// Paints the background first so every later text and image lands on it. Positions are design
	/// offsets from the panel's top-left, multiplied by GuiControl.SCALE.
	/// </summary>
	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(mBG, mRect.x, mRect.y, TextureMgr.AlignOPT.LEFT_TOP);
		// The league name is fetched from GuildMatchMgr on every frame, not cached, so it follows
		// manager changes without rebuilding the panel.
		TextureMgr.Instance.DrawFont("font20", mRect.x + 242f * GuiControl.SCALE, mRect.y + 44f * GuiControl.SCALE, Singleton<GuildMatchMgr>.Instance.GetLeagueName(), new Color32(byte.MaxValue, 238, 188, byte.MaxValue), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 677f * GuiControl.SCALE, mRect.y + 42f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1807", true), new Color32(byte.MaxValue, 238, 188, byte.MaxValue), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 677f * GuiControl.SCALE, mRect.y + 151f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1809", true), new Color32(byte.MaxValue, 238, 188, byte.MaxValue), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 234f * GuiControl.SCALE, mRect.y + 84f * GuiControl.SCALE, mRankStr, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 231f * GuiControl.SCALE, mRect.y + 132f * GuiControl.SCALE, Singleton<GuildManager>.Instance.GetMyGuildName(), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		// The emblem background and emblem share one centre at half scale, and the background is
		// drawn first so the emblem sits over it.
		TextureMgr.Instance.DrawInfo(mEmblemBG, new Vector2(mRect.x + 90f * GuiControl.SCALE, mRect.y + 107f * GuiControl.SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mEmblemImg, new Vector2(mRect.x + 90f * GuiControl.SCALE, mRect.y + 107f * GuiControl.SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mCircleInfo, new Vector2(mRect.x + 118f * GuiControl.SCALE, mRect.y + 260f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 332f * GuiControl.SCALE, mRect.y + 184f * GuiControl.SCALE, mCourseName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 332f * GuiControl.SCALE, mRect.y + 219f * GuiControl.SCALE, mPlayHole, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 332f * GuiControl.SCALE, mRect.y + 255f * GuiControl.SCALE, mTee, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 332f * GuiControl.SCALE, mRect.y + 290f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1666", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 332f * GuiControl.SCALE, mRect.y + 323f * GuiControl.SCALE, mRemainTime, Color.red, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 335f * GuiControl.SCALE, mRect.y + 84f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Score", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		// Score and points are read live each frame, unlike the cached course and reward strings.
		TextureMgr.Instance.DrawFont("font20", mRect.x + 410f * GuiControl.SCALE, mRect.y + 84f * GuiControl.SCALE, Singleton<GuildMatchMgr>.Instance.mScore.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 335f * GuiControl.SCALE, mRect.y + 133f * GuiControl.SCALE, Singleton<LocalizedMgr>.Instance.GetLocalText("Point", true), Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 410f * GuiControl.SCALE, mRect.y + 133f * GuiControl.SCALE, Singleton<GuildMatchMgr>.Instance.mPoint.ToString(), gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		// The glow images are drawn before the reward trophy and emblem so the rewards appear on
		// top of them.
		TextureMgr.Instance.DrawInfo(mTrophyLight, new Vector2(mRect.x + 585f * GuiControl.SCALE, mRect.y + 221f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mEmblemLight, new Vector2(mRect.x + 777f * GuiControl.SCALE, mRect.y + 226f * GuiControl.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mRewardTrophy, new Vector2(mRect.x + 584f * GuiControl.SCALE, mRect.y + 221f * GuiControl.SCALE), new Vector2(0.5f, 0.5f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mRewardEmblem, new Vector2(mRect.x + 779f * GuiControl.SCALE, mRect.y + 221f * GuiControl.SCALE), new Vector2(0.6f, 0.6f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 686f * GuiControl.SCALE, mRect.y + 289f * GuiControl.SCALE, mRewardStr1, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 686f * GuiControl.SCALE, mRect.y + 312f * GuiControl.SCALE, mRewardStr2, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		TextureMgr.Instance.DrawFont("font20", mRect.x + 686f * GuiControl.SCALE, mRect.y + 334f * GuiControl.SCALE, mRewardStr3, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_ENGLISH);
		// Base drawing runs after all of this panel's own drawing, so anything it paints lands on
		// top.
		base.Draw(mat);
	}

	/// <summary>
	/// Handles "rewardinfo" from the button made in the constructor by opening the reward popup on
	/// the root canvas for the current guild league; every other event goes to the base handler.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "rewardinfo")
		{
			new UI_GuildMatchRewardInfoPopup(GuiManager.Instance.Canvas, Singleton<GuildMatchMgr>.Instance.mGuildLeagueId, false);
		}
		else
		{
			base.RunEvent(sender, args);
		}
	}

	/// <summary>
	/// Clears the static Instance before base teardown so it no longer points at a destroyed panel.
	/// </summary>
	public override void onDestroy()
	{
		Instance = null;
		base.onDestroy();
	}
}
