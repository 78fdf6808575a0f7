/*
 * Loads the bonus reward tables from XML and tracks the player's daily play minutes, which decide
 * which time bonuses are ready to claim. Parse fills four lists: time bonuses, monthly daily
 * bonuses, one list that holds both first-time and comeback bonuses, and a table of claimable
 * hours. CheckClear is the per-tick step. It refreshes the reset countdowns, adds one minute or
 * starts the count again on a new day, saves the count, and moves reached time bonuses from NONE
 * to RECEIVE_ME. The max and min lookups and CurrentTimeRate use only rows whose group matches
 * m_PlayBonusStatusData.m_nTimeBonusGroupIndex. LoadPlayTime should run before the first
 * CheckClear so the day comparison sees the stored day.
 */
using System.Collections.Generic;
using System.Xml;
using gs;
using UnityEngine;
using NetMessage;
using System;

public class PlayBonusManager : Singleton<PlayBonusManager>
{
    public List<NewComerBonusInfo> m_ListNewComerBonusInfo = new List<NewComerBonusInfo>();
    public List<TimeBonusInfo> m_ListTimeBonusInfo = new List<TimeBonusInfo>();
    public List<DailyBonusInfo> m_ListMonthlyBonusInfo = new List<DailyBonusInfo>();
    public List<BonusInfo> m_ListBonusInfo = new List<BonusInfo>();
    public PlayTimeBonusStatusData m_PlayBonusStatusData = new PlayTimeBonusStatusData();

    public bool m_bReservedReward = false;
    public bool m_bForceOpenUI = false;
    public NewComerPlayBonus m_CurrentNewComerPlayBonusUI = null;
    public MonthlyLoginBonus m_CurrentMonthlyLoginBonusUI = null;
    public PackageToolTip m_CurrentPackageToolTipUI = null;

    public TimeSpan m_ResetTodayRemainTime;
    public TimeSpan m_NextMonthFirstDayRemainTime;
    /// <summary>
    /// Minutes played today. CheckClear adds one to it on each call and sets it to 0 when the day
    /// changes, so the caller's call interval decides what one unit means.
    /// </summary>
    public int m_nPlayTimeMin;
    public int m_nSecCounting = 0;
    /// <summary>
    /// Day of the month, from 1 to 31, when the count was last saved. It is compared to the current
    /// day to detect a new day.
    /// </summary>
    public int m_nLastPlayingDay;
    /// <summary>
    /// Both key prefixes get the login ID appended, so each account keeps its own stored count and
    /// day.
    /// </summary>
    private string CONST_KEY_PLAY_TIME = "PLAY_TIME";
    private string CONST_KEY_LAST_PLAYING_DAY = "LAST_PLAY_DATE";

