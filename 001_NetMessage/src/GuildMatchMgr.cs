/*
 * Loads the guild match tables from the GAMEDATA/GuildMatchScript XML when the singleton is built,
 * and keeps the client-side state of the current match. Parse fills the timing fields, the league
 * table, the per-league course lists and the per-league reward bands. GetRewardData,
 * GetCourseSetID and GetLeagueName look these up by league ID, using mGuildLeagueId when no ID is
 * given. The match, rank and score fields are plain public state set by other code. mInviteList
 * holds the guild members who can be invited: InitInviteMemberState resets them and can turn them
 * into virtual room players, and RefreshInviteGuildMembers moves their invite state as the list of
 * available members changes.
 */
using System;
using System.Collections.Generic;
using gs;
using Ionic.Zlib;
using System.Xml;
using System.Globalization;
using Debug = UnityEngine.Debug;

/// <summary>
/// One reward band for a league: ranks from mS_Rank to mE_Rank inclusive earn up to four rewards,
/// each a type, value and count taken as-is from one GuildMatch_Reward_info row.
/// </summary>
public class GuildMatchRewardData
{
	public int mLeagueSet_ID;
	public string mStrRank_Type;
	/// <summary>
	/// The rank bounds are floats because the XML values are parsed as floats. GetRewardData
	/// compares an int rank against them, so bounds 1 and 3 cover ranks 1, 2 and 3.
	/// </summary>
	public float mS_Rank;
	public float mE_Rank;
	public GUILDMATCH_REWARD_TYPE mReward_Type_1;
	public int mReward_Value_1;
	public int mReward_Count_1;

	public GUILDMATCH_REWARD_TYPE mReward_Type_2;
	public int mReward_Value_2;
	public int mReward_Count_2;

	public GUILDMATCH_REWARD_TYPE mReward_Type_3;
	public int mReward_Value_3;
	public int mReward_Count_3;

	public GUILDMATCH_REWARD_TYPE mReward_Type_4;
	public int mReward_Value_4;
	public int mReward_Count_4;

	public GuildMatchRewardData( int nLeagueSet_ID, string strRank_Type, float nS_Rank, float nE_Rank, GUILDMATCH_REWARD_TYPE reward_Type_1, int nReward_Value_1, int nReward_Count_1
					, GUILDMATCH_REWARD_TYPE reward_Type_2 , int nReward_Value_2, int nReward_Count_2 
					, GUILDMATCH_REWARD_TYPE reward_Type_3 , int nReward_Value_3, int nReward_Count_3 
					, GUILDMATCH_REWARD_TYPE reward_Type_4 , int nReward_Value_4, int nReward_Count_4 )
	{
		mLeagueSet_ID = nLeagueSet_ID;
		mStrRank_Type = strRank_Type;
		mS_Rank = nS_Rank;
		mE_Rank = nE_Rank;

		mReward_Type_1 = reward_Type_1;
		mReward_Value_1 = nReward_Value_1;
		mReward_Count_1 = nReward_Count_1;

		mReward_Type_2 = reward_Type_2;
		mReward_Value_2 = nReward_Value_2;
		mReward_Count_2 = nReward_Count_2;

		mReward_Type_3 = reward_Type_3;
		mReward_Value_3 = nReward_Value_3;
		mReward_Count_3 = nReward_Count_3;

		mReward_Type_4 = reward_Type_4;
		mReward_Value_4 = nReward_Value_4;
		mReward_Count_4 = nReward_Count_4;
	}
}

/// <summary>
/// 마지막 랭킹정보
/// </summary>
public class GuildMatchMemberLastRank
{
	public string mNick;
	public int mRank;
	public int mScore;
	public GuildMatchMemberLastRank( string nick, int rank, int score )
	{
		mNick = nick;
		mRank = rank;
		mScore = score;
	}
}

