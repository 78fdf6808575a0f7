/*
 * Schedules delayed callbacks and device local push notifications. The AddFunc overloads convert
 * millisecond ticks to seconds and start a coroutine on CEngine that waits, then invokes the
 * delegate once. The push methods work out a delay in seconds from room, tournament, drink or
 * mission state and pass it to AddLocalNotification, which hands it to the push plugin under a
 * fixed numeric id. Each kind of push has its own id range, so it can later be cancelled by id.
 * Weekly bonus events are read from an XML script into mEventType, and SetBonuseEventPush turns
 * them into pushes relative to the current local time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using NetMessage;

#region 이벤트 보너스 타입 클래스
public class EventBonusType : System.Object
{
    public string Day;
    public string STime;
    public string Str;

    public int Hour;
    public int Min;
    public int Sec;

    /// <summary>
    /// stime must be "H:M:S" with three integer parts, e.g. "09:30:00" gives Hour 9, Min 30, Sec 0;
    /// fewer parts or non-numeric text throws.
    /// </summary>
    public EventBonusType(string day, string stime, string str)
    {
        this.Day = day;
        this.STime = stime;
        this.Str = str;

        string[] parseStr = stime.Split(':');
        Hour = int.Parse(parseStr[0]);
        Min = int.Parse(parseStr[1]);
        Sec = int.Parse(parseStr[2]);
    }
}
#endregion

#region ForReserve class
public class ForReserve
{
    public int mTick;
    public int mStartTick;       // elapsed time tick
    public ReserveFunc mFunc;
    public bool mLoop;

    public ForReserve(int tick, ReserveFunc func, bool loop)
    {
        mTick = tick;
        mStartTick = tick;
        mFunc = func;
        mLoop = loop;
    }

    /// <summary>
    /// Counts down by the elapsed time and fires only once the tick goes below zero, not at zero.
    /// With tick 100: elapsed 60 leaves 40, and another 60 leaves -20, which fires. A looping entry
    /// is then reset to 100 and kept (false); a one-shot entry returns true so the caller can drop
    /// it.
    /// </summary>
    public bool CheckRemove(int timeElapsed)
    {
        mTick -= timeElapsed;
        if (mTick < 0)
        {
            mFunc();
            if (mLoop)
            {
                mTick = mStartTick;
                return false;
            }

            return true;
        }
        return false;
    }
}
#endregion

public class ScheduleMgr : Singleton<ScheduleMgr>
{
    private string mDailyMissionStr;

    #region Attribute
    List<ForReserve> mFuncList = new List<ForReserve>();
    #endregion

    // init       
    public ScheduleMgr()
    {
        mDailyMissionStr = "DailyMission";      //  메시지 id

        AllClear();

        // CEngine.Instance must already exist when this singleton is first created, since the
        // coroutines run on it.
        CEngine.Instance.StartCoroutine(ForUpdate());
    }

    /////////////////////////////////////////////////////
    public void AllClear()
    {
        return;		
    }

    public void AddFunc(ReserveFunc func, int ticks, bool loop = false)
    {
        // Ticks are milliseconds, e.g. 1500 becomes a 1.5 second wait.
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(Reserve(func, starttime));
    }

    public void AddFunc(ReserveFuncArg1 func, int ticks, bool loop, int arg1)
    {
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(ReserveArg1(func, starttime, arg1));
    }

    public void AddFunc(ReserveFuncArg2 func, int ticks, bool loop, int arg1, int arg2)
    {
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(ReserveArg2(func, starttime, arg1, arg2));
    }

    public void AddFunc(ReserveFuncStringArg func, int ticks, bool loop, string strArg)
    {
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(ReserveStringArg(func, starttime, strArg));
    }

    public void AddFunc(ReserveFuncStringArg func, double sec, bool loop, string strArg)
    {
        CEngine.Instance.StartCoroutine(ReserveStringArg(func, (float)sec, strArg));
    }

    public void AddFunc(ReserveFuncTexInfoArg func, int ticks, bool loop, TexInfo arg1, int arg2)
    {
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(ReserveTexInfoArg(func, starttime, arg1, arg2));
    }

    public void AddFuncManyArg(ReserveFuncManyArg func, int ticks, params object[] aList)
    {
        float starttime = (float)ticks * 0.001f;

        CEngine.Instance.StartCoroutine(ReserveManyArg(func, starttime, aList));
    }



    IEnumerator ReserveTexInfoArg(ReserveFuncTexInfoArg func, float sec, TexInfo arg1, int arg2)
    {
        yield return new WaitForSeconds(sec);
        func(arg1, arg2);
    }

    IEnumerator ReserveArg2(ReserveFuncArg2 func, float sec, int agr1, int arg2)
    {
        yield return new WaitForSeconds(sec);
        func(agr1, arg2);
    }

    IEnumerator ReserveArg1(ReserveFuncArg1 func, float sec, int agr1)
    {
        yield return new WaitForSeconds(sec);
        func(agr1);
    }

    IEnumerator ReserveStringArg(ReserveFuncStringArg func, float sec, string strArg)
    {
        yield return new WaitForSeconds(sec);
        func(strArg);
    }

    IEnumerator Reserve(ReserveFunc func, float sec)
    {
        yield return new WaitForSeconds(sec);
        func();
    }

    IEnumerator ReserveManyArg(ReserveFuncManyArg func, float sec, params object[] aList)
    {
        yield return new WaitForSeconds(sec);
        func(aList);
    }

    /// <summary>
    /// Waits 10 seconds and then starts a fresh copy of itself on CEngine, so it keeps repeating
    /// for as long as CEngine runs.
    /// </summary>
    IEnumerator ForUpdate()
    {
        yield return new WaitForSeconds(10.0f);
        
        CEngine.Instance.StartCoroutine(ForUpdate());
    }

    public void SetHeartPush()
    {
        // Schedules push id 10000 for the time when drink refills should bring the count back to
        // the grade limit.
        if (CSceneMgr.Instance.CurrentScene.SceneResourceName == "Login" || CSceneMgr.Instance.CurrentScene.SceneResourceName == "Title")
            return;

        if ( !Singleton<OptionManager>.Instance.m_kCurOption.m_bInGamePush )
            return;
            
		if ( Singleton<RoomManager>.Instance.MyPlayer != null )
		{
			if ( string.IsNullOrEmpty( Singleton<RoomManager>.Instance.MyPlayer.LoginID ) )
				return;

			DrinkInfo info = Singleton<DrinkManager>.Instance.GetDrinkInfo( Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade );

			if (info != null && 
			    info.mDrinkLimit > Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink)
			{
				TimeSpan timeRemain = Singleton<DrinkManager>.Instance.RemainTime();
				// The result is in minutes and is multiplied by 60 below. Example: limit 5, drink
				// 2, ChargeValue 10, remaining 7m30s gives (5-2-1)*10 + 7 + 20 = 47 minutes, so
				// 2820 seconds. Only the Minutes component (0 to 59) of timeRemain is used.
				int sec = ( info.mDrinkLimit - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - 1) 
							* Singleton<DrinkManager>.Instance.mCurChargeInfoSet.ChargeValue + timeRemain.Minutes + 20;

                AddLocalNotification(10000, "GolfStar", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_291"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_291"), sec * 60);
			}
		}
    }

    //기획서 135.	라운드 리워드 안전빵 - 푸시발송시점 변경
    public void SetRoundRewardPush()
    {
        // The previous round push (id 20000) is cancelled first, so a disabled push option still
        // clears it.
        ReleaseRoundRewardPush();

        if ( !Singleton<OptionManager>.Instance.m_kCurOption.m_bInGamePush )
            return;

        ROOM_INFO kRoomInfo = Singleton<RoomManager>.Instance.RoomInfo;
        if( null == kRoomInfo )
		{
            Singleton<LogManager>.Instance.LogError("roomInfo is null! : ");
			return;
		}
        Tournament kTournament = Singleton<DivisionManager>.Instance.GetTournament(kRoomInfo.tournamentId);
        if (null == kTournament)
        {
            Singleton<LogManager>.Instance.LogError("GetTournament(" + kRoomInfo.tournamentId + ") is null! : " + kRoomInfo.tournamentId);
            return;
        }

        int totalPar = 0;
        int holeCount = 0;
        // Gamble mode counts only the current hole, with its par doubled.
        if( Singleton<RoomManager>.Instance.IsGambleMatchMode() )
        {
            int par = CCourseData.Instance.GetParNumberByCourseIndex(kRoomInfo.courseIndex, CEngine.Instance.m_nHoleNumber);
            totalPar += (par*2);
            ++holeCount;
        }
        else
        {
            for( int i = 0; i < 18; ++i)
            {
                // Keeps holes from the round's start hole up to start plus count minus one,
                // limited to 1..18. Example: start 10 and count 9 gives holes 10 to 18.
                if (i + 1 >= kTournament.m_byStartHole[(int)Singleton<RoomManager>.Instance.RoomInfo.roundIdx] && i + 1 < (kTournament.m_byStartHole[(int)Singleton<RoomManager>.Instance.RoomInfo.roundIdx] + kTournament.m_byHoleCount))
                {
                    int par = CCourseData.Instance.GetParNumberByCourseIndex(kRoomInfo.courseIndex, (i + 1));
                    totalPar += par;
                    ++holeCount;
                }
            }
        }
        
        int parTime = gs.CConst.HOLETIMEPERPAR[(int)kRoomInfo.limitTime];
        // Expected round length in seconds. Example: parTime 30, total par 36 over 9 holes gives
        // 30*36 + 9*70 = 1710.
        int minSec = ( parTime * totalPar ) + ( holeCount * 70 );

         AddLocalNotification(20000, "GolfStar", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_292"), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_292"), minSec);
    }

    //기획서 136.	랜선푸시 캠페인
    public void SetComebackPush()
    {
        // Id 80000 fires after m_RegressorTerm minutes. Id 90000 fires m_Regressor_Push_Time
        // minutes before RegressorRemainTime. Both are cancelled before being re-added so a new
        // call replaces them.
        CancelLocalNotification(80000);

        AddPush(80000, TimeSpan.FromMinutes(Singleton<DailyMissionMgr>.Instance.m_RegressorTerm), Singleton<LocalizedMgr>.Instance.GetLocalText("LocalPush_Regresso_Info1"));

        if (Singleton<DailyMissionMgr>.Instance.RegressorRemainTime != DateTime.MinValue)
        {
            TimeSpan terminate = Singleton<DailyMissionMgr>.Instance.RegressorRemainTime - Singleton<TimeManager>.Instance.GetCurrentTime();

            // If less time is left than the lead time, no 90000 push is set, and the old one stays
            // cancelled only if it was cancelled earlier.
            if (terminate.TotalMinutes >= Singleton<DailyMissionMgr>.Instance.m_Regressor_Push_Time)
            {
                CancelLocalNotification(90000);
                TimeSpan pushTime = terminate.Subtract(TimeSpan.FromMinutes(Singleton<DailyMissionMgr>.Instance.m_Regressor_Push_Time));

                // The text gets m_Regressor_Push_Time divided by 60, e.g. 120 becomes 2.
                AddPush(90000, pushTime, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("LocalPush_Regresso_Info2"),Singleton<DailyMissionMgr>.Instance.m_Regressor_Push_Time/60) );
            }
        }
        else
        {
            CancelLocalNotification(90000);
        }
    }

    //월드랭킹 반영요청 핸들러
    //기획서102.	월드 랭킹 푸시발송 조건 변경 - 월드랭킹 푸시 발송 조건 변경
    public void SetWorldRankPush(TimeSpan timeAfter, string message)
    {
        if (!Singleton<OptionManager>.Instance.m_kCurOption.m_bInGamePush)
            return;

        // message is "index|area|text". Fewer than three parts throws. A field that does not parse
        // becomes 0, because TryParse overwrites the -1.
        string[] messageArray = message.Split('|');
        int index = -1;
        int area = -1;
        int.TryParse(messageArray[0], out index);
        int.TryParse(messageArray[1], out area);

        // Example: "2|5|..." gives id 60000 + 2000 + 5 = 62005. Release must build the same id to
        // cancel it.
        int pushID = 60000 + (index * 1000) + (area);
        string text = messageArray[2];

        AddLocalNotification(pushID, "GolfStar", text, text, (long)timeAfter.TotalSeconds);
        Singleton<LogManager>.Instance.LogUnity("SetWorldRankPush : " + pushID + ", " + timeAfter.ToString() + ", " + text);
    }

    //월드랭킹 반영요청 초기화 핸들러
    public void ReleaseWorldRankPush(string message)
    {
        string[] messageArray = message.Split('|');
        int index = -1;
        int area = -1;
        int.TryParse(messageArray[0], out index);
        int.TryParse(messageArray[1], out area);

        int pushID = 60000 + (index * 1000) + (area);

        CancelLocalNotification(pushID);
        Singleton<LogManager>.Instance.LogUnity("ReleaseWorldRankPush : " + pushID + ", " + messageArray[2]);
    }

    //경기일정 알림 예약 핸들러
    public void SetCustomMatchPush(TimeSpan timeAfter, string message)
    {
    }

    //경기일정 알림 초기화 핸들러
    public void ReleaseCustomMatchPush(string message)
    {
        string[] messageArray = message.Split('|');
        int index = -1;
        int.TryParse(messageArray[0], out index);

        // Only one number is parsed and it is used for both terms, e.g. "3|..." gives 63003.
        int pushID = 60000 + (index * 1000) + (index);

        CancelLocalNotification(pushID);
        Singleton<LogManager>.Instance.LogUnity("ReleaseCustomMatchPush : " + pushID + ", " + messageArray[1]);
    }

    /// <summary>
    /// Delay is rounded down to whole seconds. When the in-game push option is off, nothing is
    /// scheduled.
    /// </summary>
    public void AddPush(int pushid, TimeSpan timeafter, string message)
    {
        if (!Singleton<OptionManager>.Instance.m_kCurOption.m_bInGamePush)
            return;

        AddLocalNotification ( pushid, "GolfStar", message, message, (long)timeafter.TotalSeconds);
        Singleton<LogManager>.Instance.Log("AddPush : " + pushid + ", " + timeafter + ", " + message);
    }

    public void SetDailyBonusResetPush()
    {
    }

    //기획서7.	GameData/Configure 수정 - a. 라운드 종료 푸시 취소 구분값 > 라운드 끝날 때
    public void ReleaseRoundRewardPush()
    {
        CancelLocalNotification(20000);
    }

    //LocalPush	
    public void AddLocalNotification(int pushID, string title, string msg, string ticker, long after)
    {
        string largeicon = "bar";
        string smallicon = "app_icon";
        string obj = string.Empty;
        string sendby = "app";

        if (null != DRATADEXPushScripts.m_DRATADEXPushPlugin)
        {
            DRATADEXPushScripts.m_DRATADEXPushPlugin.registerLocalpush(pushID, title, msg, ticker, largeicon, smallicon, obj, sendby, after);			
        }
    }

    public void CancelLocalNotification(int pushID)
    {
		if (null != DRATADEXPushScripts.m_DRATADEXPushPlugin)
		{
			DRATADEXPushScripts.m_DRATADEXPushPlugin.unRegisterLocalpush(pushID);			
		}
    }

    public void CancelAllLocalNotifications()
    {
        if (null == DRATADEXPushScripts.m_DRATADEXPushPlugin)
            return;

        DRATADEXPushScripts.m_DRATADEXPushPlugin.unRegisterAllLocalpush();
    }

    public void ApplyPushAgreeOption(bool aOn)
    {
        if (null == DRATADEXPushScripts.m_DRATADEXPushPlugin)
			return;

		if (aOn)
        {
			// setAgree takes (notice, night); the current night flag is read back so that only the
			// notice flag changes.
			DRATADEXPushScripts.m_DRATADEXPushPlugin.setAgree(1, DRATADEXPushScripts.m_DRATADEXPushPlugin.getAgreeNight());
        }
        else
        {
			DRATADEXPushScripts.m_DRATADEXPushPlugin.setAgree(0, DRATADEXPushScripts.m_DRATADEXPushPlugin.getAgreeNight());
        }
    }

    public void ApplyNightPushOption(bool aOn)
    {
        if (null == DRATADEXPushScripts.m_DRATADEXPushPlugin)
			return;

		if (aOn)
        {
			// Keeps the current notice flag and changes only the night flag.
			DRATADEXPushScripts.m_DRATADEXPushPlugin.setAgree(DRATADEXPushScripts.m_DRATADEXPushPlugin.getAgreeNotice(), 1);
        }
        else
        {
			DRATADEXPushScripts.m_DRATADEXPushPlugin.setAgree(DRATADEXPushScripts.m_DRATADEXPushPlugin.getAgreeNotice(), 0);
        }
    }

    #region Daily Event
    /// <summary>
    /// Reloads the event script and reschedules the bonus pushes. When parsing fails, the existing
    /// pushes are left alone.
    /// </summary>
    private void SetEventScript()
    {
        if (this.Parse("GAMEDATA/EventScript") == false)
            return;

        ClearBonusEventPush();
        SetBonuseEventPush();
    }

    public bool Parse(string strFile)
    {
        XMLDoc xml = new XMLDoc(strFile);
        if (xml.FileNotFount == true)
            return false;

        XmlNodeList nodelist = xml.SelectNodes("/db/day_eventv_Set/day_event_Info");
        try
        {
            foreach (XmlNode node in nodelist)
            {
                // Only the exact string "TRUE" enables a push. Inactive rows still add their
                // localized text to mEventStrs.
                bool on = (((node.Attributes["Push_Active"]).Value == "TRUE") ? true : false);
                string key = Singleton<LocalizedMgr>.Instance.GetLocalText(node.Attributes["ModeEvent_Push_Key"].Value);
                if (on)
                {
                    string s_time = (node.Attributes["PART_S_TIME"]).Value;
                    string day = (node.Attributes["DAY"]).Value;
                    this.mEventType.Add(new EventBonusType(day, s_time, key));
                }

                if (IsContainsStr(key) == false)
                    mEventStrs.Add(key);
            }
        }
        catch (Exception e)
        {
            Singleton<LogManager>.Instance.LogUnity("EventScript Exception : " + e);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Linear scan, so mEventStrs keeps each localized string once.
    /// </summary>
    public bool IsContainsStr(string str)
    {
        foreach (string s in this.mEventStrs)
        {
            if (s == str)
                return true;
        }
        return false;
    }

    public void ClearDailyMissionPush()
    {
        CancelLocalNotification(70000);
    }

    public void SetDailyMissionPush(double totalseconds)
    {
        // The push is skipped when the localized text for "DailyMissionPushUse" is "false". The
        // message sent is mDailyMissionStr itself, not a localized lookup.
        if (Singleton<LocalizedMgr>.Instance.GetLocalText("DailyMissionPushUse") == "false")
            return;

        if (totalseconds < 0)
            return;

        AddLocalNotification(70000, "GolfStar", this.mDailyMissionStr, this.mDailyMissionStr, (long)totalseconds);
    }

    List<EventBonusType> mEventType = new List<EventBonusType>();
    List<string> mEventStrs = new List<string>();
    /// <summary>
    /// Cancels ids 40000 through 40099, the range SetBonuseEventPush numbers from.
    /// </summary>
    public void ClearBonusEventPush()
    {
        for (int i = 0; i < 100; ++i)
            CancelLocalNotification(40000 + i);
    }

    public void SetBonuseEventPush()
    {
        if ( !Singleton<OptionManager>.Instance.m_kCurOption.m_bInGamePush )
            return;

        // Uses the device's local clock. The delay is days ahead in hours, plus the event time,
        // minus the current time of day. Example: now Monday 10:00:00, event WED 09:30:00 gives
        // 48h + 9:30 - 10:00 = 47.5h = 171000 seconds.
        DateTime dt = DateTime.Now;
        int nCount = 40000;
        for (int i = 0; i < this.mEventType.Count; ++i )
        {
            EventBonusType ci = mEventType[i];
            TimeSpan eventdate = new TimeSpan(GetHours(ci.Day), 0, 0);
            eventdate = eventdate.Add(new TimeSpan(ci.Hour, ci.Min, ci.Sec));
            eventdate = eventdate.Add(new TimeSpan(-dt.Hour, -dt.Minute, -dt.Second));
            // An event for today whose time has already passed gives a negative span and is
            // skipped rather than moved to next week.
            if (eventdate.TotalSeconds < 0)
                continue;

            if (ci.Str != string.Empty)
                AddLocalNotification(nCount++, "GolfStar", ci.Str, ci.Str, (long)eventdate.TotalSeconds);
        }
    }

    /// <summary>
    /// Returns whole days from today forward to the given weekday, in hours. "ALL" and today give
    /// 0. Example: today Friday (5), target "MON" (1) steps 6, 0, 1, which is 3 days, 72 hours. An
    /// unknown name maps to 7, never matches, and gives 168.
    /// </summary>
    public int GetHours(string day)
    {
        int nDay = 0;
        if (day == "ALL")
            return nDay * 24;

        int pushday = DayToInt(day);
        int curday = (int)DateTime.Now.DayOfWeek;
        for (int i = 0; i < 7; ++i )
        {
            if (curday == pushday)
                break;
            curday++;
            if (curday == 7)
                curday = 0;
            nDay++;
        }

        return nDay * 24;
    }

    /// <summary>
    /// Numbering matches DayOfWeek, with Sunday 0 and Saturday 6. Any other text returns 7.
    /// </summary>
    public int DayToInt(string day)
    {
        if (day == "MON")
            return 1;
        if (day == "TUE")
            return 2;
        if (day == "WED")
            return 3;
        if (day == "THU")
            return 4;
        if (day == "FRI")
            return 5;
        if (day == "SAT")
            return 6;
        if (day == "SUN")
            return 0;
        
        return 7;
    }
    #endregion
}
