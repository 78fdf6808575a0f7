/*
 * A 160×40 label that builds an EventBuffTimer from the current time, the player's level and the
 * mode and buff arguments. It ticks the timer every frame and draws the time left as
 * hours:minutes:seconds, but only while the timer reports an event.
 */
using UnityEngine;

/// <summary>
/// The event mark on a mode's board: the running event bonuses of the mode and the time left.
/// </summary>
public class UI_EventBuff : GuiControl
{
	protected EventBuffTimer mTimer;

	public UI_EventBuff(GuiControl parent, float marginx, float marginy, int mainGameType, int subGameType, int count, int buffType)
	{
		Init(parent, TextureMgr.AdjRect(parent.ControlRt, TextureMgr.AlignOPT.LEFT_TOP, marginx, marginy, 160f, 40f));
		mTimer = new EventBuffTimer(Singleton<TimeManager>.Instance.GetCurrentTime(), Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level,
			mainGameType, subGameType, count, buffType);
	}

	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		mTimer.Update(timeElapsed);
	}

	public override void Draw(Material mat)
	{
		if (!mTimer.IsOnEvent())
			return;

		// Hours come from TotalHours, so 30 hours left shows 30:00:00.
		TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y,
			string.Format("EVENT {0:00}:{1:00}:{2:00}", (int)mTimer.m_reaminEventBuffTime.TotalHours, mTimer.m_reaminEventBuffTime.Minutes, mTimer.m_reaminEventBuffTime.Seconds),
			gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);
		base.Draw(mat);
	}
}