/// <summary>
/// Suppose something inviting has happened, then
///  a member's state will be INVITING.
///  if he accept your invitation, his state is ACCEPT
///  if he denies your invitation, his state becomes DENY.
///		but, in the DENY you can not invite him
/// </summary>
public class GuildMatchInviteMember
{
	/// <summary>
	/// This is the key under which the member is stored in mInviteList, and it is also copied into
	/// the virtual player's join info as hubUniqueId.
	/// </summary>
	public long mHubUniqueId;
	public string mLoginId;
	public byte mGrade;
	public byte mLevel;
	public byte mChannelIndex;
	/// <summary>
	/// Only InitInviteMemberState and RefreshInviteGuildMembers move this state here, and the
	/// refresh leaves INVITING untouched.
	/// </summary>
	public GUILDMEMBERINVITESTATE invitestate;	// 내가 그 사람에게 GuildMatch에 대한 초대를 한 상태
	/// <summary>
	/// Each member owns one AI player object, created with the member and reused. Repeated
	/// InitInviteMemberState(true) calls therefore pass the same object to RoomManager again.
	/// </summary>
	public NetAIPlayer m_sNetAIPlayer = new NetAIPlayer();
	public string mNatinalCode;
	public GuildMatchInviteMember( long hubId, string loginid, byte grade, byte level, byte channelIndex )
	{
		// Every member starts with this fixed code, and InitInviteMemberState copies it onto the
		// virtual player.
		mNatinalCode = "A1";
		mHubUniqueId = hubId;
		mLoginId = loginid;
		mGrade = grade;
		mLevel = level;
		mChannelIndex = channelIndex;
	}
}

public class GuildMatchMgr : Singleton<GuildMatchMgr>
{
	public bool m_bOpendGuildMatchHelp;
	public bool m_bOpendGuildMemberInfo;
	
	public enum GuildMatchPageInfo
	{
		US = 0,
		THEM,
	}
	public GuildMatchPageInfo m_eGuildPageInfo = GuildMatchPageInfo.US;

	public bool mChannelMove;
	public int mTabPos;
	public int mSelectedLeagueID;

	public int mGuildMatchId;					// 서버에서 주는 Match Index
	public int mGuildLeagueId;				// 시작 전에는 0, 시작 후 리그 ID
	public int mTicketCount;					// 사용한 각 미션 도전 횟수
	public int mRecvReward;					// 보상 유무
	public int mRank;
	public int mScore;
	public int mPoint;						// 패배 시 깎는 포인트

	public int mMyRank;						// 시작 전에는 0, 시작 후 자신의 등수
	public int mMyScore;					// 자신의 점수
	public int mMyPoint;					// 패배 시 깎일 포인트

	public int mListSeq;
	public int mRankedGuildCount;			// ranked guild

	// 길드원 마지막 정산 랭킹
	public List< GuildMatchMemberLastRank > mMemberLastRankList = new List< GuildMatchMemberLastRank >();
	public List< NetMessage.GUILD_MATCH_MEMBER_RANK > mMemberRankList = new List< NetMessage.GUILD_MATCH_MEMBER_RANK >();//[ 길드 랭킹 정보 리스트 ]			
	public List< NetMessage.GUILD_MATCH_RANK > mGuildRankList = new List< NetMessage.GUILD_MATCH_RANK >();//[ 길드 랭킹 정보 리스트 ]   

	public DateTime mMatch_StartTime;		
	public DateTime mMatch_EndTime;
	/// <summary>
	/// These whole-number settings come from the last GuildMatch_Control_info row parsed. Their
	/// units are not interpreted in this class.
	/// </summary>
	public int mReward_Time;
	public int mGuildMatch_EndTime;
	public int mGuildMatch_ResetTime;
	public int mLeagueSelectTime;
	public int mRoomStartTime;

	public DateTime mRoundStartTime;
	public bool mRoundStartCheck;

	/// <summary>
	/// League settings keyed by nLeagueSet_ID and rebuilt on each Parse. A repeated ID in the XML
	/// makes Add throw, which ends the parse.
	/// </summary>
	public Dictionary<int, GuildMatchLeagueSet> mLeagueSetDic = new Dictionary<int, GuildMatchLeagueSet>();
	/// <summary>
	/// Course IDs per league, thirteen per Course_Info row in attribute order. This table is not
	/// cleared before parsing, so rows sharing an ID append to the same list.
	/// </summary>
	public Dictionary<int, List<int>> mCourseSet = new Dictionary<int, List<int>>();
	
	public Dictionary<int, int> mLeagueJoinedInfo = new Dictionary<int, int>();

	/// <summary>
	/// Reward bands per league in XML row order. The order matters because GetRewardData returns
	/// the first band that contains the rank.
	/// </summary>
	public Dictionary<int, List<GuildMatchRewardData>> mRewardDataSet = new Dictionary<int, List<GuildMatchRewardData>>();

	// 매칭서버로 보내서 조회하기 위한 정보. newclient -> hub -> match -> client
	public Dictionary<long, GuildMatchInviteMember> mInviteList = new Dictionary<long, GuildMatchInviteMember>();
	
