/*
 * Keeps the player's drink count regenerating and also runs two queues. The constructor loads
 * charge tiers, per-grade drink limits and per-level heart limits from the RewardData XML, then
 * picks the tier for the player's level and runs a first check. Parse must run first because
 * SetChargeInterval reads mChargeInfoSet, and CheckDrink reads the mChargeInterval that
 * SetChargeInterval sets. Each Update counts down mRemainTick and calls CheckDrink, which adds one
 * drink once mChargeInterval has passed since mAddedTime; UseDrink spends drinks and can restart
 * that clock. Update also shows queued alarm texts as a balloon, and the boast list holds pending
 * wall posts that RemoveBoastRequestList sends.
 */
using gs;
using NetMessage;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using UnityEngine;

public class DrinkManager : Singleton<DrinkManager>
{
    /// <summary>
    /// Charge tiers in XML order. GetInfoSet returns the first tier whose level range holds the
    /// level, so with overlapping ranges the earlier entry wins.
    /// </summary>
    public List<ChargeInfoSet> mChargeInfoSet = new List<ChargeInfoSet>();
    /// <summary>
    /// Drink cap for each character grade, filled by Parse. A grade missing here makes GetDrinkInfo
    /// return null, which turns off both refills in CheckDrink and the clock reset in UseDrink.
    /// </summary>
    private Dictionary<eCHAR_GRADE, DrinkInfo> mDrinkInfo = new Dictionary<eCHAR_GRADE, DrinkInfo>(new eCHAR_GRADEComparer());
    /// <summary>
    /// Maps a player level to its maximum heart limit, as read from HeartLevelInfos.
    /// </summary>
    public Dictionary<int, int> mMaxHeartLimit = new Dictionary<int, int>();
    /// <summary>
    /// Time left until the next refill, as computed by the latest CheckDrink. It goes negative
    /// while the player sits at the grade limit.
    /// </summary>
    private TimeSpan mRemainTime;
    /// <summary>
    /// Countdown in timeElapsed units between refill checks. It starts at 0, so the first Update
    /// with positive elapsed time runs CheckDrink.
    /// </summary>
    private int mRemainTick;
    public ChargeInfoSet mCurChargeInfoSet;
    public TimeSpan mChargeInterval;
    /// <summary>
    /// Base time of the refill clock: the next drink is due at mAddedTime + mChargeInterval.
    /// </summary>
    public DateTime mAddedTime = DateTime.Now;
    public bool mDrawTime = true;
    private UI_BalloonTextAlarm mBalloonTextAlarm;
    private UI_MainLobbyDrink mMenuBottomDrink;
    /// <summary>
    /// Set once the game has been in WAIT_NEXT_GAMEMODE since the last InitReceiveAlarm; queued
    /// alarms are held back until then.
    /// </summary>
    private bool m_bArrivedResultState = false;
    private List<BoastInfo> mBoastRequestList = new List<BoastInfo>();
    private Queue<string> mReceiveAlarmQueue = new Queue<string>();
    /// <summary>
    /// Game state in which the current balloon was shown. A change of state counts as the balloon
    /// being finished.
    /// </summary>
    private ConstEHeader.eGAMESTATE eBalloonGameState = ConstEHeader.eGAMESTATE.PLAY_GAME;

    public DrinkManager()
    {
        this.Parse("GAMEDATA/RewardData");
        this.SetChargeInterval();
        this.CheckDrink();
        this.ResetBoastData();
    }