    /// <summary>
    /// Parse appends to the lists and never clears them, so a second call duplicates every row. A
    /// missing or non-numeric attribute leaves 0 through int.TryParse, or false through
    /// bool.TryParse.
    /// </summary>
    public void Parse(string aFileName)
    {
        XMLDoc xmlDoc = new XMLDoc(aFileName);

        XmlNodeList listNode = xmlDoc.SelectNodes("/db/TimeBonus_Set/TimeBonus_Info");
        foreach ( XmlNode node in listNode )
        {
            XmlElement element = node as XmlElement;
            TimeBonusInfo bonusInfo = new TimeBonusInfo();
            int.TryParse( element.GetAttribute( "Index" ), out bonusInfo.m_nIndex );
            int.TryParse( element.GetAttribute( "Group_Index" ), out bonusInfo.m_nGroupIndex);
            int.TryParse( element.GetAttribute( "Time_Count" ), out bonusInfo.m_nTimeCount );
            int.TryParse( element.GetAttribute( "Reward_Value" ), out bonusInfo.m_nRewardValue );
            int.TryParse( element.GetAttribute( "Reward_Count" ), out bonusInfo.m_nRewardCount );
            bool.TryParse( element.GetAttribute( "Background" ), out bonusInfo.m_bSpecialItem );
            // The enum name is built from a prefix plus the attribute. For example, Reward_Type
            // "ITEM" becomes QUEST_REWARD_ITEM.
            XMLUtil.StringToEnum<eQUEST_REWARD>( "QUEST_REWARD_" + element.GetAttribute( "Reward_Type" ), ref bonusInfo.m_eRewardType );
            m_ListTimeBonusInfo.Add( bonusInfo );
        }

        listNode = xmlDoc.SelectNodes( "/db/DailyBonus_Set/DailyBonus_Info" );
        foreach ( XmlNode node in listNode )
        {
            XmlElement element = node as XmlElement;
            DailyBonusInfo bonusInfo = new DailyBonusInfo();
            int.TryParse( element.GetAttribute( "Index" ), out bonusInfo.m_nIndex );
            int.TryParse( element.GetAttribute( "Group_Index" ), out bonusInfo.m_nGroupIndex );
            int.TryParse( element.GetAttribute( "Day_Count" ), out bonusInfo.m_nDay );
            int.TryParse( element.GetAttribute( "Reward_Value" ), out bonusInfo.m_nRewardValue );
            int.TryParse( element.GetAttribute( "Reward_Count" ), out bonusInfo.m_nRewardCount );
            bool.TryParse( element.GetAttribute( "Background" ), out bonusInfo.m_bSpecialItem );
            bool.TryParse( element.GetAttribute( "Event" ), out bonusInfo.m_bEvent );
            XMLUtil.StringToEnum<eQUEST_REWARD>( "QUEST_REWARD_" + element.GetAttribute( "Reward_Type" ), ref bonusInfo.m_eRewardType );
            m_ListMonthlyBonusInfo.Add( bonusInfo );
        }

        listNode = xmlDoc.SelectNodes( "/db/FirstBonus_Set/FirstBonus_Info" );
        foreach ( XmlNode node in listNode )
        {
            XmlElement element = node as XmlElement;
            NewComerBonusInfo bonusInfo = new NewComerBonusInfo();
            int.TryParse( element.GetAttribute( "Index" ), out bonusInfo.m_nIndex );
            int.TryParse( element.GetAttribute( "Group_Index" ), out bonusInfo.m_nGroupIndex );
            int.TryParse( element.GetAttribute( "Day_Count" ), out bonusInfo.m_nDay );
            int.TryParse( element.GetAttribute( "Reward_Value" ), out bonusInfo.m_nRewardValue );
            int.TryParse( element.GetAttribute( "Reward_Count" ), out bonusInfo.m_nRewardCount );
            bool.TryParse( element.GetAttribute( "Background" ), out bonusInfo.m_bSpecialItem );
            // First-time rows and comeback rows share m_ListNewComerBonusInfo. This flag is the
            // only thing that tells them apart.
            bonusInfo.m_bComebackReward = false;
            XMLUtil.StringToEnum<eQUEST_REWARD>( "QUEST_REWARD_" + element.GetAttribute( "Reward_Type" ), ref bonusInfo.m_eRewardType );
            m_ListNewComerBonusInfo.Add( bonusInfo );
        }

        listNode = xmlDoc.SelectNodes( "/db/ComebackBonus_Set/ComebackBonus_Info" );
        foreach ( XmlNode node in listNode )
        {
            XmlElement element = node as XmlElement;
            NewComerBonusInfo bonusInfo = new NewComerBonusInfo();
            int.TryParse( element.GetAttribute( "Index" ), out bonusInfo.m_nIndex );
            int.TryParse( element.GetAttribute( "Group_Index" ), out bonusInfo.m_nGroupIndex );
            int.TryParse( element.GetAttribute( "Day_Count" ), out bonusInfo.m_nDay );
            int.TryParse( element.GetAttribute( "Reward_Value" ), out bonusInfo.m_nRewardValue );
            int.TryParse( element.GetAttribute( "Reward_Count" ), out bonusInfo.m_nRewardCount );
            bool.TryParse( element.GetAttribute( "Background" ), out bonusInfo.m_bSpecialItem );
            bonusInfo.m_bComebackReward = true;
            XMLUtil.StringToEnum<eQUEST_REWARD>( "QUEST_REWARD_" + element.GetAttribute( "Reward_Type" ), ref bonusInfo.m_eRewardType );
            m_ListNewComerBonusInfo.Add( bonusInfo );
        }

        listNode = xmlDoc.SelectNodes( "/db/Bonus_Set/Bonus_Info" );
        foreach ( XmlNode node in listNode )
        {
            XmlElement element = node as XmlElement;
            BonusInfo bonusInfo = new BonusInfo();
            // Category is kept as the raw string. GetGableHour matches it exactly, together with
            // the group index.
            bonusInfo.m_strCategory = element.GetAttribute( "Category" );
            int.TryParse( element.GetAttribute( "Group_Index" ), out bonusInfo.m_nGroupIndex );
            int.TryParse( element.GetAttribute( "Getable_Time" ), out bonusInfo.m_nGetAbleHourCount );
            m_ListBonusInfo.Add( bonusInfo );
        }
    }

