/*
 * Holds one game-mode event window read from an XML element and tests whether the current player
 * and time fall inside it. ParseData fills the fields, and CheckCondition then combines the
 * player's level from RoomManager with TimeManager's current time.
 */
using UnityEngine;

using System;
using System.Xml;

public class Event_GameMode
{
	public int m_iIndex;
	public bool m_bActive = true;
	public GameModeInfo.eGAME_MODE_INFO m_eGamemode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_COUNT;
	public bool m_bShowDaily = true;
	public int m_iStartLV;
	public int m_iEndLV;
	public DateTime m_dStartTime;
	public DateTime m_dEndTime;
	public string m_strText;

	public bool ParseData(XmlElement xe)
	{
		// Index, Mode_Control, GameMode, Day_Control and both times are required; the first failed
		// parse returns false and leaves the fields set up to that point.
		if (int.TryParse(xe.GetAttribute("Index"), out m_iIndex) == false)
		{
			return false;
		}
		if (bool.TryParse(xe.GetAttribute("Mode_Control"), out m_bActive) == false)
		{
			return false;
		}
		// The attribute is upper-cased and prefixed to match the enum name, for example "abc"
		// becomes eGAME_MODE_ABC.
		if (gs.XMLUtil.StringToEnum<GameModeInfo.eGAME_MODE_INFO>("eGAME_MODE_" + xe.GetAttribute("GameMode").ToUpper(), ref m_eGamemode) == false)
		{
			return false;
		}

		// Mode_Control is parsed only to reject bad input; m_bActive is then overwritten by
		// whether the mode info exists and can work.
		GameModeInfo kMode = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(m_eGamemode);
		m_bActive = kMode != null && kMode.IsModeCanWorking();

		if (bool.TryParse(xe.GetAttribute("Day_Control"), out m_bShowDaily) == false)
		{
			return false;
		}

		// Missing levels fall back to 0 and 9999, so an absent bound barely restricts; the times
		// have no fallback.
		if (int.TryParse(xe.GetAttribute("S_Level"), out m_iStartLV) == false)
		{
			m_iStartLV = 0;
		}
		if (int.TryParse(xe.GetAttribute("E_Level"), out m_iEndLV) == false)
		{
			m_iEndLV = 9999;
		}

		if (DateTime.TryParse(xe.GetAttribute("S_Time"), out m_dStartTime) == false)
		{
			return false;
		}
		if (DateTime.TryParse(xe.GetAttribute("E_Time"), out m_dEndTime) == false)
		{
			return false;
		}

		m_strText = xe.GetAttribute("Text_Key");

		return true;
	}

	public bool CheckCondition()
	{
		return (CheckLv(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level) && CheckTime());
	}

	public bool CheckTime()
	{
		DateTime time = Singleton<TimeManager>.Instance.GetCurrentTime();

		// Both ends of the window count as inside.
		return (m_dStartTime <= time && time <= m_dEndTime);
	}

	public bool CheckLv(int lv)
	{
		return (m_iStartLV <= lv && lv <= m_iEndLV);
	}
}
