using System;
using System.Collections.Generic;

/// <summary>
/// The event bonuses running now (the server's event buff list) and the controls that show them,
/// refreshed when the list changes. The buff info the server sends names no game mode or level,
/// so a bonus counts for every mode.
/// </summary>
public class EventManager : Singleton<EventManager>
{
	private List<EventBuff> m_listEventBuff = new List<EventBuff>();
	private List<GuiControl> m_listRefreshControl = new List<GuiControl>();

	public void SetEventBuff(NetMessage.EVENTBUFFINFO[] infos)
	{
		m_listEventBuff.Clear();
		if (infos == null)
			return;
		foreach (NetMessage.EVENTBUFFINFO info in infos)
		{
			if (info != null)
				m_listEventBuff.Add(new EventBuff(info));
		}
	}

	/// <summary>
	/// The bonuses of the given kind (any kind for -1) running at the given time.
	/// </summary>
	public List<EventBuff> GetActiveEventBuff(DateTime now, int buffType)
	{
		return m_listEventBuff.FindAll(b => b.IsActive(now) && (buffType < 0 || b.m_nBuffType == buffType));
	}

	public bool IsOnEvent(DateTime now, int level, int mainGameType, int subGameType, int count, int buffType)
	{
		return GetActiveEventBuff(now, buffType).Count >= count;
	}

	public void ConvertGameModeAndType(NetMessage.eGAME_MODE_ mode, gs.Tournament.GAME_TYPE type, out int mainGameType, out int subGameType)
	{
		mainGameType = (int)mode;
		subGameType = (int)type;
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
		foreach (GuiControl control in m_listRefreshControl.ToArray())
			control.Refresh();
	}
}