	/// <summary>
	/// Parse runs once, when the singleton is created. A section that throws is logged and ends the
	/// parse, so that section stays partly filled and the sections after it stay empty.
	/// </summary>
	public GuildMatchMgr()
	{
		Parse( "GAMEDATA/GuildMatchScript" );
	}
	
    /// <summary>
    /// Reads four sections in a fixed order and returns true only when all of them parse. A missing
    /// file returns false before any table is touched. Each section has its own try block; any
    /// exception there (a missing attribute, a bad number, a duplicate league ID) is logged and
    /// returns false at once, so later sections are skipped.
    /// </summary>
    bool Parse( string strFile )
    {
		XMLDoc doc = new XMLDoc( strFile, false );
		if( doc.FileNotFount == true )
		{
			return false;
		}
		XmlNodeList _NodeList = doc.SelectNodes( "/db/GuildMatch_Control_Set/GuildMatch_Control_info" );
		try
		{
			// Every control row writes the same fields, so when there are several rows the last
			// one's values remain.
			foreach( XmlNode _Node in _NodeList )
			{
				int nGuildMatchType		= int.Parse( _Node.Attributes[ "nGuildMatchType" ].Value );		
				// DateTime.TryParse does not throw. An unreadable date leaves the field at
				// DateTime.MinValue and parsing goes on.
				DateTime.TryParse( _Node.Attributes[ "stGuildMatch_StartTime" ].Value, out this.mMatch_StartTime );
				DateTime.TryParse( _Node.Attributes[ "stGuildMatch_EndTime" ].Value, out this.mMatch_EndTime );
				this.mReward_Time			= int.Parse( _Node.Attributes[ "nReward_Time" ].Value );
				this.mGuildMatch_EndTime	= int.Parse( _Node.Attributes[ "nGuildMatch_EndTime" ].Value );
				this.mGuildMatch_ResetTime	= int.Parse( _Node.Attributes[ "nGuildMatch_ResetTime" ].Value );
				this.mLeagueSelectTime		= int.Parse( _Node.Attributes[ "nLeagueSelectTime" ].Value );//길드 리그 선택 시간
				this.mRoomStartTime			= int.Parse( _Node.Attributes[ "nRoomStartTime" ].Value );

				
			}
		}
		catch( Exception e )
		{
			Singleton< LogManager >.Instance.LogUnity( "Guild GuildMatch_Control_Set Parse Exception : " + e );
			return false;
		}
		_NodeList = doc.SelectNodes( "/db/GuildMatch_League_Set/GuildMatch_League_Info" );
		try
		{
			mLeagueSetDic.Clear();
			foreach( XmlNode _Node in _NodeList )
			{
				int nLeagueSet_ID = int.Parse(_Node.Attributes["nLeagueSet_ID"].Value);
				string strLeagueName = _Node.Attributes["GuildLeague_Name_Text"].Value;
				int nGT_Count = int.Parse(_Node.Attributes["nGT_Count"].Value);//게임횟수
				string strFee_Type = _Node.Attributes["strFee_Type"].Value;
				int nFee_Value = int.Parse(_Node.Attributes["nFee_Value"].Value);
				int nFee_Count = int.Parse(_Node.Attributes["nFee_Count"].Value);
				int nS_Count	= int.Parse(_Node.Attributes["nS_Count"].Value);
				int nE_Count		= int.Parse(_Node.Attributes["nE_Count"].Value);

				mLeagueSetDic.Add(nLeagueSet_ID, new GuildMatchLeagueSet(
										nLeagueSet_ID,
										strLeagueName,
										nGT_Count,
										strFee_Type,
										nFee_Value,
										nFee_Count, nS_Count, nE_Count
										));

				continue;
			}
		}
		catch( Exception e )
		{
			Singleton< LogManager >.Instance.LogUnity( "Guild GuildMatch_League_Info Parse Exception : " + e );
			return false;
		}
		
		_NodeList = doc.SelectNodes( "/db/Course_set/Course_Info" );
		try
		{
			foreach( XmlNode _Node in _NodeList )
			{
				int nLeagueSet_ID = int.Parse(_Node.Attributes["nLeagueSet_ID"].Value);
				int nCourse_1	= int.Parse(_Node.Attributes["nCourse_1"].Value);
				int nCourse_2	= int.Parse(_Node.Attributes["nCourse_2"].Value);
				int nCourse_3	= int.Parse(_Node.Attributes["nCourse_3"].Value);
				int nCourse_4	= int.Parse(_Node.Attributes["nCourse_4"].Value);
				int nCourse_5	= int.Parse(_Node.Attributes["nCourse_5"].Value);
				int nCourse_6	= int.Parse(_Node.Attributes["nCourse_6"].Value);
				int nCourse_7	= int.Parse(_Node.Attributes["nCourse_7"].Value);
				int nCourse_8	= int.Parse(_Node.Attributes["nCourse_8"].Value);
				int nCourse_9	= int.Parse(_Node.Attributes["nCourse_9"].Value);
				int nCourse_10	= int.Parse(_Node.Attributes["nCourse_10"].Value);
				int nCourse_11	= int.Parse(_Node.Attributes["nCourse_11"].Value);
				int nCourse_12	= int.Parse(_Node.Attributes["nCourse_12"].Value);
				int nCourse_13	= int.Parse(_Node.Attributes["nCourse_13"].Value);

				AddCourseSet(
							nLeagueSet_ID,
							nCourse_1,	
							nCourse_2	,
							nCourse_3	,
							nCourse_4	,
							nCourse_5	,
							nCourse_6	,
							nCourse_7	,
							nCourse_8	,
							nCourse_9	,
							nCourse_10	,
							nCourse_11	,
							nCourse_12	,
							nCourse_13	);

				continue;
			}
		}
		catch( Exception e )
		{
			Singleton< LogManager >.Instance.LogUnity( "Guild db/Course_set/Course_Info Parse Exception : " + e );
			return false;
		}


		_NodeList = doc.SelectNodes( "/db/GuildMatch_Reward_Set/GuildMatch_Reward_info" );
		try
		{
			mRewardDataSet.Clear();
			foreach( XmlNode _Node in _NodeList )
			{
				int nLeagueSet_ID = int.Parse(_Node.Attributes["nLeagueSet_ID"].Value);
				string strRank_Type = _Node.Attributes["strRank_Type"].Value;				
				// Rank bounds are parsed with the invariant culture, so a value such as 1.5 reads
				// the same whatever decimal separator the device's locale uses.
				float nS_Rank = float.Parse(_Node.Attributes["nS_Rank"].Value, CultureInfo.InvariantCulture);
				float nE_Rank = float.Parse(_Node.Attributes["nE_Rank"].Value, CultureInfo.InvariantCulture);

				// Each reward type starts as REWARD_TYPE_MAX before the lookup. The attribute text
				// is uppercased and prefixed, so text abc is looked up as REWARD_TYPE_ABC.
				GUILDMATCH_REWARD_TYPE reward_Type_1 = GUILDMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
				XMLUtil.StringToEnum<GUILDMATCH_REWARD_TYPE>( "REWARD_TYPE_" + _Node.Attributes["strReward_Type_1"].Value.ToUpper(), ref reward_Type_1);
				int nReward_Value_1 = int.Parse(_Node.Attributes["nReward_Value_1"].Value);
				int nReward_Count_1 = int.Parse(_Node.Attributes["nReward_Count_1"].Value);

				GUILDMATCH_REWARD_TYPE reward_Type_2 = GUILDMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
				XMLUtil.StringToEnum<GUILDMATCH_REWARD_TYPE>( "REWARD_TYPE_" + _Node.Attributes["strReward_Type_2"].Value.ToUpper(), ref reward_Type_2);
				int nReward_Value_2 = int.Parse(_Node.Attributes["nReward_Value_2"].Value);
				int nReward_Count_2 = int.Parse(_Node.Attributes["nReward_Count_2"].Value);

				GUILDMATCH_REWARD_TYPE reward_Type_3 = GUILDMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
				XMLUtil.StringToEnum<GUILDMATCH_REWARD_TYPE>( "REWARD_TYPE_" + _Node.Attributes["strReward_Type_3"].Value.ToUpper(), ref reward_Type_3);
				int nReward_Value_3 = int.Parse(_Node.Attributes["nReward_Value_3"].Value);
				int nReward_Count_3 = int.Parse(_Node.Attributes["nReward_Count_3"].Value);

				GUILDMATCH_REWARD_TYPE reward_Type_4 = GUILDMATCH_REWARD_TYPE.REWARD_TYPE_MAX;
				XMLUtil.StringToEnum<GUILDMATCH_REWARD_TYPE>( "REWARD_TYPE_" + _Node.Attributes["strReward_Type_4"].Value.ToUpper(), ref reward_Type_4);
				int nReward_Value_4 = int.Parse(_Node.Attributes["nReward_Value_4"].Value);
				int nReward_Count_4 = int.Parse(_Node.Attributes["nReward_Count_4"].Value);
				
				// Creates the league's list on its first row, so each league collects its bands in
				// file order.
				if( mRewardDataSet.ContainsKey( nLeagueSet_ID ) == false )
				{
					mRewardDataSet.Add( nLeagueSet_ID, new List<GuildMatchRewardData>() );
				}

				mRewardDataSet[nLeagueSet_ID].Add( new GuildMatchRewardData(
										nLeagueSet_ID,
										strRank_Type,
										nS_Rank,
										nE_Rank,
										reward_Type_1,
										nReward_Value_1,
										nReward_Count_1,
										reward_Type_2,
										nReward_Value_2,
										nReward_Count_2,
										reward_Type_3,
										nReward_Value_3,
										nReward_Count_3,
										reward_Type_4,
										nReward_Value_4,
										nReward_Count_4
										) );
			}
		}
		catch( Exception e )
		{
			Singleton< LogManager >.Instance.LogUnity( "Guild db/GuildMatch_Reward_Set/GuildMatch_Reward_info Parse Exception : " + e );
			return false;
		}

		return true;
	}
    