    /// <summary>
    /// Returns the claimable hours of the first row that matches both the category and the group,
    /// or 0 when no row matches.
    /// </summary>
    public int GetGableHour( string aCategory, int aGroupIndex )
    {
        int nResultHour = 0;
        BonusInfo bonusInfo = m_ListBonusInfo.Find( ( BonusInfo rx ) =>
            rx.m_nGroupIndex == aGroupIndex
            && rx.m_strCategory.Equals( aCategory ) );

        if ( null != bonusInfo )
        {
            nResultHour = bonusInfo.m_nGetAbleHourCount;
        }

        return nResultHour;
    }

    public float CurrentTimeRate()
    {
        // The minutes played are divided by the largest time count in the current group and capped
        // at 1. With a max of 120, 30 minutes gives 0.25 and 150 minutes gives 1.0.
        float fTimeRate = ( float )m_nPlayTimeMin / ( float )GetMaxTimeCount();
        if ( 1.0f < fTimeRate ) fTimeRate = 1.0f;
        return fTimeRate;
    }

    /// <summary>
    /// Returns the largest time count among rows of the current time bonus group. When no row
    /// matches, it returns int.MinValue.
    /// </summary>
    public int GetMaxTimeCount()
    {
        int nMaxTimeCount = int.MinValue;
        for ( int nTimeIndex = 0; nTimeIndex < m_ListTimeBonusInfo.Count; nTimeIndex++ )
        {
            if ( null != m_ListTimeBonusInfo[nTimeIndex] &&
                m_ListTimeBonusInfo[nTimeIndex].m_nGroupIndex == m_PlayBonusStatusData.m_nTimeBonusGroupIndex &&
                nMaxTimeCount < m_ListTimeBonusInfo[nTimeIndex].m_nTimeCount )
            {
                nMaxTimeCount = m_ListTimeBonusInfo[nTimeIndex].m_nTimeCount;
            }
        }
        return nMaxTimeCount;
    }

    /// <summary>
    /// Returns the smallest time count in the current group, or int.MaxValue when no row matches.
    /// </summary>
    public int GetMinTimeCount()
    {
        int nMinTimeCount = int.MaxValue;
        for ( int nTimeIndex = 0; nTimeIndex < m_ListTimeBonusInfo.Count; nTimeIndex++ )
        {
            if ( null != m_ListTimeBonusInfo[nTimeIndex] &&
                m_ListTimeBonusInfo[nTimeIndex].m_nGroupIndex == m_PlayBonusStatusData.m_nTimeBonusGroupIndex &&
                nMinTimeCount > m_ListTimeBonusInfo[nTimeIndex].m_nTimeCount )
            {
                nMinTimeCount = m_ListTimeBonusInfo[nTimeIndex].m_nTimeCount;
            }
        }
        return nMinTimeCount;
    }

