/*
 * Loads event bar settings from an XML script into a dictionary keyed by event type, then keeps
 * the latest server event bar message and derives step state from it. The constructor builds a
 * message itself and calls Parse before Init, so the type lookup in Init sees the loaded settings.
 * Init decodes the event type, then sets CurStep (the first threshold not yet reached) and
 * LastStep (the step whose threshold equals finalStep). The reward, completion and percentage
 * queries all read mMsg with those two values. The small and full views are held in Control and
 * ControlSmall so CloseUI can destroy them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;

/// <summary>
/// Read-only settings from one EventBar_Info row; mImgArea holds the banner name with ".png"
/// removed.
/// </summary>
public class EventBarSetData
{
    public readonly string mEventType;
    public readonly string mEventCountKey;
    public readonly bool mWebLink;
    public readonly string mWebLinkAddress;
    public readonly string mImgArea;

    public EventBarSetData(string eventType, string eventKey, bool webLink, string webAddress, string imgArea)
    {
        mEventType = eventType;
        mEventCountKey = eventKey;
        mWebLink = webLink;
        mWebLinkAddress = webAddress;
        mImgArea = imgArea;
    }
}

/// <summary>
/// 이벤트 바 매니저
/// </summary>
public class EventBarMgr : Singleton<EventBarMgr>
{
    /// <summary> 수령 가능한 이벤트 바 정보 메시지 </summary>
    public NetMessage.sGAME_ANS_EVENTBAR_INFO mMsg = null;
    /// <summary> 현재 이벤트바 단계 </summary>
    public int CurStep = 0;
    /// <summary> 지속 이벤트 타입</summary>
    public string BonusEventType = string.Empty;
    /// <summary> 지속 이벤트 내 노출되는 이벤트 타입 타이틀 </summary>
    public string EventTypeTitleKey = string.Empty;

    /// <summary>
    /// Settings keyed by Event_Type, filled by Parse; Init and GetCurData look the current event up
    /// here.
    /// </summary>
    public Dictionary<string, EventBarSetData> mDic = new Dictionary<string, EventBarSetData>();

    public GuiControl Control = null;
    /// <summary>
    /// Set by the UI_EventBarSmall constructor and cleared by its onDestroy.
    /// </summary>
    public GuiControl ControlSmall = null;
    public int SelectedStep = 0;
    public int LastStep = 0;
    public int TempStep = 0;
    /// <summary>
    /// Stays true until the small bar is touched; while it is true and CurStep is 1, the small bar
    /// draws its first-touch animation.
    /// </summary>
    public bool NotClick = true;

    public EventBarMgr()
    {
        // 테스트용 ==========================================
        NetMessage.sGAME_ANS_EVENTBAR_INFO msg = new NetMessage.sGAME_ANS_EVENTBAR_INFO(null);

        msg.progressValue = 199;

        msg.step3RewardComplete = 1;

        msg.step1 = 200;
        msg.step2 = 500;
        msg.step3 = 800;
        msg.step4 = 1000;
        msg.step5 = 1400;
        msg.finalStep = 800;

        msg.sDate = new NetMessage.DBTIMESTAMP();
        msg.eDate = new NetMessage.DBTIMESTAMP();

        msg.sDate.year = 2013;
        msg.sDate.month = 7;
        msg.sDate.day = 17;
        msg.sDate.hour = 7;
        msg.sDate.minute = 22;
        msg.sDate.second = 27;

        DateTime temp = DateTime.Now;
        temp = temp.AddHours(999.0d);

        msg.eDate.year = (ushort)temp.Year;
        msg.eDate.month = (ushort)temp.Month;
        msg.eDate.day = (ushort)temp.Day;
        msg.eDate.hour = (ushort)temp.Hour;
        msg.eDate.minute = (ushort)temp.Minute;
        msg.eDate.second = (ushort)temp.Second;

        msg.rewardType1_Step3 = 2;
        msg.rewardValue1_Step3 = 0;
        msg.rewardCount1_Step3 = 10;
        msg.rewardType2_Step3 = 3;
        msg.rewardValue2_Step3 = 0;
        msg.rewardCount2_Step3 = 300;
        msg.rewardType1_Step4 = 2;
        msg.rewardValue1_Step4 = 0;
        msg.rewardCount1_Step4 = 10;
        msg.rewardType2_Step4 = 3;
        msg.rewardValue2_Step4 = 0;
        msg.rewardCount2_Step4 = 300;

        msg.eventType = Encoding.Default.GetBytes("Exp");

        // Parse has to run before Init, because Init looks BonusEventType up in mDic.
        Parse("GAMEDATA/EventBarScript");
        Init(msg);
        // 테스트용 ==========================================
    }

    /// <summary>
    /// Returns false and leaves mDic untouched if the file is missing. Any exception, such as a
    /// missing attribute or a duplicate Event_Type, is logged and gives false. In that case mDic
    /// keeps the rows added before the failing one.
    /// </summary>
    bool Parse(string strFile)
    {
        XMLDoc xml = new XMLDoc(strFile);
        if (xml.FileNotFount == true)
            return false;

        XmlNodeList nodeList = xml.SelectNodes("/db/EventBar_Set/EventBar_Info");

        mDic.Clear();
        try
        {
            foreach (XmlNode node in nodeList)
            {
                string type = node.Attributes["Event_Type"].Value;
                string key = node.Attributes["Event_Count_KEY"].Value;
                // Only the exact text "True" counts as a web link, so "true" gives false.
                bool web = node.Attributes["Web_Link"].Value == "True" ? true : false;
                string webLink = Singleton<LocalizedMgr>.Instance.GetLocalText(node.Attributes["Web_Link_Address"].Value);
                string imgArea = node.Attributes["Event_Banner"].Value;
                imgArea = imgArea.Replace( ".png", string.Empty );

                mDic.Add( type, new EventBarSetData( type, key, web, webLink, imgArea ) );
            }
        }
        catch (Exception ex)
        {
            Singleton<LogManager>.Instance.LogUnity("EventBarScript Parse Exception : " + ex);
            return false;
        }
        return true;
    }

    public void Init(NetMessage.sGAME_ANS_EVENTBAR_INFO msg)
    {
        mMsg = msg;

        // The fixed byte field is cut at its first NUL. When n is 0 the string becomes empty, when
        // n is -1 (no NUL) it is kept whole, and otherwise it is truncated to n characters.
        BonusEventType = Encoding.ASCII.GetString(msg.eventType);
        int n = BonusEventType.IndexOf('\0');
        if (n == 0)
        {
            BonusEventType = string.Empty;
        }
        if (0 < n)
        {
            BonusEventType = BonusEventType.Substring(0, n);
        }

        // For an unknown type, EventTypeTitleKey keeps whatever value it had before.
        if ( mDic.ContainsKey( BonusEventType ) )
        {
            EventTypeTitleKey = mDic[ BonusEventType ].mEventCountKey;
        }

        SetCurStep();
        SetLastStep();
    }

    /// <summary>
    /// Finds the first threshold that equals finalStep and defaults to 5. With step3 = 800 and
    /// finalStep = 800, LastStep is 3.
    /// </summary>
    void SetLastStep()
    {
        if (mMsg.step1 == mMsg.finalStep)
            LastStep = 1;
        else if (mMsg.step2 == mMsg.finalStep)
            LastStep = 2;
        else if (mMsg.step3 == mMsg.finalStep)
            LastStep = 3;
        else if (mMsg.step4 == mMsg.finalStep)
            LastStep = 4;
        else
            LastStep = 5;
    }

    /// <summary>
    /// Only destroys the views. ControlSmall is set back to null by the small bar's own onDestroy.
    /// </summary>
    public void CloseUI()
    {
        if (Control != null)
            Control.Destroy();
        if (ControlSmall != null)
            ControlSmall.Destroy();
    }

    /// <summary>
    /// Needs BonusEventType to be a key in mDic, otherwise the dictionary indexer throws.
    /// </summary>
    public EventBarSetData GetCurData()
    {
        return mDic[BonusEventType];
    }

    public void Open()
    {
        // When CheckEventTime returns true, any open bar is closed and nothing is shown. Otherwise
        // a new small bar replaces the old one unless every step up to LastStep is already
        // claimed.
        if (Singleton<CouponManager>.Instance.CheckEventTime())
        {
            CloseUI();
            return;
        }

        if (IsComplete() == false)
        {
            CloseUI();
            new UI_EventBarSmall(GuiManager.Instance.Canvas);
        }
    }

    public bool IsRemainReward()
    {
        // Checks steps 1 through CurStep. With progressValue 199 and step1 200, CurStep is 1 and
        // step 1 has not been reached, so the result is false.
        for (int i = 1; i < CurStep + 1; ++i)
        {
            if (IsRemainRewardStep(i) == true)
                return true;
        }

        return false;
    }

    public bool IsEndRewardStep(int step)
    {
        // Steps past LastStep count as ended. A step below 1 falls through to false.
        if (step > LastStep)
            return true;

        if (step == 1)
            return mMsg.step1RewardComplete != 0;
        if (step == 2)
            return mMsg.step2RewardComplete != 0;
        if (step == 3)
            return mMsg.step3RewardComplete != 0;
        if (step == 4)
            return mMsg.step4RewardComplete != 0;
        if (step == 5)
            return mMsg.step5RewardComplete != 0;

        return false;
    }

    /// <summary>
    /// A step has a pending reward when its flag is 0 and progressValue has reached its threshold.
    /// Steps outside 1 to 5 give false.
    /// </summary>
    public bool IsRemainRewardStep(int step)
    {
        if (step == 1)
            return mMsg.step1RewardComplete == 0 && !(mMsg.progressValue < mMsg.step1);
        if (step == 2)
            return mMsg.step2RewardComplete == 0 && !(mMsg.progressValue < mMsg.step2);
        if (step == 3)
            return mMsg.step3RewardComplete == 0 && !(mMsg.progressValue < mMsg.step3);
        if (step == 4)
            return mMsg.step4RewardComplete == 0 && !(mMsg.progressValue < mMsg.step4);
        if (step == 5)
            return mMsg.step5RewardComplete == 0 && !(mMsg.progressValue < mMsg.step5);

        return false;
    }

    /// <summary>
    /// Every flag from step 1 up to LastStep must equal exactly 1. A LastStep outside 1 to 4 uses
    /// the five-step check.
    /// </summary>
    public bool IsComplete()
    {
        if (LastStep == 1)
        {
            if (mMsg.step1RewardComplete == 1)
                return true;
        }
        else if (LastStep == 2)
        {
            if (mMsg.step2RewardComplete == 1 && mMsg.step1RewardComplete == 1)
                return true;
        }
        else if (LastStep == 3)
        {
            if (mMsg.step3RewardComplete == 1 && mMsg.step2RewardComplete == 1 && mMsg.step1RewardComplete == 1)
                return true;
        }
        else if (LastStep == 4)
        {
            if (mMsg.step4RewardComplete == 1 && mMsg.step3RewardComplete == 1 && mMsg.step2RewardComplete == 1 && mMsg.step1RewardComplete == 1)
                return true;
        }
        else
        {
            if (mMsg.step5RewardComplete == 1 && mMsg.step4RewardComplete == 1 && mMsg.step3RewardComplete == 1 && mMsg.step2RewardComplete == 1 && mMsg.step1RewardComplete == 1)
                return true;
        }

        return false;
    }

    public int Percentage(int step)
    {
        int per = 0;
        try
        {
            // Gives progress inside one step's own segment. For step 1 with progress 199 and goal
            // 200: 199*100/200 = 99. A zero goal throws DivideByZeroException, which is logged and
            // leaves per at 0.
            per = GetCurValue(step) * 100 / GetGoalValue(step);
        }
        catch
        {
            Debug.LogError("UI_EventBar Error!!");
        }

        if (per > 100)
            per = 100;
        return per;
    }

    /// <summary> 현재 진행 % 상황 </summary>
    public int Percentage()
    {
        int per = 0;
        try
        {
            // Measures total progress against the absolute threshold of CurStep, not the segment.
            // 199*100/200 gives 99. A CurStep outside 1 to 5 gives 0.
            if (CurStep == 1)
                per = mMsg.progressValue * 100 / mMsg.step1;
            else if (CurStep == 2)
                per = mMsg.progressValue * 100 / mMsg.step2;
            else if (CurStep == 3)
                per = mMsg.progressValue * 100 / mMsg.step3;
            else if (CurStep == 4)
                per = mMsg.progressValue * 100 / mMsg.step4;
            else if (CurStep == 5)
                per = mMsg.progressValue * 100 / mMsg.step5;
        }
        catch
        {
            Debug.LogError("UI_EventBar Error!!");
        }

        if (per > 100)
            per = 100;
        return per;
    }

    /// <summary> 이벤트 끝나는 시점 </summary>
    public DateTime EndTime()
    {
        return Singleton<TimeManager>.Instance.SetTime(mMsg.eDate);
    }

    /// <summary> 이벤트 시작하는 시점 </summary>
    public DateTime StartTime()
    {
        return Singleton<TimeManager>.Instance.SetTime(mMsg.sDate);
    }

    /// <summary>
    /// Returns progress within a step's segment, clamped to the range from 0 to the segment length.
    /// For step 2 with thresholds 200 and 500 and progress 199: min(-1, 300) = -1, which becomes 0.
    /// Any step other than 1 to 4 is treated as step 5.
    /// </summary>
    public int GetCurValue(int step)
    {
        int value = 0;

        if (step == 1)
        {
            value = Mathf.Min(mMsg.progressValue, mMsg.step1);
        }
        else if (step == 2)
        {
            value = Mathf.Min(mMsg.progressValue - mMsg.step1, mMsg.step2 - mMsg.step1);
        }
        else if (step == 3)
        {
            value = Mathf.Min(mMsg.progressValue - mMsg.step2, mMsg.step3 - mMsg.step2);
        }
        else if (step == 4)
        {
            value = Mathf.Min(mMsg.progressValue - mMsg.step3, mMsg.step4 - mMsg.step3);
        }
        else
        {
            value = Mathf.Min(mMsg.progressValue - mMsg.step4, mMsg.step5 - mMsg.step4);
        }

        if (value < 0)
            value = 0;

        return value;
    }

    /// <summary>
    /// Returns the length of a step's segment, for example 500 - 200 = 300 for step 2. Any step
    /// other than 1 to 4 uses step5 - step4.
    /// </summary>
    public int GetGoalValue(int step)
    {
        if (step == 1)
            return mMsg.step1 ;
        else if (step == 2)
            return mMsg.step2 - mMsg.step1 ;
        else if (step == 3)
            return mMsg.step3 - mMsg.step2 ;
        else if (step == 4)
            return mMsg.step4 - mMsg.step3 ;
        else
            return mMsg.step5 - mMsg.step4 ;
    }

    /// <summary>
    /// Returns the absolute threshold of CurStep, or 100 when CurStep is outside 1 to 5.
    /// </summary>
    public int GetGetCurGoalValue()
    {
        if (CurStep == 1)
            return mMsg.step1;
        else if (CurStep == 2)
            return mMsg.step2;
        else if (CurStep == 3)
            return mMsg.step3;
        else if (CurStep == 4)
            return mMsg.step4;
        else if (CurStep == 5)
            return mMsg.step5;
        else
            return 100;
    }

    /// <summary>
    /// Progress at or above step4 gives 5 even when it passes step5. A progress of 199 with step1
    /// 200 gives 1.
    /// </summary>
    public void SetCurStep()
    {
        // 단계 확인
        if (mMsg.progressValue < mMsg.step1)
            CurStep = 1;
        else if (mMsg.progressValue < mMsg.step2)
            CurStep = 2;
        else if (mMsg.progressValue < mMsg.step3)
            CurStep = 3;
        else if (mMsg.progressValue < mMsg.step4)
            CurStep = 4;
        else
            CurStep = 5;
    }
}