	/// <summary>
	/// Appends the thirteen course IDs for league id in argument order, creating the list on first
	/// use. Nothing removes entries, so two rows with the same id give a 26-entry list, and
	/// GetCourseSetID then cycles through all 26.
	/// </summary>
	public void AddCourseSet(
							int id,
							int s1	,
							int s2	,
							int s3	,
							int s4	,
							int s5	,
							int s6	,
							int s7	,
							int s8	,
							int s9	,
							int s10	,
							int s11	,
							int s12	,
							int s13	)
	{
		if( mCourseSet.ContainsKey( id ) == false )
		{
			mCourseSet.Add( id, new List<int>() );
		}

		mCourseSet[id].Add( s1 );
		mCourseSet[id].Add( s2 );
		mCourseSet[id].Add( s3 );
		mCourseSet[id].Add( s4 );
		mCourseSet[id].Add( s5 );
		mCourseSet[id].Add( s6 );
		mCourseSet[id].Add( s7 );
		mCourseSet[id].Add( s8 );
		mCourseSet[id].Add( s9 );
		mCourseSet[id].Add( s10 );
		mCourseSet[id].Add( s11 );
		mCourseSet[id].Add( s12 );
		mCourseSet[id].Add( s13 );

	}
    


	/// <summary>
	/// Looks up the band for the league the guild is currently in. Because mGuildLeagueId is 0
	/// before a match starts, a band is found at that point only if the table has a league 0.
	/// </summary>
	public GuildMatchRewardData GetRewardData( int rank )
	{
		return GetRewardData( mGuildLeagueId, rank );
	}