    public void InitTimeSetting()
    {
        // Both countdowns are measured from the current TimeManager time. One targets the zero
        // time of tomorrow's date, and the other targets the first day of the month after this
        // one.
        DateTime NextDayZeroTime = CUtil.Instance.GetDateZeroTime(Singleton<TimeManager>.Instance.GetCurrentTime().AddDays(1));
        m_ResetTodayRemainTime = Singleton<TimeManager>.Instance.GetRemainTime( NextDayZeroTime );

        DateTime NextMonthFirstDayTime = CUtil.Instance.GetMonthlyFirstDayTime(Singleton<TimeManager>.Instance.GetCurrentTime().AddMonths(1));
        m_NextMonthFirstDayRemainTime = Singleton<TimeManager>.Instance.GetRemainTime(NextMonthFirstDayTime);
    }

    public void CheckClear()
    {
        // The method stops before touching the count or the saved data until the player has a
        // login ID.
        if( string.IsNullOrEmpty( Singleton<RoomManager>.Instance.MyPlayer.LoginID ) )
        {
            return;
        }

        InitTimeSetting();

        // Only the day of the month is compared. For example, a stored day of 14 and a current day
        // of 15 reset the count to 0, while the 14th of the next month would keep counting.
        if ( Singleton<TimeManager>.Instance.GetCurrentTime().Day != m_nLastPlayingDay )
        {
            m_nPlayTimeMin = 0;
        }
        else
        {
            m_nPlayTimeMin++;
        }
        // Saving overwrites m_nLastPlayingDay with today, so it must come after the comparison
        // above.
        SavePlayTime();

        // Keeps rows whose time count is at most the minutes played, which are the rows already
        // reached; only rows still in state NONE are moved to RECEIVE_ME.
        List<TimeBonusInfo> TimeBonusList = m_ListTimeBonusInfo.FindAll( ( TimeBonusInfo rx ) =>
            rx.m_nGroupIndex == m_PlayBonusStatusData.m_nTimeBonusGroupIndex
            && !( rx.m_nTimeCount > m_nPlayTimeMin ) );
        // Rows already in any state other than NONE keep that state, so claimed rewards are not
        // offered again.
        for( int nRewardIndex = 0; nRewardIndex < TimeBonusList.Count; nRewardIndex++ )
        {
            if( null != TimeBonusList[nRewardIndex] &&
                TimeBonusList[nRewardIndex].m_eRewardState == eTIME_BONUS_REWARD_STATE.NONE )
            {
                TimeBonusList[nRewardIndex].m_eRewardState = eTIME_BONUS_REWARD_STATE.RECEIVE_ME;
            }
        }

        // The monthly screen is refreshed only while one is registered in
        // m_CurrentMonthlyLoginBonusUI.
        if( null != m_CurrentMonthlyLoginBonusUI )
        {
            m_CurrentMonthlyLoginBonusUI.OnReflesh();
            m_CurrentMonthlyLoginBonusUI.ResetTimeTextUntilNextDay();
        }
    }

    public void SavePlayTime()
    {
        // The saved day is today's day of the month, taken from TimeManager and not from the
        // device clock.
        m_nLastPlayingDay = Singleton<TimeManager>.Instance.GetCurrentTime().Day;
        PlayerPrefs.SetInt( CONST_KEY_PLAY_TIME + Singleton<LoginData>.Instance.GetLoginID(), m_nPlayTimeMin );
        PlayerPrefs.SetInt( CONST_KEY_LAST_PLAYING_DAY + Singleton<LoginData>.Instance.GetLoginID(), m_nLastPlayingDay );
    }

    public void LoadPlayTime()
    {
        m_nPlayTimeMin = PlayerPrefs.GetInt( CONST_KEY_PLAY_TIME + Singleton<LoginData>.Instance.GetLoginID(), 0 );
        // When nothing is stored, the count defaults to 0 minutes and the day defaults to 1.
        m_nLastPlayingDay = PlayerPrefs.GetInt( CONST_KEY_LAST_PLAYING_DAY + Singleton<LoginData>.Instance.GetLoginID(), 1 );
    }
}
