/*
 * Describes one remade friendly-match mode read from an XML element and exposes its settings
 * through read-only properties. ParseData reads the fields in a fixed order and returns false at
 * the first required attribute that fails. Fields read before that point stay assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using gs;
using NetMessage;

public class FriendlyMatchRemake
{
    #region Variables
    
    private int m_iIndex;
	private int m_iTournamentID;
	private FRIENDLY_MATCH_REMAKE_TYPE m_eType;
	private bool m_isActive;
	public List<int> m_lstCoursePreset;
	public List<int> m_lstTee;
	public List<int> m_lstHoleCount;

	private int m_iJoinMax;
	private int m_iJoinMin;

	private bool m_bNoSkill_Select;
	private bool m_bNoItem_Select;
	
	//기본 프라이빗인가?
	private bool m_bPublic_Select = true;
	
	//갤러리를 선택했나?
	private bool m_bGallery_Select = true;
	
	//갤러리 최대값
	private int m_iMaxGallery = 4;
	
    #endregion

    #region Property
	public int Index
	{
		get { return m_iIndex; }
	}
	public int TournamentID
	{
		get { return m_iTournamentID; }
	}
	public FRIENDLY_MATCH_REMAKE_TYPE Type
	{
		get { return m_eType; }
	}
	public bool Active
	{
		get { return m_isActive; }
	}
	public int JoinMax
	{
		get { return m_iJoinMax; }
	}
	public int JoinMin
	{
		get { return m_iJoinMin; }
	}
	public bool Public_Select
	{
		get { return m_bPublic_Select; }
	}
	public bool Gallery_Select
	{
		get { return m_bGallery_Select; }
	}
	public bool NoSkill_Select
	{
		get { return m_bNoSkill_Select; }
	}
	public bool NoItem_Select
	{
		get { return m_bNoItem_Select; }
	}
	public int MaxGallery
	{
		get { return m_iMaxGallery; }
	}
    #endregion
    //---------------------------------------------------------------------------------------
    public bool ParseData( XmlElement xe)
	{
		// ModeID is upper-cased and prefixed before the enum lookup, so a ModeID of "abc" is
		// looked up as FRIENDLY_MATCH_REMAKE_TYPE_ABC.
		if(!XMLUtil.StringToEnum<FRIENDLY_MATCH_REMAKE_TYPE>("FRIENDLY_MATCH_REMAKE_TYPE_" + xe.GetAttribute("ModeID").ToUpper(), ref m_eType))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] ModeID is invalid! m_eType = " + xe.GetAttribute("ModeID"));
			return false;
		}

		if(!int.TryParse(xe.GetAttribute("TID"), out m_iTournamentID))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] TID is invalid! m_iTournamentID = " + xe.GetAttribute("TID"));
			return false;
		}
		// bool.TryParse accepts only "true" or "false" in any letter case, so values such as 1 or
		// yes fail and abort the parse.
		if(!bool.TryParse(xe.GetAttribute("Active"), out m_isActive))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Active is invalid! m_isActive = " + xe.GetAttribute("Active"));
			return false;
		}
		
		// The course, tee and hole lists are lenient: empty pieces are removed and non-numeric
		// pieces are skipped silently. So "1,,x,3" gives [1, 3], and an absent attribute gives an
		// empty list.
		string[] values = xe.GetAttribute("Course").Split(new char[] {','},StringSplitOptions.RemoveEmptyEntries) ;
		m_lstCoursePreset = new List<int>();
		foreach( var item in values )
		{
			int tmp = 0;
			if( !int.TryParse(item, out tmp))
				continue;
			m_lstCoursePreset.Add( tmp );
		}
		values = xe.GetAttribute("Tee").Split(new char[] {','},StringSplitOptions.RemoveEmptyEntries) ;
		m_lstTee = new List<int>();
		foreach( var item in values )
		{
			int tmp = 0;
			if( !int.TryParse(item, out tmp))
				continue;
			m_lstTee.Add( tmp );
		}
		// The join counts are required integers. A failure returns false and leaves the later
		// settings unread.
		if(!int.TryParse(xe.GetAttribute("JoinMax_Count"), out m_iJoinMax))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] JoinMax_Count is invalid! m_iJoinMax = " + xe.GetAttribute("JoinMax_Count"));
			return false;
		}
		if(!int.TryParse(xe.GetAttribute("StartMin_Count"), out m_iJoinMin))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] StartMin_Count is invalid! m_iJoinMin = " + xe.GetAttribute("StartMin_Count"));
			return false;
		}
		values = xe.GetAttribute("Hole_Count").Split(new char[] {','},StringSplitOptions.RemoveEmptyEntries) ;
		m_lstHoleCount = new List<int>();
		foreach( var item in values )
		{
			int tmp = 0;
			if( !int.TryParse(item, out tmp))
				continue;
			m_lstHoleCount.Add( tmp );
		}
		// bool.TryParse writes false on failure, so a bad Public_Select overwrites the true
		// default before the method returns false. The same holds for Observer_Select, and
		// Observer_Count overwrites the gallery default of 4 with 0.
		if(!bool.TryParse(xe.GetAttribute("Public_Select"), out m_bPublic_Select))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Public_Select is invalid! m_bPublic_Select = " + xe.GetAttribute("Public_Select"));
			return false;
		}
		if(!bool.TryParse(xe.GetAttribute("Observer_Select"), out m_bGallery_Select))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Observer_Select is invalid! m_bGallery_Select = " + xe.GetAttribute("Observer_Select"));
			return false;
		}
		if(!int.TryParse(xe.GetAttribute("Observer_Count"), out m_iMaxGallery))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Observer_Count is invalid! m_iMaxGallery = " + xe.GetAttribute("Observer_Count"));
			return false;
		}
		// Item_Event and Skill_Event fill the NoItem and NoSkill flags. These are the last
		// required fields, so reaching the final return means every required attribute parsed.
		if(!bool.TryParse(xe.GetAttribute("Item_Event"), out m_bNoItem_Select))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Item_Event is invalid! m_bNoItem_Select = " + xe.GetAttribute("Item_Event"));
			return false;
		}
		if(!bool.TryParse(xe.GetAttribute("Skill_Event"), out m_bNoSkill_Select))
		{
			Singleton<LogManager>.Instance.LogError("ParseData Error] Skill_Event is invalid! m_bNoSkill_Select = " + xe.GetAttribute("Skill_Event"));
			return false;
		}

        return true;
    }

}
