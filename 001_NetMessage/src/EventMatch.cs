/*
 * Reads one event-match entry from an XML element. Course, tee and condition lists come from
 * comma-separated attributes, and scalar settings come from single attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using gs;

public class EventMatch
{
	#region Data
	
	private int						m_iMatchIndex;
	//Public Data
	public bool						m_bMatchPopupActive;
	public string					m_strMatchCondition;
	public List<int>				m_iMatchConditionValue;
	public List<int>				m_listMatchCourseIndex;
	public List<int>				m_listMatchCourseView;	
	public List<int>				m_listMatchTee;
	public int						m_iMatchHole;
	public int						m_iMatchStartHole;
	public int						m_iOpenRoomPeople;
	public int						m_iOpenRoomDelay;
	public bool						m_bOpenroom_Ch_Active;
	public int						m_iTournamentID;



	#endregion
	// Tournament.m_iEventType: 0 puts the event rule on everything, else only on Event_Target.
	public enum EVENT_TARGET
	{
		EVENT_ALL = 0,
	}
	#region Access Method
	public int MatchIndex
	{
		get { return m_iMatchIndex; }
		set { m_iMatchIndex = value; }
	}
	#endregion
	
	#region Core
	public EventMatch()
	{
		
	}
	
	public bool Parse(XmlElement kElement)
	{
		// Convert.ToInt32 throws on empty or non-numeric text, so a missing integer attribute
		// aborts the parse. Only Tournament_Index uses TryParse and falls back to 0, which leaves
		// true as the only return value that is not an exception.
		m_iMatchIndex = Convert.ToInt32(kElement.GetAttribute("Match_Index"));
		
		m_bMatchPopupActive = XMLUtil.ParseBool(kElement.GetAttribute("MatchPopup_Active"));
		m_strMatchCondition = kElement.GetAttribute("Match_Condition");

		m_iMatchConditionValue = ParseIntList(kElement.GetAttribute("Match_Condition_Value"));

		m_listMatchCourseIndex = ParseIntList(kElement.GetAttribute("Match_Course_Index"));
		m_listMatchCourseView = ParseIntList(kElement.GetAttribute("Match_Course_View"));
		m_listMatchTee = ParseIntList(kElement.GetAttribute("Match_Tee"));
		m_iMatchHole = Convert.ToInt32(kElement.GetAttribute("Match_Hole"));
		m_iMatchStartHole = Convert.ToInt32(kElement.GetAttribute("Match_Start_Hole"));
		m_iOpenRoomPeople = Convert.ToInt32(kElement.GetAttribute("OpenRoom_People"));
		m_iOpenRoomDelay = Convert.ToInt32(kElement.GetAttribute("OpenRoom_Delay"));
		m_bOpenroom_Ch_Active = XMLUtil.ParseBool(kElement.GetAttribute("Openroom_Ch_Active"));
		int.TryParse(kElement.GetAttribute("Tournament_Index"), out m_iTournamentID);

		return true;
	}
	/// <summary>
	/// An empty or absent attribute yields an empty list. Otherwise every comma-separated piece
	/// must be an integer, so "3,5" gives [3, 5] while "3,,5" throws on the empty piece.
	/// </summary>
	private List<int> ParseIntList(string data)
	{
		List<int> list = new List<int>();
		
		if(string.IsNullOrEmpty(data)) return list;
		
		var strArray = data.Split(',');
		
		foreach(var strValue in strArray)
		{
			list.Add(Convert.ToInt32(strValue));	
		}
		
		return list;
	}
	#endregion
}