    /// <summary>
    /// The interval is the tier's ChargeValue in minutes, so a ChargeValue of 10 gives 00:10:00. It
    /// uses the player's level at call time.
    /// </summary>
    public void SetChargeInterval()
    {
        this.mCurChargeInfoSet = this.GetInfoSet(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
        this.mChargeInterval = new TimeSpan(0, this.mCurChargeInfoSet.ChargeValue, 0);
    }

    /// <summary>
    /// When no range contains the level, logs and falls back to the last tier, so a level above
    /// every E_LEVEL gets the final tier.
    /// </summary>
    public ChargeInfoSet GetInfoSet(int level)
    {
        foreach (ChargeInfoSet set in this.mChargeInfoSet)
        {
            if ((set.StartLevel <= level) && (level <= set.EndLevel))
            {
                return set;
            }
        }
        UnityEngine.Debug.Log("Error Info Set!");
        return this.mChargeInfoSet[this.mChargeInfoSet.Count - 1];
    }

    /// <summary>
    /// The server timestamp becomes the new base of the refill clock, so the next CheckDrink
    /// measures from it.
    /// </summary>
    public void SetAddedTime(DBTIMESTAMP addedTime)
    {
        this.mAddedTime = Singleton<TimeManager>.Instance.SetTime(addedTime);
        Singleton<LogManager>.Instance.Log("AddedTime : " + this.mAddedTime);
    }

    /// <summary>
    /// The byte is cast straight to eCHAR_GRADE. An unknown grade returns null rather than
    /// throwing.
    /// </summary>
    public DrinkInfo GetDrinkInfo(byte grade)
    {
        if (this.mDrinkInfo.ContainsKey((eCHAR_GRADE) grade))
        {
            return this.mDrinkInfo[(eCHAR_GRADE) grade];
        }
        return null;
    }

    public TimeSpan RemainTime()
    {
        return this.mRemainTime;
    }

    /// <summary>
    /// Restarts the refill clock only when this use takes the count from at or above the limit to
    /// below it. With limit 5, drink 5 and count 1, drink becomes 4 and mAddedTime becomes now.
    /// Without the reset, mAddedTime would still be the last refill time, which may be more than an
    /// interval old, and CheckDrink would add a drink at once.
    /// </summary>
    public void UseDrink(ushort count)
    {
        DrinkInfo drinkInfo = Singleton<DrinkManager>.Instance.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
        if (((drinkInfo != null) && (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= drinkInfo.mDrinkLimit)) && ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink - count) < drinkInfo.mDrinkLimit))
        {
            this.mAddedTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        }
        Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink -= count;
    }

    /// <summary>
    /// Runs two separate jobs on each call: the alarm balloon states and the refill countdown.
    /// </summary>
    public void Update(int timeElapsed)
    {
        // Shows the next queued alarm when no balloon is active, when the active one has ended, or
        // when the game state has changed since it appeared.
        if (((this.mBalloonTextAlarm == null) || this.mBalloonTextAlarm.m_bAlarmEnd || (this.eBalloonGameState != CEngine.Instance.GAMESTATE)) && (this.mReceiveAlarmQueue.Count > 0))
        {
            // Reaching WAIT_NEXT_GAMEMODE only sets the flag. Nothing is shown in that state, and
            // the text stays queued until a later state.
            if (CEngine.Instance.GAMESTATE == ConstEHeader.eGAMESTATE.WAIT_NEXT_GAMEMODE)
            {
                this.m_bArrivedResultState = true;
            }
            else if (this.m_bArrivedResultState)
            {
                this.mBalloonTextAlarm = new UI_BalloonTextAlarm(GuiManager.Instance.Canvas, "ios_img_heart_txtbg180", TextureMgr.AlignOPT.RIGHT_TOP, 0f, 127f, 8, 0x13, this.mReceiveAlarmQueue.Dequeue());
                // The lobby drink widget is created along with the balloon, except during
                // LOGIN_INIT.
                if (CEngine.Instance.GAMESTATE != ConstEHeader.eGAMESTATE.LOGIN_INIT)
                {
                    this.mMenuBottomDrink = new UI_MainLobbyDrink(GuiManager.Instance.Canvas);
                }
                this.eBalloonGameState = CEngine.Instance.GAMESTATE;
            }
        }
        else if ((this.mBalloonTextAlarm != null) && (this.mBalloonTextAlarm.m_bAlarmEnd || (this.eBalloonGameState != CEngine.Instance.GAMESTATE)) && (this.mReceiveAlarmQueue.Count == 0))
        {
            // Once the balloon has ended or its state has changed and no text is waiting, the
            // balloon and its drink widget are torn down. While text is still queued, the first
            // branch replaces the balloon instead.
            this.mBalloonTextAlarm.Destroy(false);
            this.mBalloonTextAlarm = null;
            if (this.mMenuBottomDrink != null)
            {
                this.mMenuBottomDrink.Destroy(false);
                this.mMenuBottomDrink = null;
            }
        }
        // A tier with ChargeCount 0 stops the refill countdown entirely; the alarm handling above
        // still runs.
        if (this.mCurChargeInfoSet.ChargeCount == 0)
        {
            return;
        }
        // Checks run about every 100 units of elapsed time. Any overshoot below zero is dropped
        // when the tick is reset.
        this.mRemainTick -= timeElapsed;
        if (this.mRemainTick < 0)
        {
            this.mRemainTick = 100;
            this.CheckDrink();
        }
    }

    /// <summary>
    /// Adds at most one drink per call, and mAddedTime jumps to now rather than moving forward by
    /// one interval, so extra time is not carried over. Example: interval 10 minutes, mAddedTime
    /// 12:00, now 12:25. Remaining time is -15 minutes, one drink is added, and the next is due at
    /// 12:35.
    /// </summary>
    protected void CheckDrink()
    {
        DateTime now = Singleton<TimeManager>.Instance.GetCurrentTime();
        this.mRemainTime = (this.mAddedTime + this.mChargeInterval) - now;
        if (this.mRemainTime.TotalSeconds < 0.0)
        {
            DrinkInfo info = this.GetDrinkInfo(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.grade);
            if (info != null)
            {
                // At the limit the clock is left as it is, so mRemainTime stays negative until
                // UseDrink restarts it.
                if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink >= info.mDrinkLimit)
                {
                    return;
                }
                this.mDrawTime = true;
                this.mAddedTime = now;
                Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink += 1;
                // After the local increment, the heart display is set without animation and the
                // server is asked for fresh drink info.
                Singleton<MoneyActionMgr>.Instance.SetNoneAnimationHeart(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink);
                Singleton<CNetwork>.Instance.GAME_REQ_DRINK_INFO(true);
            }
        }
    }

    /// <summary>
    /// Reads three sections in turn, each in its own try block. A failure logs and returns false,
    /// and sections read before it stay loaded. A missing attribute gives a NullReferenceException
    /// and a non-numeric one makes int.Parse throw; both land in that section's catch.
    /// </summary>
    private bool Parse(string strFile)
    {
        XMLDoc doc = new XMLDoc(strFile, false);
        XmlNodeList list = doc.SelectNodes("/db/DrinkInfos/Drink");
        XmlNodeList list2 = doc.SelectNodes("/db/ChargeInfoSet/ChargeInfo");
        try
        {
            foreach (XmlNode node in list2)
            {
                int count = int.Parse(node.Attributes["CHARGE_COUNT"].Value);
                int value = int.Parse(node.Attributes["CHARGE_VALUE"].Value);
                int startLevel = int.Parse(node.Attributes["S_LEVEL"].Value);
                int endLevel = int.Parse(node.Attributes["E_LEVEL"].Value);
                ChargeInfoSet item = new ChargeInfoSet(count, value, startLevel, endLevel);
                this.mChargeInfoSet.Add(item);
            }
        }
        catch (Exception exception)
        {
            UnityEngine.Debug.Log("DrinkManager Exception xnList2 : " + exception);
            return false;
        }
        XmlNodeList list3 = doc.SelectNodes("/db/DrinkGradeInfos/Grade_Limit");
        try
        {
            // Each grade gets a fresh DrinkInfo with its drink limit. A duplicate grade is logged,
            // and the first entry is kept.
            foreach (XmlNode node2 in list3)
            {
                string str = node2.Attributes["USERGRADE"].Value;
                DrinkInfo info2 = new DrinkInfo();
                info2.mDrinkLimit = int.Parse(node2.Attributes["MAX_DRINK_LIMIT"].Value);
                eCHAR_GRADE key = gs.Constants.GetStrToGrade(str);
                if (!this.mDrinkInfo.ContainsKey(key))
                {
                    this.mDrinkInfo.Add(key, info2);
                }
                else
                {
                    UnityEngine.Debug.LogError("Duplicated DrinkInfo [" + key + "]");
                }
            }
        }
        catch (Exception exception2)
        {
            UnityEngine.Debug.Log("DrinkManager Exception xnList3 : " + exception2);
            return false;
        }
        XmlNodeList list4 = doc.SelectNodes("/db/HeartLevelInfos/Level_Limit");
        // This collection is cleared before filling, unlike the other two. A repeated LEVEL makes
        // Dictionary.Add throw, which ends the section with false.
        this.mMaxHeartLimit.Clear();
        try
        {
            foreach (XmlNode node3 in list4)
            {
                int num4 = int.Parse(node3.Attributes["LEVEL"].Value);
                int num5 = int.Parse(node3.Attributes["MAX_HEART_LIMIT"].Value);
                this.mMaxHeartLimit.Add(num4, num5);
            }
        }
        catch (Exception exception3)
        {
            UnityEngine.Debug.Log("HeartLevelInfos Exception xnList4 : " + exception3);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Drops every pending boast without posting any of them.
    /// </summary>
    public void ResetBoastData()
    {
        this.mBoastRequestList.Clear();
        UnityEngine.Debug.Log("ResetBoastData");
    }

    /// <summary>
    /// Every boast is queued. A HOLE boast in a NORMAL or TEAM_PAIR game is also posted right away,
    /// and RemoveBoastRequestList does not post HOLE for those two types, so those boasts are not
    /// posted a second time.
    /// </summary>
    public void AddBoastRequestList(eBOAST_TYPE boasttype, int rewardcount, int holeindex, int totalscore, eCHAR_GRADE newgrade)
    {
        this.mBoastRequestList.Add(new BoastInfo(boasttype, rewardcount, holeindex, totalscore, newgrade));
        UnityEngine.Debug.Log(string.Concat(new object[] { "AddBoastRequestList : ", this.mBoastRequestList.Count, " (", boasttype, ", ", holeindex, ", ", totalscore, ", ", newgrade, ")" }));
        // Uses the current tournament, else the one named by the stored result data, else null.
        // With null, only GRADE boasts still post on removal.
        Tournament tournament = (Singleton<RoomManager>.Instance.CurTournament != null) ? Singleton<RoomManager>.Instance.CurTournament : ((Singleton<ResultData>.Instance.kResultData != null) ? Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId) : null);
        int courseIndex = (tournament != null) ? tournament.m_kCourse.m_nCourseIndex : -1;
        int num2 = (tournament != null) ? tournament.m_byTee : -1;
        if ((boasttype == eBOAST_TYPE.HOLE) && (tournament != null))
        {
            gs.Tournament.GAME_TYPE teamPair = tournament.m_eGameType;
            if ((teamPair == gs.Tournament.GAME_TYPE._NORMAL) || (teamPair == gs.Tournament.GAME_TYPE.TEAM_PAIR))
            {
                // The post body is a JSON object built by string concatenation, with the formatted
                // localized text placed inside its text field.
                string str = "{\"post_fb\":true,\"text\":\"";
                string str2 = "\"}";
                string content = str + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_601"), Singleton<LoginData>.Instance.GetLoginID(), Singleton<LocalizedMgr>.Instance.GetLocalText(tournament.m_kCourse.m_sCourseName), holeindex) + str2;
                HUB2.Request("wall/write", "RequestCallback", content, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE);
            }
        }
    }

    /// <summary>
    /// Removes every entry of the given type, posting first where its type and game allow. Each
    /// pass handles one match and breaks, because removing from the list inside foreach would
    /// invalidate the enumerator; the do-while rescans until a pass finds none. Example: with
    /// [HOLE, GRADE, HOLE] and type HOLE, two passes each remove one HOLE and a third pass ends the
    /// loop.
    /// </summary>
    public void RemoveBoastRequestList(eBOAST_TYPE boasttype)
    {
        Tournament tournament = (Singleton<RoomManager>.Instance.CurTournament != null) ? Singleton<RoomManager>.Instance.CurTournament : ((Singleton<ResultData>.Instance.kResultData != null) ? Singleton<DivisionManager>.Instance.GetTournament(Singleton<ResultData>.Instance.kResultData.tournamentId) : null);
        int courseIndex = (tournament != null) ? tournament.m_kCourse.m_nCourseIndex : -1;
        int num2 = (tournament != null) ? tournament.m_byTee : -1;
        bool flag;
        do
        {
            flag = false;
            foreach (BoastInfo info in this.mBoastRequestList)
            {
                if (info.boasttype == boasttype)
                {
                    string str = "{\"post_fb\":true,\"text\":\"";
                    string str2 = "\"}";
                    if (boasttype == eBOAST_TYPE.GRADE)
                    {
                        string content = str + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_603"), Singleton<LoginData>.Instance.GetLoginID(), gs.gsString.UserGrade(info.newgrade)) + str2;
                        HUB2.Request("wall/write", "RequestCallback", content, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE);
                    }
                    else if (boasttype == eBOAST_TYPE.HOLE)
                    {
                        // Only game types other than NORMAL and TEAM_PAIR post here, since those
                        // two already posted when the boast was queued.
                        if ((tournament != null) && ((tournament.m_eGameType != gs.Tournament.GAME_TYPE._NORMAL) && (tournament.m_eGameType != gs.Tournament.GAME_TYPE.TEAM_PAIR)))
                        {
                            string str4 = str + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_601"), Singleton<LoginData>.Instance.GetLoginID(), Singleton<LocalizedMgr>.Instance.GetLocalText(tournament.m_kCourse.m_sCourseName), info.holeindex) + str2;
                            HUB2.Request("wall/write", "RequestCallback", str4, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE);
                        }
                    }
                    else if ((boasttype == eBOAST_TYPE.MULLIGAN) && (tournament != null))
                    {
                        // The mulligan text gets the login ID, course name, tee value and the
                        // entry's total score.
                        string str5 = str + string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_602"), new object[] { Singleton<LoginData>.Instance.GetLoginID(), Singleton<LocalizedMgr>.Instance.GetLocalText(tournament.m_kCourse.m_sCourseName), num2, info.totalscore }) + str2;
                        HUB2.Request("wall/write", "RequestCallback", str5, ConstEHeader.EHTYPE.EMSG_OPEN_WEBPAGE);
                    }
                    // The entry is removed whether or not a post was sent.
                    this.mBoastRequestList.Remove(info);
                    flag = true;
                    break;
                }
            }
        }
        while (flag);
        UnityEngine.Debug.Log(string.Concat(new object[] { "RemoveBoastRequestList : ", this.mBoastRequestList.Count, " (", boasttype, ")" }));
    }

    /// <summary>
    /// Counts queued boasts of the given type; returns zero when there are none.
    /// </summary>
    public int GetBoastRequestList(eBOAST_TYPE boasttype)
    {
        int num = 0;
        foreach (BoastInfo info in this.mBoastRequestList)
        {
            if (info.boasttype == boasttype)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Also clears the WAIT_NEXT_GAMEMODE flag, so alarms queued later must wait for that state
    /// again.
    /// </summary>
    public void InitReceiveAlarm()
    {
        UnityEngine.Debug.Log("InitReceiveAlarm : " + this.mReceiveAlarmQueue.Count + " -> 0");
        this.mReceiveAlarmQueue.Clear();
        this.m_bArrivedResultState = false;
    }

    public void EnqueueReceiveAlarm(string text)
    {
        this.mReceiveAlarmQueue.Enqueue(text);
        UnityEngine.Debug.Log("EnqueueReceiveAlarm : " + this.mReceiveAlarmQueue.Count + " (" + text + ")");
    }

    /// <summary>
    /// Queue&lt;T&gt;.Dequeue throws InvalidOperationException on an empty queue, so callers need
    /// at least one queued alarm.
    /// </summary>
    public void DequeueReceiveAlarm()
    {
        this.mReceiveAlarmQueue.Dequeue();
        UnityEngine.Debug.Log("DequeueReceiveAlarm : " + this.mReceiveAlarmQueue.Count);
    }
}
