/*
 * Holds custom-competition settings and host reward tables that are read from XML elements and
 * then queried by the game client. Each data class starts empty and is filled by its ParseData
 * method, which reads attributes one by one, logs any value that fails to parse and carries on, so
 * ParseData must run before the properties mean anything. The system-opened match data also checks
 * its join conditions against the current player, using the RoomManager, GuildManager,
 * RecordDataManager, FreeRounding and CCourseData singletons. Host rewards are grouped by scale in
 * CustomConpetitionHostRewardData, whose entries each cover a participant range and hold up to
 * three CustomConpetitionReward items.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// Settings for a competition opened by a player, filled from one XML element by ParseData; until
/// then the fields keep their initializers and the list properties hand out empty lists.
/// </summary>
public class CustomConpetitionUserOpenControlData
{
	private bool												m_bActive							= false;
	private gs.FRIENDLY_MATCH_REMAKE_TYPE						m_eGameType;
	private gs.PLAY_TYPE										m_ePlayType;
	private NetMessage.eCHAR_GRADE								m_eLimitedGrade;
	private int													m_iTournamentID;
	/// <summary>
	/// These spans stay zero until ParseData runs; OpenTime, EnterTime and HostNextOpenTime are
	/// built from minute counts, MatchingMaxTime from a second count.
	/// </summary>
	private TimeSpan											m_dOpenTime							= new TimeSpan(0);
	private TimeSpan											m_dEnterTime						= new TimeSpan(0);
	private TimeSpan											m_dMatchingMaxTime					= new TimeSpan(0);
	private int													m_eMaxPlayer						= 0;
	private TimeSpan											m_dHostNextOpenTime					= new TimeSpan(0);
	private List<int>											m_lstCourse							= null;
	private int													m_iJoinMin							= 0;

	private List<int>											m_lstHole							= null;
	private List<int>											m_lstTee							= null;

	private bool												m_bNoSkill_Select;													//스킬 사용 유무   false(사용), true(미사용)	
	private bool												m_bNoItem_Select;													//아이템 사용 유무 false(사용), true(미사용)

	/// <summary>
	/// Stays at 4: ParseData reads no attribute for it.
	/// </summary>
	private int													m_iMaxGallery						= 4;

	public CustomConpetitionUserOpenControlData												()	{																													}

	public bool													Active																{ get { return m_bActive;						} }
	public gs.FRIENDLY_MATCH_REMAKE_TYPE						GameType															{ get { return m_eGameType;						} }
	/// <summary>
	/// True only for the long-putting and near-pin play types; the play type comes from the ModeID
	/// conversion in ParseData.
	/// </summary>
	public bool													IsSpecialGameType													()
	{
		if( m_ePlayType == gs.PLAY_TYPE.PLAY_TYPE_LONGPUTTING ||
			m_ePlayType == gs.PLAY_TYPE.PLAY_TYPE_NEARPIN )	return true;
		return false;
	}
	public gs.PLAY_TYPE											PlayType															{ get { return m_ePlayType;						} }
	public NetMessage.eCHAR_GRADE								LimitedGrade														{ get { return m_eLimitedGrade;					} }
	public int													TournamentID														{ get { return m_iTournamentID;					} }	
	public TimeSpan												OpenTime															{ get { return m_dOpenTime;						} }
	public TimeSpan												EnterTime															{ get { return m_dEnterTime;					} }
	public TimeSpan												MatchingMaxTime														{ get { return m_dMatchingMaxTime;				} }
	public int													MAX_PLAYER															{ get { return m_eMaxPlayer;					} }
	public TimeSpan												HostNextOpenTime													{ get { return m_dHostNextOpenTime;				} }
	/// <summary>
	/// Never returns null: a missing or empty list is replaced by a fresh empty list, so each call
	/// on an empty list yields a different instance, and items added to that instance are gone on
	/// the next read.
	/// </summary>
	public List<int>											LstCourse															
	{
		get
		{
			if (m_lstCourse == null || m_lstCourse.Count == 0)
			{
				m_lstCourse = new List<int> ();
				m_lstCourse.Clear();
			}
			return m_lstCourse;
		}
	}
	public int													JoinMin																{ get { return m_iJoinMin;						} }

	/// <summary>
	/// Same lazy rule as LstCourse: null or empty is swapped for a new empty list on every read.
	/// </summary>
	public List<int>											LstHole																
	{
		get
		{ 
			if (m_lstHole == null || m_lstHole.Count == 0) 
			{
				m_lstHole = new List<int>();
				m_lstHole.Clear(); 
			} 
			return m_lstHole; 
		} 
	}

	/// <summary>
	/// Same lazy rule as LstCourse and LstHole.
	/// </summary>
	public List<int>											LstTee
	{ 
		get 
		{
			if (m_lstTee == null || m_lstTee.Count == 0)
			{
				m_lstTee = new List<int>();
				m_lstTee.Clear();
			}
			return m_lstTee;
		} 
	}

	public bool													NoSkill_Select														{ get { return m_bNoSkill_Select;				} }
	public bool													NoItem_Select														{ get { return m_bNoItem_Select;				} }
	public int		 											MaxGallery															{ get { return m_iMaxGallery;					} }
	/// <summary>
	/// Reads every attribute of the element into the fields; a value that fails to parse is logged
	/// and the target becomes 0 or false, because TryParse writes its default on failure. Missing
	/// attributes read as empty strings, so they fail the same way. The three lists are rebuilt on
	/// each call.
	/// </summary>
	public bool													ParseData															( XmlElement xe )
	{
		// bool.TryParse accepts "true"/"false" in any letter case; anything else leaves m_bActive
		// false.
		if( !bool.TryParse( xe.GetAttribute( "Active" ), out m_bActive ) )									{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_bActive : " + xe.GetAttribute( "Active" ) ); }

		// Starts at the _MAX value, which is what reaches ConvertTypeServerToClient if the lookup
		// below leaves it untouched.
		gs.CUSTOMCONPETITION_TYPE customeType = gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
		// The enum name is built by uppercasing ModeID and adding a prefix, e.g. "abc" becomes
		// "CUSTOMCONPETITION_TYPE_ABC".
		if( !gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>( "CUSTOMCONPETITION_TYPE_" + xe.GetAttribute( "ModeID" ).ToUpper(), ref customeType ) )
																											{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_eGameType : " + xe.GetAttribute( "ModeID" ) ); }
		// Fills both the game type and the play type from the one server-side type; it runs even
		// when the lookup failed.
		Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient( customeType, ref m_eGameType, ref m_ePlayType );
		int iGrade = 0;
		if( !int.TryParse( xe.GetAttribute( "Match_Maker_Grade" ), out iGrade ) )							{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dOpenTime: " + xe.GetAttribute( "Match_Maker_Grade" ) ); }
		// The raw integer is cast straight to the grade enum; a failed parse gives grade 0.
		m_eLimitedGrade =											( NetMessage.eCHAR_GRADE )iGrade;
		if( !int.TryParse( xe.GetAttribute( "TID" ), out m_iTournamentID ) )								{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_iTournamentID : " + xe.GetAttribute( "TID" ) ); }
		int iTime1 = 0;
		int iTime2 = 0;
		// iTime2 is reused for several spans; since TryParse resets it to 0 on failure, a bad
		// value never inherits the previous attribute. Example: "90" gives new TimeSpan(0, 90, 0),
		// i.e. 1 h 30 min.
		if( !int.TryParse( xe.GetAttribute( "Match_All_Time" ), out iTime2 ) )								{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dOpenTime: " + xe.GetAttribute( "Match_All_Time" ) ); }
		m_dOpenTime =												new TimeSpan( 0, iTime2, 0 );
		if( !int.TryParse( xe.GetAttribute( "Round_Time" ), out iTime2 ) )									{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dEnterTime: " + xe.GetAttribute( "Round_Time" ) ); }
		m_dEnterTime =												new TimeSpan( 0, iTime2, 0 );
		if( !int.TryParse( xe.GetAttribute( "Match_JoinMax_Count" ), out m_eMaxPlayer ) )					{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_eMaxPlayer : " + xe.GetAttribute( "Match_JoinMax_Count" ) ); }
		if( !int.TryParse( xe.GetAttribute( "Match_Maker_LimitTime" ), out iTime2 ) )						{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dEnterTime: " + xe.GetAttribute( "Match_Maker_LimitTime" ) ); }
		m_dHostNextOpenTime =										new TimeSpan( 0, iTime2, 0 );
		// This one uses iTime1 and is read as seconds, not minutes.
		if( !int.TryParse( xe.GetAttribute( "Round_Waiting_MaxTime" ), out iTime1 ) )						{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dMatchingMaxTime: " + xe.GetAttribute( "Round_Waiting_MaxTime" ) ); }

		// Seconds form of the constructor: "45" gives 45 seconds.
		m_dMatchingMaxTime =										new TimeSpan( 0, 0, iTime1 );
		// The minimum join count comes from MachingMin_Count here, while the system version reads
		// StartMin_Count.
		if( !int.TryParse( xe.GetAttribute( "MachingMin_Count" ), out m_iJoinMin ) )						{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_eMaxPlayer : " + xe.GetAttribute( "MachingMin_Count" ) ); }

		//Course
		string[] course														= xe.GetAttribute( "Course" ).Split( new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries );
		// Course ids are comma-separated; empty entries are dropped by the split, e.g. "3,,7"
		// yields [3, 7], and an empty attribute yields an empty list.
		m_lstCourse = new List<int>();
		foreach( string each in course )
		{
			int index														= 0;
			// Entries that are not integers are skipped silently, with no log, so "3,x,7" also
			// yields [3, 7].
			if( !int.TryParse( each, out index ) )	continue;
			m_lstCourse.Add( index );
		}
		//Tee
		course																= xe.GetAttribute( "Tee" ).Split( new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries );
		// Tee ids follow the same split-and-skip rule, reusing the course array variable.
		m_lstTee = new List<int>();
		foreach( string each in course )
		{
			int index														= 0;
			if( !int.TryParse( each, out index ) )	continue;
			m_lstTee.Add( index );
		}
		//Hole
		course																= xe.GetAttribute( "Hole" ).Split( new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries );
		// Hole ids follow the same split-and-skip rule.
		m_lstHole = new List<int>();
		foreach( string each in course )
		{
			int index														= 0;
			if( !int.TryParse( each, out index ) )	continue;
			m_lstHole.Add( index );
		}
		//아이템, 스킬
		if( !bool.TryParse(xe.GetAttribute("UseItem"), out m_bNoItem_Select) ) { Singleton<LogManager>.Instance.LogError("ParseData Error] Item_Event is invalid! m_bNoItem_Select = " + xe.GetAttribute("UseItem")); }
		// UseItem and UseSkill are stored exactly as parsed into m_bNoItem_Select and
		// m_bNoSkill_Select, with no inversion; an unparseable value leaves false.
		if( !bool.TryParse(xe.GetAttribute("UseSkill"), out m_bNoSkill_Select) ) { Singleton<LogManager>.Instance.LogError("ParseData Error] Skill_Event is invalid! m_bNoSkill_Select = " + xe.GetAttribute("UseSkill")); }

		// Always reports success; errors surface only in the log.
		return true;
	}

	/// <summary>
	/// Compares the local player's grade with the parsed minimum using the enum's numeric order;
	/// equal grades pass.
	/// </summary>
	public bool CheckGrade()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.GetGrade() >= m_eLimitedGrade;
	}
}
/// <summary>
/// Settings for a system-opened competition, including an entry fee and up to three join conditions
/// that are checked against the current player.
/// </summary>
public class CustomConpetitionSystemOpenControlData
{
	private gs.FRIENDLY_MATCH_REMAKE_TYPE						m_eGameType;
	private gs.PLAY_TYPE										m_ePlayType;
	private string												m_strTitle;
	private int													m_iTournamentID;
	private NetMessage.eMONEY_TYPE								m_eFeeType;	
	private int													m_eFeeAmount						= 0;
	private TimeSpan											m_dOpenTime							= new TimeSpan(0);
	private TimeSpan											m_dEnterTime						= new TimeSpan(0);
	private TimeSpan											m_dMatchingTime						= new TimeSpan(0);
	private TimeSpan											m_dMatchingMaxTime					= new TimeSpan(0);
	private int													m_eMaxPlayer						= 0;
	private int													m_iCourseID;
	private gs.FRIENDLY_MATCH_REMAKE_TYPE						m_eType;
	private int													m_iJoinMin							= 0;
	private int													m_iHole								= 0;
	private int													m_iTee								= 0;
	private bool												m_bNoSkill_Select;													//스킬 사용 유무   false(사용), true(미사용)	
	private bool												m_bNoItem_Select;													//아이템 사용 유무 false(사용), true(미사용)
	/// <summary>
	/// Stays null until ParseData runs; IsGuildCondition and CheckConditionAll index into it, so
	/// they need ParseData first.
	/// </summary>
	private List<gs.CUSTOMCONPETITION_SYSTEM_CONDITION>			m_lstCondition						= null;
	/// <summary>
	/// Stays 0 when Fix_Distancce is "NONE".
	/// </summary>
	private int													m_iLimitedDistance					= 0;

	private int													m_iMaxGallery						= 4;

	public CustomConpetitionSystemOpenControlData											()	{																													}

	public gs.FRIENDLY_MATCH_REMAKE_TYPE						GameType															{ get { return m_eGameType;						} }
	public gs.PLAY_TYPE											PlayType															{ get { return m_ePlayType;						} }
	public string												Title																{ get { return m_strTitle;						} }
	public int													TournamentID														{ get { return m_iTournamentID;					} }
	public NetMessage.eMONEY_TYPE								FeeType																{ get { return m_eFeeType;						} }
	public int													FeeAmount															{ get { return m_eFeeAmount;					} }
	public TimeSpan												OpenTime															{ get { return m_dOpenTime;						} }
	public TimeSpan												EnterTime															{ get { return m_dEnterTime;					} }
	public TimeSpan												MatchingTime														{ get { return m_dMatchingTime;					} }
	public TimeSpan												MatchingMaxTime														{ get { return m_dMatchingMaxTime;				} }
	public int													MAX_PLAYER															{ get { return m_eMaxPlayer;					} }
	public int													CourseID															{ get { return m_iCourseID;						} }
	public gs.FRIENDLY_MATCH_REMAKE_TYPE						Type																{ get { return m_eType;							} }
	public int													JoinMin																{ get { return m_iJoinMin;						} }
	public int													Hole																{ get { return m_iHole;							} }
	public int													Tee																	{ get { return m_iTee;							} }
	public bool													NoSkill_Select														{ get { return m_bNoSkill_Select;				} }
	public bool													NoItem_Select														{ get { return m_bNoItem_Select;				} }
	public List<gs.CUSTOMCONPETITION_SYSTEM_CONDITION>			Conditions															{ get { return m_lstCondition;					} }
	public int													LimitedDistance														{ get { return m_iLimitedDistance;				} }
	public int													MaxGallery															{ get { return m_iMaxGallery;					} }
	/// <summary>
	/// Fills every field from the element; as in the user version, failed parses are logged and the
	/// field gets 0, false or the enum lookup's result. The condition list is rebuilt on each call.
	/// </summary>
	public bool													ParseData															( XmlElement xe )
	{
		// Taken raw; a missing attribute gives an empty title.
		m_strTitle													= xe.GetAttribute( "Match_Title" );
		gs.CUSTOMCONPETITION_TYPE customeType													= gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MAX;
		if( !gs.XMLUtil.StringToEnum<gs.CUSTOMCONPETITION_TYPE>( "CUSTOMCONPETITION_TYPE_" + xe.GetAttribute( "ModeID" ).ToUpper(), ref customeType ) )
		{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData - m_eGameType : " + xe.GetAttribute( "ModeID" ) ); }
		// Same type conversion as the user-opened data: one server type fills both game and play
		// type.
		Singleton<CustomConpetitionMgr>.Instance.ConvertTypeServerToClient( customeType, ref m_eGameType, ref m_ePlayType );
		if( !int.TryParse( xe.GetAttribute( "TID" ), out m_iTournamentID ) )								{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iTournamentID : " + xe.GetAttribute( "TID" ) ); }
		int iTime1 = 0;
		int iTime2 = 0;
		if( !int.TryParse( xe.GetAttribute( "Match_All_Time" ), out iTime2 ) )								{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData -  m_dOpenTime: " + xe.GetAttribute( "Match_All_Time" ) ); }
		m_dOpenTime =												new TimeSpan( 0, iTime2, 0 );
		if( !int.TryParse( xe.GetAttribute( "Round_Time" ), out iTime2 ) )									{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData -  m_dEnterTime: " + xe.GetAttribute( "Round_Time" ) ); }
		m_dEnterTime =												new TimeSpan( 0, iTime2, 0 );
		if( !int.TryParse( xe.GetAttribute( "Round_Waiting_MaxTime" ), out iTime1 ) )						{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenControlData -  m_dMatchingMaxTime: " + xe.GetAttribute( "Round_Waiting_MaxTime" ) ); }
		// Waiting time is in seconds, the other two spans in minutes.
		m_dMatchingMaxTime =										new TimeSpan( 0, 0, iTime1 );
		if( !int.TryParse( xe.GetAttribute( "Match_JoinMax_Count" ), out m_eMaxPlayer ) )					{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_eMaxPlayer : " + xe.GetAttribute( "Match_JoinMax_Count" ) ); }
		// The minimum start count comes from StartMin_Count.
		if( !int.TryParse( xe.GetAttribute( "StartMin_Count" ), out m_iJoinMin ) )							{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iJoinMin : " + xe.GetAttribute( "StartMin_Count" ) ); }
		//대회 참가 기본 조건
		m_lstCondition = new List<gs.CUSTOMCONPETITION_SYSTEM_CONDITION>();
		m_lstCondition.Clear();
		// Reads JoinCondition_1 to JoinCondition_3 in order; the list keeps that order and any
		// duplicates.
		for( int ii=1; ii<=3; ++ii )
		{
			// "NONE" in any case skips the slot; a missing attribute reads as "", fails the parse
			// below, is logged and is skipped too.
			if( xe.GetAttribute( string.Format( "JoinCondition_{0}", ii ) ).ToUpper().Equals( "NONE" ) )		continue;
			int iCondition													= 0;
			if( !int.TryParse( xe.GetAttribute( string.Format( "JoinCondition_{0}", ii ) ), out iCondition ) )	{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - iCondition : " + xe.GetAttribute( string.Format( "JoinCondition_{0}", ii ) ) ); continue; }
			// The integer is cast directly to the condition enum without checking that it names a
			// member.
			m_lstCondition.Add( ( gs.CUSTOMCONPETITION_SYSTEM_CONDITION )iCondition );
		}
		// Unlike the user version, course, hole and tee are single integers, not lists.
		if( !int.TryParse( xe.GetAttribute( "Course" ), out m_iCourseID ) )					{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iCourseID : " + xe.GetAttribute( "Course" ) ); }
		if( !int.TryParse( xe.GetAttribute( "Hole" ), out m_iHole ) )						{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iHole : " + xe.GetAttribute( "Hole" ) ); }
		if( !int.TryParse( xe.GetAttribute( "Tee" ), out m_iTee ) )							{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iTee : " + xe.GetAttribute( "Tee" ) ); }
		// Only parsed when not "NONE"; otherwise m_iLimitedDistance keeps its value, 0 on first
		// parse.
		if( !xe.GetAttribute( "Fix_Distancce" ).ToUpper().Equals( "NONE" ) )
		{
			if( !int.TryParse( xe.GetAttribute( "Fix_Distancce" ), out m_iLimitedDistance ) )				{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionSystemOpenControlData - m_iLimitedDistance : " + xe.GetAttribute( "Fix_Distancce" ) ); }
		}
		//아이템, 스킬
		if( !bool.TryParse(xe.GetAttribute("UseItem"), out m_bNoItem_Select) ) { Singleton<LogManager>.Instance.LogError("ParseData Error] Item_Event is invalid! m_bNoItem_Select = " + xe.GetAttribute("UseItem")); }
		// UseItem and UseSkill go unchanged into the No*_Select fields, false when unparseable.
		if( !bool.TryParse(xe.GetAttribute("UseSkill"), out m_bNoSkill_Select) ) { Singleton<LogManager>.Instance.LogError("ParseData Error] Skill_Event is invalid! m_bNoSkill_Select = " + xe.GetAttribute("UseSkill")); }
		//참가비
		if( !gs.XMLUtil.StringToEnum<NetMessage.eMONEY_TYPE>( "MONEY_TYPE_" + xe.GetAttribute( "CostType" ).ToUpper(), ref m_eFeeType ) )
																										{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenFeeData - m_eFeeType : " + xe.GetAttribute( "CostType" ) ); }
		// The fee type name is built like ModeID, e.g. CostType "abc" becomes "MONEY_TYPE_ABC";
		// CostNum is the amount and is 0 when unparseable.
		if( !int.TryParse( xe.GetAttribute( "CostNum" ), out m_eFeeAmount ) )							{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionUserOpenFeeData - m_eFeeAmount : " + xe.GetAttribute( "CostNum" ) ); }

		// Always returns true, whatever was logged.
		return true;
	}

	/// <summary>
	/// True when the guild condition was listed, whether or not the player meets it.
	/// </summary>
	public bool IsGuildCondition()
	{
		return m_lstCondition.Contains( gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GUILD );
	}
	/// <summary>
	/// True only if every listed condition passes; an empty list yields true, and conditions not
	/// handled by the switch leave the result as it was.
	/// </summary>
	public bool CheckConditionAll()
	{
		bool bAll																							= true;
		for( int ii=0; ii<m_lstCondition.Count; ++ii )
		{
			// Stops as soon as one check has failed, so later checks are not run.
			if( bAll == false )	break;
			switch( m_lstCondition[ii] )
			{
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GUILD :					bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GUILD();						break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B :	bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B();					break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO :		bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO();						break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL :			bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL();								break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1 :				bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1();								break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2 :	
																													bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2();									break;
			case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5 :			bAll = CheckCUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5();								break;
			}
		}
		return bAll;
	}
	/// <summary>
	/// Evaluates one condition against the local player; any value not listed falls through to
	/// true.
	/// </summary>
	public bool CheckCondition( gs.CUSTOMCONPETITION_SYSTEM_CONDITION condition )
	{
		switch( condition )
		{
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GUILD :					return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GUILD();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B :	return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO :		return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL :			return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1 :				return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2 :				return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2();
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5 :			return CheckCUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5();
		}
		return true;
	}
	/// <summary>
	/// Returns a fixed identifier string for each condition, or an empty string for any other
	/// value.
	/// </summary>
	public string GetStringCondition( gs.CUSTOMCONPETITION_SYSTEM_CONDITION condition )
	{
		switch( condition )
		{
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GUILD :					return "CustomMatch_JoinInfo01";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B :	return "CustomMatch_JoinInfo02";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO :		return "CustomMatch_JoinInfo03";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL :			return "CustomMatch_JoinInfo09";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1 :				return "CustomMatch_JoinInfo10";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2 :				return "CustomMatch_JoinInfo06";
		case gs.CUSTOMCONPETITION_SYSTEM_CONDITION.CUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5 :			return "CustomMatch_JoinInfo08";
		}
		return string.Empty;
	}
	/// <summary>
	/// Fails when the player has no guild info, a guild id of 0, or a member guild grade of 40.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GUILD()
	{
		// The checks short-circuit, so myGuildMemberInfo is only read once guildInfo exists with a
		// non-zero id.
		if( Singleton<GuildManager>.Instance.guildInfo == null || 
			Singleton<GuildManager>.Instance.guildInfo.guildUniqueId == 0 || 
			Singleton<GuildManager>.Instance.myGuildMemberInfo.guildGrade == 40 )
			return false;
		return true;
	}
	/// <summary>
	/// Inclusive: a grade equal to NATIONAL_PRO_B passes.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEUP_CHAR_NATIONAL_PRO_B()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.GetGrade() >= NetMessage.eCHAR_GRADE.NATIONAL_PRO_B;
	}
	/// <summary>
	/// Inclusive upper bound: a grade equal to PRO passes.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_GRADEDOWN_CHAR_PRO()
	{
		return Singleton<RoomManager>.Instance.MyPlayer.GetGrade() <= NetMessage.eCHAR_GRADE.PRO;
	}
	/// <summary>
	/// Passes only if every course has a total star count above 0; with no courses at all it
	/// passes.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_FREEROUND_ALL()
	{ 
		// The first/next calls step through a course cursor kept inside CCourseData, so the loop
		// depends on that shared position.
		for( CCourseIndexEntity course = CCourseData.Instance.GetFirstCourseIndexData() ; course != null ; course = CCourseData.Instance.GetNextCourseIndexData() )
		{
			if( 0 >= Singleton<FreeRounding>.Instance.GetCurCourseTotalStarCount( course.m_nCourseIndex ) )
				return false;
		}
		return true;
	}
	/// <summary>
	/// Passes when the recorded hole-in-one count is at least 1.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_HOLEINONE_1()
	{
		return Singleton<RecordDataManager>.Instance.GetMyPersonalData( RecordDataStruct.ePersonalRecord.HoleInOneCount ) >= 1;
	}
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_NEARPIN_2()
	{
		return true;
	}
	/// <summary>
	/// Passes when the recorded maximum putting distance is 5 or more.
	/// </summary>
	private bool CheckCUSTOMCONPETITION_SYSTEM_CONDITION_LONGPUTTING_5()
	{
		return Singleton<RecordDataManager>.Instance.GetMyPersonalData( RecordDataStruct.ePersonalRecord.MaxDistancePutting ) >= 5;
	}
}
/// <summary>
/// One reward band for hosting: a participant range plus up to three rewards parsed from numbered
/// attributes.
/// </summary>
public class CustomConpetitionHostReward
{
	private int													m_iMaxParticipant					= 0;
	private int													m_iMinParticipant					= 0;
	private List<CustomConpetitionReward>						m_lstRewardDatas					= null;

	/// <summary>
	/// The list exists from construction, so LstRewardDatas is non-null even before ParseData.
	/// </summary>
	public CustomConpetitionHostReward					()
	{
		m_lstRewardDatas = new List<CustomConpetitionReward>();
		m_lstRewardDatas.Clear();
	}

	public int													MAX_PARTICIPANT														{ get { return m_iMaxParticipant;				} }
	public int													MIN_PARTICIPANT														{ get { return m_iMinParticipant;				} }
	public List<CustomConpetitionReward>						LstRewardDatas														{ get { return m_lstRewardDatas;				} }
	/// <summary>
	/// Reads the range bounds, then replaces the reward list, so a second call discards the rewards
	/// from the first.
	/// </summary>
	public bool													ParseData															( XmlElement xe )
	{
		if( !int.TryParse( xe.GetAttribute( "JoinNum_Max" ), out m_iMaxParticipant ) )	{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionHostReward - m_iMaxParticipant : " + xe.GetAttribute( "JoinNum_Max" ) ); }
		if( !int.TryParse( xe.GetAttribute( "JoinNum_Min" ), out m_iMinParticipant ) )	{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionHostReward - m_iMinParticipant : " + xe.GetAttribute( "JoinNum_Min" ) ); }
		m_lstRewardDatas = new List<CustomConpetitionReward>();
		m_lstRewardDatas.Clear();

		// Slots 1 to 3 each use RewardType{n}, RewardValue{n} and RewardNum{n}.
		for( int ii=1; ii<=3; ++ii )
		{
			gs.eREWARD_TYPE rewardType														= 0;
			int iRewardValue																= 0;
			int iRewardAmount																= 0;
			// The type name gets the "REWARD_" prefix after uppercasing; a failed lookup logs and
			// skips the whole slot.
			if( !gs.XMLUtil.StringToEnum<gs.eREWARD_TYPE>( "REWARD_" + xe.GetAttribute( string.Format( "RewardType{0}", ii ) ).ToUpper(), ref rewardType ) )
			{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionHostReward - m_eRewardType : " + xe.GetAttribute( string.Format( "RewardType{0}", ii ) ) ); continue; }
			// A type equal to 0 marks an unused slot and adds nothing.
			if( rewardType == 0 )	continue;
			if( !int.TryParse( xe.GetAttribute( string.Format( "RewardValue{0}", ii ) ), out iRewardValue ) )	{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionHostReward - m_iRewardValue : " + xe.GetAttribute( string.Format( "RewardValue{0}", ii ) ) ); }
			if( !int.TryParse( xe.GetAttribute( string.Format( "RewardNum{0}", ii ) ), out iRewardAmount ) )		{ Singleton<LogManager>.Instance.LogError( "rowan] CustomConpetitionHostReward - m_iRewardAmount : " + xe.GetAttribute( string.Format( "RewardNum{0}", ii ) ) ); }
			// Added even when value or amount failed to parse, in which case they are 0.
			CustomConpetitionReward reward									= new CustomConpetitionReward( rewardType, iRewardValue, iRewardAmount );
			m_lstRewardDatas.Add( reward );
		}
		return true;
	}
}
/// <summary>
/// All host reward bands for one competition scale; bands are kept in insertion order.
/// </summary>
public class CustomConpetitionHostRewardData
{
	private gs.CUSTOMCONPETITION_SCALE							m_iGradeID;
	private List<CustomConpetitionHostReward>					m_lstRewardDatas					= null;

	public CustomConpetitionHostRewardData				( int idx )
	{
		// The index is cast straight to the scale enum.
		m_iGradeID = ( gs.CUSTOMCONPETITION_SCALE )idx;
		m_lstRewardDatas = new List<CustomConpetitionHostReward>();
		m_lstRewardDatas.Clear();
	}

	public gs.CUSTOMCONPETITION_SCALE							GradeID																{ get { return m_iGradeID;						} }
	public List<CustomConpetitionHostReward>					LstRewardDatas														{ get { return m_lstRewardDatas;				} }
	/// <summary>
	/// Order of calls matters, because GetRewardData returns the first band that matches.
	/// </summary>
	public void													AddReward															( CustomConpetitionHostReward reward )
	{
		m_lstRewardDatas.Add( reward );
	}
	/// <summary>
	/// Returns the first band whose inclusive range holds the count, or null when none does or the
	/// list is empty. Example: bands 2–4 and 5–8 with 5 participants return the second band; with 9
	/// they return null.
	/// </summary>
	public CustomConpetitionHostReward							GetRewardData														( int participants )
	{
		if( m_lstRewardDatas == null || m_lstRewardDatas.Count <= 0 )	return null;
		return m_lstRewardDatas.Find( xn => xn.MIN_PARTICIPANT <= participants && !( xn.MAX_PARTICIPANT < participants ) );
	}
}
/// <summary>
/// One reward entry with type, value and amount, set only through the constructor and read through
/// getters.
/// </summary>
public class CustomConpetitionReward
{
	private gs.eREWARD_TYPE										m_eRewardType						= 0;
	private int													m_iRewardValue						= 0;
	private int													m_iRewardAmount						= 0;

	public CustomConpetitionReward						( gs.eREWARD_TYPE type, int value, int amount )
	{
		m_eRewardType = type;
		m_iRewardValue = value;
		m_iRewardAmount = amount;
	}

	public gs.eREWARD_TYPE										RewardType															{ get { return m_eRewardType;					} }
	public int													RewardValue															{ get { return m_iRewardValue;					} }
	public int													RewardAmount														{ get { return m_iRewardAmount;					} }
}
