using System;
using System.Text;

/// <summary>
/// One event bonus the server announced: its kind, its value (a percent), its name and the time
/// it runs (the times come as text).
/// </summary>
public class EventBuff
{
	public int m_nBuffType;
	public int m_nBuffValue;
	public string m_strBuffName;
	public DateTime m_StartTime;
	public DateTime m_EndTime;

	public EventBuff(NetMessage.EVENTBUFFINFO info)
	{
		m_nBuffType = info.buffType;
		m_nBuffValue = info.buffValue;
		m_strBuffName = CUtilPlugin.Instance.MakeString(info.buffName);
		DateTime.TryParse(Encoding.ASCII.GetString(info.startTime).TrimEnd('\0'), out m_StartTime);
		DateTime.TryParse(Encoding.ASCII.GetString(info.endTime).TrimEnd('\0'), out m_EndTime);
	}

	public bool IsActive(DateTime now)
	{
		return m_StartTime <= now && now < m_EndTime;
	}
}
