/*
 * Holds the attendance-event data and state for the player. At construction it parses one XML
 * resource into per-grade reward tables, purchase, push and comeback tables and two reward lists,
 * then answers lookups against the player's grade and the current day count. Counters and flags
 * set from outside (EventDailyCount, EventComebackCount, EventDailyRewardReceive, DailyWindowOpen)
 * decide whether the popups may open, and the day count is also the key into the purchase table.
 * The reward helpers turn a reward type and value into label text, an icon and a scaled draw call.
 * The popup window registers itself in UIDailyControl and is torn down through Destroy, which can
 * follow up with a bonus purchase popup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using NetMessage;

/// <summary>
/// 매일 출첵 이벤트 매니저.
/// </summary>
public class DailyManager : Singleton<DailyManager>
{
    public NetMessage.eDAILY_EVENT_TYPE mEventType;

    /// <summary>
    /// Per-grade reward tables with one entry per grade; Parse merges a later active row for the
    /// same grade into the first.
    /// </summary>
    protected Dictionary<eCHAR_GRADE, DailyData> _dicDailyDatas;

    /// <summary>
    /// Purchase rows keyed by the day count they apply to; every lookup uses _eventDailyCount as
    /// the key.
    /// </summary>
    protected Dictionary<int, DailyBuyData> _dicDailyBuyDatas;

    /// <summary>
    /// Keyed by each row's m_bBuyTicket flag, so at most two rows are kept: the first active one
    /// for true and the first for false.
    /// </summary>
    protected Dictionary<bool, DailyPushData> _dicDailyPushDatas;

    /// <summary>
    /// Keyed by m_nComebackDay; the first active row for each day is kept.
    /// </summary>
    protected Dictionary<int, ComebackPushData> _dicComebackPushDatas;

    /// <summary>
    /// UI 추가
    /// </summary>
    protected UI_Daily _superUIControl;

    /// <summary>
    /// Current day count of the attendance event. Reward lookups clamp it to MAX_DAILYBONUSDAY, the
    /// purchase table uses it unclamped as the key, and zero keeps both daily popup checks closed.
    /// </summary>
    protected int _eventDailyCount;

    protected int _eventComebackCount;

    /// <summary>
    /// Zero blocks both IsOpenDailyEvent and IsBeginnerDailyEvent.
    /// </summary>
    protected int _eventDailyRewardReceive;

    /// <summary>
    /// Starts true and is set false by UI_Daily once the window is shown, so the open checks fail
    /// afterwards until something sets it back.
    /// </summary>
    protected bool _bDailyWindowOpen = true;

    /// <summary>
    /// Last reward day. Day counts above it are clamped to it, and IsEventDailyCountMax compares
    /// against it.
    /// </summary>
    public static int MAX_DAILYBONUSDAY = 5;
    /// <summary>
    /// Filled by Parse in table order, with no active-flag filter and no duplicate check.
    /// </summary>
    protected List<DailyRewardData> mlstBeginnerDaily = new List<DailyRewardData>();
    protected List<DailyRewardData> mlstCommbackDaily = new List<DailyRewardData>();

    /// <summary>
    /// 불러오기.
    /// </summary>
    public DailyManager()
    {
        // Parse runs once here, so every lookup below reads the tables as Parse left them.
        Parse("GAMEDATA/DailyGradeBonusScript");
    }
    public Dictionary<eCHAR_GRADE, DailyData> DailyDatas
    {
        get { return _dicDailyDatas; }
    }

    /// <summary>
    /// Picks the table key from the player's grade. NonB is read as B0, then a player at max level
    /// with max exp is switched to NonB whatever the grade, so the NonB table serves only max-level
    /// players. A grade with no active table yields null.
    /// </summary>
    public DailyData GetDailyData()
    {
        eCHAR_GRADE eGrade = RoomManager.Instance.MyPlayer.GetGrade();
        if (eGrade == eCHAR_GRADE.NonB)
        {
            eGrade = eCHAR_GRADE.B0;
        }

        if (RoomManager.Instance.MyPlayer.IsMaxLevelMaxExp() == true)
        {
            eGrade = eCHAR_GRADE.NonB;
        }

        if (_dicDailyDatas.ContainsKey(eGrade) == true)
        {
            return _dicDailyDatas[eGrade];
        }

        return null;
    }

    /// <summary>
    /// Resolves the reward for one day. -1 means the current _eventDailyCount, and any count above
    /// MAX_DAILYBONUSDAY is clamped, so a count of 7 returns the day-5 reward. Null comes back when
    /// the grade has no table or the table has no entry for that day.
    /// </summary>
    public DailyRewardData GetDailyRewardData(int dailycount = -1)
    {
        DailyData dailydata = GetDailyData();

        if (dailycount == -1)
        {
            dailycount = _eventDailyCount;
        }

        if (dailycount > DailyManager.MAX_DAILYBONUSDAY)
        {
            dailycount = DailyManager.MAX_DAILYBONUSDAY;
        }

        if (dailydata != null
            && dailydata.m_sRewardData.ContainsKey(dailycount) == true)
        {
            return dailydata.m_sRewardData[dailycount];
        }

        return null;
    }
    /// <summary>
    /// 출석이벤트 경험치 반환 함수
    /// </summary>
    public int GetDailyRewardExp()
    {
        // Returns the value only when today's reward is EXP; any other reward type, or no reward,
        // gives 0.
        DailyRewardData rewarddata = GetDailyRewardData();

        if (rewarddata != null
            && rewarddata.m_eDailyRewardType == gs.eREWARD_TYPE.EXP)
        {
            return rewarddata.m_nRewardValue;
        }

        return 0;
    }
    /// <summary>
    /// 출석이벤트 보상일 수 반환 함수
    /// </summary>
    public int GetDailyDay()
    {
        // Like GetDailyRewardExp, this gives the reward's day number only for an EXP reward, so a
        // non-EXP day reports 0.
        DailyRewardData rewarddata = GetDailyRewardData();

        if (rewarddata != null
            && rewarddata.m_eDailyRewardType == gs.eREWARD_TYPE.EXP)
        {
            return rewarddata.m_nDailyDay;
        }

        return 0;
    }

    public List<DailyRewardData> BeginnerReward
    {
        get
        {
            return mlstBeginnerDaily;
        }
    }

    public List<DailyRewardData> CombackReward
    {
        get
        {
            return mlstCommbackDaily;
        }
    }
    public Dictionary<int, DailyBuyData> DailyBuyDatas
    {
        get { return _dicDailyBuyDatas; }
    }

    public Dictionary<bool, DailyPushData> DailyPushDatas
    {
        get { return _dicDailyPushDatas; }
    }

    public Dictionary<int, ComebackPushData> ComebackPushDatas
    {
        get { return _dicComebackPushDatas; }
    }

    public UI_Daily UIDailyControl
    {
        get { return _superUIControl; }
        set { _superUIControl = value; }
    }

    public int EventDailyCount
    {
        get { return _eventDailyCount; }
        set { _eventDailyCount = value; }
    }

    /// <summary>
    /// With the initial MAX_DAILYBONUSDAY of 5, counts of 5 and above count as maxed.
    /// </summary>
    public bool IsEventDailyCountMax
    {
        get
        {
            return _eventDailyCount >= DailyManager.MAX_DAILYBONUSDAY;
        }
    }

    /// <summary>
    /// Buying the current day needs three things: a count below the last day, an active purchase
    /// row for that count, and an active last-day reward in the grade's table. Any missing piece
    /// returns false. For example, count 3 needs an active buy row keyed 3 plus an active day-5
    /// reward.
    /// </summary>
    public bool IsEnableEventDailyBuy()
    {
        if (IsEventDailyCountMax == false
            && _dicDailyBuyDatas.ContainsKey(_eventDailyCount) == true
            && _dicDailyBuyDatas[_eventDailyCount].m_bActive == true)
        {
            DailyData dailydata = GetDailyData();
            if (dailydata != null && dailydata.m_sRewardData.ContainsKey(DailyManager.MAX_DAILYBONUSDAY) == true
                && dailydata.m_sRewardData[DailyManager.MAX_DAILYBONUSDAY].m_bActive == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Cost from the purchase row for the current count, or 0 when that count has no row; inactive
    /// rows never enter the dictionary.
    /// </summary>
    public int EventDailyBuyCost
    {
        get
        {
            return _dicDailyBuyDatas.ContainsKey(_eventDailyCount) ? _dicDailyBuyDatas[_eventDailyCount].m_nBuyCost : 0;
        }
    }

    /// <summary>
    /// Localized text from the current count's purchase row, or an empty string when there is no
    /// row; UI_DailyBase skips drawing the help line when it is empty.
    /// </summary>
    public string EventDailyBuyText
    {
        get
        {
            return _dicDailyBuyDatas.ContainsKey(_eventDailyCount) ? Singleton<LocalizedMgr>.Instance.GetLocalText(_dicDailyBuyDatas[_eventDailyCount].m_sBuyTextKey) : string.Empty;
        }
    }

    public string EventDailyHelpText
    {
        get
        {
            return _dicDailyBuyDatas.ContainsKey(_eventDailyCount) ? Singleton<LocalizedMgr>.Instance.GetLocalText(_dicDailyBuyDatas[_eventDailyCount].m_sHelpTextKey) : string.Empty;
        }
    }

    public bool DailyWindowOpen
    {
        get
        {
            return _bDailyWindowOpen;
        }
        set
        {
            _bDailyWindowOpen = value;
        }
    }

    public int EventComebackCount
    {
        get { return _eventComebackCount; }
        set { _eventComebackCount = value; }
    }

    public int EventDailyRewardReceive
    {
        get
        {
            return _eventDailyRewardReceive;
        }
        set
        {
            _eventDailyRewardReceive = value;
        }
    }

    /// <summary>
    /// Reads six sections in a fixed order: DAILY, DAILY_BUY, DAILY_PUSH, COMEBACK_PUSH,
    /// BEGINNER_DAILY and COMEBACK_BUY. A section with neither node list aborts with false, and
    /// sections already read stay filled. With GameConfig.EventTest set, TABLE_TEST rows replace
    /// TABLE rows in every section except COMEBACK_PUSH.
    /// </summary>
    public bool Parse(string strFile)
    {
        XMLDoc ui = new XMLDoc(strFile, false);
        if (ui.FileNotFount)
        {
            Debug.LogError("cannot file .....!! DailyManager::Parse: " + strFile);
            return false;
        }

        /////////////////////////////////<TABLE DATA>////////////////////////////////////
        XmlNodeList list = ui.SelectNodes("DAILY/TABLE");
        XmlNodeList listtest = ui.SelectNodes("DAILY/TABLE_TEST");

        if (list == null && listtest == null)
        {
            Debug.LogError("!!! DailyManager TABLE XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        // The dictionaries are created only when still null, so a second Parse adds to the
        // existing tables instead of replacing them, and the two lists grow as well.
        if (_dicDailyDatas == null)
        {
            _dicDailyDatas = new Dictionary<eCHAR_GRADE, DailyData>();
            _dicDailyBuyDatas = new Dictionary<int, DailyBuyData>();
            _dicDailyPushDatas = new Dictionary<bool, DailyPushData>();
            _dicComebackPushDatas = new Dictionary<int, ComebackPushData>();
        }

        if (GameInfo.Instance.GameConfig.EventTest == true)
        {
            list = listtest;
        }

        for (int i = 0; i < list.Count; i++)
        {
            DailyData dailyinfo = new DailyData();
            dailyinfo.Decode(list[i] as XmlElement);
            // Inactive grade rows are only logged. A second active row for a grade is merged into
            // the first through MergeReward, and an exception there ends the parse with false,
            // leaving the later sections unread.
            if (dailyinfo.m_bActive == true)
            {
                DailyData dailydata;
                if (_dicDailyDatas.TryGetValue(dailyinfo.m_eGrade, out dailydata) == false)
                {
                    _dicDailyDatas.Add(dailyinfo.m_eGrade, dailyinfo);
                }
                else
                {
                    try
                    {
                        dailydata.MergeReward(dailyinfo);
                    }
                    catch (Exception)
                    {
                        Singleton<LogManager>.Instance.LogError("DailyManager data error");
                        return false;
                    }
                }
            }
            else
            {
                Debug.Log("!!! DailyData Not Active: " + dailyinfo.m_eGrade.ToString());
            }
        }
        /////////////////////////////////</TABLE DATA>////////////////////////////////////

        /////////////////////////////////<BUY DATA>////////////////////////////////////
        list = ui.SelectNodes("DAILY_BUY/TABLE");
        listtest = ui.SelectNodes("DAILY_BUY/TABLE_TEST");

        if (list == null && listtest == null)
        {
            Debug.LogError("!!! DailyManager DailyBuy XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        if (GameInfo.Instance.GameConfig.EventTest == true)
        {
            list = listtest;
        }

        for (int i = 0; i < list.Count; i++)
        {
            DailyBuyData dailybuyinfo = new DailyBuyData();
            dailybuyinfo.Decode(list[i] as XmlElement);

            // The first active row for a buy count wins; later rows with the same count are
            // dropped without a log.
            if (_dicDailyBuyDatas.ContainsKey(dailybuyinfo.m_nBuyCount) == false
                && dailybuyinfo.m_bActive == true)
            {
                _dicDailyBuyDatas.Add(dailybuyinfo.m_nBuyCount, dailybuyinfo);
            }
        }
        /////////////////////////////////</BUY DATA>////////////////////////////////////

        /////////////////////////////////<PUSH DATA>////////////////////////////////////
        list = ui.SelectNodes("DAILY_PUSH/TABLE");
        listtest = ui.SelectNodes("DAILY_PUSH/TABLE_TEST");

        if (list == null && listtest == null)
        {
            Debug.LogError("!!! DailyManager DailyPush XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        if (GameInfo.Instance.GameConfig.EventTest == true)
        {
            list = listtest;
        }

        for (int i = 0; i < list.Count; i++)
        {
            DailyPushData dailypushinfo = new DailyPushData();
            dailypushinfo.Decode(list[i] as XmlElement);

            // Same first-active-wins rule, keyed by the ticket flag.
            if (_dicDailyPushDatas.ContainsKey(dailypushinfo.m_bBuyTicket) == false
                && dailypushinfo.m_bActive == true)
            {
                _dicDailyPushDatas.Add(dailypushinfo.m_bBuyTicket, dailypushinfo);
            }
        }
        /////////////////////////////////</PUSH DATA>////////////////////////////////////

        /////////////////////////////////<COMEBACK_PUSH DATA>////////////////////////////////////
        list = ui.SelectNodes("COMEBACK_PUSH/TABLE");

        // This section has only TABLE rows, so test mode does not change it.
        if (list == null)
        {
            Debug.LogError("!!! DailyManager ComebackPush XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            ComebackPushData comebackpushinfo = new ComebackPushData();
            comebackpushinfo.Decode(list[i] as XmlElement);

            if (_dicComebackPushDatas.ContainsKey(comebackpushinfo.m_nComebackDay) == false
                && comebackpushinfo.m_bActive == true)
            {
                _dicComebackPushDatas.Add(comebackpushinfo.m_nComebackDay, comebackpushinfo);
            }
        }
        /////////////////////////////////</COMEBACK_PUSH DATA>////////////////////////////////////
        #region 초보자 비가지급 보상 테이블 파싱
        list = ui.SelectNodes("BEGINNER_DAILY/TABLE");
        listtest = ui.SelectNodes("BEGINNER_DAILY/TABLE_TEST");

        if (list == null && listtest == null)
        {
            Debug.LogError("!!! DailyManager BEGINNER XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        // Unlike the other sections, the develop-test build flag also switches this one to test
        // rows, not only EventTest.
        if (GameInfo.Instance.GameConfig.EventTest == true || gamef.Define_f.IS_GAME_DEVELOP_TEST == true)
        {
            list = listtest;
        }

        for (int i = 0; i < list.Count; i++)
        {
            DailyRewardData tempdata = new DailyRewardData();
            // Every row is appended with no active check. The second Decode argument is true here
            // and false for the comeback rows below.
            tempdata.Decode(list[i] as XmlElement, true);
            mlstBeginnerDaily.Add(tempdata);
        }
        #endregion

        #region 컴백용 보너스 테이블 파싱
        list = ui.SelectNodes("COMEBACK_BUY/TABLE");
        listtest = ui.SelectNodes("COMEBACK_BUY/TABLE_TEST");

        if (list == null && listtest == null)
        {
            Debug.LogError("!!! DailyManager COMEBACK XmlNodeList is NULL");
            ui.Clear();
            return false;
        }

        if (GameInfo.Instance.GameConfig.EventTest == true)
        {
            list = listtest;
        }

        for (int i = 0; i < list.Count; i++)
        {
            DailyRewardData tempdata = new DailyRewardData();
            tempdata.Decode(list[i] as XmlElement, false);
            mlstCommbackDaily.Add(tempdata);
        }
        #endregion
        // The document is released here on success and on each missing-section exit.
        ui.Clear();

        return true;
    }

    /// <summary>
    /// EXP shows as a percent bonus, so value 20 gives "+20%". Every other type shows as a count,
    /// so 300 gives "X300".
    /// </summary>
    public string GetRewardString(gs.eREWARD_TYPE rewardType, int rewardValue = 0)
    {
        if (rewardType == gs.eREWARD_TYPE.EXP)
        {
            return "+" + rewardValue.ToString() + "%";
        }

        return "X" + rewardValue;
    }

    /// <summary>
    /// Maps a reward type to the large result-popup icon. ITEM resolves its texture from the item
    /// id in rewardValue, and types not listed, such as ITEM_COUPON, reach the lookup with
    /// string.Empty.
    /// </summary>
    public TexInfo GetRewardIcon(gs.eREWARD_TYPE rewardType, int rewardValue = 0)
    {
        TexInfo rewardImage;
        string strTexName = string.Empty;

        switch (rewardType)
        {
            case gs.eREWARD_TYPE.CASH:
                strTexName = "ios_img_popup_result_cash";
                break;
            case gs.eREWARD_TYPE.COIN:
                strTexName = "ios_img_popup_result_coin";
                break;
            case gs.eREWARD_TYPE.FATIGUE_RECHARGE:
                strTexName = "ios_img_popup_result_drink";
                break;
            case gs.eREWARD_TYPE.GP:
                strTexName = "ios_img_popup_result_gp";
                break;
            case gs.eREWARD_TYPE.EXP:
                strTexName = "ios_img_popup_result_exp";
                break;
            case gs.eREWARD_TYPE.ITEM:
                strTexName = gs.gsString.GetItemTextureName(rewardValue);
                break;
        }

        rewardImage = TaiManager.Instance.GetInfo(strTexName);
        return rewardImage;
    }

    /// <summary>
    /// 보상 아이콘 리턴.
    /// </summary>
    public TexInfo GetRewardIconSmall(gs.eREWARD_TYPE rewardType, int rewardValue = 0)
    {
        // Small-icon counterpart of GetRewardIcon with its own currency textures. EXP shares the
        // large EXP icon, and ITEM_COUPON is handled here, also resolving its texture from
        // rewardValue.
        TexInfo rewardImage;
        string strTexName = string.Empty;

        switch (rewardType)
        {
            case gs.eREWARD_TYPE.CASH:
                strTexName = "ios_img_hubjoin_star";
                break;
            case gs.eREWARD_TYPE.COIN:
                strTexName = "ios_img_hubjoin_chip";
                break;
            case gs.eREWARD_TYPE.FATIGUE_RECHARGE:
                strTexName = "ios_img_hubjoin_heart";
                break;
            case gs.eREWARD_TYPE.GP:
                strTexName = "ios_img_hubjoin_gp";
                break;
            case gs.eREWARD_TYPE.EXP:
                strTexName = "ios_img_popup_result_exp";
                break;
            case gs.eREWARD_TYPE.ITEM:
                strTexName = gs.gsString.GetItemTextureName(rewardValue);
                break;
            case gs.eREWARD_TYPE.ITEM_COUPON:
                strTexName = gs.gsString.GetItemTextureName(rewardValue);
                break;
        }

        rewardImage = TaiManager.Instance.GetInfo(strTexName);
        return rewardImage;
    }

    /// <summary>
    /// Draws a reward icon centred at (cx, cy), shifted by per-type margins, then its value text.
    /// Margins are multiplied first by infoscale and then by GuiControl.SCALE, so an EXP icon at
    /// infoscale 0.5 sits 8 units above cy before screen scaling.
    /// </summary>
    public void DrawRewardInfo(gs.eREWARD_TYPE rewardtype, TexInfo rewardmarkimage, float cx, float cy, string rewardvaluestr, Color textcolor, float infoscale = 1f)
    {
        float marginy = 0f;
        float marginx = 0f;

        if (rewardtype == gs.eREWARD_TYPE.EXP)
        {
            marginy = -16f * infoscale;
        }
        else
        {
            marginy = ValueTester.GetValue(0, -14) * infoscale;
        }

        float scale;

        // Icon size is chosen by type group: ITEM, then EXP, then FATIGUE_RECHARGE or CASH, then
        // everything else. Each ValueTester value is treated as a percentage and multiplied by
        // infoscale.
        if (rewardtype == gs.eREWARD_TYPE.ITEM)
        {
            scale = ValueTester.GetValue(1, 62) * 0.01f * infoscale;
        }
        else if (rewardtype == gs.eREWARD_TYPE.EXP)
        {
            scale = ValueTester.GetValue(2, 80) * 0.01f * infoscale;
        }
        else if (rewardtype == gs.eREWARD_TYPE.FATIGUE_RECHARGE || rewardtype == gs.eREWARD_TYPE.CASH)
        {
            scale = ValueTester.GetValue(3, 72) * 0.01f * infoscale;
        }
        else
        {
            scale = ValueTester.GetValue(4, 91) * 0.01f * infoscale;
        }

        TextureMgr.Instance.DrawInfo(rewardmarkimage, 
            cx + marginx * GuiControl.SCALE, 
            cy + marginy * GuiControl.SCALE, 
            new Vector2(scale, scale), 
            Color.white,
            TextureMgr.AlignOPT.CENTER_MID);

        // An empty string draws no text. EXP text is centred under the icon, while other types are
        // right-aligned at a positive x margin.
        if (string.IsNullOrEmpty(rewardvaluestr) == false)
        {
            TextureMgr.AlignOPT align = TextureMgr.AlignOPT.RIGHT_MID;
            if (rewardtype == gs.eREWARD_TYPE.EXP)
            {
                marginx = 0f;
                align = TextureMgr.AlignOPT.CENTER_MID;
            }
            else
            {
                marginx = ValueTester.GetValue(5, 59) * infoscale;
                align = TextureMgr.AlignOPT.RIGHT_MID;
            }

            marginy = ValueTester.GetValue(6, 25) * infoscale;
            TextureMgr.Instance.DrawFont("font30_Main", cx + marginx * GuiControl.SCALE, cy + marginy * GuiControl.SCALE, rewardvaluestr, textcolor, align, 0, infoscale);
        }
    }

    /// <summary>
    /// The normal popup needs all of these: a level above 1, a nonzero day count, the window flag
    /// still open, a nonzero reward-receive value, and an active table for the player's grade. The
    /// first failing check returns false.
    /// </summary>
    public bool IsOpenDailyEvent()
    {
        if (RoomManager.Instance.MyPlayer.m_MyInfo.level <= 1 || EventDailyCount == 0)
        {
            return false;
        }

        if (DailyWindowOpen == false)
        {
            return false;
        }

        //이벤트가 구매형으로 변경되면서 우선 서버 보상정보가 꺼져있을경우를 체크.
        if (EventDailyRewardReceive == 0)
        {
            return false;
        }

        DailyData dailydata = GetDailyData();
        if (dailydata == null || dailydata.m_bActive == false)
        {
            //데일리 이벤트가 꺼졌거나, 데이터가 읽혀지지 않으면 체크팝업을 띄우지 않음.
            return false;
        }

        return true;
    }
    /// <summary>
    /// Same gates as IsOpenDailyEvent without the level and grade-table checks, so a level 1 player
    /// can pass here.
    /// </summary>
    public bool IsBeginnerDailyEvent()
    {
        if (EventDailyCount == 0)
        {
            return false;
        }

        if (DailyWindowOpen == false)
        {
            return false;
        }

        //이벤트가 구매형으로 변경되면서 우선 서버 보상정보가 꺼져있을경우를 체크.
        if (EventDailyRewardReceive == 0)
        {
            return false;
        }

        return true;
    }

    public bool IsOpenComebackEvent()
    {
        // Any nonzero comeback count opens it, negative values included.
        if (EventComebackCount == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Closes the registered popup and clears UIDailyControl. With the flag set, and when the
    /// current count's purchase row has m_bBonusBuyOpen, it looks up the bonus shop goods and opens
    /// the purchase popup for that item type. Goods that are not found, or item types not listed,
    /// open nothing.
    /// </summary>
    public void Destroy(bool createextraitembuypopup = false)
    {
        if (UIDailyControl != null)
        {
            UIDailyControl.Destroy();
            UIDailyControl = null;
        }

        if (createextraitembuypopup == true)
        {
            if (_dicDailyBuyDatas.ContainsKey(_eventDailyCount) == true
                && _dicDailyBuyDatas[_eventDailyCount].m_bBonusBuyOpen == true)
            {
                GoodsBase packagegoods = Singleton<GoodsManager>.Instance.GetGoods(_dicDailyBuyDatas[_eventDailyCount].m_nBonusShopID);

                if (packagegoods != null)
                {
                    if (gs.ITEM_TYPE.CLUB == packagegoods.m_Item.m_eItemType)
                    {
                        UIManager.Instance.CreateBuyItem<UIBuyClubBox>(packagegoods);
                    }
                    else if (gs.ITEM_TYPE.COSTUMES == packagegoods.m_Item.m_eItemType)
                    {
                        new UI_BuyFashionMsgBox(packagegoods);
                    }
                    else if (gs.ITEM_TYPE.ITEM == packagegoods.m_Item.m_eItemType)
                    {
                        // ITEM goods split further: package goods get the package UI, and single
                        // items get the use-item buy box.
                        if (packagegoods.IsPackageItem() == true)
                        {
                            UIManager.Instance.CreatePackageUI(packagegoods);
                        }
                        else
                        {
                            UIManager.Instance.CreateBuyItem<UIBuyUseMsgBox>(packagegoods);
                        }
                    }
                    else if (gs.ITEM_TYPE.GOLFBAG == packagegoods.m_Item.m_eItemType)
                    {
                        UIManager.Instance.CreateBuyItem<UIBuyGolfBagMsgBox>(packagegoods);
                    }
                    else if (gs.ITEM_TYPE.ETC == packagegoods.m_Item.m_eItemType)
                    {
                        UIManager.Instance.CreateBuyItem<UIBuyEtcMsgBox>(packagegoods, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// DAILYACTION_COUNT comes last and equals 3, the number of actions before it.
    /// </summary>
    public enum DAILYACTIONTYPE
    {
        DAILYACTION_CONFIRM = 0,
        DAILYACTION_BUYCONFIRM,
        DAILYACTION_COMEBACK,
        DAILYACTION_COUNT
    }
}
