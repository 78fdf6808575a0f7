using System;
using System.Collections.Generic;

/// <summary>
/// The event bonuses running now for one mode and level, and the time left until the first of them
/// ends; an empty timer has none.
/// </summary>
public class EventBuffTimer
{
	public List<EventBuff> m_listEventBuff = new List<EventBuff>();
	public TimeSpan m_reaminEventBuffTime = TimeSpan.Zero;

	public EventBuffTimer()
	{
	}

	public EventBuffTimer(DateTime now, int level, int main, int sub, int minValue, int buffType)
	{
		RefreshBuffTimer(now, level, main, sub, -1, minValue, buffType);
	}

	public EventBuffTimer(DateTime now, int level, int main, int sub, int third, int minValue, int buffType)
	{
		RefreshBuffTimer(now, level, main, sub, third, minValue, buffType);
	}

	public void RefreshBuffTimer(DateTime now, int level, int main, int sub, int minValue, int buffType)
	{
		RefreshBuffTimer(now, level, main, sub, -1, minValue, buffType);
	}

	public void RefreshBuffTimer(DateTime now, int level, int main, int sub, int third, int minValue, int buffType)
	{
		m_listEventBuff = Singleton<EventManager>.Instance.GetActiveEventBuff(now, level, main, sub, third, minValue, buffType);
		m_reaminEventBuffTime = TimeSpan.Zero;
		for (int i = 0; i < m_listEventBuff.Count; ++i)
		{
			TimeSpan remain = m_listEventBuff[i].GetRemainTime(now);
			if (i == 0 || remain < m_reaminEventBuffTime)
				m_reaminEventBuffTime = remain;
		}
	}

	public bool IsOnEvent()
	{
		return m_listEventBuff.Count > 0 && m_reaminEventBuffTime.Ticks > 0;
	}

	// the sum of the running bonuses of the kind
	public int GetBuffValue(int buffType)
	{
		int value = 0;
		foreach (EventBuff buff in m_listEventBuff)
		{
			if (buff.m_nBuffType == buffType)
				value += buff.m_nBuffValue;
		}
		return value;
	}

	public void Update(int timeElapsed)
	{
		if (m_reaminEventBuffTime.Ticks <= 0)
			return;
		m_reaminEventBuffTime = m_reaminEventBuffTime.Subtract(TimeSpan.FromMilliseconds(timeElapsed));
		if (m_reaminEventBuffTime.Ticks <= 0)
		{
			m_reaminEventBuffTime = TimeSpan.Zero;
			m_listEventBuff.Clear();
		}
	}
}
