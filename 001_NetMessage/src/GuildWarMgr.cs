/*
 * Keeps the client-side guild war state for one shared instance: tables loaded from an XML file,
 * member and attack-history lists rebuilt from network arrays, and the values derived from them.
 * Parse fills the cycle lengths, per-state durations, start times and reward tables that the time
 * and reward methods read, so it has to run before those methods give meaningful results. The
 * ConvertArryToList_* methods rebuild the member and history lists, and the medal, ticket, history
 * and vs-list builders then read those lists. Time methods turn the current time from TimeManager
 * into elapsed cycles and seconds left in the current state. Draw methods render reward icons and
 * counts through TextureMgr.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using gs;
using System.Globalization;
using eGuildwarResult = NetMessage.eGUILDWAR_RESULT;

/// <summary>
/// Most fields are public, so UI and network code read and write this shared state directly,
/// alongside the methods below.
/// </summary>
public class GuildWarMgr : Singleton<GuildWarMgr> 
{
    public int m_nGuildWarRecordCount = 9;
    /// <summary>
    /// Starts at 9 and is overwritten by the Guildwar_Count attribute while parsing; int.TryParse
    /// stores 0 when the attribute text is not a number.
    /// </summary>
    public int m_nGuildWarFinalRound = 9;

    public NetMessage.eGUILDWAR_LEAGUE_GRADE mCurrentGuildWarRankingUIType;
    public NetMessage.sGAME_ANS_GUILD_WAR_RECV_REWARD m_GAME_ANS_GUILD_WAR_RECV_REWARD;

    /// <summary>
    /// Not filled by any method shown here; callers populate it.
    /// </summary>
    public List<GuildWarMatchingList> mGuildWarMatchingList = new List<GuildWarMatchingList>();
    /// <summary>
    /// Appended from GuildWar_Win_Condition_info rows, one entry per row, each holding the
    /// Win_Condition, Perfect_Win_Condition and Player_Count values.
    /// </summary>
    public List<GuildWarWinConditionData> mGuildWarWinConditionDataList = new List<GuildWarWinConditionData>();

    public int mGuildWarReward;
    public int mSelectedHistoryGuildWarID;
    public int mSelectedHistoryGuildWarRound;

    /// <summary>
    /// The emblem, league and ranking reward lists are filled by ParseGuildWarRankingData and
    /// searched by the Get*Reward lookups; the league and ranking lists are cleared before each
    /// reload.
    /// </summary>
    public List<GuildWarEmblemReward> mListGuildWarEmblemReward = new List<GuildWarEmblemReward>();
    public List<GuildWarRewardData> mListGuildWarReward = new List<GuildWarRewardData>();
    public List<GuildWarRankingReward> mListGuildWarRankingReward = new List<GuildWarRankingReward>();
    public List<GuildWarResultHistory> mListGuildWarResultHistory = new List<GuildWarResultHistory>();
    /// <summary>
    /// Maps a league grade to a localization key; GetMyLeagueName and GetLeagueName search it after
    /// clamping the grade.
    /// </summary>
    public List<GuildWarLeagueStringData> mListGuildWarLeagueStringData = new List<GuildWarLeagueStringData>();

    /// <summary>
    /// Medals an attacker takes for the first win against a defender, and for the second;
    /// GetMedalCalculate uses both, and Get_Score1 and Get_Score2 replace them while parsing.
    /// </summary>
    int mFirstWinTakingMedalCount = 2;
    int mSecondWinTakingMedalCount = 1;
    /// <summary>
    /// Tickets each member may spend per war; GetRemainTicketCount multiplies it by the member
    /// count and GetRemainMyTicketCount counts down from it.
    /// </summary>
    public int mRemainGameTicketMaxCount = 2;
    public int mGuildWarCurrentRound = 1;
    public int mGuildWarCurrentID = 1;
    /// <summary>
    /// Indexed by casting eGUILDWAR_RESULT to int; GetMedalCalculate writes only the LOSE and
    /// SPECIAL_LOSE slots, and the other slots keep whatever callers put there.
    /// </summary>
    public int[] mMyGuildWarResultValue = new int[6];
    public int[] mOpponentGuildWarResultValue = new int[6];

    /// <summary>
    /// Whole cycles elapsed and seconds into the current cycle, for rounds, leagues and rankings;
    /// each pair is written only by its Refresh*Time method.
    /// </summary>
    private int mGuildWarRoundCycleCount;
    private int mGuildWarRoundPassingTimeSec;
    private int mGuildWarLeagueCycleCount;
    private int mGuildWarLeaguePassingTimeSec;
    private int mGuildWarRankingCycleCount;
    private int mGuildWarRankingPassingTimeSec;

    /// <summary>
    /// Remaining medals a member starts with when converted; with the default take counts, two wins
    /// against one defender empty it: 3 - 2 - 1 = 0.
    /// </summary>
    public const int CONST_MEDAL_COUNT_MAX = 3;

    /// <summary>
    /// Return codes of IsPreparedRoundingId: not prepared, prepared, and uid not in the list.
    /// </summary>
    public const int CONST_NOT_PREPARED = -1;
    public const int CONST_PREPARED = 1;
    public const int CONST_UID_NOT_FOUND = 0;

    public DateTime mGuildWar_Round_StartTime;
    public DateTime mGuildWar_Round_EndTime;
    /// <summary>
    /// League start and end come from GuildWar_League_Control_info and rank start and end from
    /// GuildWarRanking_Control_info; a failed DateTime.TryParse leaves DateTime.MinValue.
    /// </summary>
    public DateTime mGuildWar_League_StartTime;
    public DateTime mGuildWar_League_EndTime;    
    public DateTime mGuildWarRank_StartTime;
    public DateTime mGuildWarRank_EndTime; 

    /// <summary>
    /// Seconds each round or league state lasts, indexed by the state enum and sized by its MAX
    /// member; parsing fills them from minutes times 60.
    /// </summary>
    private int[] mGuildWarRoundStateRemainTimesSec = new int[(int)eGUILD_WAR_ROUND_TIME_STATE.MAX];
    private int[] mGuildWarLeagueStateRemainTimesSec = new int[(int)eGUILD_WAR_LEAGUE_TIME_STATE.MAX];

    /// <summary>
    /// Ladder point ranges from Guild_Tier_Info, appended in file order.
    /// </summary>
    private List< GuildWarTierRange > mGuildWarTierRangeList = new List< GuildWarTierRange >();
    /// <summary>
    /// Reward rows matched by league grade and ladder point range in GetReward and
    /// GetRewardDescData.
    /// </summary>
    private List< GuildWarRewardDescData > mGuildWarRewardDescDataList = new List<GuildWarRewardDescData>();

    /// <summary>
    /// Absolute deadlines written by the Set*RemainTime methods as the current time plus the
    /// seconds left; the TimeSpan fields beside them are not set here.
    /// </summary>
    public DateTime mRemainGuildWarLeagueDateTime;
    public TimeSpan mResultGuildWarLeagueTimeSpan;    
    public DateTime mRemainGuildWarRoundDateTime;
    public TimeSpan mResultGuildWarRoundTimeSpan;
    public DateTime mRemainGuildWarRankDateTime;
    public TimeSpan mResultGuildWarRankTimeSpan;
    /// <summary>
    /// Time elapsed since the league start, kept from the last RefreshLeagueTime call.
    /// </summary>
    private TimeSpan m_UntilPassingTimeToLeagueStart;

    public bool mRefresh = false;

    public bool mOpenFromInGameResultUI = false;
    public bool mDoFightOpening = false;
    public bool mDoPrepareOpening = false;
    public UI_GuildWarMemberInfo mGuildWarMemberInfoPopup;

    public enum GuildWarPageInfo
	{
		MY_GUILD = 0,
		OPPONENT_GUILD,
		wp_UITYPE_SHOODOWN,
	}

    public int m_nMatchingTimeMyGuildWarRank = 0;
    public int m_nMatchingTimeMemberCount = 1;
    public int m_nMatchingTimeGuildWarUniqueID;
    public ushort m_nSelectedGuildEmblemId;
    public string m_strMatchingTimeSelectedGuildName = string.Empty;
    public bool m_bNowEnemySelectPhase = true;
    public int m_nGuildWarInfoPageLastRequestRound;

    // Guild War Result Param
    public int m_nGapPoint = 0;
    public float m_fHighReward = 0.0f;
    public float m_fMiddleReward = 0.0f;
    public float m_fLowReward = 0.0f;
    public int m_nSuccessLevel = 0;
    public bool m_bCallFromLeagueInfoJustDataRcv = false;
    public bool m_bCallFromLeagueInfoMathingRound = false;

    public bool m_bRoundingEnd;

    public GuildWarPageInfo m_eGuildPageInfo;
    public NetMessage.eGUILDWAR_STATE m_eGuildWarState;

    //Rounding
    public UI_GuildWar m_GuildWarUiInstance;
    public UI_GuildMemberListCtrl m_MemberListCtrl;
    public bool m_bRoundingRestart;
    public bool m_bRoundingTimeCourseRandom;
    public bool m_bRoundingTimeTeeRandom;

    public GuildWarRoundingActionMgr m_GuildWarRoundingActionMgr = new GuildWarRoundingActionMgr();
    public NetMessage.GUILDWAR_OPPONENT_INFO m_GuildWarOpponentInfo = new NetMessage.GUILDWAR_OPPONENT_INFO();
    public GuildMemberListData m_GuildWarOpponentMemberPlayer = new GuildMemberListData();

    /// <summary>
    /// Rebuilt by the ConvertArryToList_* methods and matched by m_nHubUniqueId in every uid lookup
    /// below.
    /// </summary>
    public List< GuildMemberListData > m_MyGuildWarMemberList = new List< GuildMemberListData >();
    public List< GuildMemberListData > m_OpponentGuildWarMemberList = new List< GuildMemberListData >();

    //History & Vs
    public List<NetMessage.GUILDWAR_HISTORY> m_MyGuildMemeberHistoryList = new List<NetMessage.GUILDWAR_HISTORY>();
    public List<NetMessage.GUILDWAR_HISTORY> m_OpponentGuildMemeberHistoryList = new List<NetMessage.GUILDWAR_HISTORY>();
    public List<NetMessage.GUILDWAR_HISTORY> m_VsResultHistoryList = new List<NetMessage.GUILDWAR_HISTORY>(); 
    /// <summary>
    /// Outputs of MakeGuildWarMemberHistoryList and MakeGuildWarVsHistoryList; each builder clears
    /// its list before refilling it.
    /// </summary>
    public List<GuildWarMemberHistoryData> m_GuildWarMemberHistoryList = new List<GuildWarMemberHistoryData>();
    public List<GuildWarVsHistoryData> m_GuildWarVsHistoryDataList = new List<GuildWarVsHistoryData>();

    /// <summary>
    /// Grade 0 and GOLD both count as not high rank; any other grade value returns true.
    /// </summary>
    public bool GetIsHighRankLeague()
    {
        if( Singleton<GuildManager>.Instance.guildInfo.leagueGrade != (int)NetMessage.eGUILDWAR_LEAGUE_GRADE.GOLD && Singleton<GuildManager>.Instance.guildInfo.leagueGrade != 0 )
        {            
            return true;
        }
        return false;
    }

    /// <summary>
    /// Formats a localized template with the span's parts; zero or negative spans print all zeros.
    /// With aDayTimes false, 1 day 2:03:04 passes 26, 3, 4 because whole TotalHours replaces Days
    /// plus Hours; with it true the same span passes 1, 2, 3, 4.
    /// </summary>
    public void SetGuildWarRemainTimeText( TimeSpan aTimeSpan, ref string aRemainTime, string aStringKey, bool aDayTimes = false )
    {
        if( aDayTimes == true )
        {
            if( aTimeSpan.TotalSeconds > 0 )
            {
                aRemainTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( aStringKey ), aTimeSpan.Days, aTimeSpan.Hours, aTimeSpan.Minutes, aTimeSpan.Seconds );
            }
            else
            {
                aRemainTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( aStringKey ), 0, 0, 0, 0 );
            }
        }
        else
        {
            if( aTimeSpan.TotalSeconds > 0 )
            {
                aRemainTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( aStringKey ), (int)aTimeSpan.TotalHours, aTimeSpan.Minutes, aTimeSpan.Seconds );
            }
            else
            {
                aRemainTime = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText( aStringKey ), 0, 0, 0 );
            }
        }
    }

    /// <summary>
    /// Grades at or below 0 map to 0 and grades at or above COPPER map to COPPER before the lookup,
    /// so out-of-range values reuse an end row of the league table.
    /// </summary>
    public string GetMyLeagueName()
    {
        int lLeagueGrade = Singleton<GuildManager>.Instance.guildInfo.leagueGrade;
        if( lLeagueGrade <= 0 )
        {
            lLeagueGrade = 0;
        }
        else if( lLeagueGrade >= (int)CDefinition.eGUILDWAR_LEAGUE.COPPER )
        {
            lLeagueGrade = (int)CDefinition.eGUILDWAR_LEAGUE.COPPER;
        }
        GuildWarLeagueStringData lFindString = mListGuildWarLeagueStringData.Find(rx => rx.m_nLeagueGrade == lLeagueGrade);
        return Singleton<LocalizedMgr>.Instance.GetLocalText( lFindString.m_nLeagueNameKey, true );
    }

    /// <summary>
    /// Same clamp and lookup as GetMyLeagueName, but for a grade supplied by the caller.
    /// </summary>
    public string GetLeagueName( int aGrade )
    {
        int lLeagueGrade = aGrade;
        if( lLeagueGrade <= 0 )
        {
            lLeagueGrade = 0;
        }
        else if( lLeagueGrade >= (int)CDefinition.eGUILDWAR_LEAGUE.COPPER )
        {
            lLeagueGrade = (int)CDefinition.eGUILDWAR_LEAGUE.COPPER;
        }
        GuildWarLeagueStringData lFindString = mListGuildWarLeagueStringData.Find(rx => rx.m_nLeagueGrade == lLeagueGrade);
        return Singleton<LocalizedMgr>.Instance.GetLocalText( lFindString.m_nLeagueNameKey, true );
    }

    // Calculate Guild Result Star
    public NetMessage.eGUILDWAR_RESULT GetGuildwarResult( int aMyStar, int aEnemyStar )
    {
        NetMessage.eGUILDWAR_RESULT lResult = NetMessage.eGUILDWAR_RESULT.WIN;

        if( aEnemyStar < aMyStar )
        {
            lResult = NetMessage.eGUILDWAR_RESULT.WIN;
        }
        else if( aEnemyStar > aMyStar )
        {
            if( aEnemyStar/2 < aMyStar )
            {
                lResult = NetMessage.eGUILDWAR_RESULT.SPECIAL_LOSE;
            }
            else
            {
                lResult = NetMessage.eGUILDWAR_RESULT.LOSE;
            }
        }
        else
        {
            lResult = NetMessage.eGUILDWAR_RESULT.DRAW;
        }

        return lResult;
    }

    // Calculate Guild Rounding Result
    public eGUILD_WAR_LEAGUE_ROUND_RESULT GetGuildwarRoundResult( int aLeft, int aRight )
    {
        eGUILD_WAR_LEAGUE_ROUND_RESULT lResult = eGUILD_WAR_LEAGUE_ROUND_RESULT.DRAW;

        if( aRight < aLeft )
        {
            lResult = eGUILD_WAR_LEAGUE_ROUND_RESULT.LEFT_WIN;
        }
        else if( aRight > aLeft )
        {
            lResult = eGUILD_WAR_LEAGUE_ROUND_RESULT.RIGHT_WIN;
        }
        else
        {
            lResult = eGUILD_WAR_LEAGUE_ROUND_RESULT.DRAW;
        }

        return lResult;
    }

    /// <summary>
    /// The icon array is indexed by the reward enum value, so it needs entries at the GOLD,
    /// MILLAGE, CASH and GIGACASH positions. The "xN" count is drawn to the right of the icon and
    /// is empty when the count is 0 or less. Trophies draw with no count, character cards draw
    /// nothing, and other types look up an item by iValue.
    /// </summary>
    public void DrawReward( float fX, float fY, NetMessage.eQUEST_REWARD eType, int iValue, int iCount, TexInfo aTexTrophy, TexInfo[] aREWARD_ICON )
    {
        float fValueOffset = 35.0f;
        float fValueOffsetY = -5.0f;

        // Every offset below is in unscaled units and is multiplied by this scale, so layouts keep
        // their proportions at any resolution.
        float fScale = TextureMgr.Instance.SCALE;

        string strBuf = string.Empty;

        if ( iCount <= 0 )
            strBuf = string.Empty;
        else
            strBuf = string.Format( "x{0}", iCount );

        if ( ( eType == NetMessage.eQUEST_REWARD.GOLD ) ||
            ( eType == NetMessage.eQUEST_REWARD.MILLAGE ) )
        {
            TextureMgr.Instance.DrawInfo( aREWARD_ICON[(int)eType], fX, fY + (-11.0f * fScale), Vector2.one * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font30", fX + (fValueOffset * fScale), fY + (fValueOffsetY * fScale), strBuf, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f );
        }
        else if( ( eType == NetMessage.eQUEST_REWARD.CASH ) ||
            ( eType == NetMessage.eQUEST_REWARD.GIGACASH ) )
        {
            TextureMgr.Instance.DrawInfo( aREWARD_ICON[(int)eType], fX, fY + (-11.0f * fScale), Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font30", fX + (fValueOffset * fScale), fY + (fValueOffsetY * fScale), strBuf, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f );
        }
        else if ( eType == NetMessage.eQUEST_REWARD.TROPHY )
        {            
            TextureMgr.Instance.DrawInfo( aTexTrophy, fX, fY, Vector2.one * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
        }
        else if( eType == NetMessage.eQUEST_REWARD.CHARACTER_CARD )
        {
            return;
        }
        else
        {
            ItemBase lNetReward = Singleton< ItemManager >.Instance.GetItem( iValue );
            // An unknown item id draws a "-" placeholder in place of icon and count, so the slot
            // still shows something.
            if ( null == lNetReward )
            {
                TextureMgr.Instance.DrawFont( "font30", fX + (-30.0f * fScale), fY + (fValueOffsetY * fScale), "-", Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f );
                return;
            }
            TexInfo lNetRewardTex = TaiManager.Instance.GetTexInfo( lNetReward.m_strImageFile );
            TextureMgr.Instance.DrawInfo( lNetRewardTex, fX, fY + (-11.0f * fScale), Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font30", fX + (fValueOffset * fScale), fY + (fValueOffsetY * fScale), strBuf, Color.white, TextureMgr.AlignOPT.LEFT_MID, 0, 0.85f );
        }
    }

    /// <summary>
    /// Same rules as the quest-reward overload, with these differences: the count is centered 18
    /// scaled units below the icon in a smaller font, EMPTY is skipped like character cards, and an
    /// unknown item draws nothing.
    /// </summary>
    public void DrawReward( float fX, float fY, gs.eGUILD_REWARD_TYPE eType, int iValue, int iCount, TexInfo aTexTrophy, TexInfo[] aREWARD_ICON )
    {
        float fScale = TextureMgr.Instance.SCALE;

        string strBuf = string.Empty;

        if ( iCount <= 0 )
            strBuf = string.Empty;
        else
            strBuf = string.Format( "x{0}", iCount );

        if ( ( eType == gs.eGUILD_REWARD_TYPE.GOLD ) ||
            ( eType == gs.eGUILD_REWARD_TYPE.MILEAGE ) )
        {
            TextureMgr.Instance.DrawInfo( aREWARD_ICON[(int)eType], fX, fY + (-11.0f * fScale), Vector2.one * 0.52f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY+18*fScale, strBuf, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
        else if( ( eType == gs.eGUILD_REWARD_TYPE.CASH ) ||
            ( eType == gs.eGUILD_REWARD_TYPE.GIGACASH ) )
        {
            TextureMgr.Instance.DrawInfo( aREWARD_ICON[(int)eType], fX, fY + (-11.0f * fScale), Vector2.one * 0.7f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY+18*fScale, strBuf, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
        else if ( eType == gs.eGUILD_REWARD_TYPE.TROPHY )
        {            
            TextureMgr.Instance.DrawInfo( aTexTrophy, fX, fY, Vector2.one * 0.81f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
        }
        else if( eType == gs.eGUILD_REWARD_TYPE.CHARACTER_CARD || eType == gs.eGUILD_REWARD_TYPE.EMPTY )
        {
            return;
        }
        else
        {
            ItemBase lNetReward = Singleton< ItemManager >.Instance.GetItem( iValue );
            if ( null == lNetReward )
                return;
            TexInfo lNetRewardTex = TaiManager.Instance.GetTexInfo( lNetReward.m_strImageFile );
            TextureMgr.Instance.DrawInfo( lNetRewardTex, fX, fY + (-11.0f * fScale), Vector2.one * 0.56f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
            TextureMgr.Instance.DrawFont( "font20", fX, fY+18*fScale, strBuf, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 0.8f );
        }
    }

    /// <summary>
    /// Places up to four reward slots in a 158-unit-wide area, plus an optional emblem after the
    /// last drawn reward. The start offset and spacing depend on aRewardSize; any size outside 1 to
    /// 4 leaves both at 0, so every icon stacks at Offset.
    /// </summary>
    public void DrawRankingReward( Vector2 Offset, TexInfo aRewardEmblemImg, int aEmblemRewardID, int[] aRewardValue, int[] aRewardCount, gs.eGUILD_REWARD_TYPE[] aRewardType, int aRewardSize, TexInfo aTexTrophy, TexInfo[] aREWARD_ICON )
    {
        float fScale = TextureMgr.Instance.SCALE;

        float fMaxSize = 158.0f * fScale;
        float fStartPos = 0.0f;
        float fSpace = 0.0f;

        if( aRewardSize == 1 )
        {
            // A single reward sits at the center, 79 units (158 / 2), and the spacing stays 0.
            fStartPos = fMaxSize / 2;
        }
        else if( aRewardSize == 2 )
        {
            fStartPos = 54 * fScale;
            fSpace = 63 * fScale;
        }
        else if( aRewardSize == 3 )
        {
            fStartPos = 24 * fScale;
            fSpace = 57 * fScale;
        }
        else if( aRewardSize == 4 )
        {
            fStartPos = -5 * fScale;
            fSpace = 60 * fScale;
        }

        // Iterates over aRewardValue.Length, not aRewardSize, so aRewardType and aRewardCount must
        // be at least that long. Example with size 2 and types [GOLD, EMPTY]: gold is drawn at 54,
        // the next type is EMPTY, so the emblem goes at 54 + 63 = 117 and the loop stops.
        for( int i = 0; i < aRewardValue.Length; ++i )
        {
            DrawReward( Offset.x + fStartPos + i * fSpace, Offset.y, aRewardType[i], aRewardValue[i], aRewardCount[i], aTexTrophy, aREWARD_ICON );

            //대표 보상이 있을경우에는 
            if( aRewardValue.Length - 1 == i )
            {
                if( aEmblemRewardID > 0 )
                {
                    TextureMgr.Instance.DrawInfo( aRewardEmblemImg, Offset.x + fStartPos+ ( ( i+1 ) * fSpace ), Offset.y, Vector2.one * 0.3f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
                }
                break;
            }
            else
            {
                // The first EMPTY or CHARACTER_CARD after a drawn reward ends the row; rewards
                // after that gap are never drawn.
                if( aRewardType[i + 1] == gs.eGUILD_REWARD_TYPE.EMPTY || aRewardType[i + 1] == gs.eGUILD_REWARD_TYPE.CHARACTER_CARD )
                {
                    if( aEmblemRewardID > 0 )
                    {
                        TextureMgr.Instance.DrawInfo( aRewardEmblemImg, Offset.x + fStartPos+ ( ( i+1 ) * fSpace ), Offset.y, Vector2.one * 0.3f, Color.white, TextureMgr.AlignOPT.CENTER_MID );
                    }
                    break;
                }   
            }
        }
    }

    public int GetGuildWarRankingCycleCount()
    {
        return mGuildWarRankingCycleCount;
    }

    /// <summary>
    /// Starts from the per-member maximum and subtracts one for every history row where the
    /// logged-in user attacked. With a maximum of 2 and one attack, 1 is left; extra rows push the
    /// value below 0.
    /// </summary>
    public int GetRemainMyTicketCount()
    {
        int iRemainTicketCount = mRemainGameTicketMaxCount;

        for(int i = 0; i < m_MyGuildMemeberHistoryList.Count; ++i)
        {
            if( m_MyGuildMemeberHistoryList[i].attackerhubUniqueid == Singleton<LoginData>.Instance.uid )
            {
                iRemainTicketCount--;
            }
        }

        return iRemainTicketCount;
    }

    #region Time
    /// <summary>
    /// Stores an absolute deadline, now plus the seconds left in the current round state, so the UI
    /// can count down from a fixed point.
    /// </summary>
    public void SetGuildWarRoundRemainTime()
    {
        mRemainGuildWarRoundDateTime = Singleton< TimeManager >.Instance.GetCurrentTime();
        mRemainGuildWarRoundDateTime = mRemainGuildWarRoundDateTime.AddSeconds( Singleton<GuildWarMgr>.Instance.GetGuildWarRoundNextRemainTime() );
    }

    /// <summary>
    /// Also refreshes the round deadline, because the round start is derived from the league cycle.
    /// </summary>
    public void SetGuildWarLeagueRemainTime()
    {
        mRemainGuildWarLeagueDateTime = Singleton< TimeManager >.Instance.GetCurrentTime();
        mRemainGuildWarLeagueDateTime = mRemainGuildWarLeagueDateTime.AddSeconds( Singleton<GuildWarMgr>.Instance.GetGuildWarLeagueNextRemainTime() );
        SetGuildWarRoundRemainTime();
    }

    /// <summary>
    /// Deadline for the current ranking cycle: now plus the seconds left in it.
    /// </summary>
    public void SetGuildWarRankRemainTime()
    {
        mRemainGuildWarRankDateTime = Singleton< TimeManager >.Instance.GetCurrentTime();
        mRemainGuildWarRankDateTime = mRemainGuildWarRankDateTime.AddSeconds( Singleton<GuildWarMgr>.Instance.GetGuildWarRankRemainTime() );
    }

    /// <summary>
    /// TotalSeconds is a double, so % takes a floating remainder that is then truncated. With a
    /// 3600 s cycle and 9000 s elapsed, the count is 2 and the passing time is 1800. mOneCylcleSec
    /// comes from parsing, so Parse must have loaded the league states first.
    /// </summary>
    public void RefreshLeagueTime()
    {
        m_UntilPassingTimeToLeagueStart = Singleton< TimeManager >.Instance.GetCurrentTime() - mGuildWar_League_StartTime;
        mGuildWarLeagueCycleCount = (int)( m_UntilPassingTimeToLeagueStart.TotalSeconds / mOneCylcleSec );
        mGuildWarLeaguePassingTimeSec = (int)( m_UntilPassingTimeToLeagueStart.TotalSeconds % mOneCylcleSec );
    }

    /// <summary>
    /// Measures from the round start that GetLastRoundStartTime derives. While that start is still
    /// in the future, the span is negative and so are both results.
    /// </summary>
    public void RefreshRoundTime()
    {
        TimeSpan timeSpan = new TimeSpan();
        timeSpan = Singleton< TimeManager >.Instance.GetCurrentTime() - GetLastRoundStartTime();
        mGuildWarRoundCycleCount = (int)( timeSpan.TotalSeconds / mOneRoundCylcleSec );
        mGuildWarRoundPassingTimeSec = (int)( timeSpan.TotalSeconds % mOneRoundCylcleSec );
    }

    /// <summary>
    /// Same division as the league refresh, over the ranking cycle parsed from Ranking_Period plus
    /// Reward_Time.
    /// </summary>
    public void RefreshRankingTime()
    {
        TimeSpan timeSpan = new TimeSpan();
        timeSpan = Singleton<TimeManager>.Instance.GetCurrentTime() - mGuildWarRank_StartTime;
        mGuildWarRankingCycleCount = (int)( timeSpan.TotalSeconds / mOneCylcleRankingSec );
        mGuildWarRankingPassingTimeSec = (int)( timeSpan.TotalSeconds % mOneCylcleRankingSec );
    }

    /// <summary>
    /// Rewinds now by the seconds into the current league cycle to reach the cycle start, then adds
    /// the STEP1 and STEP2 durations. Example: 1800 s into the cycle with STEP1 600 and STEP2 1200
    /// gives a round start of now - 1800 + 1800, which is now.
    /// </summary>
    public DateTime GetLastRoundStartTime()
    {
        RefreshLeagueTime();
        TimeSpan times1 = new TimeSpan(0, 0, 0, mGuildWarLeaguePassingTimeSec, 0);
        DateTime time1 = Singleton<TimeManager>.Instance.GetCurrentTime().Add( -times1 );
        int timesec = mGuildWarLeagueStateRemainTimesSec[(int)eGUILD_WAR_LEAGUE_TIME_STATE.STEP1] + mGuildWarLeagueStateRemainTimesSec[(int)eGUILD_WAR_LEAGUE_TIME_STATE.STEP2];
        TimeSpan times = new TimeSpan( 0, 0, 0, timesec, 0);

        DateTime time = time1.Add( times );

        return time;
    }

    /// <summary>
    /// Subtracts each state's duration from the time into the round until the value goes negative;
    /// the absolute value is what is left of that state. With durations [600, 1200, 1800] and 1000
    /// s passed: 1000 - 600 = 400, then 400 - 1200 = -800, so 800 s are left. Past the total, it
    /// returns 0.
    /// </summary>
    public int GetGuildWarRoundNextRemainTime()
    {
        RefreshRoundTime();

        int lRemainTime = mGuildWarRoundPassingTimeSec;

        for( int i = 0; i < (int)eGUILD_WAR_ROUND_TIME_STATE.MAX; ++i )
        {
            lRemainTime -= mGuildWarRoundStateRemainTimesSec[ (int)i ];

            if( lRemainTime < 0 )
            {
                return Mathf.Abs( lRemainTime );
            }
        }

        return 0;
    }

    /// <summary>
    /// Same walk as the round version, over the league state durations, after refreshing the league
    /// elapsed time.
    /// </summary>
    public int GetGuildWarLeagueNextRemainTime()
    {
        RefreshLeagueTime();

        int lRemainTime = mGuildWarLeaguePassingTimeSec;

        for ( int i = 0; i < (int)eGUILD_WAR_LEAGUE_TIME_STATE.MAX; ++i )
        {
            lRemainTime -= mGuildWarLeagueStateRemainTimesSec[(int)i];

            if ( lRemainTime < 0 )
            {
                return Mathf.Abs( lRemainTime );
            }
        }

        return 0;
    }

    /// <summary>
    /// Seconds left in the ranking cycle: cycle length minus time into the cycle. A 7200 s cycle
    /// with 1000 s passed gives 6200.
    /// </summary>
    public int GetGuildWarRankRemainTime()
    {
        RefreshRankingTime();

        int lRemainTime = mOneCylcleRankingSec-mGuildWarRankingPassingTimeSec;
        Singleton<LogManager>.Instance.Log( "############## lRemainTime : " + lRemainTime );
        return lRemainTime;
    }

    /// <summary>
    /// Reads the cached passing time without refreshing it, so RefreshLeagueTime or a method that
    /// calls it must run first. The same walk as above returns the index of the state that went
    /// negative, or MAX once the cycle's states are used up.
    /// </summary>
    public eGUILD_WAR_LEAGUE_TIME_STATE GetNowTimeLeagueState()
    {
        int lRemainTime = mGuildWarLeaguePassingTimeSec;

        for ( int i = 0; i < (int)eGUILD_WAR_LEAGUE_TIME_STATE.MAX; ++i )
        {
            lRemainTime -= mGuildWarLeagueStateRemainTimesSec[(int)i];

            if ( lRemainTime < 0 )
            {
                return (eGUILD_WAR_LEAGUE_TIME_STATE)i;
            }
        }

        return eGUILD_WAR_LEAGUE_TIME_STATE.MAX;
    }

    /// <summary>
    /// Same as the league version, over the cached round passing time; RefreshRoundTime has to run
    /// before it.
    /// </summary>
    public eGUILD_WAR_ROUND_TIME_STATE GetNowTimeRoundState()
    {
        int lRemainTime = mGuildWarRoundPassingTimeSec;

        for ( int i = 0; i < (int)eGUILD_WAR_ROUND_TIME_STATE.MAX; ++i )
        {
            lRemainTime -= mGuildWarRoundStateRemainTimesSec[ (int)i ];

            if ( lRemainTime < 0 )
            {
                return (eGUILD_WAR_ROUND_TIME_STATE)i;
            }
        }

        return eGUILD_WAR_ROUND_TIME_STATE.MAX;
    }

    /// <summary>
    /// These start at zero and are accumulated with += while parsing, so each holds the sum over
    /// every parsed row; the ranking one is assigned directly.
    /// </summary>
    private int mOneCylcleSec;
    private int mOneRoundCylcleSec;
    private int mOneCylcleRankingSec;
    #endregion

    /// <summary>
    /// Reads the sections in a fixed order, each in its own try. The first section that throws logs
    /// the error and returns false, and the later sections are skipped. A missing attribute makes
    /// Attributes[name] null, so .Value throws and ends the parse. A non-numeric value throws only
    /// where int.Parse is used; int.TryParse stores 0 instead.
    /// </summary>
    private bool ParseGuildWarCommonData( XMLDoc xml )
    {
        XmlNodeList lXnList_GuildWar_Control_Set = xml.SelectNodes( "/db/GuildWar_Control_Set/GuildWar_Control_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_GuildWar_Control_Set )
            {
                // Each attribute is named after an enum member through ToString and holds minutes.
                // The chained assignment stores the seconds per state and adds them to the cycle
                // length: 10 and 20 minutes become 600 and 1200, for a total of 1800.
                for ( int i = 0 ; i < (int)eGUILD_WAR_ROUND_TIME_STATE.MAX ; ++i )
                {
                    string strRemainTimeName = ( (eGUILD_WAR_ROUND_TIME_STATE)i ).ToString();
                    mOneRoundCylcleSec += mGuildWarRoundStateRemainTimesSec[(int)i] = int.Parse( xn.Attributes[strRemainTimeName].Value ) * 60;
                }
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "GuildWar_Control_Set Parse Exception : " + e );
            return false;
        }


        XmlNodeList lXnList_GuildWar_League_Control_Set = xml.SelectNodes( "/db/GuildWar_League_Control_Set/GuildWar_League_Control_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_GuildWar_League_Control_Set )
            {
                // DateTime.TryParse uses the device's current culture and stores DateTime.MinValue
                // on failure, which makes the elapsed-time results in the time methods very large.
                DateTime.TryParse( xn.Attributes["GuildWar_League_StartTime"].Value, out mGuildWar_League_StartTime );
                DateTime.TryParse( xn.Attributes["GuildWar_League_EndTime"].Value, out mGuildWar_League_EndTime );

                for(int i = 0; i < (int)eGUILD_WAR_LEAGUE_TIME_STATE.MAX; ++i )
                {
                    string strRemainTimeName = ( (eGUILD_WAR_LEAGUE_TIME_STATE)i ).ToString();
                    // Same minutes-to-seconds accumulation as the round states, building the
                    // league cycle length that RefreshLeagueTime divides by.
                    mOneCylcleSec+= mGuildWarLeagueStateRemainTimesSec[(int)i] = int.Parse( xn.Attributes[strRemainTimeName].Value ) * 60;
                }

                int.TryParse( xn.Attributes["Guildwar_Count"].Value, out m_nGuildWarFinalRound );
            }
        }
        catch(Exception e)
        {
            Singleton<LogManager>.Instance.LogError("GuildWar_League_Control_Set Parse Exception : " + e);
            return false;
        }

        XmlNodeList lXnList_GuildWar_League_Set = xml.SelectNodes( "/db/GuildWar_League_Set/GuildWar_League_info" );
        try
        {
            // Only this league name list is cleared before filling; the tier, reward description
            // and win condition lists in this method are appended to.
            mListGuildWarLeagueStringData.Clear();

            foreach ( XmlNode xn in lXnList_GuildWar_League_Set )
            {                
                GuildWarLeagueStringData lBuf = new GuildWarLeagueStringData();

                lBuf.m_nLeagueNameKey = xn.Attributes["League_Name_Key"].Value;
                int.TryParse( xn.Attributes["League_Grade"].Value, out lBuf.m_nLeagueGrade );

                mListGuildWarLeagueStringData.Add( lBuf );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "GuildWar_League_Set Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_GuildWar_GT_Set = xml.SelectNodes("/db/GuildWar_GT_Set/GuildWar_GT_info");
        try
        {
            foreach(XmlNode xn in lXnList_GuildWar_GT_Set )            
            {
                // With several GT rows, the last row's ticket and medal values win.
                int.TryParse( xn.Attributes["GT_Count"].Value, out mRemainGameTicketMaxCount );
                int.TryParse( xn.Attributes["Get_Score1"].Value, out mFirstWinTakingMedalCount );
                int.TryParse( xn.Attributes["Get_Score2"].Value, out mSecondWinTakingMedalCount );
            }
        }
        catch(Exception e )
        {
            Singleton<LogManager>.Instance.LogError("lXnList_GuildWar_GT_Set Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_Guild_Tier_Set = xml.SelectNodes("/db/Guild_Tier_Set/Guild_Tier_Info");
        try
        {
            foreach(XmlNode xn in lXnList_Guild_Tier_Set )
            {
                GuildWarTierRange lBuf = new GuildWarTierRange();

                int.TryParse( xn.Attributes["Guild_LadderPoint_Min"].Value, out lBuf.m_nMin );
                int.TryParse( xn.Attributes["Guild_LadderPoint_Max"].Value, out lBuf.m_nMax );

                mGuildWarTierRangeList.Add(lBuf);
            }
        }
        catch(Exception e )
        {
            Singleton<LogManager>.Instance.LogError("Guild_Tier_Info Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_GuildWar_Reward_Set = xml.SelectNodes( "/db/GuildWar_Reward_Set/GuildWar_Reward_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_GuildWar_Reward_Set )
            {
                GuildWarRewardDescData lData = new GuildWarRewardDescData();

                string lBuf = xn.Attributes["Reward_Type"].Value;
                // The comparison is exact and case-sensitive, so any text other than "STAR" sets
                // the flag to false.
                if ( lBuf.Equals( "STAR" ) )
                {
                    lData.m_bStar = true;
                }
                else
                {
                    lData.m_bStar = false;
                }

                int.TryParse( xn.Attributes["Guild_LadderPoint_Min"].Value, out lData.m_nGuildLadderPointMin );
                int.TryParse( xn.Attributes["Guild_LadderPoint_Max"].Value, out lData.m_nGuildLadderPointMax );
                int.TryParse( xn.Attributes["League_Grade"].Value, out lData.m_nLeagueGrade );
                int.TryParse( xn.Attributes["Reward_Count"].Value, out lData.m_nCountValue );

                // Invariant culture makes "1.5" parse the same on any device locale, and
                // AllowThousands also accepts input such as "1,000.5".
                float.TryParse( xn.Attributes["Win_Reward"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lData.m_fWinRate );
                float.TryParse( xn.Attributes["Draw_Reward"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lData.m_fDrawRate );
                float.TryParse( xn.Attributes["Lose_Reward"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lData.m_fLoseRate );
                float.TryParse( xn.Attributes["Special_Lose_Reward"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lData.m_fSpecialLoseRate );
                float.TryParse( xn.Attributes["Special_Lose_Value"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out lData.m_fSpecialLoseValueRate );

                mGuildWarRewardDescDataList.Add( lData );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "Guild_Tier_Info Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_Guild_Win_Condition_Set = xml.SelectNodes( "/db/GuildWar_Win_Condition_Set/GuildWar_Win_Condition_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_Guild_Win_Condition_Set )
            {
                GuildWarWinConditionData lBuf = new GuildWarWinConditionData();
                int.TryParse( xn.Attributes["Win_Condition"].Value, out lBuf.m_nNormalCondition );
                int.TryParse( xn.Attributes["Perfect_Win_Condition"].Value, out lBuf.m_nPerfectCondition );
                int.TryParse( xn.Attributes["Player_Count"].Value, out lBuf.m_nPlayerCount );

                mGuildWarWinConditionDataList.Add( lBuf );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "Guild_Tier_Info Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_Guild_Matching_Set = xml.SelectNodes( "/db/GuildWar_Matching_Set/GuildWar_Matching_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_Guild_Matching_Set )
            {
                // Each matching row overwrites the gap point and the three reward variables, so
                // the last row wins.
                int.TryParse( xn.Attributes["Reward_Gap_Point"].Value, out m_nGapPoint );
                float.TryParse( xn.Attributes["High_Reward_Variable"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fHighReward );
                float.TryParse( xn.Attributes["Middle_Reward_Variable"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fMiddleReward );
                float.TryParse( xn.Attributes["Low_Reward_Variable"].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_fLowReward );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "Guild_Tier_Info Parse Exception : " + e );
            return false;
        }

        return true;
    }

    /// <summary>
    /// The ranking cycle length is Ranking_Period plus Reward_Time, both in minutes: 60 + 10 gives
    /// 4200 s. The value is assigned, not added, so the last control row wins. Each section aborts
    /// the method on its first exception, as in the common parser.
    /// </summary>
    private bool ParseGuildWarRankingData( XMLDoc xml )
    {
        XmlNodeList lXnList_Guild_Win_Condition_Set = xml.SelectNodes( "/db/GuildWarRanking_Control_Set/GuildWarRanking_Control_info" );
        try
        {
            foreach ( XmlNode xn in lXnList_Guild_Win_Condition_Set )
            {
                DateTime.TryParse( xn.Attributes["stGuildRanking_StartTime"].Value, out mGuildWarRank_StartTime );
                DateTime.TryParse( xn.Attributes["stGuildRanking_EndTime"].Value, out mGuildWarRank_EndTime );

                int lTotalSec = 0;

                lTotalSec += int.Parse( xn.Attributes["Ranking_Period"].Value ) * 60;
                lTotalSec += int.Parse( xn.Attributes["Reward_Time"].Value ) * 60;

                mOneCylcleRankingSec = lTotalSec;
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "GuildWar_Control_Set Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_Emblem_Reward_Set = xml.SelectNodes( "/db/EmblemReward_Set/EmblemReward_info" );
        try
        {
            foreach ( XmlNode itNode in lXnList_Emblem_Reward_Set )
            {
                // GetAttribute returns an empty string for a missing attribute, so in these
                // sections absent values become 0 through TryParse instead of throwing, unlike
                // Attributes[name].Value above.
                XmlElement attrList = (XmlElement)itNode;

                GuildWarEmblemReward lBuf = new GuildWarEmblemReward();

                int.TryParse( attrList.GetAttribute( "EmblemReward_ID" ), out lBuf.m_nEmblemID );
                // Reads EmblemIndex_1, EmblemIndex_2 and so on, up to the length of the row's
                // index array.
                for ( int i = 0 ; i < lBuf.m_nEmblemIndex.Length ; ++i )
                {
                    int.TryParse( attrList.GetAttribute( "EmblemIndex_" + ( i + 1 ).ToString() ), out lBuf.m_nEmblemIndex[ i ] );
                }

                mListGuildWarEmblemReward.Add(lBuf);
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "lEmblemReward_info Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_GuildWar_League_Reward_Set = xml.SelectNodes( "/db/GuildWar_League_Reward_Set/GuildWar_League_Reward_info" );
        try
        {
            mListGuildWarReward.Clear();

            foreach ( XmlNode itNode in lXnList_GuildWar_League_Reward_Set )
            {
                XmlElement attrList = (XmlElement)itNode;

                // Each league reward row has two reward slots, read from the attributes suffixed
                // _1 and _2.
                GuildWarRewardData lBuf = new GuildWarRewardData( 2 );

                int.TryParse( attrList.GetAttribute( "strRank_Type" ), out lBuf.m_iType );
                int.TryParse( attrList.GetAttribute( "nS_Rank" ), out lBuf.m_iMinRank );
                int.TryParse( attrList.GetAttribute( "nE_Rank" ), out lBuf.m_iMaxRank );

                for( int i = 0; i < 2; ++i )
                {
                    // The attribute text is upper-cased and prefixed, so "gold" is looked up as
                    // "REWARD_TYPE_GOLD" in the enum.
                    XMLUtil.StringToEnum<gs.eGUILD_REWARD_TYPE>( "REWARD_TYPE_" + attrList.GetAttribute( "strReward_Type_" + ( i+1 ) ).ToUpper(), ref lBuf.m_eRewardType[i] );
                    int.TryParse( attrList.GetAttribute( "nReward_Value_" + ( i + 1 ) ), out lBuf.m_iRewardValue[i] );
                    int.TryParse( attrList.GetAttribute( "nReward_Count_" + ( i + 1 ) ), out lBuf.m_iRewardCount[i] );
                }

                int.TryParse( attrList.GetAttribute( "EmblemReward_ID" ), out lBuf.m_nEmblemRewardID );
                int.TryParse( attrList.GetAttribute( "League_Grade" ), out lBuf.m_nGrade );

                mListGuildWarReward.Add( lBuf );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "GuildWarRanking_Reward_info Parse Exception : " + e );
            return false;
        }

        XmlNodeList lXnList_GuildWarRanking_Reward_Set = xml.SelectNodes( "/db/GuildWarRanking_Reward_Set/GuildWarRanking_Reward_info" );
        try
        {
            mListGuildWarRankingReward.Clear();

            foreach ( XmlNode itNode in lXnList_GuildWarRanking_Reward_Set )
            {
                XmlElement attrList = (XmlElement)itNode;

                GuildWarRankingReward lBuf = new GuildWarRankingReward();

                int.TryParse( attrList.GetAttribute( "ID" ), out lBuf.m_iID );
                int.TryParse( attrList.GetAttribute( "strRank_Type" ), out lBuf.m_iType );
                int.TryParse( attrList.GetAttribute( "nS_Rank" ), out lBuf.m_iMinRank );
                int.TryParse( attrList.GetAttribute( "nE_Rank" ), out lBuf.m_iMaxRank );
                // Ranking rewards use three fixed slots with separate fields and the same
                // prefix-and-upper-case conversion.
                XMLUtil.StringToEnum<gs.eGUILDWAR_REWARD_TYPE>( "REWARD_TYPE_" + attrList.GetAttribute( "strReward_Type_1" ).ToUpper(), ref lBuf.m_eRewardType1 );
                int.TryParse( attrList.GetAttribute( "nReward_Value_1" ), out lBuf.m_iRewardValue1 );
                int.TryParse( attrList.GetAttribute( "nReward_Count_1" ), out lBuf.m_iRewardCount1 );
                XMLUtil.StringToEnum<gs.eGUILDWAR_REWARD_TYPE>( "REWARD_TYPE_" + attrList.GetAttribute( "strReward_Type_2" ).ToUpper(), ref lBuf.m_eRewardType2 );
                int.TryParse( attrList.GetAttribute( "nReward_Value_2" ), out lBuf.m_iRewardValue2 );
                int.TryParse( attrList.GetAttribute( "nReward_Count_2" ), out lBuf.m_iRewardCount2 );
                XMLUtil.StringToEnum<gs.eGUILDWAR_REWARD_TYPE>( "REWARD_TYPE_" + attrList.GetAttribute( "strReward_Type_3" ).ToUpper(), ref lBuf.m_eRewardType3 );
                int.TryParse( attrList.GetAttribute( "nReward_Value_3" ), out lBuf.m_iRewardValue3 );
                int.TryParse( attrList.GetAttribute( "nReward_Count_3" ), out lBuf.m_iRewardCount3 );
                int.TryParse( attrList.GetAttribute( "EmblemReward_ID" ), out lBuf.m_nEmblemRewardID );

                mListGuildWarRankingReward.Add( lBuf );
            }
        }
        catch ( Exception e )
        {
            Singleton<LogManager>.Instance.LogError( "GuildWarRanking_Reward_info Parse Exception : " + e );
            return false;
        }

        return true;
    }

    /// <summary>
    /// The ranking reward row whose rank band holds aRank, or null.
    /// </summary>
    public GuildWarRankingReward GetGuildWarRankingReward( int aRank )
    {
        // List.Find returns the first row in file order for which IsEnableRank is true, so rows
        // earlier in the file take precedence when bands overlap.
        return mListGuildWarRankingReward.Find( rx => rx.IsEnableRank( aRank ) );
    }

    /// <summary>
    /// Returns the first row whose rank band holds aRank and whose grade equals aGrade, or null.
    /// For aRank 0 or below, the first row is returned whether or not it matches, so rank 0 always
    /// yields row 0 of a non-empty list.
    /// </summary>
    public GuildWarRewardData GetGuildWarReward( int aRank, int aGrade )
    {
        for( int i = 0; i < mListGuildWarReward.Count; ++i )
        {
            bool bCheck = false;
            
            bCheck = mListGuildWarReward[i].m_iMinRank <= aRank && mListGuildWarReward[i].m_iMaxRank >= aRank && mListGuildWarReward[i].m_nGrade == aGrade;
            
            if( bCheck == true )
            {
                return mListGuildWarReward[i];                
            }
            else
            {
                if( aRank <= 0 )
                    return mListGuildWarReward[i];
                else
                    continue;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Linear search by emblem id; returns null when no row has that id.
    /// </summary>
    public GuildWarEmblemReward GetGuildWarEmblemReward( int aEmblemRewardID )
    {
        for( int i = 0; i < mListGuildWarEmblemReward.Count; ++i )
        {
            if( mListGuildWarEmblemReward[i].m_nEmblemID == aEmblemRewardID ) 
            {
                return mListGuildWarEmblemReward[i];
            }
        }
        return null;
    }
   
    /// <summary>
    /// Returns false only when the file is missing. The bool results of the two section parsers are
    /// not checked, so a failed section still returns true with partly loaded tables.
    /// </summary>
    public bool Parse( string strFile )
    {
        XMLDoc xml = new XMLDoc( strFile , false );
        if ( xml.FileNotFount )
            return false;

        ParseGuildWarRankingData( xml );
        ParseGuildWarCommonData( xml );

        return true;
    }

    #region ShowData
    /// <summary>
    /// Returns element 0 of GuildManager's league round result list when it is non-null, and null
    /// otherwise.
    /// </summary>
    public GuildWarLeagueRoundResult GetMyGuildWarLeagueRoundInfo()
    {
        if( Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[ 0 ] != null )
        {
            return Singleton<GuildManager>.Instance.m_ListGuildWarLeagueRoundResultData[ 0 ];
        }

        return null;
    }
    #endregion

    #region Reward Calcurate
    /// <summary>
    /// Compares the summed medals of my side with the opponent's, as computed by GetMedalCalculate.
    /// My 5 against 3 gives the WIN reward. Only WIN, LOSE and DRAW are chosen here, never
    /// SPECIAL_LOSE.
    /// </summary>
    public int GetCurrentReward()
    {
        int lReward = 0;

        if ( GetResultTakingMedal(false) > GetResultTakingMedal(true) )
        {
            lReward = GetReward(NetMessage.eGUILDWAR_RESULT.WIN);
        }
        else if( GetResultTakingMedal(false) < GetResultTakingMedal(true) )
        {
            lReward = GetReward(NetMessage.eGUILDWAR_RESULT.LOSE);
        }
        else
        {
            lReward = GetReward(NetMessage.eGUILDWAR_RESULT.DRAW);
        }

        return lReward;
    }

    /// <summary>
    /// Scans every reward row for one matching the guild's league grade with ladder points inside
    /// [min, max], then scales its count by the rate for the result. A later matching row
    /// overwrites an earlier one. Example: count 100 with win rate 1.5 gives 150. With no match it
    /// returns 0, and Mathf.RoundToInt does the final rounding.
    /// </summary>
    public int GetReward( NetMessage.eGUILDWAR_RESULT aResult )
    {
        float lReward = 0;

        for( int i = 0; i < mGuildWarRewardDescDataList.Count; ++i )
        {
            if( mGuildWarRewardDescDataList[i].m_nLeagueGrade == Singleton<GuildManager>.Instance.guildInfo.leagueGrade )
            {
                if( mGuildWarRewardDescDataList[i].m_nGuildLadderPointMin <= Singleton<GuildManager>.Instance.guildInfo.ladderPoint )
                {
                    if( mGuildWarRewardDescDataList[ i ].m_nGuildLadderPointMax >= Singleton<GuildManager>.Instance.guildInfo.ladderPoint )
                    {
                        lReward = mGuildWarRewardDescDataList[i].m_nCountValue;

                        switch( aResult )
                        {
                            case NetMessage.eGUILDWAR_RESULT.WIN:
                            {
                                lReward *= mGuildWarRewardDescDataList[i].m_fWinRate;
                                break;
                            }
                            case NetMessage.eGUILDWAR_RESULT.LOSE:
                            {
                                lReward *= mGuildWarRewardDescDataList[i].m_fLoseRate;
                                break;
                            }
                            case NetMessage.eGUILDWAR_RESULT.DRAW:
                            {
                                lReward *= mGuildWarRewardDescDataList[i].m_fDrawRate;
                                break;
                            }
                            case NetMessage.eGUILDWAR_RESULT.SPECIAL_LOSE:
                            {
                                lReward *= mGuildWarRewardDescDataList[i].m_fSpecialLoseRate;
                                break;
                            }
                        }
                    }
                }
            }
        }

        return Mathf.RoundToInt(lReward);
    }

    /// <summary>
    /// Uses the same match as GetReward and returns the last matching row. When nothing matches, it
    /// returns a newly constructed default object, not null; aResult is not used in the search.
    /// </summary>
    public GuildWarRewardDescData GetRewardDescData( NetMessage.eGUILDWAR_RESULT aResult )
    {
        float lReward = 0;
        GuildWarRewardDescData lFindData = new GuildWarRewardDescData();

        for ( int i = 0 ; i < mGuildWarRewardDescDataList.Count ; ++i )
        {
            if ( mGuildWarRewardDescDataList[ i ].m_nLeagueGrade == Singleton<GuildManager>.Instance.guildInfo.leagueGrade )
            {
                if ( mGuildWarRewardDescDataList[ i ].m_nGuildLadderPointMin <= Singleton<GuildManager>.Instance.guildInfo.ladderPoint )
                {
                    if ( mGuildWarRewardDescDataList[ i ].m_nGuildLadderPointMax >= Singleton<GuildManager>.Instance.guildInfo.ladderPoint )
                    {
                        lFindData = mGuildWarRewardDescDataList[ i ];
                    }
                }
            }
        }

        return lFindData;
    }
    #endregion

    /// <summary>
    /// Unsubscribes itself from HubProfileTexMgr first, so each subscription delivers only one
    /// batch. It then copies the country of each delivered uid into GuildManager.
    /// </summary>
    public void RcvHubProfile_Guild ( List<long> uids )
    {
        Singleton<HubProfileTexMgr>.Instance.mHubCallback -= RcvHubProfile_Guild;

        foreach ( long uid in uids )
        {
            Singleton< GuildManager >.Instance.SetNational( uid, Singleton<HubProfileTexMgr>.Instance.GetCountry( uid ) );
        }
    }

    #region Data Manage
    /// <summary>
    /// Merges both sides' attack rows into one list. For my attacks, attackers are resolved in my
    /// member list and defenders in the opponent list; for the opponent's attacks, the lists swap.
    /// Attacker score comes from the history row, while defender score and both points come from
    /// the member lists. Unknown uids give the "Not Found" name and 0 values.
    /// </summary>
    public void MakeGuildWarVsHistoryList()
    {
        m_GuildWarVsHistoryDataList.Clear();

        for(int i = 0; i < m_MyGuildMemeberHistoryList.Count; ++i )
        {
            GuildWarVsHistoryData lGuildWarVsHistoryData = new GuildWarVsHistoryData();

            lGuildWarVsHistoryData.m_nAttackerUid           = m_MyGuildMemeberHistoryList[ i ].attackerhubUniqueid;
            lGuildWarVsHistoryData.m_nDefenderUid           = m_MyGuildMemeberHistoryList[ i ].defenderHubUniqueid;
            lGuildWarVsHistoryData.m_strAttackerLoginID     = GetGuildWarMemberLoginId( m_MyGuildMemeberHistoryList[ i ].attackerhubUniqueid, m_MyGuildWarMemberList );
            lGuildWarVsHistoryData.m_strDefenderLoginID     = GetGuildWarMemberLoginId( m_MyGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_OpponentGuildWarMemberList );
            lGuildWarVsHistoryData.m_nAttackerScore         = m_MyGuildMemeberHistoryList[ i ].score;
            lGuildWarVsHistoryData.m_nDefenderScore         = GetGuildWarScore( m_MyGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_OpponentGuildWarMemberList );
            lGuildWarVsHistoryData.m_nAttackerPoint         = GetGuildWarPoint( m_MyGuildMemeberHistoryList[ i ].attackerhubUniqueid, m_MyGuildWarMemberList );
            lGuildWarVsHistoryData.m_nDefenderPoint         = GetGuildWarPoint( m_MyGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_OpponentGuildWarMemberList );
            lGuildWarVsHistoryData.m_nPlayerNumber          = m_MyGuildMemeberHistoryList[ i ].playNumber;
            lGuildWarVsHistoryData.m_btResult               = m_MyGuildMemeberHistoryList[ i ].result;
            lGuildWarVsHistoryData.m_bEnemy                 = false;

            m_GuildWarVsHistoryDataList.Add( lGuildWarVsHistoryData );
        }

        for(int i = 0; i < m_OpponentGuildMemeberHistoryList.Count; ++i )
        {
            GuildWarVsHistoryData lGuildWarVsHistoryData = new GuildWarVsHistoryData();

            lGuildWarVsHistoryData.m_nAttackerUid           = m_OpponentGuildMemeberHistoryList[i].attackerhubUniqueid;
            lGuildWarVsHistoryData.m_nDefenderUid           = m_OpponentGuildMemeberHistoryList[i].defenderHubUniqueid;
            lGuildWarVsHistoryData.m_strAttackerLoginID     = GetGuildWarMemberLoginId( m_OpponentGuildMemeberHistoryList[ i ].attackerhubUniqueid, m_OpponentGuildWarMemberList );
            lGuildWarVsHistoryData.m_strDefenderLoginID     = GetGuildWarMemberLoginId( m_OpponentGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_MyGuildWarMemberList );
            lGuildWarVsHistoryData.m_nAttackerScore         = m_OpponentGuildMemeberHistoryList[ i ].score;
            lGuildWarVsHistoryData.m_nDefenderScore         = GetGuildWarScore( m_OpponentGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_MyGuildWarMemberList );
            lGuildWarVsHistoryData.m_nAttackerPoint         = GetGuildWarPoint( m_OpponentGuildMemeberHistoryList[ i ].attackerhubUniqueid, m_OpponentGuildWarMemberList );
            lGuildWarVsHistoryData.m_nDefenderPoint         = GetGuildWarPoint( m_OpponentGuildMemeberHistoryList[ i ].defenderHubUniqueid, m_MyGuildWarMemberList );
            lGuildWarVsHistoryData.m_nPlayerNumber          = m_OpponentGuildMemeberHistoryList[ i ].playNumber;
            lGuildWarVsHistoryData.m_btResult               = m_OpponentGuildMemeberHistoryList[ i ].result;
            lGuildWarVsHistoryData.m_bEnemy                 = true;

            m_GuildWarVsHistoryDataList.Add( lGuildWarVsHistoryData );
        }

        // Orders by playNumber, highest first. List.Sort is not stable, so rows with equal play
        // numbers can change relative order.
        m_GuildWarVsHistoryDataList.Sort( new GuildWarVsHistoryComparer() );
    }

    /// <summary>
    /// Builds one entry per member of the chosen side, holding the defenders that member beat and
    /// the stars gained. Defender names are resolved in the other side's list. Only the first two
    /// defender ids get names here.
    /// </summary>
    public void MakeGuildWarMemberHistoryList( List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList, bool aEnemy )
    {
        m_GuildWarMemberHistoryList.Clear();

        List< GuildMemberListData > lGuildMemberListData;

        if( aEnemy == true )
        {
            lGuildMemberListData = m_OpponentGuildWarMemberList;
        }
        else
        {
            lGuildMemberListData = m_MyGuildWarMemberList;               
        }

        for( int i = 0; i < lGuildMemberListData.Count; i++ )
        {
            GuildWarMemberHistoryData lGuildMemberHistoryData = new GuildWarMemberHistoryData();

            lGuildMemberHistoryData.m_strLoginID = CUtilPlugin.Instance.MakeString( lGuildMemberListData[i].m_strLoginId );
            lGuildMemberHistoryData.m_nUId = lGuildMemberListData[i].m_nHubUniqueId;

            // GetWinningData adds to the medal count the entry already holds, so each entry must
            // be new for the sum to start from its default.
            GetWinningData( lGuildMemberListData[i].m_nHubUniqueId, ref lGuildMemberHistoryData.m_nDefenderUId, ref lGuildMemberHistoryData.m_nTakingMedalCount, aGuildWarHistoryList ) ;

            if( aEnemy == true )
            {
                lGuildMemberHistoryData.m_strDefenderID[0] = GetGuildWarMemberLoginId( lGuildMemberHistoryData.m_nDefenderUId[0], m_MyGuildWarMemberList );
                lGuildMemberHistoryData.m_strDefenderID[1] = GetGuildWarMemberLoginId( lGuildMemberHistoryData.m_nDefenderUId[1], m_MyGuildWarMemberList );
            }
            else
            {
                lGuildMemberHistoryData.m_strDefenderID[0] = GetGuildWarMemberLoginId( lGuildMemberHistoryData.m_nDefenderUId[0], m_OpponentGuildWarMemberList );
                lGuildMemberHistoryData.m_strDefenderID[1] = GetGuildWarMemberLoginId( lGuildMemberHistoryData.m_nDefenderUId[1], m_OpponentGuildWarMemberList );
            }
            
            m_GuildWarMemberHistoryList.Add( lGuildMemberHistoryData );
        }
    }

    /// <summary>
    /// Assigns the gainStar of the last matching row rather than summing the rows; with no match,
    /// aMedalCount keeps its incoming value.
    /// </summary>
    public void GetMedalCount( long uId, ref int aMedalCount, List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList )
    {
        for( int i = 0; i < aGuildWarHistoryList.Count; ++i )
        {
            if( aGuildWarHistoryList[ i ].attackerhubUniqueid == uId )
            {
                aMedalCount = aGuildWarHistoryList[ i ].gainStar;
            }
        }
    }

    /// <summary>
    /// Clears the target list, then copies the first aMemberCount entries field by field into new
    /// objects. aMemberCount must not exceed the array length.
    /// </summary>
    public void ConvertArryToList_HistoryData
        ( NetMessage.GUILDWAR_HISTORY[] aArrayGUILDWAR_HISTORY, 
          int aMemberCount, 
          ref List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryDataList )
    {
        aGuildWarHistoryDataList.Clear();

        for( int i = 0; i < aMemberCount; ++i )
        {
            NetMessage.GUILDWAR_HISTORY lGuildWarHistoryData = new NetMessage.GUILDWAR_HISTORY();

            lGuildWarHistoryData.attackerhubUniqueid            = aArrayGUILDWAR_HISTORY[ i ].attackerhubUniqueid;
            lGuildWarHistoryData.defenderHubUniqueid            = aArrayGUILDWAR_HISTORY[ i ].defenderHubUniqueid;
            lGuildWarHistoryData.playNumber                     = aArrayGUILDWAR_HISTORY[ i ].playNumber;
            lGuildWarHistoryData.score                          = aArrayGUILDWAR_HISTORY[ i ].score;
            lGuildWarHistoryData.result                         = aArrayGUILDWAR_HISTORY[ i ].result;
            lGuildWarHistoryData.gainStar                       = aArrayGUILDWAR_HISTORY[ i ].gainStar;

            aGuildWarHistoryDataList.Add( lGuildWarHistoryData );
        }
    }

    /// <summary>
    /// Slots with hubUniqueid 0 are skipped, so the list can be shorter than aMemberCount.
    /// Remaining medals are reset to CONST_MEDAL_COUNT_MAX and losses to 0, which gives
    /// GetMedalCalculate a fresh start.
    /// </summary>
    public void ConvertArryToList_MyGuildMemberListData ( NetMessage.GUILDWAR_MY_MEMBER_INFO[] aGUILDWAR_MY_MEMBER_INFO, int aMemberCount )
    {
        m_MyGuildWarMemberList.Clear();

        for( int i = 0; i < aMemberCount; ++i )
        {
            if( aGUILDWAR_MY_MEMBER_INFO[ i ].hubUniqueid != 0 )
            {
                GuildMemberListData lGuildMemberListData        = new GuildMemberListData();

                lGuildMemberListData.m_nGuildWarPoint                   = aGUILDWAR_MY_MEMBER_INFO[ i ].point;
                lGuildMemberListData.m_nGuildWarScore                   = aGUILDWAR_MY_MEMBER_INFO[ i ].score;
                // Course index and tee are filled only when DivisionManager knows the tournament;
                // otherwise they keep the values of a new GuildMemberListData.
                if( Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_MY_MEMBER_INFO[ i ].tournamentId ) != null )
                {
                    lGuildMemberListData.m_nGuildwarRoundingCourseIndex = Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_MY_MEMBER_INFO[ i ].tournamentId ).m_kCourse.m_nCourseIndex;
                    lGuildMemberListData.m_nGuildwarRoundingTee = Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_MY_MEMBER_INFO[ i ].tournamentId ).m_byTee;
                }
                lGuildMemberListData.m_nHubUniqueId                     = aGUILDWAR_MY_MEMBER_INFO[ i ].hubUniqueid;
                lGuildMemberListData.m_strLoginId                       = aGUILDWAR_MY_MEMBER_INFO[ i ].loginId;
                lGuildMemberListData.m_nGuildWarRemainMedalCount        = CONST_MEDAL_COUNT_MAX;
                lGuildMemberListData.m_nGuildWarLoseCount               = 0;
                lGuildMemberListData.m_btGrade                          = aGUILDWAR_MY_MEMBER_INFO[ i ].grade;
                lGuildMemberListData.m_nIconId                          = aGUILDWAR_MY_MEMBER_INFO[ i ].iconId;
                lGuildMemberListData.m_eRandState                       = (NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE)aGUILDWAR_MY_MEMBER_INFO[ i ].randState;

                m_MyGuildWarMemberList.Add( lGuildMemberListData );
            }
        }
    }

    /// <summary>
    /// Same conversion as for my side, plus opponent level and match state.
    /// </summary>
    public void ConvertArryToList_OpponentGuildMemberListData ( NetMessage.GUILDWAR_OPPONENT_FIGHT_INFO[] aGUILDWAR_OPPONENT_FIGHT_INFO, int aMemberCount )
    {
        m_OpponentGuildWarMemberList.Clear();

        for (int i = 0; i < aMemberCount; ++i )
        {
            if( aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].hubUniqueid != 0 )
            {
                GuildMemberListData lGuildMemberListData    = new GuildMemberListData();

                lGuildMemberListData.m_nGuildWarPoint           = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].point;
                lGuildMemberListData.m_nGuildWarScore           = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].score;
                if( Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].tournamentId ) != null )
                {
                    lGuildMemberListData.m_nGuildwarRoundingCourseIndex = Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].tournamentId ).m_kCourse.m_nCourseIndex;
                    lGuildMemberListData.m_nGuildwarRoundingTee = Singleton<DivisionManager>.Instance.GetTournament( aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].tournamentId ).m_byTee;
                }
                lGuildMemberListData.m_nHubUniqueId             = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].hubUniqueid;
                lGuildMemberListData.m_btLevel                  = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].level;
                lGuildMemberListData.m_nGuildWarMatchState      = aGUILDWAR_OPPONENT_FIGHT_INFO[i].matchState;
                lGuildMemberListData.m_strLoginId               = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].loginId;
                lGuildMemberListData.m_nGuildWarRemainMedalCount = CONST_MEDAL_COUNT_MAX;
                lGuildMemberListData.m_nGuildWarLoseCount       = 0;
                lGuildMemberListData.m_btGrade                  = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].grade;
                lGuildMemberListData.m_nIconId                  = aGUILDWAR_OPPONENT_FIGHT_INFO[ i ].iconId;
                lGuildMemberListData.m_eRandState               = (NetMessage.eGUILDWAR_PREPARE_RANDOM_STATE)aGUILDWAR_OPPONENT_FIGHT_INFO[i].randState;

                m_OpponentGuildWarMemberList.Add( lGuildMemberListData );
            }
        }
    }

    /// <summary>
    /// The prepare-phase overload copies only level, uid, login id, grade and icon. Medal, score
    /// and point fields keep the defaults of a new GuildMemberListData.
    /// </summary>
    public void ConvertArryToList_OpponentGuildMemberListData ( NetMessage.GUILDWAR_OPPONENT_PREPARE_INFO[] aGUILDWAR_OPPONENT_PREPARE_INFO, int aMemberCount )
    {
        m_OpponentGuildWarMemberList.Clear();

        for ( int i = 0 ; i < aMemberCount ; ++i )
        {
            if ( aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].hubUniqueid != 0 )
            {
                GuildMemberListData lGuildMemberListData = new GuildMemberListData();

                lGuildMemberListData.m_btLevel = aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].level;
                lGuildMemberListData.m_nHubUniqueId = aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].hubUniqueid;
                lGuildMemberListData.m_strLoginId = aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].loginId;
                lGuildMemberListData.m_btGrade = aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].grade;
                lGuildMemberListData.m_nIconId = aGUILDWAR_OPPONENT_PREPARE_INFO[ i ].iconId;

                m_OpponentGuildWarMemberList.Add( lGuildMemberListData );
            }
        }
    }
    #endregion

    #region Sequence
    /// <summary>
    /// On my guild's page, it always builds the output list from my members. In the FINISH_* states
    /// it shows a wait box and schedules either the member list or the popup, depending on
    /// m_bRoundingEnd; in the RESULT_* states it schedules the list; other states only build. The
    /// opponent page always schedules the opponent list. Each scheduled call passes 450 to AddFunc.
    /// </summary>
    public void AddGuildWarMembersList()
    {
        if(Singleton<GuildWarMgr>.Instance.m_eGuildPageInfo == GuildWarPageInfo.MY_GUILD)
        {
            // 여기다 길드 멤버리스트 만들기. 무조건 My길드.
            Singleton<CNetwork>.Instance.MakeOutputGuildMemberList(Singleton<GuildWarMgr>.Instance.m_MyGuildWarMemberList);

            if( Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.FINISH_FIRST_SINGEL ||
                Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.FINISH_SECOND_SINGEL )
            {
                CUtil.Instance.CreateMessageBoxWait( "NOT_MSG" );
                if( Singleton<GuildWarMgr>.Instance.m_bRoundingEnd == true )
                {
                    Singleton<ScheduleMgr>.Instance.AddFunc( Singleton<CNetwork>.Instance.OpenGuildWarMyMemberList, 450 );
                }
                else
                {
                    Singleton<ScheduleMgr>.Instance.AddFunc( Singleton<CNetwork>.Instance.OpenGuildWarMyMemberListPopup, 450 );
                }
            }
            else if(
           Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.RESULT_FIRST ||
           Singleton<GuildWarMgr>.Instance.m_eGuildWarState == NetMessage.eGUILDWAR_STATE.RESULT_SECOND)
            {
                CUtil.Instance.CreateMessageBoxWait( "NOT_MSG" );                
                Singleton<ScheduleMgr>.Instance.AddFunc(Singleton<CNetwork>.Instance.OpenGuildWarMyMemberList, 450);
            }
        }
        else
        {
            CUtil.Instance.CreateMessageBoxWait( "NOT_MSG" );
            Singleton<CNetwork>.Instance.MakeOutputGuildMemberList(Singleton<GuildWarMgr>.Instance.m_OpponentGuildWarMemberList);
            Singleton<ScheduleMgr>.Instance.AddFunc(Singleton<CNetwork>.Instance.OpenGuildWarOpponentMemberList, 450);
        }

        // Reset on every path, including states where nothing is scheduled.
        Singleton<GuildManager>.Instance.mChangeMasterMode = false;
    }

    /// <summary>
    /// Returns the first matching member's converted login id, or a "Not Found - Uid: n" text that
    /// is shown in place of a name.
    /// </summary>
    public string GetGuildWarMemberLoginId ( long aUid, List< GuildMemberListData > aGuildMemberListData )
    {
        for( int i = 0; i < aGuildMemberListData.Count; ++i )
        {
            if( aGuildMemberListData[i].m_nHubUniqueId == aUid )
            {
                return CUtilPlugin.Instance.MakeString( aGuildMemberListData[ i ].m_strLoginId );
            }
        }

        return "Not Found - Uid: " + aUid;
    }

    /// <summary>
    /// Returns 0 both for a missing uid and for a real score of 0; the point lookup below behaves
    /// the same way.
    /// </summary>
    public int GetGuildWarScore ( long aUid, List< GuildMemberListData > aGuildMemberListData )
    {
        for( int i = 0; i < aGuildMemberListData.Count; ++i )
        {
            if( aGuildMemberListData[i].m_nHubUniqueId == aUid )
            {
                return aGuildMemberListData[ i ].m_nGuildWarScore;
            }
        }

        return 0;
    }

    public int GetGuildWarPoint( long aUid, List< GuildMemberListData > aGuildMemberListData )
    {
        for ( int i = 0 ; i < aGuildMemberListData.Count ; ++i )
        {
            if ( aGuildMemberListData[i].m_nHubUniqueId == aUid )
            {
                return aGuildMemberListData[ i ].m_nGuildWarPoint;
            }
        }

        return 0;
    }

    /// <summary>
    /// A positive war point means prepared (1) and zero or less means not prepared (-1); a uid
    /// absent from the list gives 0.
    /// </summary>
    public int IsPreparedRoundingId ( long aUid, List< GuildMemberListData > aGuildMemberListData )
    {
        for( int i = 0; i < aGuildMemberListData.Count; ++i )
        {
            if( aGuildMemberListData[i].m_nHubUniqueId == aUid )
            {
                if( aGuildMemberListData[i].m_nGuildWarPoint <= 0 )
                {
                    return CONST_NOT_PREPARED;
                }
                else if( aGuildMemberListData[i].m_nGuildWarPoint > 0 )
                {
                    return CONST_PREPARED;
                }
            }
        }

        return CONST_UID_NOT_FOUND;
    }

    /// <summary>
    /// Returns 0 when the uid is absent, which matches a level of 0.
    /// </summary>
    public byte GetGuildWarLevel( long aUid, List< GuildMemberListData > aGuildMemberListData )
    {
        for( int i = 0; i < aGuildMemberListData.Count; ++i )
        {
            if( aGuildMemberListData[i].m_nHubUniqueId == aUid )
            {
                return aGuildMemberListData[i].m_btLevel;
            }
        }

        return 0;
    }

    /// <summary>
    /// 내 팀의 승리 아이디와, 희득 메달 갯수를 뽑아온다.
    /// </summary>
    public void GetWinningData( long uId, ref long[] arryDefenderId, ref int aMedalCount, List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList )
    {
        // Fills defender ids in history order and stops once the array is full; medals are added
        // to the caller's running value. With a two-slot array and three attacks by uId, the loop
        // breaks after the second, so the third attack's stars are not counted.
        int lArrIndex = 0;

        for( int i = 0; i < aGuildWarHistoryList.Count; ++i )
        {
            if( aGuildWarHistoryList[i].attackerhubUniqueid == uId )
            {                
                arryDefenderId[ lArrIndex ] = aGuildWarHistoryList[ i ].defenderHubUniqueid;
                lArrIndex++;
                aMedalCount += aGuildWarHistoryList[ i ].gainStar;
            }

            if( lArrIndex >= arryDefenderId.Length )
            {
                break;
            }
        }
    }

    /// <summary>
    /// Checks only the attacker column of my history, so a member of my guild who has not attacked
    /// yet returns false.
    /// </summary>
    public bool IsMyGuildsHubId( long uId )
    {
        for( int i = 0; i < m_MyGuildMemeberHistoryList.Count; ++i )
        {
            if( m_MyGuildMemeberHistoryList[ i ].attackerhubUniqueid == uId )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For each defender, scans the attack rows that target that defender. A won row against a
    /// defender with no losses moves mFirstWinTakingMedalCount medals, a win after one loss moves
    /// mSecondWinTakingMedalCount, and later wins move nothing. Example: A then B beat D, so A
    /// gains 2, B gains 1, and D goes from 3 remaining to 0. It relies on lose counts freshly reset
    /// by ConvertArryToList_*.
    /// </summary>
    public void GetMedalCalculate( List< NetMessage.GUILDWAR_HISTORY > aAttackerGuildWarHistoryList, ref List< GuildMemberListData > aAttackerGuildMemberList, ref List< GuildMemberListData > aDefenderGuildMemberList, bool aEnemy = false )
    {
        int State1LoseCnt = 0;
        int State2LoseCnt = 0;
        int lLoseCnt = 0;

        for( int i = 0; i < aDefenderGuildMemberList.Count; ++i )
        {
            for( int j = 0; j < aAttackerGuildWarHistoryList.Count; ++j )
            {
                if( aAttackerGuildWarHistoryList[ j ].defenderHubUniqueid == aDefenderGuildMemberList[ i ].m_nHubUniqueId )
                {
                    if( aAttackerGuildWarHistoryList[ j ].result != 0 && aDefenderGuildMemberList[ i ].m_nGuildWarLoseCount == 0 )
                    {
                        // Credits the attacker and debits the defender by the same amount, so
                        // medals taken by one side match medals lost by the other.
                        AddTakingMedal( aAttackerGuildWarHistoryList[ j ].attackerhubUniqueid, Singleton<GuildWarMgr>.Instance.mFirstWinTakingMedalCount, ref aAttackerGuildMemberList );
                        SubRemainMedal( aAttackerGuildWarHistoryList[j].defenderHubUniqueid, Singleton<GuildWarMgr>.Instance.mFirstWinTakingMedalCount, ref aDefenderGuildMemberList );
                        lLoseCnt++;

                        aDefenderGuildMemberList[ i ].m_nGuildWarLoseCount += 1;
                    }
                    else if( aAttackerGuildWarHistoryList[j].result != 0 && aDefenderGuildMemberList[i].m_nGuildWarLoseCount == 1 )
                    {
                        AddTakingMedal( aAttackerGuildWarHistoryList[ j ].attackerhubUniqueid, Singleton<GuildWarMgr>.Instance.mSecondWinTakingMedalCount, ref aAttackerGuildMemberList );
                        SubRemainMedal( aAttackerGuildWarHistoryList[ j ].defenderHubUniqueid, Singleton<GuildWarMgr>.Instance.mSecondWinTakingMedalCount, ref aDefenderGuildMemberList );
                        State2LoseCnt++;

                        aDefenderGuildMemberList[ i ].m_nGuildWarLoseCount += 1;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        // First losses go into the LOSE slot and second losses into SPECIAL_LOSE, in the
        // opponent's or my result array depending on aEnemy.
        if( aEnemy == true )
        {
            Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[(int)eGuildwarResult.LOSE] = lLoseCnt;
        }
        else
        {
            Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[(int)eGuildwarResult.LOSE] = lLoseCnt;
        }

        if( aEnemy == true )
        {
            Singleton<GuildWarMgr>.Instance.mOpponentGuildWarResultValue[(int)eGuildwarResult.SPECIAL_LOSE] = State2LoseCnt;
        }
        else
        {
            Singleton<GuildWarMgr>.Instance.mMyGuildWarResultValue[(int)eGuildwarResult.SPECIAL_LOSE] = State2LoseCnt;
        }
    }

    /// <summary>
    /// Sums the server-reported gainStar of my history rows. This can differ from
    /// GetResultTakingMedal, which sums the counts computed locally by GetMedalCalculate.
    /// </summary>
    public int ResultMyGuildMedalCount()
    {
        int count = 0;

        for( int i = 0; i < m_MyGuildMemeberHistoryList.Count; ++i )
        {
            count += m_MyGuildMemeberHistoryList[i].gainStar;
        }

        return count;
    }

    public int ResultOpponentGuildMedalCount()
    {
        int count = 0;

        for( int i = 0; i < m_OpponentGuildMemeberHistoryList.Count; ++i )
        {
            count += m_OpponentGuildMemeberHistoryList[ i ].gainStar;
        }

        return count;
    }

    /// <summary>
    /// Adds to every entry with the uid, not only the first; a uid listed twice is credited twice.
    /// </summary>
    public void AddTakingMedal ( long aAttackerUId, int aMedalCount, ref List< GuildMemberListData > aAttackerGuildMemberList )
    {
        for( int i = 0; i < aAttackerGuildMemberList.Count; ++i )
        {
            if( aAttackerUId == aAttackerGuildMemberList[i].m_nHubUniqueId )
            {
                aAttackerGuildMemberList[i].m_nGuildWarTakingMedalCount += aMedalCount;
            }
        }
    }

    /// <summary>
    /// Subtracts from every entry with the uid; the count is not clamped and can go below zero.
    /// </summary>
    public void SubRemainMedal( long aDefenderUId, int aMedalCount, ref  List< GuildMemberListData > aDefenderGuildMemberList )
    {
        for( int i = 0; i < aDefenderGuildMemberList.Count; ++i )
        {
            if( aDefenderUId == aDefenderGuildMemberList[i].m_nHubUniqueId )
            {
                aDefenderGuildMemberList[i].m_nGuildWarRemainMedalCount -= aMedalCount;
            }
        }
    }

    /// <summary>
    /// Returns -1 when the uid is not in the list, a value distinct from any count that starts at
    /// CONST_MEDAL_COUNT_MAX.
    /// </summary>
    public int GetRemainMedal( long aUid, List< GuildMemberListData > aGuildMemberList )
    {
        for( int i = 0; i < aGuildMemberList.Count; ++i )
        {
            if( aUid == aGuildMemberList[i].m_nHubUniqueId )
            {
                return aGuildMemberList[i].m_nGuildWarRemainMedalCount;
            }
        }

        return -1;
    }

    /// <summary>
    /// True if any row pairs this attacker with this defender and has a nonzero result.
    /// </summary>
    public bool IsWin( long aAttackerId, long aDefenderId, List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList )
    {
        for( int i = 0; i < aGuildWarHistoryList.Count; ++i )
        {
            if( aGuildWarHistoryList[i].attackerhubUniqueid == aAttackerId && aGuildWarHistoryList[i].defenderHubUniqueid == aDefenderId &&
                 aGuildWarHistoryList[i].result != 0 ) 
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Any nonzero result counts as a win; the count is taken over whichever list is passed in.
    /// </summary>
    public int GetPvPWinCount( List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList, bool aEnemy = false )
    {
        int count = 0;

        for( int i = 0; i < aGuildWarHistoryList.Count ; ++i )
        {            
            if( aGuildWarHistoryList[i].result != 0 )
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// A result of exactly 0 counts as a loss.
    /// </summary>
    public int GetPvPLoseCount( List< NetMessage.GUILDWAR_HISTORY > aGuildWarHistoryList, bool aEnemy = false )
    {
        int count = 0;

        for ( int i = 0 ; i < aGuildWarHistoryList.Count ; ++i )
        {
            if ( aGuildWarHistoryList[ i ].result == 0 )
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Each history row is one spent ticket, so the count is the row count of the chosen side; a
    /// null list gives 0.
    /// </summary>
    public int GetUsingTicketCount( bool aEnemy = false )
    {
        int iUsingTicketCount = 0;

        if( aEnemy == true )
        {
            if( m_OpponentGuildMemeberHistoryList != null )
            {
                iUsingTicketCount = m_OpponentGuildMemeberHistoryList.Count;
            }
        }
        else
        {
            if( m_MyGuildMemeberHistoryList != null )
            {
                iUsingTicketCount = m_MyGuildMemeberHistoryList.Count;
            }
        }

        return iUsingTicketCount;
    }

    /// <summary>
    /// Total tickets are members times tickets per member, minus rows used. Example: 5 members
    /// times 2 gives 10; after 7 attacks, 3 remain.
    /// </summary>
    public int GetRemainTicketCount( bool aEnemy = false )
    {
        int iRemainTicketCount = 0;
        int lTotalTicketCount = 0;

        if( aEnemy == true )
        {
            lTotalTicketCount = m_OpponentGuildWarMemberList.Count * Singleton<GuildWarMgr>.Instance.mRemainGameTicketMaxCount;
        }
        else
        {
            lTotalTicketCount = m_MyGuildWarMemberList.Count * Singleton<GuildWarMgr>.Instance.mRemainGameTicketMaxCount;
        }

        iRemainTicketCount = lTotalTicketCount - GetUsingTicketCount( aEnemy );

        return iRemainTicketCount;
    }

    /// <summary>
    /// Sums the medals credited by AddTakingMedal, so it reflects GetMedalCalculate only after that
    /// has run on the current lists.
    /// </summary>
    public int GetResultTakingMedal( bool aEnemy = false )
    {
        int lTakingMedalCount = 0;

        List< GuildMemberListData > lGuildMemberListData;

        if( aEnemy == true )
        {
            lGuildMemberListData = m_OpponentGuildWarMemberList;
        }
        else
        {
            lGuildMemberListData = m_MyGuildWarMemberList;
        }

        for( int i = 0; i < lGuildMemberListData.Count; ++i )
        {
            lTakingMedalCount += lGuildMemberListData[i].m_nGuildWarTakingMedalCount;
        }

        return lTakingMedalCount;
    }

    /// <summary>
    /// 0 prints "E", positive scores get a leading "+" (3 prints "+3"), and negative scores keep
    /// their own sign (-3 prints "-3").
    /// </summary>
    public string GetScoreToString(int aScore)
    {
        if(aScore == 0)
        {
            return "E";
        }
        else
        {
            if(aScore > 0)
            {
                return "+" + aScore.ToString();
            }
            else
            {
                return aScore.ToString();
            }
        }
    }

    /// <summary>
    /// True when the uid is in neither war member list; with both lists empty, everyone counts as a
    /// spectator.
    /// </summary>
    public bool IsSpectator(long aUid)
    {        
        for(int i = 0; i < m_MyGuildWarMemberList.Count; ++i)
        {
            if(m_MyGuildWarMemberList[i].m_nHubUniqueId == aUid)
            {
                return false;
            }
        }

        for(int i = 0; i < m_OpponentGuildWarMemberList.Count; ++i)
        {
            if(m_OpponentGuildWarMemberList[i].m_nHubUniqueId == aUid)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Rebuilds m_GuildWarVsHistoryDataList as a side effect, then looks for a won attack by the
    /// logged-in user on this defender. It returns true only while that defender still has medals
    /// left in the opponent list.
    /// </summary>
    public bool IsTakingMedalOpeningNeeded( long aDefenderUid )
    {
        MakeGuildWarVsHistoryList();
        for( int i = 0; i < m_GuildWarVsHistoryDataList.Count; ++i )
        {
            if( m_GuildWarVsHistoryDataList[ i ].m_nAttackerUid == Singleton< LoginData >.Instance.uid && m_GuildWarVsHistoryDataList[i].m_btResult != 0
                && m_GuildWarVsHistoryDataList[ i ].m_nDefenderUid == aDefenderUid )
            {
                if( GetRemainMedal( m_GuildWarVsHistoryDataList[i].m_nDefenderUid, m_OpponentGuildWarMemberList ) > 0 )
                {
                    return true;
                }
            }
        }

        return false;
    }

    
    #endregion

    /// <summary>
    /// Null entries sort before all others, and non-null entries sort by play number, highest
    /// first: play numbers 1, 3, 2 come out as 3, 2, 1.
    /// </summary>
    public class GuildWarVsHistoryComparer : IComparer<GuildWarVsHistoryData>
    {
        public int Compare(GuildWarVsHistoryData a, GuildWarVsHistoryData b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return 0;
            }
            else if (a == null)
            {
                return -1;
            }
            else if (b == null)
            {
                return 1;
            }
            else
            {
                if (a.m_nPlayerNumber < b.m_nPlayerNumber)
                {   
                    return 1;
                }
                else if (a.m_nPlayerNumber > b.m_nPlayerNumber)
                {   
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
