/*
 * Loads friendly-match configuration from the XML table at "GAMEDATA/BuddyMatch" into
 * dictionaries: game settings, distance limits and admission rows are keyed by game type, and
 * stroke rewards by index. It keeps one selected game type and a Tournament_Made setup built from
 * it, which the setter methods change only within the values that type allows. That setup becomes
 * a ROOM_INFO_V2 sent through CNetwork for room create or setting requests, and it is copied to or
 * restored from RealRoomManager's room info on confirm or rollback. Server answers fill a room
 * cache keyed by "room|channel" and a deduplicated waiting-player list, and open UI is refreshed
 * when they change. The constructor runs Init, and the setters act only once
 * CheckSelectedTournamentMade can build or find a setup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetMessage;
using System.Xml;
using gs;

/// <summary>
/// Holds a start and an end time span, both set to zero ticks when constructed.
/// </summary>
public class PartTimeInfo
{
    public TimeSpan m_StartTime = new TimeSpan(0);
    public TimeSpan m_EndTime = new TimeSpan(0);
    public PartTimeInfo() { }
};
/// <summary>
/// The constructor calls Init, so the first access through the singleton instance already has the
/// XML tables parsed and a stroke setup selected.
/// </summary>
public class FriendlyMatchRemakeMgr : Singleton<FriendlyMatchRemakeMgr> {

    /// <summary>
    /// Game settings per type. Init builds this dictionary with a custom key comparer, and the same
    /// is done for the admission and distance dictionaries below.
    /// </summary>
    private Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake> m_dicFriendlyMatchRemakeDatas;
    private Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake_Admission> m_dicFriendlyMatchRemakeAdmissionDatas;
    private Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake_Distance> m_dicFriendlyMatchRemakeDistanceDatas;

    /// <summary>
    /// Stroke reward rows, keyed by each row's Index rather than by game type.
    /// </summary>
    private Dictionary<Int32, FriendlyMatchRemake_SingleReward> m_dicFriendlyMatchRemake_SingleRewardDatas;

    /// <summary>
    /// Lobby users from the latest SetWaitingPlayer answer. That method clears and rebuilds the
    /// list on each answer.
    /// </summary>
    private List<NetPlayerBase> m_lstWaitingPlayer;

    /// <summary>
    /// Cached room list keyed by MakeRoomkey. For example, room 12 on channel 3 is stored under
    /// "12|3".
    /// </summary>
    private Dictionary<String, FriendlyMatchRemake_RoomInfo> m_dicFriendlyMatchRemake_RoomInfoDatas;

    /// <summary>
    /// Enumerator over the room cache. GetRoomInfoList disposes it and takes a new one on every
    /// call, so it holds no meaning between calls.
    /// </summary>
    private Dictionary<String, FriendlyMatchRemake_RoomInfo>.Enumerator m_iterFriendlyMatchRemake_RoomInfoDatas;

    /// <summary>
    /// When true and a room allows gallery, entering or knocking asks to observe instead of to
    /// play. Init sets it back to false.
    /// </summary>
    public bool GallerySwitch;
    public bool AvailableSwitch;
    public bool InviteSwitch = true;
    public UI_FriendlyMatchCreateGamePopup m_UI_FriendlyMatchCreateGamePopup;
    public FRIENDLY_MATCH_REMAKE_FILTER_TYPE FilterGameType = FRIENDLY_MATCH_REMAKE_FILTER_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;
	#region Attributes

	public bool ObserverJoinState                                              { set { m_bIsObserverJoinState = value; } get { return m_bIsObserverJoinState; } }
    public bool bIsShowErrorPopup                                              { set { m_bIsShowErrorPopup = value; } get { return m_bIsShowErrorPopup; } }
	public String StrErrorPopup																{ set { m_StrErrorPopup = value; } get { return m_StrErrorPopup; } }
    private Boolean m_bIsObserverJoinState;
    private Boolean m_bIsShowErrorPopup;
    private String m_StrErrorPopup = String.Empty;

	/// <summary>
	/// Set by RequestEnterRoom and EnterRoom to the room index that was last asked for.
	/// </summary>
	public Int32 SelectRoomIdx                                                 { get { return m_iSelectRoomIdx;} }
	public Int32 SelectChannelIdx                                                 { get { return m_iSelectChannelIdx;} }
	private Int32 m_iSelectRoomIdx;
	private Int32 m_iSelectChannelIdx;
    private Int32 m_iCurrPage;
    private Int32 m_iTotalRoom;

    private bool m_isEnterRequestLock;

    private Int32 m_iTryQuickJoin;

    public Int32 CurrPage														{ get { return m_iCurrPage;} set{m_iCurrPage = value;} }
	public Int32 TotalRoom														{ get { return m_iTotalRoom;} }
	/// <summary>
	/// Integer division by 4 plus one. For example, 0 rooms gives 1 page and 5 rooms gives 2.
	/// </summary>
	public Int32 TotalPage														{ get { return (m_iTotalRoom / 4)+1 ;} }
	

    public bool EnterRequestLock																{ get { return m_isEnterRequestLock; } set { m_isEnterRequestLock = value; } }
    /// <summary>
    /// Fixed value of 5, exposed next to the TryQuickJoin counter that Init resets to 0.
    /// </summary>
    public Int32 MAX_TRY_QUICK_JOIN                                             { get { return 5; } }
    public Int32 TryQuickJoin																{ get { return m_iTryQuickJoin; } set { m_iTryQuickJoin = value; } }
    public FriendlyMatchRemake SelectedGameType													{ get { return m_SelectedGameType;} set{m_SelectedGameType = value;} }
	public Tournament_Made SelectedTournamentMade											    { get { return m_SelectedTournamentMade; } set { m_SelectedTournamentMade = value; } }
    private FriendlyMatchRemake m_SelectedGameType;
	private Tournament_Made m_SelectedTournamentMade;

	#endregion

	#region Constructor
	public FriendlyMatchRemakeMgr() : base () {
    	Init ();
	}
	#endregion
	#region Public Method

	//--------------------------------------------------------
	// Initialize
	//--------------------------------------------------------
	public void Init()
	{
        // Each call rebuilds every table from empty, so calling Init again drops the parsed data,
        // the cached rooms, the waiting players and the current selection before parsing again.
        m_iTryQuickJoin = 0;
        m_dicFriendlyMatchRemakeDatas = new Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake>(new FRIENDLY_MATCH_REMAKE_TYPEComparer());
        m_dicFriendlyMatchRemakeDatas.Clear();
        m_dicFriendlyMatchRemakeAdmissionDatas = new Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake_Admission>(new FRIENDLY_MATCH_REMAKE_TYPEComparer());
        m_dicFriendlyMatchRemakeAdmissionDatas.Clear();
        m_dicFriendlyMatchRemakeDistanceDatas = new Dictionary<FRIENDLY_MATCH_REMAKE_TYPE, FriendlyMatchRemake_Distance>(new FRIENDLY_MATCH_REMAKE_TYPEComparer());
        m_dicFriendlyMatchRemakeDistanceDatas.Clear();
        m_dicFriendlyMatchRemake_SingleRewardDatas = new Dictionary<int, FriendlyMatchRemake_SingleReward>();
        m_dicFriendlyMatchRemake_SingleRewardDatas.Clear();
		
        m_dicFriendlyMatchRemake_RoomInfoDatas = new Dictionary<string, FriendlyMatchRemake_RoomInfo>();
		m_dicFriendlyMatchRemake_RoomInfoDatas.Clear();
        // Takes an enumerator over the still-empty room dictionary so that the first
        // GetRoomInfoList call has a valid enumerator to dispose.
        m_iterFriendlyMatchRemake_RoomInfoDatas = m_dicFriendlyMatchRemake_RoomInfoDatas.GetEnumerator();

        m_lstWaitingPlayer = new List<NetPlayerBase>();
        m_lstWaitingPlayer.Clear();

        m_SelectedTournamentMade = null;
        m_SelectedGameType = null;

        GallerySwitch = false;
        InviteSwitch = true;
        // If the file is missing, Init logs and returns here. No game type is then selected, so
        // every setter does nothing, because CheckSelectedTournamentMade returns false.
        if (!Parse("GAMEDATA/BuddyMatch"))
        {
            Singleton<LogManager>.Instance.LogError("Parse Error] ");
            return;
        }
		
		// Stroke is the default selection. SetGameType also builds the first Tournament_Made from
		// that type's first listed values.
		SetGameType(FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE);
        EnterRequestLock = false;
	}

	/// <summary>
	/// Returns false only when the file is not found. Each of the four sections fills its own
	/// dictionary, rows whose ParseData fails are skipped without a log, and a duplicate key keeps
	/// the first row and logs an error. Empty sections still return true.
	/// </summary>
	public bool Parse(string FileName)
	{
		XMLDoc kDoc = new XMLDoc(FileName, false);
		if (kDoc.FileNotFount == true)
			return false;

		// Master rows hold the per-type settings that SetGameType and the setters read.
		XmlNodeList kList = kDoc.SelectNodes(@"/db/Master_Set/Master_info");
        foreach (XmlNode node in kList)
        {
            XmlElement kXE = node as XmlElement;
            FriendlyMatchRemake kData = new FriendlyMatchRemake();

            if (kData.ParseData(kXE))
            {
                // The first row parsed for a type wins, and later duplicates are only logged.
                if (m_dicFriendlyMatchRemakeDatas.ContainsKey(kData.Type))
                {
                    Singleton<LogManager>.Instance.LogError("FriendlyMatchRemakeMgr Parse Error!!] Duplicated FriendlyMatchRemake data!!");
                }
                else
                {
                    m_dicFriendlyMatchRemakeDatas.Add(kData.Type, kData);
                }
            }
        }

        //Distance limit
        kList = kDoc.SelectNodes(@"/db/Distance_Set/Distance_info");
        foreach (XmlNode node in kList)
        {
            XmlElement kXE = node as XmlElement;
            FriendlyMatchRemake_Distance kData = new FriendlyMatchRemake_Distance();

            if (kData.ParseData(kXE))
            {
                if (m_dicFriendlyMatchRemakeDistanceDatas.ContainsKey(kData.Type))
                {
                    Singleton<LogManager>.Instance.LogError("FriendlyMatchRemakeMgr Parse Error!!] Duplicated FriendlyMatchRemake_Distance data!!");
                }
                else
                {
                    m_dicFriendlyMatchRemakeDistanceDatas.Add(kData.Type, kData);
                }
            }
        }

        //Admission
        kList = kDoc.SelectNodes(@"/db/Admission_Set/Admission_info");
        foreach (XmlNode node in kList)
        {
            XmlElement kXE = node as XmlElement;
            FriendlyMatchRemake_Admission kData = new FriendlyMatchRemake_Admission();

            if (kData.ParseData(kXE))
            {
                if (m_dicFriendlyMatchRemakeAdmissionDatas.ContainsKey(kData.Type))
                {
                    Singleton<LogManager>.Instance.LogError("FriendlyMatchRemakeMgr Parse Error!!] Duplicated FriendlyMatchRemake_Admission data!!");
                }
                else
                {
                    m_dicFriendlyMatchRemakeAdmissionDatas.Add(kData.Type, kData);
                }
            }
        }

        //SReward
        kList = kDoc.SelectNodes(@"/db/SReward_Set/Stroke_Reward_info");
		foreach( XmlNode node in kList )
		{
			XmlElement kXE = node as XmlElement;
			FriendlyMatchRemake_SingleReward kData = new FriendlyMatchRemake_SingleReward();

			if (kData.ParseData(kXE))
			{
                // Rewards are keyed by their own Index, and the same first-row-wins rule applies.
                if (m_dicFriendlyMatchRemake_SingleRewardDatas.ContainsKey(kData.Index))
				{
                    Singleton<LogManager>.Instance.LogError("FriendlyMatchRemakeMgr Parse Error!!] Duplicated FriendlyMatchRemake_SingleReward data!!");
				}
				else
				{
                    m_dicFriendlyMatchRemake_SingleRewardDatas.Add(kData.Index, kData);
				}
			}
		}        

		return true;
	}

    /// <summary>
    /// Returns null when the XML had no distance row for this type.
    /// </summary>
    public FriendlyMatchRemake_Distance GetLimitedDistance(FRIENDLY_MATCH_REMAKE_TYPE type)
    {
        FriendlyMatchRemake_Distance DistanceInfo = null;

        if (m_dicFriendlyMatchRemakeDistanceDatas.ContainsKey(type))
            DistanceInfo = m_dicFriendlyMatchRemakeDistanceDatas[type];

        return DistanceInfo;
    }

	/// <summary>
	/// Returns null either when the type has no distance row or when that row has no entry for the
	/// requested group.
	/// </summary>
	public FriendlyMatchRemake_Distance.Distance_Limit GetLimitedDistance( FRIENDLY_MATCH_REMAKE_TYPE type, eFRIENDLY_DISTANCE GroupIdx ) 
	{
        FriendlyMatchRemake_Distance DistanceInfo = GetLimitedDistance(type);
        if (DistanceInfo == null) return null;

		FriendlyMatchRemake_Distance.Distance_Limit Limiteddistance = DistanceInfo.getDistance( GroupIdx );

		return Limiteddistance;
	}

	/// <summary>
	/// Checks the local player's distance with items, taken from GambleMatchManager, against the
	/// group's bounds, with a zero bound treated as open. For example, Min 200 and Max 0 with
	/// distance 260 passes on the third test, while Min 0 and Max 250 with distance 260 fails every
	/// test. Both bounds at zero accept any distance, and missing data gives false.
	/// </summary>
	public bool IsAvailableDistanceGroup( FRIENDLY_MATCH_REMAKE_TYPE type, eFRIENDLY_DISTANCE GroupIdx ) 
	{
		float fLocalMyDistanceWithItem = Singleton<GambleMatchManager>.Instance.GetMyDistanceWithItem();
        FriendlyMatchRemake_Distance DistanceInfo = GetLimitedDistance(type);
        if (DistanceInfo == null) return false;
        FriendlyMatchRemake_Distance.Distance_Limit Limiteddistance = DistanceInfo.getDistance(GroupIdx);
        if (Limiteddistance == null) return false;

		if( Limiteddistance.Min <= fLocalMyDistanceWithItem && Limiteddistance.Max >= fLocalMyDistanceWithItem ) return true;
		if( Limiteddistance.Min == 0.0f && Limiteddistance.Max >= fLocalMyDistanceWithItem ) return true;
		if( Limiteddistance.Min <= fLocalMyDistanceWithItem && Limiteddistance.Max == 0.0f ) return true;
		if( Limiteddistance.Min == 0.0f && Limiteddistance.Max == 0.0f ) return true;
		
		return false;
	}

    /// <summary>
    /// Picks the settings for the type, falling back to the stroke entry when the type is unknown.
    /// The distance row is still looked up with the requested type, not the fallback's. The
    /// existing setup is left unchanged when the type is inactive or has no distance row, or when
    /// that row has no first group.
    /// </summary>
    public void SetGameType(FRIENDLY_MATCH_REMAKE_TYPE type)
    {
        if (m_dicFriendlyMatchRemakeDatas.ContainsKey(type))
            m_SelectedGameType = m_dicFriendlyMatchRemakeDatas[type];
        else
            m_SelectedGameType = null;
        if(m_SelectedGameType == null)
        {
            // The dictionary indexer throws KeyNotFoundException here if the XML had no stroke
            // entry.
            m_SelectedGameType = m_dicFriendlyMatchRemakeDatas[FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE];
        }

        FriendlyMatchRemake_Distance DistanceInfo = null;
        DistanceInfo = GetLimitedDistance(type);

        if (m_SelectedGameType != null && DistanceInfo != null && m_SelectedGameType.Active)
        {
            if (DistanceInfo.getDistance(eFRIENDLY_DISTANCE.FRIENDLY_DIST_1) == null)
                return;
            
            // A setup that already has the same game mode is kept, so tee, course and other edits
            // survive reselecting the same type.
            if (m_SelectedTournamentMade != null && (int)m_SelectedGameType.Type == (int)m_SelectedTournamentMade.m_eGameMode)
                return;
			// A fresh setup takes ID 0 and the first listed tee, hole count and course preset, so
			// each of those lists needs at least one entry. Item and skill use start as the
			// negation of the type's NoItem_Select and NoSkill_Select flags, and the distance
			// range comes from the first group.
			m_SelectedTournamentMade = new Tournament_Made( 0 											// ID
															, (byte)m_SelectedGameType.m_lstTee[0]														// Tee
															, (byte)m_SelectedGameType.m_lstHoleCount[0]												// HoleCount
															, gs.Tournament.GAME_TYPE.OFFICIAL_MATCH 															// GameType
															, (NetMessage.eGAME_MODE_)m_SelectedGameType.Type											// GameMode
															, (byte)m_SelectedGameType.JoinMax															// MaxPlayer
															, m_SelectedGameType.m_lstCoursePreset[0]													// CourseIdx
															, !m_SelectedGameType.NoItem_Select	// ItemUse
															, !m_SelectedGameType.NoSkill_Select	// SkillUse
															, DistanceInfo.getDistance(eFRIENDLY_DISTANCE.FRIENDLY_DIST_1).Min		// StartDistance
															, DistanceInfo.getDistance(eFRIENDLY_DISTANCE.FRIENDLY_DIST_1).Max		// EndDistance
															, eFRIENDLY_DISTANCE.FRIENDLY_DIST_1										// Friendly Distance
                                                            , m_SelectedGameType.Gallery_Select														// Observe
                                                            , m_SelectedGameType.Public_Select														// Publish
                                                            );

        }
    }

    /// <summary>
    /// Returns null for types that are missing or inactive. SetGameType, by contrast, selects a
    /// type whatever its Active flag.
    /// </summary>
    public  FriendlyMatchRemake GetGameTypeData(FRIENDLY_MATCH_REMAKE_TYPE type)
    {
        if (m_dicFriendlyMatchRemakeDatas.ContainsKey(type) && m_dicFriendlyMatchRemakeDatas[type] != null && m_dicFriendlyMatchRemakeDatas[type].Active)
        {
            return m_dicFriendlyMatchRemakeDatas[type];
        }
        else
            return null;
    }

	/// <summary>
	/// Builds the setup on demand from the selected type. The result can still be false if
	/// SetGameType's distance or Active conditions are not met.
	/// </summary>
	public bool CheckSelectedTournamentMade()
    {
        if (m_SelectedGameType == null)
            return false;
        if (m_SelectedTournamentMade == null)
            SetGameType(m_SelectedGameType.Type);

        return m_SelectedTournamentMade != null;
    }

    /// <summary>
    /// Each setter only accepts values listed for the selected type and ignores others without any
    /// message. For example, with a tee list of {1, 2}, SetTee(3) leaves the current tee as it is.
    /// </summary>
    public void SetTee(byte tee)
    {
        if (!CheckSelectedTournamentMade()) return;

        if (m_SelectedGameType.m_lstTee.Contains(tee))
            m_SelectedTournamentMade.m_byTee = tee;
    }

    public void SetHoleCount(byte holeCnt)
    {
        if (!CheckSelectedTournamentMade()) return;

        if (m_SelectedGameType.m_lstHoleCount.Contains(holeCnt))
            m_SelectedTournamentMade.m_byHoleCount = holeCnt;
    }

    public void SetCourse(int courseIdx)
    {
        if (!CheckSelectedTournamentMade()) return;

        if (m_SelectedGameType.m_lstCoursePreset.Contains(courseIdx))
            m_SelectedTournamentMade.m_CoursePreset = courseIdx;
    }

    public void SetDistanceLimit(eFRIENDLY_DISTANCE index)
    {
        if (!CheckSelectedTournamentMade()) return;
        FriendlyMatchRemake_Distance DistanceInfo = null;
        DistanceInfo = GetLimitedDistance(m_SelectedGameType.Type);
        // A type with no distance data can still reach this point while an earlier setup
        // remains, so DistanceInfo may be null.
        if (DistanceInfo == null || DistanceInfo.getDistance(index) == null)
            return;
        // The minimum, the maximum and the group index are written together so the stored range
        // always matches the stored group.
        m_SelectedTournamentMade.m_fDistanceMin = DistanceInfo.getDistance(index).Min;
        m_SelectedTournamentMade.m_fDistanceMax = DistanceInfo.getDistance(index).Max;
        m_SelectedTournamentMade.m_iDistanceLimitIndex = index;
    }

    /// <summary>
    /// If the type does not let the player choose gallery, observing is forced off whatever is
    /// passed in.
    /// </summary>
    public void SetGallery(bool active)
    {
        if (!CheckSelectedTournamentMade()) return;
        
        if(m_SelectedGameType.Gallery_Select)
            m_SelectedTournamentMade.m_bObserve = active;
        else
            m_SelectedTournamentMade.m_bObserve = false;
    }

    public void SetPublish(bool active)
    {
        if (!CheckSelectedTournamentMade()) return;

        if (m_SelectedGameType.Public_Select)
            m_SelectedTournamentMade.m_bPublish = active;
        else
            m_SelectedTournamentMade.m_bPublish = false;
    }

    /// <summary>
    /// The flag is stored inverted. SetNoItem(true) gives m_bEventNoItem false, which CreateRoom
    /// sends as itemUse true. When the type does not let the player choose, items stay enabled.
    /// </summary>
    public void SetNoItem(bool active)
    {
        if (!CheckSelectedTournamentMade()) return;

        if (m_SelectedGameType.NoItem_Select)
            m_SelectedTournamentMade.m_bEventNoItem = !active;
        else
            m_SelectedTournamentMade.m_bEventNoItem = false;
    }

    /// <summary>
    /// Same inversion as SetNoItem, applied to skills.
    /// </summary>
    public void SetNoSkill(bool active)
    {
        if (!CheckSelectedTournamentMade()) return;
        
        if (m_SelectedGameType.NoSkill_Select)
            m_SelectedTournamentMade.m_bEventNoSkill = !active;
        else
            m_SelectedTournamentMade.m_bEventNoSkill = false;
    }

    /// <summary>
    /// Returns null when the type has no admission row.
    /// </summary>
    public FriendlyMatchRemake_Admission GetAdmission(FRIENDLY_MATCH_REMAKE_TYPE gametype)
    {
        if (!m_dicFriendlyMatchRemakeAdmissionDatas.ContainsKey(gametype))
            return null;

        return m_dicFriendlyMatchRemakeAdmissionDatas[gametype];
    }

    /// <summary>
    /// Also returns null when no setup can be built for the current selection.
    /// </summary>
    public FriendlyMatchRemake_Admission GetAdmissionSelected()
    {
        if (!CheckSelectedTournamentMade())
            return null;

        return GetAdmission(SelectedGameType.Type);
    }

	/// <summary>
	/// Builds a new list on every call, skipping null values, in the dictionary's enumeration
	/// order. Changing the returned list does not change the cache.
	/// </summary>
	public List<FriendlyMatchRemake_RoomInfo> GetRoomInfoList() 
	{
		List<FriendlyMatchRemake_RoomInfo> returnList = new List<FriendlyMatchRemake_RoomInfo>();
		returnList.Clear();
		// The previous enumerator is disposed before a new one is taken from the current
		// dictionary contents.
		m_iterFriendlyMatchRemake_RoomInfoDatas.Dispose();
		m_iterFriendlyMatchRemake_RoomInfoDatas = m_dicFriendlyMatchRemake_RoomInfoDatas.GetEnumerator();

		while ( m_iterFriendlyMatchRemake_RoomInfoDatas.MoveNext() )
		{
			FriendlyMatchRemake_RoomInfo currInfo = m_iterFriendlyMatchRemake_RoomInfoDatas.Current.Value;
			if (currInfo == null)
				continue;
			returnList.Add(currInfo);
		}

		return returnList;
	}

	/// <summary>
	/// The room index comes first and the channel second, joined by a vertical bar. SetRoomList and
	/// both lookups use this same key.
	/// </summary>
	public string MakeRoomkey( Int32 roomIndex, Int32 channel ) 
	{
		return string.Format("{0}|{1}", roomIndex, channel);
	}

	public FriendlyMatchRemake_RoomInfo GetRoomInfo( Int32 roomIndex, Int32 channelIdx ) 
	{
        String Key = MakeRoomkey(roomIndex, channelIdx);

		if (m_dicFriendlyMatchRemake_RoomInfoDatas.ContainsKey(Key))	return m_dicFriendlyMatchRemake_RoomInfoDatas[Key];
		return null;
	}

	/// <summary>
	/// True only if the room is still in the latest cached list, a setup exists, and the local
	/// distance fits the room's distance group. That group is read for the room's own game type,
	/// not for the selected one.
	/// </summary>
	public Boolean CheckAvailableRoomInfo( FriendlyMatchRemake_RoomInfo roominfo ) 
	{
		String Key = MakeRoomkey(roominfo.Index,roominfo.ChennalIndex);

		if (m_dicFriendlyMatchRemake_RoomInfoDatas.ContainsKey(Key) == false)
			return false;

        if (!CheckSelectedTournamentMade())
            return false;
        
        if (IsAvailableDistanceGroup(roominfo.GameType, (eFRIENDLY_DISTANCE)roominfo.DistanceLimitIndex) == false)
            return false;

        return true;
	}

	/// <summary>
	/// Number of rooms kept from the last list answer. TotalRoom instead holds the server's total
	/// count.
	/// </summary>
	public int GetRoomCount()
	{
		return m_dicFriendlyMatchRemake_RoomInfoDatas.Count;
	}
	#region Room Create & Enter

	/// <summary>
	/// Sends a settings change for the current room. The tournament ID and game mode are copied
	/// from RealRoomManager's room info, so only the editable fields come from the local setup.
	/// </summary>
	public void SetRoom()
    {
        if (SelectedTournamentMade == null)     return;

        NetMessage.ROOM_INFO_V2 roominfo = new NetMessage.ROOM_INFO_V2();

        roominfo.tournamentId   = Singleton<RealRoomManager>.Instance.RoomInfo.tournamentId;
        roominfo.gameMode       = Singleton<RealRoomManager>.Instance.RoomInfo.gameMode;
        // The course preset index is sent in the courseId field. SetRoomConfirm later maps the
        // preset to a course index for the local copy.
        roominfo.courseId       = (byte)SelectedTournamentMade.m_CoursePreset;
        roominfo.distanceId     = (byte)SelectedTournamentMade.m_iDistanceLimitIndex;
        roominfo.holeCount      = (byte)SelectedTournamentMade.m_byHoleCount;
        roominfo.teeId          = (byte)SelectedTournamentMade.m_byTee;
        roominfo.publicRoom     = SelectedTournamentMade.m_bPublish;
        roominfo.observe        = SelectedTournamentMade.m_bObserve;
        roominfo.itemUse        = !SelectedTournamentMade.m_bEventNoItem;
        roominfo.skillUse       = !SelectedTournamentMade.m_bEventNoSkill;
                
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_SETTING(roominfo);
    }

    /// <summary>
    /// Copies the local setup into RealRoomManager's room info. presetId is written first because
    /// the course lookup reads it back, and courseId changes only when course data exists for that
    /// preset.
    /// </summary>
    public void SetRoomConfirm()
    {
        Singleton<RealRoomManager>.Instance.RoomInfo.presetId = (byte)SelectedTournamentMade.m_CoursePreset;
        if (CCourseData.Instance.GetCourseData(Singleton<RealRoomManager>.Instance.RoomInfo.presetId) != null)
        {
            Singleton<RealRoomManager>.Instance.RoomInfo.courseId = (byte)CCourseData.Instance.GetCourseData(Singleton<RealRoomManager>.Instance.RoomInfo.presetId).m_nCourseIndex;
        }
        Singleton<RealRoomManager>.Instance.RoomInfo.holeCount = (byte)SelectedTournamentMade.m_byHoleCount;
        Singleton<RealRoomManager>.Instance.RoomInfo.teeId = (byte)SelectedTournamentMade.m_byTee;
        Singleton<RealRoomManager>.Instance.RoomInfo.itemUse = !SelectedTournamentMade.m_bEventNoItem;
        Singleton<RealRoomManager>.Instance.RoomInfo.skillUse = !SelectedTournamentMade.m_bEventNoSkill;
        Singleton<RealRoomManager>.Instance.RoomInfo.observe = SelectedTournamentMade.m_bObserve;
        Singleton<RealRoomManager>.Instance.RoomInfo.publicRoom = SelectedTournamentMade.m_bPublish;
    }
    /// <summary>
    /// Works in the opposite direction to SetRoomConfirm, restoring the setup from
    /// RealRoomManager's room info and reloading the course data for its preset. The create-game
    /// popup is refreshed if it is open.
    /// </summary>
    public void RollBackRoomSetting()
    {
        SelectedTournamentMade.m_CoursePreset = Singleton<RealRoomManager>.Instance.RoomInfo.presetId;
        SelectedTournamentMade.m_kCourse = CCourseData.Instance.GetCourseData( Singleton<RealRoomManager>.Instance.RoomInfo.presetId );

        SelectedTournamentMade.m_byHoleCount = Singleton<RealRoomManager>.Instance.RoomInfo.holeCount;
        SelectedTournamentMade.m_byTee = Singleton<RealRoomManager>.Instance.RoomInfo.teeId;
        SelectedTournamentMade.m_bEventNoItem = !Singleton<RealRoomManager>.Instance.RoomInfo.itemUse;
        SelectedTournamentMade.m_bEventNoSkill = !Singleton<RealRoomManager>.Instance.RoomInfo.skillUse;
        SelectedTournamentMade.m_bObserve = Singleton<RealRoomManager>.Instance.RoomInfo.observe;
        SelectedTournamentMade.m_bPublish = Singleton<RealRoomManager>.Instance.RoomInfo.publicRoom;

        UI_FriendlyMatchCreateGamePopup kPopup = UIManager.Instance.GetUIBase<UI_FriendlyMatchCreateGamePopup>();
        if (kPopup != null)
        {
            kPopup.OnReflesh();
        }
    }

    /// <summary>
    /// Replaces RealRoomManager's room info with the structure passed in.
    /// </summary>
    public void SetRoomConfirm(NetMessage.ROOM_INFO_V2 roominfo )
    {
        Singleton<RealRoomManager>.Instance.RoomInfo = roominfo;
    }
	/// <summary>
	/// Unlike SetRoom, the tournament ID comes from the selected game type and the game mode from
	/// the setup, since no room exists yet.
	/// </summary>
	public void CreateRoom()
	{
        if (SelectedTournamentMade == null)     return;

        NetMessage.ROOM_INFO_V2 roominfo = new NetMessage.ROOM_INFO_V2();

        roominfo.tournamentId   = (UInt16)SelectedGameType.TournamentID;
        roominfo.gameMode       = (byte)SelectedTournamentMade.m_eGameMode;
        roominfo.courseId       = (byte)SelectedTournamentMade.m_CoursePreset;
        roominfo.distanceId     = (byte)SelectedTournamentMade.m_iDistanceLimitIndex;
        roominfo.holeCount      = (byte)SelectedTournamentMade.m_byHoleCount;
        roominfo.teeId          = (byte)SelectedTournamentMade.m_byTee;
        roominfo.publicRoom     = SelectedTournamentMade.m_bPublish;
        roominfo.observe        = SelectedTournamentMade.m_bObserve;
        roominfo.itemUse        = !SelectedTournamentMade.m_bEventNoItem;
        roominfo.skillUse       = !SelectedTournamentMade.m_bEventNoSkill;
                
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_CREATE(roominfo);
    }

	/// <summary>
	/// Shows a message box for rooms that are not in the cache. Private rooms get a knock request,
	/// which asks to observe only when both the room and GallerySwitch allow it. Public rooms go
	/// straight to EnterRoom.
	/// </summary>
	public void RequestEnterRoom( Int32 roomindex, Int32 channel ) 
	{
		FriendlyMatchRemake_RoomInfo reqRoomInfo = GetRoomInfo(roomindex,channel);
		if (reqRoomInfo == null) 
		{
			CUtil.Instance.CreateMessageBoxOK("Room is not Existed!! : RoomIndex = " + roomindex, ConstEHeader.EHTYPE.MESSAGE_INFO, null);
			return;
		}

		m_iSelectRoomIdx = roomindex;

		if( reqRoomInfo.Publish == false )
        {
            if (reqRoomInfo.Gallery && GallerySwitch)
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_KNOCK(roomindex,channel,GallerySwitch);
            else
                Singleton<CNetwork>.Instance.GAME_REQ_ROOM_KNOCK(roomindex,channel,false);
        }
		else
        {
			EnterRoom(roomindex, channel);
        }
	}

    /// <summary>
    /// With roomCheck false, a room missing from the cache can still be joined, but then only as a
    /// player. Lobby mode state is set before the join request, and it reads
    /// SelectedGameType.TournamentID, so a game type must be selected.
    /// </summary>
    public void EnterRoom( Int32 roomindex, Int32 channelIdx, Boolean roomCheck = true ) 
	{
		FriendlyMatchRemake_RoomInfo reqRoomInfo = GetRoomInfo(roomindex,channelIdx);
		if (reqRoomInfo == null && roomCheck) 
		{
			CUtil.Instance.CreateMessageBoxOK("Room is not Existed!! : RoomIndex = " + roomindex, ConstEHeader.EHTYPE.MESSAGE_INFO, null);
			return;
		}

		m_iSelectRoomIdx = roomindex;


        Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH);

        LobbyActionMgr.Instance.mLastPlayGameMode = (Int32)GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_FRIENDLYMATCH;
        LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.FRIENDLY_MATCH;
		
        LobbyActionMgr.Instance.SelectGameIndex = Singleton<FriendlyMatchRemakeMgr>.Instance.SelectedGameType.TournamentID;

        // Observer join is used only when the room is cached, the room allows gallery, and
        // GallerySwitch is on.
        if (reqRoomInfo != null && reqRoomInfo.Gallery && GallerySwitch)
            Singleton<CNetwork>.Instance.GAME_REQ_ROOM_OBSERVER_JOIN_V2(roomindex, channelIdx);
        else
            Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_JOIN(roomindex, channelIdx, false);
	}

    public void ReqRoomList()
    {
        Singleton<CNetwork>.Instance.GAME_REQ_FRIENDLY_MATCH_ROOM_LIST();
    }

	/// <summary>
	/// Replaces the whole room cache with the answer's rooms, skipping entries whose room ID is -1.
	/// Duplicate keys keep the first entry and log the room index. The total count is taken from
	/// the message and does not depend on how many rooms were stored.
	/// </summary>
	public void SetRoomList( NetMessage.sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST msg )
	{
		m_dicFriendlyMatchRemake_RoomInfoDatas.Clear();
		m_iTotalRoom = msg.totalRoomCount;
		foreach(NetMessage.sGAME_ANS_FRIENDLY_MATCH_ROOM_LIST._DATA roomData in msg.roomList)
		{
            if (roomData.roomInfo.roomId == -1)
                continue;
			FriendlyMatchRemake_RoomInfo info = new FriendlyMatchRemake_RoomInfo(roomData.roomInfo.roomId, roomData.channelId, roomData.playerCount, roomData.roomInfo);
			if (!m_dicFriendlyMatchRemake_RoomInfoDatas.ContainsKey(MakeRoomkey(info.Index,info.ChennalIndex)))
			{
				m_dicFriendlyMatchRemake_RoomInfoDatas.Add(MakeRoomkey(info.Index,info.ChennalIndex),info);
			}
			else
			{
				Singleton<LogManager>.Instance.LogError("devlog] room list - Duplicated Room ID : " + info.Index);
			}
		}
        // The waiting-room board is refreshed only if an instance currently exists.
        if (UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance != null)
            UI_FriendlyMatchRemake_WaitingRoomBoarder.Instance.RefreshRoomList();
	}    
	#endregion
	#region Public Voice
	/// <summary>
	/// Rebuilds the waiting list from the answer, skipping entries that are null or have a hub UID
	/// of 0. A player's nickname is made from the login ID.
	/// </summary>
	public void SetWaitingPlayer( NetMessage.sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER msg )
	{
		m_lstWaitingPlayer.Clear();
        List<Int64> DuppleCheck = new List<Int64>();
        DuppleCheck.Clear();
        foreach(NetMessage.sGAME_ANS_FRIENDLY_MATCH_LOBBY_USER._DATA user in msg.userList)
        {
            if(user == null || user.hubUid == 0) continue;
                //null이 뜨는 경우가 있어서 예외처리 추가

            NetMessage.JOIN_INFO tUserInfo = new NetMessage.JOIN_INFO();
            tUserInfo.loginId = user.loginId;
            tUserInfo.hubUniqueId = user.hubUid;
			tUserInfo.grade = user.grade;
			tUserInfo.level = user.level;
			NetPlayerBase netTempPlayer = new NetPlayerBase(tUserInfo, 0);
			netTempPlayer.m_strNick = CUtilPlugin.Instance.MakeString(tUserInfo.loginId);
            netTempPlayer.SetUniqueID(tUserInfo.uniqueId);

            // The check runs after the player object is built. A later entry with a hub UID
            // already seen is dropped, so the first one is kept.
            if (DuppleCheck.Contains(tUserInfo.hubUniqueId)) continue;

            m_lstWaitingPlayer.Add(netTempPlayer);
            DuppleCheck.Add(tUserInfo.hubUniqueId);
        }
	}

    /// <summary>
    /// Returns the stored list itself, so changes made by callers change the manager's list too.
    /// </summary>
    public List<NetPlayerBase> GetWaitingPlayerList()
    {
        return m_lstWaitingPlayer;
    }

    /// <summary>
    /// Removes the first player whose LoginID matches and then refreshes the player-add popup if it
    /// is open. An unknown name does nothing.
    /// </summary>
    public void RemoveWatingPlayer(String name)
    {
        NetPlayerBase watingplayer = m_lstWaitingPlayer.Find(xn => xn.LoginID == name);
        if (watingplayer == null) return;
        m_lstWaitingPlayer.Remove(watingplayer);

        UI_FriendlyMatch_PlayerAdd_Popup playeraddpopup = UIManager.Instance.GetUIBase<UI_FriendlyMatch_PlayerAdd_Popup>();
        if (playeraddpopup != null)
            playeraddpopup.RefreshWaitingPlayerList(false);
    }

    /// <summary>
    /// Sets the national code on the first player whose UniqueID matches the given ID. If no player
    /// matches, nothing happens.
    /// </summary>
    public void SetWaitingPlayerNation(UInt16 uid, String nation)
    {
        NetPlayerBase watingplayer = m_lstWaitingPlayer.Find(x => uid == x. UniqueID);
        if (watingplayer != null)
        {
            watingplayer.m_strNatinalCode = nation;
        }
    }
	 #endregion
    /// <summary>
    /// Copies a server room info into the setup. It dereferences SelectedTournamentMade on its
    /// first line, so a setup must already exist. The course goes through SetCourse and is ignored
    /// if the type does not list it, while the other fields are assigned without checks, and item
    /// and skill use are stored inverted.
    /// </summary>
    public void SetRoomInfo( NetMessage.ROOM_INFO_V2 roominfo )
    {
		SelectedTournamentMade.m_eGameMode = (NetMessage.eGAME_MODE_)roominfo.gameMode;
        SetCourse( roominfo.courseId );
        SelectedTournamentMade.m_iDistanceLimitIndex = (NetMessage.eFRIENDLY_DISTANCE)roominfo.distanceId;
        SelectedTournamentMade.m_byHoleCount = roominfo.holeCount;
        SelectedTournamentMade.m_byTee = roominfo.teeId;
        SelectedTournamentMade.m_bPublish = roominfo.publicRoom;
        SelectedTournamentMade.m_bObserve = roominfo.observe;

        SelectedTournamentMade.m_bEventNoItem = !roominfo.itemUse;
        SelectedTournamentMade.m_bEventNoSkill = !roominfo.skillUse;
    }
	#endregion
}