	/// <summary>
	/// Sets the round start to two minutes after TimeManager's current time and raises
	/// mRoundStartCheck. Calling it again pushes the time out from the new current time.
	/// </summary>
	public void ResetRoundStartTime()
	{
		TimeSpan waitTime = new TimeSpan(0,2,0);//2분후
		mRoundStartTime = Singleton< TimeManager >.Instance.GetCurrentTime() + waitTime;
		mRoundStartCheck = true;
	}


	/// <summary>
	/// Scans the league's bands in stored order and returns the first whose inclusive range holds
	/// rank. It returns null when the league is unknown or no band matches. With bands 1–3 and
	/// 4–10, rank 4 returns the second band and rank 11 returns null; where bands overlap, the
	/// earlier one wins.
	/// </summary>
	public GuildMatchRewardData GetRewardData( int leagueID, int rank )
	{
		if( mRewardDataSet.ContainsKey( leagueID ) == true )
		{
			for( int i = 0; i < mRewardDataSet[leagueID].Count; ++i )
			{
				if( mRewardDataSet[leagueID][i].mS_Rank <= rank && mRewardDataSet[leagueID][i].mE_Rank >= rank )
				{
					return mRewardDataSet[leagueID][i];
				}
			}
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Picks a course by cycling the current league's course list with the match ID. With 13
	/// courses and mGuildMatchId 27, 27 % 13 = 1, which gives the second entry. It returns 0 when
	/// the league has no course list.
	/// </summary>
	public int GetCourseSetID()
	{
		int course = 0;
		if( mCourseSet.ContainsKey( mGuildLeagueId ) == true )
		{
			List<int> list = mCourseSet[mGuildLeagueId];
			if( list != null )
			{
				course = list[ mGuildMatchId % list.Count ];
			}
		}
		return course;
	}

	/// <summary>
	/// Returns the localized league name, or an empty string when the ID is not in mLeagueSetDic.
	/// </summary>
	public string GetLeagueName( int leagueID )
	{
		string name = string.Empty;
		GuildMatchLeagueSet set = null;
		if( mLeagueSetDic.ContainsKey( leagueID ) == true )
		{
			set = mLeagueSetDic[leagueID];
			name = Singleton<LocalizedMgr>.Instance.GetLocalText( set.mLeagueName, true );
		}
		return name;
	}

	public string GetLeagueName()
	{
		return GetLeagueName( mGuildLeagueId );
	}
	public void OpenGuildMatch()
	{
		mTabPos = 0;
		mChannelMove = false;
	}
	
	// 매칭 초대를 하지 않은 길드원 리스트
	public void InitInviteMemberState( bool makingplayer )
	{
		// Every member goes back to AVAILABLE. When makingplayer is set, each member's AI player
		// also gets join info and is added to RoomManager as a virtual player. Unique IDs and
		// player indexes both count up from 1 in dictionary enumeration order, so three members
		// get 1, 2 and 3. None of them is marked ready or room master.
		Dictionary<long, GuildMatchInviteMember>.Enumerator te = mInviteList.GetEnumerator();
		ushort uniqueIdCount = 1;
		byte playerIndexCount = 1;
		while(te.MoveNext())
		{
			GuildMatchInviteMember elem = te.Current.Value;
			elem.invitestate = GUILDMEMBERINVITESTATE.AVAILABLE;

			// 초대가 되지 않은 사람들에 대한 정보 만들기
			if(makingplayer)
			{
				NetMessage.JOIN_INFO info = elem.m_sNetAIPlayer.GetJoinInfo();
				info.hubUniqueId = elem.mHubUniqueId;
				info.uniqueId = uniqueIdCount++;
				info.playerIndex = playerIndexCount++;
				info.level = elem.mLevel;
				info.grade = elem.mGrade;
				info.ready = 0;
				info.roomMaster = 0;
				// The nick is the member's login ID, and the national code is the member's fixed
				// code set in the constructor.
				elem.m_sNetAIPlayer.SetNick( elem.mLoginId );
				elem.m_sNetAIPlayer.m_strNatinalCode = elem.mNatinalCode;
				
				Singleton<RoomManager>.Instance.AddVirtualPlayer( elem.m_sNetAIPlayer );
			}
		}
	}

	public void RefreshInviteGuildMembers( List<long> availableguildmemberlist )
	{
		// Moves invite states against the current list of available hub IDs. A DENY member who is
		// available again becomes AVAILABLE, and an AVAILABLE or ACCEPT member who is missing
		// becomes DENY. Each check is a linear List.Contains, so the work grows with both list
		// sizes.
		Dictionary<long, GuildMatchInviteMember>.Enumerator te = mInviteList.GetEnumerator();
        while(te.MoveNext())
		{
			GuildMatchInviteMember member = te.Current.Value;
			switch( member.invitestate )
			{
			case GUILDMEMBERINVITESTATE.DENY:	// 초대를 했는 데 상대방이 거절함.
				if( availableguildmemberlist.Contains( member.mHubUniqueId ) )
				{
					member.invitestate = GUILDMEMBERINVITESTATE.AVAILABLE;
				}
				break;
			case GUILDMEMBERINVITESTATE.AVAILABLE:	// 초대하지 않은 상태
			case GUILDMEMBERINVITESTATE.ACCEPT:		// 초대를 했는 데 상대방이 받아들임.
				if( availableguildmemberlist.Contains( member.mHubUniqueId ) == false )
				{
					member.invitestate = GUILDMEMBERINVITESTATE.DENY;
				}
				break;
			case GUILDMEMBERINVITESTATE.INVITING:	// 초대함.
				// do nothing
				break;
			}
		}
		// Re-sorts the guild match scroll list only when that UI instance exists.
		if(UI_LobbyGuildMatchScroll.Instance!=null)
			UI_LobbyGuildMatchScroll.Instance.AlignSortChild();
	}

	// 채팅에서 초대할 수 있는 멤버임
	public GuildMatchInviteMember GetInviteMember( long hubid )
	{

		// Returns null for a hub ID that is not in the invite list, so callers must check the
		// result before using it.
		if( mInviteList.ContainsKey( hubid ) == true )
		{
			return mInviteList[hubid];
		}
		return null;

	}
}
