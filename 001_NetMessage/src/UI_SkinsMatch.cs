/*
 * Drives the skins-match screen. OnEnter compares the current time with GambleMatchManager's start
 * and end times and shows either the open panel or the closed panel; when it is open, it asks the
 * server for match and clover info. CourseReset, CloverReset and GetCloverBoxItem fill the view
 * from their arguments and from state kept on the GambleMatchManager singleton: the current box
 * id, the box state, CurCloverBox and the box deadline. OnUpdate runs every frame and drives three
 * timers: the course-reset countdown, the clover-box deadline and the 1.5 s reward effect. Button
 * handlers send the network requests.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using NetMsg = NetMessage;

using System;
using System.Collections.Generic;

/// <summary>
/// Inspector-wired screen whose fields are grouped into numbered sections: match info, scroll view,
/// clover box, reset, popups, tooltip and error check.
/// </summary>
public class UI_SkinsMatch : UIBase {

    // section1 : Match info
    public GameObject mSkinsOpen;
    /// <summary>
    /// OnEnter activates exactly one of this object and mSkinsOpen, chosen by whether the current
    /// time falls inside the manager's start/end window.
    /// </summary>
    public GameObject mSkinsClose;

    /// <summary>
    /// Redrawn every frame by CourseResetCheck as an hours/minutes/seconds countdown to
    /// mCourseResetTime.
    /// </summary>
    public UIText mCourseResetTimeTxt;
    public Image mCourseImg;
    public UIText mCourseName;
    public UIText mHole;
    public UIText mWind;
    public UIText mTemperature;
    /// <summary>
    /// Its world position anchors the course tooltip, which is placed 120 units above it.
    /// </summary>
    public Button mCourseTooltopBtn;
    public UIText mDistance;

    /// <summary>
    /// Filled by CourseReset from the manager's SkinsCourse after SetSkinsCourseData has run.
    /// </summary>
    private Tournament mTour;
    private CCourseDataEntity mCourseData;
    private CCourseIndexEntity mCourseIndexData;
    /// <summary>
    /// Next course boundary plus a 30 s delay, as computed by GetCourseResetTime.
    /// </summary>
    private DateTime mCourseResetTime;
    /// <summary>
    /// Latch that limits CourseResetCheck to one info request per deadline; only CourseReset clears
    /// it.
    /// </summary>
    private bool mIsCourseReset;

    // section2 : scroll view
    public SkinsMatchScrollView mScrollView;

    // section3 : clover box info
    public GameObject mCloverBoxStartObj;
    /// <summary>
    /// CloverReset hides all five of these panels and then shows at most one of them, chosen by the
    /// box state; GetCloverBoxItem and OnUpdate switch the animation and reward panels.
    /// </summary>
    public GameObject mProceedingBoxObj;
    public GameObject mBoxOpenAniObj;
    public GameObject mRewardObj;
    public GameObject mBoxResetObj;

    /// <summary>
    /// Its value is the ratio of mCurCloverCnt to the box's MAX_COUNT, set in ProceedingBoxReset.
    /// </summary>
    public Slider mCloverGauge;
    public UIText mCloverCurCnt;
    public UIText mCloverMaxCnt;
    public UIText mCurBoxRemainTime;
    public Image mCurBoxImg;
    public Button mBoxOpenBtn;
    public UIText mBoxOpenBtnTxt;

    public GameObject mOpenWaitAniBox;
    public GameObject mOpenWaitAniGauge;

    /// <summary>
    /// Kept no higher than the current box's MAX_COUNT by CloverReset.
    /// </summary>
    private int mCurCloverCnt;
    /// <summary>
    /// Becomes true once the clover count reaches the maximum before the box deadline; it decides
    /// whether the open button is interactable.
    /// </summary>
    private bool mIsBoxOpenPossible;
    /// <summary>
    /// While this is true, OnUpdate adds frame time to mBoxItemEffTime; after 1.5 s the animation
    /// gives way to the reward panel.
    /// </summary>
    private bool mIsBoxItemEff;
    private float mBoxItemEffTime;

    [Serializable]
    public struct CloverBox
    {
        public Image mBoxImg;
        public UIText mCloverCnt;
        public UIText mLimitTime;
    }
    /// <summary>
    /// Three slots, filled by CloverBoxSelectPopup from box data ids 1, 2 and 3.
    /// </summary>
    public CloverBox[] mCloverBoxs = new CloverBox[3];

    [Serializable]
    public struct CloverItemInfo
    {
        public GameObject mParent;
        public Image mItemImg;
        public UIText mItemCnt;
        public UIText mItemName;
        public Image mItemGradeImg;
        public UIText mItemGrade;
        public UIAbility mAbility;
    }

    /// <summary>
    /// Used for equip, club and ball-marker rewards; mItemUse shows money, consumable, coupon and
    /// fashion rewards.
    /// </summary>
    public CloverItemInfo mItemEquip;
    public CloverItemInfo mItemUse;
    public GameObject mSendPostTxtObj;

    // section4 : reset info
    public UIText mResetRemainTime;

    /// <summary>
    /// The reset cost is shown twice, on the panel and in the popup, and both copies turn red when
    /// the player cannot afford it.
    /// </summary>
    public UIText mResetCost;
    public Image mResetCostImg;
    public UIText mResetPopupCost;
    public Image mResetPopupCostImg;

    // section5 : popups
    public GameObject mBoxSelectPopup;
    public GameObject mBoxResetPopup;

    public GameObject mMatchSelectPopup;

    // section6: tooltip
    protected UIToolTipBubble mToolTip;
    /// <summary>
    /// Flipped by each left click in OnUpdate; OnCourseInfoToolTip shows nothing while it is false.
    /// </summary>
    private bool mTooltipEnable;

    //section7 : error check
    private Int32 mCountCheck;

    /// <summary>
    /// Closes only the first open popup, checked in the order box select, box reset, match select,
    /// and returns true so the back press is consumed; only when no popup is open does it raise the
    /// UI event and defer to the base class.
    /// </summary>
    public override bool OnBackButton()
    {
        if(mBoxSelectPopup.activeSelf == true)
        {
            mBoxSelectPopup.SetActive(false);

            return true;
        }
        else if(mBoxResetPopup.activeSelf == true)
        {
            mBoxResetPopup.SetActive(false);

            return true;
        }
        else if(mMatchSelectPopup.activeSelf == true)
        {
            mMatchSelectPopup.SetActive(false);

            return true;
        }

        CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EHTYPE_TEST_SKINSMATCH_MENU, "aaavvv");
        return base.OnBackButton();
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // Sets the engine game state on entry, before any match data is requested.
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.DM_FRIENDLY;

        // Clears the manager's skins hole list so entries from an earlier visit do not carry over.
        Singleton<GambleMatchManager>.Instance.mSkinsPlayHoleList.Clear();
        // Rearms the one-shot refresh in CloverBoxTimeCheck, which starts its coroutine only when
        // this counter first becomes 1.
        mCountCheck = 0;

        DateTime currentTime = Singleton<TimeManager>.Instance.GetCurrentTime();

        // The comparisons are strict, so a current time exactly equal to mStartTime or mEndTime
        // counts as open.
        if ( ( currentTime < Singleton<GambleMatchManager>.Instance.mStartTime ||
               currentTime > Singleton<GambleMatchManager>.Instance.mEndTime ) )
        {
            mSkinsClose.SetActive(true);
            mSkinsOpen.SetActive(false);
        }
        else
        {
            mSkinsClose.SetActive(false);
            mSkinsOpen.SetActive(true);

            // Match and clover info are requested only while the match is open; the closed panel
            // needs neither.
            Singleton<CNetwork>.Instance.GAME_REQ_SKINS_MATCH_INFO();
            Singleton<CNetwork>.Instance.GAME_REQ_CLOVER_INFO();
        }

        Singleton<HelpManager>.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE;
    }

    public override void OnReflesh()
    {

    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // Pressing the 1 key re-runs OnEnter, which re-requests server info when the match is open
        // and resets mCountCheck.
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            OnEnter();
        }

        // A click while the bubble is visible hides it and disables the tooltip; a click while it
        // is hidden enables it again, so visibility alternates between clicks.
        if(Input.GetMouseButtonDown(0))
        {
            if( mToolTip != null &&
                mToolTip.gameObject.activeSelf == true)
            {
                mTooltipEnable = false;

                mToolTip.gameObject.SetActive(false);
            }
            else
            {
                mTooltipEnable = true;
            }
        }

        // Called every frame; it returns early outside the match window.
        CourseResetCheck();

        // clover box
        if(Singleton<GambleMatchManager>.Instance.mCloverBoxState > 0)
        {
            // The box timer runs only while the state value compares above zero.
            CloverBoxTimeCheck();
        }

        // clover box reward
        if(mIsBoxItemEff == true)
        {
            // Frame time accumulates until it passes 1.5 s; at 60 fps that is about 90 frames,
            // after which the reward panel replaces the proceeding and animation panels.
            mBoxItemEffTime += Time.deltaTime;
            if(mBoxItemEffTime > 1.5f)
            {
                mIsBoxItemEff = false;
                mBoxItemEffTime = 0;

                mProceedingBoxObj.SetActive(false);
                mBoxOpenAniObj.SetActive(false);
                mRewardObj.SetActive(true);
            }
        }

        // Asks for the gamble-match tutorial on every frame in which this screen is topmost, no
        // tutorial is playing and no popup is queued.
        if (UIManager.Instance.GetLastUIBase() == this &&
            Singleton<TutorialManager>.Instance.IsTutorialPlaying() == false &&
            UIManager.Instance.IsRemainPopupQueue() == false)
        {
            Singleton<TutorialManager>.Instance.MakeTutorial_Start(TutorialStruct.TUTORIAL_START_TYPE.eTUTORIAL_START_TYPE_GAMBLEMATCH_MAIN,
                                true, TutorialStruct.TUTORIAL_TYPE.eTUTORIAL_TYPE_MAX);
        }
    }

    //-------------------------------------------------------
    // Load
    //-------------------------------------------------------
    public void Init()
    {
        // Resets the state to Selectable and hides every clover panel; no panel is shown again
        // until CloverReset runs.
        Singleton<GambleMatchManager>.Instance.mCloverBoxState = GambleMatchManager.CloverBoxState.Selectable;

        mCloverBoxStartObj.SetActive(false);
        mProceedingBoxObj.SetActive(false);
        mBoxOpenAniObj.SetActive(false);
        mRewardObj.SetActive(false);
        mBoxResetObj.SetActive(false);
    }

    //-------------------------------------------------------
    // Reset
    //-------------------------------------------------------
    // Course
    public void CourseReset(UInt16 tournamentIndex, Int32 teeId)
    {
        // Recomputes the deadline and clears the latch so the next boundary triggers a fresh info
        // request.
        mCourseResetTime = GetCourseResetTime();
        mIsCourseReset = false;

        if (mToolTip != null)
        {
            // The old bubble fades, and dropping the reference makes OnCourseInfoToolTip create a
            // new one.
            mToolTip.OnFadeToolTip(true, 0.0f, 0.0f);
        }

        mToolTip = null;
        mTooltipEnable = false;

        // SetSkinsCourseData has to run first, because mTour is read from the SkinsCourse it sets.
        Singleton<GambleMatchManager>.Instance.SetSkinsCourseData(tournamentIndex);

        mTour = Singleton<GambleMatchManager>.Instance.SkinsCourse.m_tournament;

        mCourseData = CCourseData.Instance.GetCourseData( mTour.m_CoursePreset );
        // The index entry is looked up by the course's m_nCourseIndex and supplies the map image.
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);

        mCourseImg.sprite = UIManager.GetSprite(string.Format("Career/{0}", mCourseIndexData.m_sCourseMapImage));

        mCourseName.text = Singleton<LocalizedMgr>.Instance.GetLocalText( mCourseData.m_sCourseName );

        float windVelocity = 0.0f;
        // Wind is the average of the first hole's min and max wind velocities; for example, min 2
        // and max 5 give 3.5, shown as "3.5". A null first hole gives 0.0.
        if (mCourseData.m_CHoleData[0] != null)
        {
            windVelocity = (mCourseData.m_CHoleData[0].m_nMinWindVelocity + mCourseData.m_CHoleData[0].m_nMaxWindVelocity) / 2.0f;
        }

        string windVelocityStr = string.Format("{0:0.0}", windVelocity);

        // The tee id is inserted through a localized format string after the hole count.
        mHole.text = string.Format("{0} {1} {2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_154"), mTour.m_byHoleCount, string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TeeName_Initial"), teeId));
        mWind.text = string.Format("{0} {1}{2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_158"), windVelocityStr, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_159"));
        mTemperature.text = string.Format("{0} {1}{2}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_156"), Singleton<CUnitManager>.Instance.GetTemperatureValue(mCourseData.m_nTemperature), Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_157"));
        mDistance.text = string.Format("{0}", Singleton<CUnitManager>.Instance.GetDistanceString(mTour.m_iEventType));
    }

    /// <summary>
    /// Steps forward from mStartTime in mResetTime increments until it passes the current time,
    /// clamping to mEndTime. For example, with a start of 10:00, a 2 h period and a current time of
    /// 13:15, it steps to 12:00 and then 14:00 and returns 14:00:30. A current time at or before
    /// the start returns the start plus 30 s.
    /// </summary>
    public DateTime GetCourseResetTime()
    {
        DateTime courseResetTime = Singleton<GambleMatchManager>.Instance.mStartTime;

        while(Singleton<TimeManager>.Instance.GetCurrentTime() > courseResetTime)
        {
            courseResetTime = courseResetTime + Singleton<GambleMatchManager>.Instance.mResetTime;

            if(courseResetTime > Singleton<GambleMatchManager>.Instance.mEndTime)
            {
                courseResetTime = Singleton<GambleMatchManager>.Instance.mEndTime;
            }
        }

        // The added 30 s means the refresh request fires shortly after the boundary rather than
        // exactly on it.
        TimeSpan span = new TimeSpan(0, 0, 30); // delay
        courseResetTime = courseResetTime + span;

        return courseResetTime;
    }

    /// <summary>
    /// Each frame, either sends one info request once the deadline has passed or draws the
    /// remaining time.
    /// </summary>
    public void CourseResetCheck()
    {
        DateTime currentTime = Singleton<TimeManager>.Instance.GetCurrentTime();
        DateTime startTime = Singleton<GambleMatchManager>.Instance.mStartTime;
        DateTime endTime = Singleton<GambleMatchManager>.Instance.mEndTime;

        // check time limit
        if(currentTime < startTime ||
           currentTime > endTime)
        {
            return;
        }

        // A deadline clamped to mEndTime lands 30 s after it, so in the final period this check
        // returns here: no request is sent and no countdown is drawn.
        if(mCourseResetTime < startTime ||
           mCourseResetTime > endTime)
        {
            return;
        }

        // reset
        if (mIsCourseReset == false &&
            Singleton<TimeManager>.Instance.GetCurrentTime() > mCourseResetTime)
        {
            // The latch is set before the request so that later frames do not send it again.
            mIsCourseReset = true;

            Singleton<CNetwork>.Instance.GAME_REQ_SKINS_MATCH_INFO();

            return;
        }

        TimeSpan courseResetTime = Singleton<TimeManager>.Instance.GetRemainTime(mCourseResetTime);
        // TimeSpan.Hours excludes whole days, so a remaining time of 25 h is shown as 1 hour.
        mCourseResetTimeTxt.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2683"), courseResetTime.Hours, courseResetTime.Minutes, courseResetTime.Seconds);
    }

    // clover box
    void CloverBoxTimeCheck()
    {
        // Once the box deadline passes, the state is set to Selectable locally. mCountCheck keeps
        // rising on later calls, and only the call that brings it to 1 starts the delayed refresh;
        // OnEnter sets it back to 0.
        if (Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<GambleMatchManager>.Instance.mCloverBoxTime)
        {
            Singleton<GambleMatchManager>.Instance.mCloverBoxState = GambleMatchManager.CloverBoxState.Selectable;

            mCountCheck++;

            if (mCountCheck < 2)
            {
                StartCoroutine(CloverBoxTimeReset());
            }

            return;
        }

        // Computed once and shared by the proceeding and reset-waiting countdowns below.
        TimeSpan remainTime = Singleton<TimeManager>.Instance.GetRemainTime(Singleton<GambleMatchManager>.Instance.mCloverBoxTime);

        if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.NotStart)
        {
            // nothing
        }
        else if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.Proceeding)
        {
            // Open becomes possible when the clover count reaches the box maximum before the
            // deadline. Setting the flag first both guards this block from running every frame and
            // lets ProceedingBoxReset make the button interactable.
            if(mIsBoxOpenPossible == false &&
               Singleton<TimeManager>.Instance.GetCurrentTime() < Singleton<GambleMatchManager>.Instance.mCloverBoxTime &&
               mCurCloverCnt >= Singleton<GambleMatchManager>.Instance.CurCloverBox.MAX_COUNT)
            {
                mIsBoxOpenPossible = true;
                ProceedingBoxReset();
            }

            mCurBoxRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2695"), remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
        }
        else if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.Waiting_For_Reset)
        {
            // In the reset-waiting state this countdown goes to the reset panel instead of the box
            // panel.
            mResetRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2698"), remainTime.Hours, remainTime.Minutes, remainTime.Seconds);
        }
    }

    /// <summary>
    /// Waits 2 s and then requests clover info. Because the coroutine runs on this component, Unity
    /// stops it if the GameObject is deactivated first.
    /// </summary>
    IEnumerator CloverBoxTimeReset()
    {
        yield return new WaitForSeconds(2.0f);

        Singleton<CNetwork>.Instance.GAME_REQ_CLOVER_INFO();
    }

    /// <summary>
    /// Closes the popup and re-applies the current box id with state value 1 and zero clovers.
    /// </summary>
    public void CloverBoxSelectReset()
    {
        mBoxSelectPopup.SetActive(false);

        CloverReset(Singleton<GambleMatchManager>.Instance.mCurBoxId, 1, 0);
    }

    /// <summary>
    /// Shared refresh for clover data. It clears the open flag, hides every panel, stores the box
    /// id and state on the manager, clamps the count, and then shows the panel for the state;
    /// states other than the three checked show none. For example, a count of 12 with MAX_COUNT 10
    /// is stored as 10.
    /// </summary>
    public void CloverReset(int boxId, int state, int cloverCnt)
    {
        // Cleared so that the button starts out non-interactable; CloverBoxTimeCheck sets it again
        // on the next frame if the count is already full and the deadline has not passed.
        mIsBoxOpenPossible = false;

        mCloverBoxStartObj.SetActive(false);
        mProceedingBoxObj.SetActive(false);
        mBoxOpenAniObj.SetActive(false);
        mRewardObj.SetActive(false);
        mBoxResetObj.SetActive(false);

        Singleton<GambleMatchManager>.Instance.mCurBoxId = boxId;
        // Must run before CurCloverBox is read below for the clamp and the panel setup.
        Singleton<GambleMatchManager>.Instance.SetCurCloverBox(boxId); // 선택한 box Id 저장
        Singleton<GambleMatchManager>.Instance.mCloverBoxState = (GambleMatchManager.CloverBoxState)state; // 비활성화, 선택가능, 진행중(알림 전송 가능), Reset대기(Reset 필요) 

        if(Singleton<GambleMatchManager>.Instance.CurCloverBox != null)
        {
            if (cloverCnt >= Singleton<GambleMatchManager>.Instance.CurCloverBox.MAX_COUNT)
            {
                cloverCnt = Singleton<GambleMatchManager>.Instance.CurCloverBox.MAX_COUNT;
            }
        }

        mCurCloverCnt = cloverCnt;

        if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.NotStart)
        {
            mCloverBoxStartObj.SetActive(true);
        }
        else if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.Proceeding)
        {
            mProceedingBoxObj.SetActive(true);
            ProceedingBoxReset();
        }
        else if (Singleton<GambleMatchManager>.Instance.mCloverBoxState == GambleMatchManager.CloverBoxState.Waiting_For_Reset)
        {
            mBoxResetObj.SetActive(true);
            WaitingForReset();
        }
    }

    /// <summary>
    /// Fills the proceeding panel from CurCloverBox and mCurCloverCnt. The remaining-time text
    /// starts at zero and is overwritten by the next CloverBoxTimeCheck frame.
    /// </summary>
    protected void ProceedingBoxReset()
    {
        // Re-enables the button component, which OnBoxOpenBtn disables while its request is
        // pending; whether it is clickable depends on interactable below.
        mBoxOpenBtn.enabled = true;

        // box image
        string boxImg = string.Format("SkinsMatch/{0}", Singleton<GambleMatchManager>.Instance.CurCloverBox.mBoxImg);
        mCurBoxImg.sprite = UIManager.GetSprite(boxImg);

        // cloverCnt
        mCloverCurCnt.text = mCurCloverCnt.ToString();
        mCloverMaxCnt.text = string.Format("/{0}", Singleton<GambleMatchManager>.Instance.CurCloverBox.MAX_COUNT);

        // remain time
        mCurBoxRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2695"), 0, 0, 0);

        // clover gauge
        float cloverGaugeValue = (float)mCurCloverCnt / (float)Singleton<GambleMatchManager>.Instance.CurCloverBox.MAX_COUNT;
        // The float casts avoid integer division; for example, 3 of 10 gives 0.3 rather than 0.
        mCloverGauge.value = cloverGaugeValue;

        // button init
        if (mIsBoxOpenPossible == false)
        {
            mBoxOpenBtn.interactable = false;
            mBoxOpenBtnTxt.GetComponent<Outline>().enabled = false;
            mBoxOpenBtnTxt.GetComponent<Shadow>().enabled = false;

            mOpenWaitAniBox.SetActive(false);
            mOpenWaitAniGauge.SetActive(false);
        }
        else
        {
            mBoxOpenBtn.interactable = true;
            mBoxOpenBtnTxt.GetComponent<Outline>().enabled = true;
            mBoxOpenBtnTxt.GetComponent<Shadow>().enabled = true;

            mOpenWaitAniBox.SetActive(true);
            mOpenWaitAniGauge.SetActive(true);
        }
    }

    protected void WaitingForReset()
    {
        // The starting colour is overwritten in both branches below.
        Color mColor = gs.gsColor.Orange;

        // 비용 체크
        if (PriceCheck(Singleton<GambleMatchManager>.Instance.CurCloverBox.m_eResetCostType, Singleton<GambleMatchManager>.Instance.CurCloverBox.ResetCost) == true)
        {
            mColor = gs.gsColor.Orange;
        }
        else
        {
            mColor = Color.red;
        }

        mResetCostImg.sprite = UIManager.GetSkinsMoneySprite(Singleton<GambleMatchManager>.Instance.CurCloverBox.m_eResetCostType);
        mResetCost.text = Singleton<GambleMatchManager>.Instance.CurCloverBox.ResetCost.ToString();
        mResetCost.color = mColor;

        mResetPopupCostImg.sprite = UIManager.GetSkinsMoneySprite(Singleton<GambleMatchManager>.Instance.CurCloverBox.m_eResetCostType);
        mResetPopupCost.text = Singleton<GambleMatchManager>.Instance.CurCloverBox.ResetCost.ToString();
        mResetPopupCost.color = mColor;

        // remain time
        mResetRemainTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2698"), 0, 0, 0);
    }

    /// <summary>
    /// The reset request is sent only when UIManager's error check reports no error for the reset
    /// cost and currency.
    /// </summary>
    public void OnCloverBoxResetBtnCheck()
    {
        // 비용 체크
        if(ErrorCheck(Singleton<GambleMatchManager>.Instance.CurCloverBox.m_eResetCostType, Singleton<GambleMatchManager>.Instance.CurCloverBox.ResetCost) == false)
        {
            return;
        }

        Singleton<CNetwork>.Instance.GAME_REQ_CLOVER_BOX_TIME_RESET();
    }

    //-------------------------------------------------------
    // button event
    //-------------------------------------------------------

    // popup
    public void CloverBoxSelectPopup()
    {
        // Slot i shows box data id i + 1; a missing entry leaves that slot's earlier contents
        // unchanged.
        for(int i = 0; i < mCloverBoxs.Length; i++)
        {
            GambleMatchBoxControlData box = Singleton<GambleMatchManager>.Instance.GetGambleMatchBoxData(i + 1);
            if (box == null)
            {
                continue;
            }

            // box image
            string boxImg = string.Format("SkinsMatch/{0}", box.mBoxImg);
            mCloverBoxs[i].mBoxImg.sprite = UIManager.GetSprite(boxImg);

            // cloverCnt
            mCloverBoxs[i].mCloverCnt.text = box.MAX_COUNT.ToString();

            // limit time
            mCloverBoxs[i].mLimitTime.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2693"), box.mLimiteTime.Hours);
        }
    }

    /// <summary>
    /// Ignored once a box id above zero is set. The id is stored before the request goes out, so
    /// repeated taps send only one select request.
    /// </summary>
    public void OnSelectedBoxBtn(int i)
    {
        if(Singleton<GambleMatchManager>.Instance.mCurBoxId > 0)
        {
            return;
        }

        // boxId setting
        Singleton<GambleMatchManager>.Instance.mCurBoxId = i;
        Singleton<CNetwork>.Instance.GAME_REQ_CLOVER_BOX_SELECT(i);
    }

    /// <summary>
    /// Opening first needs one free slot for club sets and one for ball markers. If either is
    /// short, the extension UI opens for the first missing type and no request is sent.
    /// </summary>
    public void OnBoxOpenBtn()
    {
        if (CUtil.Instance.CheckInvenCondition(gs.ITEM_LOCKER_TYPE.SELECTED_CLUB_SET, 1) == false)
        {
            Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.CLUB_SET;
            UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.ITEM_TYPE_CLUB_SET);

            return;
        }

        if (CUtil.Instance.CheckInvenCondition(gs.ITEM_LOCKER_TYPE.CLUBSET_BALL_MARKER, 1) == false)
        {
            Singleton<InvenManager>.Instance.ExpensionItemType = gs.ITEM_LOCKER_EXPENSION_TYPE.BALL_MARKER;
            UIManager.Instance.CreateInvenExtensionType(gs.ITEM_TYPE.ITEM_TYPE_BALL_MARKER);

            return;
        }

        // Disabled until OnRewardConfirmBtn or ProceedingBoxReset enables it again, which blocks
        // repeat open requests.
        mBoxOpenBtn.enabled = false;

        // The box's drop series id selects which chance-shop drop the server rolls.
        Singleton<CNetwork>.Instance.GAME_REQ_CHANCESHOP( Singleton<GambleMatchManager>.Instance.CurCloverBox.mDropSeriesID, NetMessage.eCHANCE_DROP_TYPE.GAMBLE_MATCH_BOX);
    }

    /// <summary>
    /// Stops any running reward effect, hides the animation and reward panels, and re-requests
    /// clover info so the next box state gets drawn.
    /// </summary>
    public void OnRewardConfirmBtn()
    {
        mBoxOpenBtn.enabled = true;

        mIsBoxItemEff = false;
        mBoxItemEffTime = 0;

        mBoxOpenAniObj.SetActive(false);
        mRewardObj.SetActive(false);

        Singleton<CNetwork>.Instance.GAME_REQ_CLOVER_INFO();
    }

    /// <summary>
    /// Reward types 1 and 2 are shown as money; every other type is looked up as an item. item must
    /// not be null even for money rewards, because the log line reads item.itemId.
    /// </summary>
    public void GetCloverBoxItem(int rewardType, byte moneyType, int moneyCnt, NetMessage.CHANCEITEM item)
    {
        Singleton<LogMgrEX>.Instance.AddLog(string.Format("RefundType: {0}/ MoneyType: {1}/ moneyCnt:{2}/ itemId:{3}", rewardType, moneyType, moneyCnt, item.itemId), "CloverBoxInfo");
        
        if (rewardType == 1 || rewardType == 2)
        {
            mItemEquip.mParent.SetActive(false);
            mItemUse.mParent.SetActive(true);
            mItemUse.mItemGradeImg.gameObject.SetActive(false);
            mItemUse.mItemGrade.gameObject.SetActive(false);

            mItemUse.mItemImg.sprite = UIManager.GetMoneySprite((NetMessage.eMONEY_TYPE)moneyType);

            // The localized key is built from the money enum's name, prefixed with "MONEY_".
            mItemUse.mItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText("MONEY_" + ((NetMessage.eMONEY_TYPE)moneyType).ToString());

            mItemUse.mItemCnt.text = string.Format("x{0}", moneyCnt);
        }
        else
        {
            // get reward item
            ItemBase itemBase = Singleton<ItemManager>.Instance.GetItem(item.itemId);
            // An unknown item id, or a type outside both groups, leaves both item panels as they
            // were, but the animation below still starts.
            if (itemBase != null)
            {
                if (item.type == (int)gs.ACCESSORY_TYPE.EQUIP || 
                    item.type == (int)gs.ACCESSORY_TYPE.CLUB_INFO ||
                    item.type == (int)gs.ACCESSORY_TYPE.BALL_MARKER)
                {
                    mItemEquip.mParent.SetActive(true);
                    mItemUse.mParent.SetActive(false);

                    mItemEquip.mItemImg.sprite = UIManager.GetItemSprite(itemBase);

                    mItemEquip.mItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName);

                    mItemEquip.mItemGradeImg.sprite = UIManager.Instance.GetGradeSprite(itemBase.m_eItemGrade);

                    mItemEquip.mItemGrade.text = gs.gsString.GetItemRank((int)itemBase.m_eItemGrade);

                    mItemEquip.mAbility.SetAbility(itemBase.m_iABT_Value, Color.black);
                }
                else if (item.type == (int)gs.ACCESSORY_TYPE.CONSUMABLE || 
                         item.type == (int)gs.ACCESSORY_TYPE.COUPON ||
                         item.type == (int)gs.ACCESSORY_TYPE.FASHION)
                {
                    mItemEquip.mParent.SetActive(false);
                    mItemUse.mParent.SetActive(true);
                    mItemUse.mItemGradeImg.gameObject.SetActive(true);
                    mItemUse.mItemGrade.gameObject.SetActive(true);

                    mItemUse.mItemImg.sprite = UIManager.GetItemSprite(itemBase);

                    mItemUse.mItemName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(itemBase.m_strName);

                    mItemUse.mItemGradeImg.sprite = UIManager.Instance.GetGradeSprite(itemBase.m_eItemGrade);

                    mItemUse.mItemGrade.text = gs.gsString.GetItemRank((int)itemBase.m_eItemGrade);

                    string abilityStr = string.Empty;

                    // Fashion rewards show the set's ability points instead of a count; when the
                    // cast or the set lookup fails, the text stays empty.
                    if (item.type == (int)gs.ACCESSORY_TYPE.FASHION)
                    { //패션이면 갯수 대신 어빌리티 표기
                        ItemFashion fasItem = itemBase as ItemFashion;
                        if (fasItem != null)
                        {//아이템 패션 못들어왔을 때 방어코드
                            FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(fasItem.m_iSetID);
                            if (set != null)
                            {//어빌리티를 갖고 있는 세트가 없을 수도 있으니 방어코드(현재는 없다)
                                abilityStr = string.Format("{0}+{1}", Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43"), set.m_iAbtPoint);
                            }
                        }
                    }
                    else
                    {
                        abilityStr = string.Format("x{0}", (int)item.itemCount);
                    }

                    mItemUse.mItemCnt.text = abilityStr;
                }
            }
        }

        // Starts the 1.5 s effect that OnUpdate uses to switch to the reward panel.
        mIsBoxItemEff = true;
        mBoxItemEffTime = 0;

        mBoxOpenAniObj.SetActive(true);
    }

    public override void OnSubInvoke()
    {
        // Switches back to UGUI, the opposite of the switch made in OnHelp.
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, true);
    }

    public void OnHelp()
    {
        // The help pages are built on the old GUI canvas, so that GUI is enabled first.
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);

        HelpStruct.HELP_BTN_INDEX menuType = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE;

        new UI_HelpImgMain(GuiManager.Instance.Canvas);
        // Builds a 960 by 640 help page scroll opened at the play-rule index.
        new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960f, 640f, 960f, menuType);
    }

    public void OnCourseInfoToolTip()
    {
        // Clicks that hid the bubble in OnUpdate leave this flag false, so the same tap does not
        // reopen it.
        if(mTooltipEnable == false)
        {
            return;
        }

        // The bubble is created once and then reused by reactivating it, until CourseReset drops
        // it.
        if (mToolTip == null)
        {
            mToolTip = UIManager.Instance.CreateToolTipBubble(gameObject.transform, mCourseTooltopBtn.transform.position + new Vector3(0.0f, 120.0f, 0.0f),
            Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2691"),
            false,
            0.0f, 0.0f, 24, false);
        }
        else
        {
            mToolTip.gameObject.SetActive(true);
        }
    }

    public void OnShowComponents()
    {
        // Lists the drop contents for the current box's drop series.
        int chanceListId = Singleton<GambleMatchManager>.Instance.CurCloverBox.mDropSeriesID;
        List<ChanceDropList> dropList = Singleton<ChanceShopDataManager>.Instance.GetListDropList(chanceListId);

        UIManager.Instance.CreateItemListUI(dropList, false);
    }

    public void OnShowCompetitionList()
    {
        mScrollView.ReLoadData(false);
    }

    //-------------------------------------------------------
    // CheckError
    //-------------------------------------------------------
    protected bool ErrorCheck(gs.GAMBLE_FEE_TYPE type, int price)
    {
        // Maps the fee type to a money type, defaulting to star for any fee type not listed.
        // Returns true only when UIManager reports eErrorType_NONE for that money and price.
        NetMessage.eMONEY_TYPE moneyType = NetMessage.eMONEY_TYPE.ET_STAR;
        if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_STAR)
        {
            moneyType = NetMessage.eMONEY_TYPE.ET_STAR;
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_GP)
        {
            moneyType = NetMessage.eMONEY_TYPE.ET_GP_MONEY;
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_HEART)
        {
            moneyType = NetMessage.eMONEY_TYPE.ET_DRINK;
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_CHIP)
        {
            moneyType = NetMessage.eMONEY_TYPE.ET_COIN;
        }

        // 가격 체크
        if (UIManager.Instance.ErrorCheck(moneyType, price) != eErrorType.eErrorType_NONE)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Silent affordability test. Star and GP add free and paid balances, while heart and chip use
    /// a single balance; unlisted fee types always pass. For example, 30 star plus 20 paid star
    /// against a price of 60 returns false.
    /// </summary>
    protected bool PriceCheck(gs.GAMBLE_FEE_TYPE type, int price)
    {
        if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_STAR)
        {
            if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) < price)
            {
                return false;
            }
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_GP)
        {
            if ((Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) < price)
            {
                return false;
            }
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_HEART)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink < price)
            {
                return false;
            }
        }
        else if (type == gs.GAMBLE_FEE_TYPE.FEE_TYPE_CHIP)
        {
            if (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin < price)
            {
                return false;
            }
        }

        return true;
    }
}
