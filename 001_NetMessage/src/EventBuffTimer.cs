/*
 * Takes the running bonuses from EventManager on each refresh and holds them while Update counts
 * the soonest end down. IsOnEvent turns false once that countdown reaches zero, even though the
 * list stays until the next refresh.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The event bonuses of a game mode and the time left until the first of them ends, counted down
/// frame by frame. An empty timer has no event.
/// </summary>
public class EventBuffTimer
{
	public TimeSpan m_reaminEventBuffTime = TimeSpan.Zero;
	private List<EventBuff> m_listEventBuff = new List<EventBuff>();

	public EventBuffTimer()
	{
	}

	public EventBuffTimer(DateTime now, int level, int mainGameType, int subGameType, int count, int buffType)
	{
		RefreshBuffTimer(now, level, mainGameType, subGameType, count, buffType);
	}

	public EventBuffTimer(DateTime now, int level, int mainGameType, int subGameType, int thirdGameType, int count, int buffType)
	{
		RefreshBuffTimer(now, level, mainGameType, subGameType, thirdGameType, count, buffType);
	}

	public void RefreshBuffTimer(DateTime now, int level, int mainGameType, int subGameType, int count, int buffType)
	{
		// The list is filled only when at least count bonuses of the kind are running (-1 for any
		// kind). EventManager's check looks only at the time, the kind and the count. Otherwise
		// the list is empty and the timer reads as no event.
		m_listEventBuff = Singleton<EventManager>.Instance.IsOnEvent(now, level, mainGameType, subGameType, count, buffType)
			? Singleton<EventManager>.Instance.GetActiveEventBuff(now, buffType) : new List<EventBuff>();

		m_reaminEventBuffTime = TimeSpan.Zero;
		foreach (EventBuff buff in m_listEventBuff)
		{
			TimeSpan remain = buff.m_EndTime - now;
			// Zero means no minimum yet. Ends 30 and 90 minutes away give 30 minutes.
			if (m_reaminEventBuffTime == TimeSpan.Zero || remain < m_reaminEventBuffTime)
				m_reaminEventBuffTime = remain;
		}
	}

	public void RefreshBuffTimer(DateTime now, int level, int mainGameType, int subGameType, int thirdGameType, int count, int buffType)
	{
		// thirdGameType is dropped.
		RefreshBuffTimer(now, level, mainGameType, subGameType, count, buffType);
	}

	public bool IsOnEvent()
	{
		return m_listEventBuff.Count > 0 && m_reaminEventBuffTime > TimeSpan.Zero;
	}

	public int GetBuffValue(int buffType)
	{
		int value = 0;
		foreach (EventBuff buff in m_listEventBuff)
		{
			// Bonuses of one kind add up, so values 10 and 20 give 30.
			if (buff.m_nBuffType == buffType)
				value += buff.m_nBuffValue;
		}
		return value;
	}

	public void Update(int timeElapsed)
	{
		// timeElapsed is in milliseconds, and the clamp stops the countdown at zero.
		m_reaminEventBuffTime -= TimeSpan.FromMilliseconds(timeElapsed);
		if (m_reaminEventBuffTime < TimeSpan.Zero)
			m_reaminEventBuffTime = TimeSpan.Zero;
	}
}
