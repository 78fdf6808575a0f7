using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The event bonuses: the day events of GAMEDATA/EventScript and the bonuses the server sends
/// (EVENT_BUFF_INFO); the controls that show them are refreshed when the server's list changes.
/// </summary>
public class EventManager : Singleton<EventManager>
{
	private List<EventBuff> m_listDayEventBuff = new List<EventBuff>();
	private List<EventBuff> m_listServerEventBuff = new List<EventBuff>();
	private List<GuiControl> m_listRefreshControl = new List<GuiControl>();

	public EventManager()
	{
		Parse("GAMEDATA/EventScript");
	}

	public bool Parse(string strFile)
	{
		XMLDoc xml = new XMLDoc(strFile);
		if (xml.FileNotFount == true)
			return false;

		m_listDayEventBuff.Clear();
		foreach (XmlNode node in xml.SelectNodes("/db/day_eventv_Set/day_event_Info"))
		{
			XmlElement e = node as XmlElement;
			if (e.GetAttribute("BUFF_TYPE") == string.Empty)
				continue;

			EventBuff buff = new EventBuff();
			buff.m_strDay = e.GetAttribute("DAY");
			buff.m_StartTime = EventBuff.ParseTime(e.GetAttribute("PART_S_TIME"));
			buff.m_EndTime = EventBuff.ParseTime(e.GetAttribute("PART_E_TIME"));
			buff.m_nBuffType = ToInt(e.GetAttribute("BUFF_TYPE"), 0);
			buff.m_nBuffValue = ToInt(e.GetAttribute("BUFF_VALUE"), 0);
			buff.m_strName = e.GetAttribute("ModeEvent_Push_Key");
			buff.m_nMainType = ToInt(e.GetAttribute("MAIN_TYPE"), -1);
			buff.m_nSubType = ToInt(e.GetAttribute("SUB_TYPE"), -1);
			buff.m_nThirdType = ToInt(e.GetAttribute("THIRD_TYPE"), -1);
			buff.m_nMinLevel = ToInt(e.GetAttribute("MIN_LEVEL"), 0);
			buff.m_nMaxLevel = ToInt(e.GetAttribute("MAX_LEVEL"), int.MaxValue);
			m_listDayEventBuff.Add(buff);
		}
		return true;
	}

	private static int ToInt(string str, int defaultValue)
	{
		int value;
		return int.TryParse(str, out value) ? value : defaultValue;
	}

	public void SetEventBuff(NetMessage.EVENTBUFFINFO[] infos)
	{
		m_listServerEventBuff.Clear();
		if (infos == null)
			return;

		foreach (NetMessage.EVENTBUFFINFO info in infos)
		{
			EventBuff buff = new EventBuff();
			buff.m_nBuffType = info.buffType;
			buff.m_nBuffValue = info.buffValue;
			buff.m_strName = CUtilPlugin.Instance.MakeString(info.buffName);
			buff.m_StartTime = EventBuff.ParseTime(System.Text.Encoding.ASCII.GetString(info.startTime));
			buff.m_EndTime = EventBuff.ParseTime(System.Text.Encoding.ASCII.GetString(info.endTime));
			m_listServerEventBuff.Add(buff);
		}
	}

	public List<EventBuff> GetActiveEventBuff(DateTime now, int level, int main, int sub, int third, int minValue, int buffType)
	{
		List<EventBuff> list = new List<EventBuff>();
		foreach (EventBuff buff in m_listDayEventBuff)
		{
			if (buff.IsOn(now, level, main, sub, third, minValue, buffType))
				list.Add(buff);
		}
		foreach (EventBuff buff in m_listServerEventBuff)
		{
			if (buff.IsOn(now, level, main, sub, third, minValue, buffType))
				list.Add(buff);
		}
		return list;
	}

	public bool IsOnEvent(DateTime now, int level, int main, int sub, int minValue, int buffType)
	{
		return GetActiveEventBuff(now, level, main, sub, -1, minValue, buffType).Count > 0;
	}

	public bool IsOnEvent(DateTime now, int level, int main, int sub, int third, int minValue, int buffType)
	{
		return GetActiveEventBuff(now, level, main, sub, third, minValue, buffType).Count > 0;
	}

	// the server's numbers of a tournament's mode and room kind
	public void ConvertGameModeAndType(NetMessage.eGAME_MODE_ eMode, gs.Tournament.GAME_TYPE eType, out int main, out int sub)
	{
		main = (int)eMode;
		sub = (int)eType;
	}

	public void AddRefreshControl(GuiControl control)
	{
		if (!m_listRefreshControl.Contains(control))
			m_listRefreshControl.Add(control);
	}

	public void RemoveRefreshControl(GuiControl control)
	{
		m_listRefreshControl.Remove(control);
	}

	public void RefreshControls()
	{
		List<GuiControl> list = new List<GuiControl>(m_listRefreshControl);
		foreach (GuiControl control in list)
			control.Refresh();
	}
}
