using System;

/// <summary>
/// One event bonus: its kind and value, the weekday and the time of day it runs, and the modes and
/// levels it is for (-1: any). The server's bonuses run every day for every mode; the day events of
/// GAMEDATA/EventScript name their mode.
/// </summary>
public class EventBuff
{
	public int m_nBuffType;
	public int m_nBuffValue;
	public string m_strName = string.Empty;
	public string m_strDay = "ALL";
	public TimeSpan m_StartTime;
	public TimeSpan m_EndTime;
	public int m_nMainType = -1;
	public int m_nSubType = -1;
	public int m_nThirdType = -1;
	public int m_nMinLevel = 0;
	public int m_nMaxLevel = int.MaxValue;

	// "H:M:S" (the server's 8 characters or the script's PART_S_TIME); a bad text is midnight
	public static TimeSpan ParseTime(string str)
	{
		string[] s = str.Trim('\0', ' ').Split(':');
		if (s.Length < 3)
			return TimeSpan.Zero;
		int h, m, sec;
		if (!int.TryParse(s[0], out h) || !int.TryParse(s[1], out m) || !int.TryParse(s[2], out sec))
			return TimeSpan.Zero;
		return new TimeSpan(h, m, sec);
	}

	public bool IsDay(DateTime now)
	{
		if (m_strDay == "ALL")
			return true;
		return Singleton<ScheduleMgr>.Instance.DayToInt(m_strDay) == (int)now.DayOfWeek;
	}

	// an end at or before the start runs past midnight
	public bool IsTime(DateTime now)
	{
		TimeSpan t = now.TimeOfDay;
		if (m_EndTime > m_StartTime)
			return t >= m_StartTime && t < m_EndTime;
		return t >= m_StartTime || t < m_EndTime;
	}

	public bool IsFor(int level, int main, int sub, int third, int minValue, int buffType)
	{
		if (buffType != -1 && m_nBuffType != buffType)
			return false;
		if (m_nBuffValue < minValue)
			return false;
		if (level < m_nMinLevel || level > m_nMaxLevel)
			return false;
		if (m_nMainType != -1 && m_nMainType != main)
			return false;
		if (m_nSubType != -1 && m_nSubType != sub)
			return false;
		if (m_nThirdType != -1 && third != -1 && m_nThirdType != third)
			return false;
		return true;
	}

	public bool IsOn(DateTime now, int level, int main, int sub, int third, int minValue, int buffType)
	{
		return IsFor(level, main, sub, third, minValue, buffType) && IsDay(now) && IsTime(now);
	}

	public TimeSpan GetRemainTime(DateTime now)
	{
		TimeSpan t = now.TimeOfDay;
		TimeSpan remain = m_EndTime - t;
		if (remain.Ticks <= 0)
			remain = remain.Add(TimeSpan.FromDays(1));
		return remain;
	}
}
