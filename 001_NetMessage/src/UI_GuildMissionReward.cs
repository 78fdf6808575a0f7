using UnityEngine;

/// <summary>
/// Old GUI: the reward of one weekly fame goal of the guild mission gauge: its goal and reward,
/// lit once the guild's weekly fame has reached it.
/// </summary>
public class UI_GuildMissionReward : GuiControl
{
	private GuildMissionDataSet mMission;
	private TexInfo mBG;

	public UI_GuildMissionReward(GuiControl parent, int step, int marginx, GuildMissionDataSet mission)
	{
		mMission = mission;
		mBG = TaiManager.Instance.GetInfo("guild_mission_reward_bg_" + step);
		float w = (mBG != null) ? mBG.Width : 0f;
		float h = (mBG != null) ? mBG.Height : 0f;
		Init(parent, TextureMgr.AdjRect(parent, TextureMgr.AlignOPT.LEFT_TOP, marginx, 200f, w, h));
	}

	public override void Draw(Material mat)
	{
		bool reached = GuildManager.Instance.GetMyGuildWeeklyFame() >= mMission.mFameCount;
		TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), Vector2.one, reached ? Color.white : Color.gray, TextureMgr.AlignOPT.LEFT_TOP);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.y, mMission.mFameCount.ToString(), Color.white, TextureMgr.AlignOPT.CENTER_BOT);
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, string.Format("{0} x{1}", mMission.mRewardType, mMission.mRewardCount), reached ? Color.yellow : Color.white, TextureMgr.AlignOPT.CENTER_TOP);
		base.Draw(mat);
	}
}
