/*
 * One row of a competition list. SetData takes a CUSTOM_MATCH_INFO plus its tournament's system or
 * player timing and fee data, and SetInfo fills the labels once. From then on, Update recomputes
 * each frame the hourly matching slot, the countdown text, and which of the participate,
 * participate-X and enter buttons show. Button handlers open popups, request rankings, register an
 * alarm or send the enter request. The initialized flag set at the end of SetInfo gates both
 * popups, and derived cells can override SetInfo, CheckParticipate and the condition-popup hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using gs;
using DG.Tweening;
using NetMessage;

public class UI_CustomConpetitionBaseCell : InfinityCell
{
    protected NetMessage.CUSTOM_MATCH_INFO m_CustomConpetitionInfo;

    #region [UI Information]
    public UIText m_txtConpetitionName;

    public Image m_imgScale;
    public GameObject m_objScale;

    public Image m_imgCourse;

    public UIText m_txtPlayType;
    public UIText m_txtHoleTee;
    public UIText m_txtGameType;

    public GameObject m_objNoItem;
    public GameObject m_objNoSkill;

    public UIText m_txtParticipate;

    public UIText m_txtTime;

    public UIText m_txtMyParticipate;
    public UIText m_txtMyParticipateOnBtn;
    public UIText m_txtMyParticipateOnXBtn;

    public Image m_imgFeeType;
    public UIText m_txtFee;

    public Button m_btnEnter;
    public Button m_btnRanking;

    public GameObject m_objFee;

    public GameObject m_objParticipateBtn;
    public GameObject m_objEnterBtn;
    public GameObject m_objParticipateXBtn;

    protected TimeSpan m_RemainTime;
    protected TimeSpan m_MatchingTime;
    protected TimeSpan m_OpenTime;


    protected eMONEY_TYPE m_eFeeType;
    protected int m_eFeeAmount;
    
    protected DateTime conpetitionStartTime;
    protected DateTime conpetitionEndTime;

    public GameObject m_objConditionPopup;
    public GameObject[] m_objConditionText = new GameObject[3];
    #endregion
    #region Override Func
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        // A null first item, or one that is not a CUSTOM_MATCH_INFO, leaves the cell as it was.
        if (data[0] == null)
            return;

        m_CustomConpetitionInfo = data[0] as NetMessage.CUSTOM_MATCH_INFO;
        if (m_CustomConpetitionInfo == null)
        {
            return;
        }

        // The times and fee of its kind (the system's competition or a player's; the list adds no row without
        // them), then the row's info, which nothing showed.
        CustomConpetitionSystemOpenControlData dataSystem = CustomConpetitionMgr.Instance.GetSystemGameTypeData(m_CustomConpetitionInfo.tournamentId);
        if (dataSystem != null)
        {
            m_OpenTime = dataSystem.OpenTime;
            m_MatchingTime = dataSystem.MatchingTime;
            m_eFeeType = dataSystem.FeeType;
            m_eFeeAmount = dataSystem.FeeAmount;
        }
        else
        {
            // Player-hosted kinds give only times, using MatchingMaxTime; the fee fields keep
            // whatever values they already held.
            m_OpenTime = CustomConpetitionMgr.Instance.GetUserGameTypeData(m_CustomConpetitionInfo.tournamentId).OpenTime;
            m_MatchingTime = CustomConpetitionMgr.Instance.GetUserGameTypeData(m_CustomConpetitionInfo.tournamentId).MatchingMaxTime;
        }
        SetInfo();
    }
    #endregion

    #region UI Func
    // Get Info
    private bool initialized = false;
    public virtual void SetInfo()
    {
        FRIENDLY_MATCH_REMAKE_TYPE eCheck = FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_MAX;
        PLAY_TYPE ePlayType = PLAY_TYPE.PLAY_TYPE_MAX;
        // The server game mode is split into a remake type and a play type. Remake types other
        // than stroke and team leave the game-type key empty and the outline colour unchanged.
        CustomConpetitionMgr.Instance.ConvertTypeServerToClient((CUSTOMCONPETITION_TYPE)m_CustomConpetitionInfo.gameMode, ref eCheck, ref ePlayType);
        m_txtPlayType.text = CustomConpetitionMgr.Instance.GetLocalPlayType(ePlayType);

        Outline outline = m_txtGameType.GetComponentInParent<Outline>();
        string sKey = string.Empty;
        switch ((FRIENDLY_MATCH_REMAKE_TYPE)eCheck)
        {
            case FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_STROKE:
                sKey = "SOURCECODE_957";
                if (outline != null)
                {
                    outline.effectColor = new Color(0.48f, 1f, 0.19f, 0.3f);
                }
                break;
            case FRIENDLY_MATCH_REMAKE_TYPE.FRIENDLY_MATCH_REMAKE_TYPE_TEAM:
                sKey = "SOURCECODE_958";
                if (outline != null)
                {
                    outline.effectColor = new Color(0.02f, 0.51f, 1f, 0.3f);
                }
                break;
        }

        m_txtGameType.text = LocalizedMgr.Instance.GetLocalText(sKey);

        CCourseIndexEntity CourseIndexEntity;
        // RANDOM_COURSE shows the random-course sprite. A course index of -1, or one CCourseData
        // cannot find, keeps whatever sprite the image already had.
        if (m_CustomConpetitionInfo.courseIndex == CustomConpetitionMgr.Instance.RANDOM_COURSE)
        {
            CourseIndexEntity = null;
            m_imgCourse.sprite = UIManager.GetSprite("Career/img_course_random");
        }
        else if (m_CustomConpetitionInfo.courseIndex != -1)
        {
            CourseIndexEntity = CCourseData.Instance.GetCourseIndexData(m_CustomConpetitionInfo.courseIndex);
            if (CourseIndexEntity != null)
            {
                m_imgCourse.sprite = UIManager.GetSprite(string.Format("Career/{0}", CourseIndexEntity.m_sCourseImage1));
            }
        }

        string sTee = string.Empty;
        string sHole = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_JoinInfo04"), m_CustomConpetitionInfo.holeCount);

        // Tee id 0 fills the tee format with the localized CustomMatch_Open10 text, DISTANCE_TEE
        // uses its own text, and any other id is printed as a number.
        if (m_CustomConpetitionInfo.teeId == 0)
        {
            sTee = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_JoinInfo05"), LocalizedMgr.Instance.GetLocalText("CustomMatch_Open10"));
        }
        else if (m_CustomConpetitionInfo.teeId == CustomConpetitionMgr.Instance.DISTANCE_TEE)
        {
            sTee = LocalizedMgr.Instance.GetLocalText("CustomMatch_Open11");
        }
        else
        {
            sTee = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_JoinInfo05"), m_CustomConpetitionInfo.teeId);
        }

        // 쉬운경기와 HAPPY HOUR는 티 정보를 보이지 않음
        if (m_CustomConpetitionInfo.gameMode == (byte)gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_1P_EASY || m_CustomConpetitionInfo.gameMode == (byte)gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_MS_EASY
            || m_CustomConpetitionInfo.gameMode == (byte)gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_HAPPYHOURSTROKE || m_CustomConpetitionInfo.gameMode == (byte)gs.CUSTOMCONPETITION_TYPE.CUSTOMCONPETITION_TYPE_HAPPYHOURMATCH)
        {
            m_txtHoleTee.text = sHole;
        }
        else
        {
            // Other modes show the hole text and tee text joined by a slash.
            m_txtHoleTee.text = string.Format("{0}/{1}", sHole, sTee);
        }

        m_objNoItem.SetActive(!m_CustomConpetitionInfo.useItem);
        m_objNoSkill.SetActive(!m_CustomConpetitionInfo.useSkill);       

        // The open period runs for m_OpenTime from the server creation time, as converted by
        // TimeManager; UpdateTime recomputes the same end each frame.
        conpetitionStartTime = TimeManager.Instance.SetTime(m_CustomConpetitionInfo.gameCreateTime);
        conpetitionEndTime = conpetitionStartTime + m_OpenTime;

        // Only the Minutes part is kept, so minute is the minute past each hour at which matching
        // slots begin. It is always 0 to 59, as the DateTime constructors in UpdateTime need.
        TimeSpan matchingTime = CustomConpetitionMgr.Instance.GetMatchingTime((NetMessage.eCUSTOM_MATCHING_START)m_CustomConpetitionInfo.matchingStartId);
        minute = matchingTime.Minutes;

        // Initial button state only; Update replaces it from the next frame on.
        if (CustomConpetitionMgr.Instance.IsParticipated(m_CustomConpetitionInfo.matchUniqueId))
        {            
            m_objParticipateBtn.SetActive(false);
            m_objParticipateXBtn.SetActive(false);
            m_objEnterBtn.SetActive(true);
        }
        else
        {
            m_objParticipateBtn.SetActive(CheckParticipate());
            m_objParticipateXBtn.SetActive(!CheckParticipate());
            m_objEnterBtn.SetActive(false);
        }

        // Set before SetFee. OnParticipatePopup and OnConditionPopup do nothing until this point.
        initialized = true;

        SetFee();
    }

    /// <summary>
    /// Returns false with no selected game type and true for a fee of zero or less. Otherwise it
    /// returns false when the matching balance is short and true in every other case, including fee
    /// types not listed. Star and gold compare free plus paid amounts: a fee of 100 STAR with star
    /// 60 and paidStar 30 gives 90 &lt; 100, so false.
    /// </summary>
    public bool CheckFee()
    {
        if (CustomConpetitionMgr.Instance.SelectedGameType == null)
        {
            return false;
        }

        if (m_eFeeAmount <= 0)
        {
            return true;
        }

        //돈이 부족하면
        if (m_eFeeType == eMONEY_TYPE.STAR && RoomManager.Instance.MyPlayer.m_MyInfo.star + RoomManager.Instance.MyPlayer.m_MyInfo.paidStar < m_eFeeAmount)
        {
            return false;
        }
        if (m_eFeeType == eMONEY_TYPE.SMGOLD && RoomManager.Instance.MyPlayer.m_MyInfo.gpMoney + RoomManager.Instance.MyPlayer.m_MyInfo.paidGpMoney < m_eFeeAmount)
        {
            return false;
        }
        if (m_eFeeType == eMONEY_TYPE.HEART && RoomManager.Instance.MyPlayer.m_MyInfo.drink < m_eFeeAmount)
        {
            return false;
        }
        if (m_eFeeType == eMONEY_TYPE.COIN && RoomManager.Instance.MyPlayer.m_MyInfo.coin < m_eFeeAmount)
        {
            return false;
        }

        return true;
    }

    public void SetFee()
    {
        // The fee block shows only for a positive amount, so the activeSelf test below holds
        // exactly then. STAR, SMGOLD and HEART each pick their own icon.
        bool bCheck = m_eFeeAmount <= 0;

        m_objFee.SetActive(!bCheck);

        if (m_objFee.activeSelf)
        {
            string sResoucePath = string.Empty;
            switch (m_eFeeType)
            {
                case eMONEY_TYPE.STAR:
                    sResoucePath = "ios_custom_option_enter_01";
                    break;
                case eMONEY_TYPE.SMGOLD:
                    sResoucePath = "ios_custom_option_enter_00";
                    break;
                case eMONEY_TYPE.HEART:
                    sResoucePath = "ios_custom_option_enter_02";
                    break;
            }

            m_imgFeeType.sprite = UIManager.GetSprite("Custom_Match/" + sResoucePath);
            m_txtFee.text = m_eFeeAmount.ToString();

            // The colour follows the enter button component's enabled flag, not the interactable
            // flag that UpdateTime sets.
            if (m_btnEnter.enabled)
            {
                m_txtFee.color = Color.white;
            }
            else
            {
                m_txtFee.color = gsColor.SmoothRed2;
            }
        }
    }

    /// <summary>
    /// Default used until SetInfo stores the real matching minute.
    /// </summary>
    int minute = 10;
    private void UpdateTime()
    {
        DateTime sCurTm = TimeManager.Instance.GetCurrentTime();
        
        // The first slot is the creation hour with minute swapped in, plus one hour when that
        // minute has already passed: created 14:35 with minute 10 gives 15:10, and with minute 40
        // gives 14:40. basicStartTime is that slot until it arrives, then this hour's slot even if
        // already passed: with minute 10, at 16:05 it is 16:10 ahead, and at 16:20 it is 16:10
        // behind. timeEndTime is the next slot after now.
        DateTime scheduleStartTime = new DateTime(conpetitionStartTime.Year, conpetitionStartTime.Month, conpetitionStartTime.Day, conpetitionStartTime.Hour, minute, 0) + 
            (minute < conpetitionStartTime.Minute ? new TimeSpan(1, 0, 0) : new TimeSpan(0, 0, 0));
        
        //대회시작 정각
        DateTime basicStartTime = sCurTm < scheduleStartTime ? scheduleStartTime : new DateTime(sCurTm.Year, sCurTm.Month, sCurTm.Day, sCurTm.Hour, minute, 0);

        conpetitionEndTime = conpetitionStartTime + m_OpenTime;

        //대회기간 종료
        DateTime matchEndTime = basicStartTime + m_MatchingTime;

        //정각기준 대회기간 종료 시간
        DateTime timeEndTime = basicStartTime + (sCurTm < basicStartTime ? new TimeSpan(0, 0, 0) : new TimeSpan(1, 0, 0));

        // m_iCurrTime counts whole hours from the first slot to basicStartTime, then adds one
        // before the slot or after its matching window, and two within it. With first slot 15:10
        // and matching 5 minutes, at 16:12 basic is 16:10, one hour, inside matching, so 3; at
        // 16:20 it is 2.
        TimeSpan diffTime = basicStartTime - scheduleStartTime;
        m_iCurrTime = Mathf.CeilToInt((float)diffTime.TotalHours); 
        if (basicStartTime > sCurTm)
        {
            m_iCurrTime++;
        }
        else if (sCurTm > basicStartTime + m_MatchingTime)
        {
            m_iCurrTime++;
        }
        else
        {
            m_iCurrTime = m_iCurrTime + 2;
        }

        //대회 종료 확인
        if(conpetitionEndTime < sCurTm || conpetitionEndTime < timeEndTime)
        {
            
            // The row closes once now passes the end or the next slot would fall after it. With
            // start 14:35 and open 3 hours the end is 17:35: at 17:15 the next slot, 18:10, is
            // past the end, so it closes, while at 16:20 the next slot is 17:10 and it stays open.
            m_txtTime.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2597");
            m_btnEnter.interactable = false;
            m_objParticipateBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            m_btnEnter.interactable = true;
            m_objParticipateBtn.GetComponent<Button>().interactable = true;

            //대회시간전
            if (sCurTm < basicStartTime)
            {
                // The branches show minutes left until the slot, until matching ends, or until the
                // next slot. (int)TotalMinutes + 1 rounds up, so 4 min 30 s shows 5.
                m_RemainTime = basicStartTime - sCurTm;
                m_txtTime.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_MathTimeInfo01"), (int)m_RemainTime.TotalMinutes + 1);
            }
            //매칭중
            else if (basicStartTime <= sCurTm && sCurTm <= matchEndTime)
            {
                m_RemainTime = matchEndTime - sCurTm;
                m_txtTime.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_MathTimeInfo05"), (int)m_RemainTime.TotalMinutes + 1);
            }
            //대회접수중
            else
            {
                m_RemainTime = timeEndTime - sCurTm;
                m_txtTime.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_MathTimeInfo01"), (int)m_RemainTime.TotalMinutes + 1);
            }
        }
    }

    protected int m_iFullTime;
    protected int m_iCurrTime;
    /// <summary>
    /// Hook for derived cells, called from Update on each frame the match is closed; empty here.
    /// </summary>
    public virtual void SetConditionPopup()
    {
    }

    /// <summary>
    /// UpdateTime runs first so that CheckParticipate sees this frame's recomputed end time.
    /// </summary>
    void Update()
    {
        UpdateTime();

        // While open, the participate button shows until the match's id is a key in
        // CustomConpetitionParticipateInfoDatas; after that only enter shows and ranking is
        // enabled, and any open condition popup is hidden. Once closed, only the X button shows
        // and ranking is disabled.
        if (CheckParticipate())
        {
            //신청중이 아니면 참가하기로
            if (!CustomConpetitionMgr.Instance.CustomConpetitionParticipateInfoDatas.ContainsKey(m_CustomConpetitionInfo.matchUniqueId))
            {
                m_objParticipateBtn.SetActive(true);
                m_objParticipateXBtn.SetActive(false);
                m_objEnterBtn.SetActive(false);
                m_btnRanking.interactable = false;
            }
            else
            {
                m_objParticipateBtn.SetActive(false);
                m_objParticipateXBtn.SetActive(false);
                m_objEnterBtn.SetActive(true);
                m_btnRanking.interactable = true;
            }

            if (m_objConditionPopup.activeSelf)
            {
                m_objConditionPopup.SetActive(false);
            }
        }
        else
        {
            m_objParticipateBtn.SetActive(false);
            m_objParticipateXBtn.SetActive(true);
            m_objEnterBtn.SetActive(false);
            m_btnRanking.interactable = false;

            SetConditionPopup();
        }

        // Full minus current count, clamped at zero: 5 and 3 print 2, while 2 and 3 print 0. The
        // same text goes on all three labels.
        int iTime = m_iFullTime - m_iCurrTime;
        if (iTime < 0)
        {
            iTime = 0;
        }

        m_txtMyParticipate.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_CountMaching01"), (int)iTime);
        m_txtMyParticipateOnBtn.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_CountMaching01"), (int)iTime);
        m_txtMyParticipateOnXBtn.text = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_CountMaching01"), (int)iTime);
    }

    /// <summary>
    /// Without participation this only opens the participate confirmation. With it, ErrorCheck must
    /// pass for the fee type and amount before the anteroom create request is sent.
    /// </summary>
    public void OnEnter()
    {
        if (!CustomConpetitionMgr.Instance.IsParticipated(m_CustomConpetitionInfo.matchUniqueId))
        {
            OnParticipatePopup();
            return;
        }
         
        eErrorType eReturn = UIManager.Instance.ErrorCheck(m_eFeeType, m_eFeeAmount, true);

        if (eReturn != eErrorType.eErrorType_NONE)
        {
            return;
        }

        CNetwork.Instance.GAME_REQ_CUSTOM_MATCH_ANTEROOM_CREATE(m_CustomConpetitionInfo.matchUniqueId);
    }

    /// <summary>
    /// Open until conpetitionEndTime is earlier than now; equal still counts as open.
    /// </summary>
    public virtual bool CheckParticipate()
    {
        if (conpetitionEndTime < TimeManager.Instance.GetCurrentTime())
        {            
            return false;
        }

        return true;
    }

    /// <summary>
    /// Needs SetInfo to have run and the match not yet joined. The confirmation text is picked by
    /// host type and formats the name label; any other host type leaves it empty. OK calls
    /// OnParticipate, and cancel does nothing.
    /// </summary>
    public void OnParticipatePopup()
    {
        if (!initialized) return;

        if (CustomConpetitionMgr.Instance.IsParticipated(m_CustomConpetitionInfo.matchUniqueId))
        {
            return;
        }

        string sConfirm = string.Empty;
        switch ((CUSTOMCONPETITION_HOST_TYPE)m_CustomConpetitionInfo.matchHostType)
        {
            case CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_SYSTEM:
                sConfirm = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_MathJoin04"), m_txtConpetitionName.text);
                break;
            case CUSTOMCONPETITION_HOST_TYPE.CUSTOMCONPETITION_HOST_TYPE_USER:
                sConfirm = string.Format(LocalizedMgr.Instance.GetLocalText("CustomMatch_MathJoin02"), m_txtConpetitionName.text);
                break;
        }

        UIManager.Instance.OnYesNo(sConfirm,
            null, ConstEHeader.EHTYPE.EHTYPE_OK_CANCEL, ConstEHeader.EHTYPE.EHTYPE_OK_CANCEL, new UnityEngine.Events.UnityAction(OnParticipate),
            new UnityEngine.Events.UnityAction(OnParticipateCancel), null, null, false, null, ConstEHeader.EHTYPE.EHTYPE_OK_CANCEL);
    }

    public void OnParticipateCancel()
    {
        
    }

    /// <summary>
    /// Joining from this cell only registers an alarm for the match's unique id with
    /// CustomConpetitionMgr.
    /// </summary>
    public void OnParticipate()
    {
        CustomConpetitionMgr.Instance.AddAlarm(m_CustomConpetitionInfo.matchUniqueId);
    }

    /// <summary>
    /// Works only while open. System tournaments with a guild condition request the guild ranking;
    /// all others, including player-hosted ones, request the plain ranking.
    /// </summary>
    public void OnRankPopup()
    {
        if (CheckParticipate())
        {
            CustomConpetitionSystemOpenControlData dataSystem = CustomConpetitionMgr.Instance.GetSystemGameTypeData(m_CustomConpetitionInfo.tournamentId);
            if (dataSystem != null && dataSystem.IsGuildCondition())
            {
                CNetwork.Instance.GAME_REQ_CUSTOM_MATCH_RANKING_GUILD(m_CustomConpetitionInfo.matchUniqueId);
            }
            else
            {
                CNetwork.Instance.GAME_REQ_CUSTOM_MATCH_RANKING(m_CustomConpetitionInfo.matchUniqueId);
            }
            
        }
    }

    /// <summary>
    /// Reuses an existing reward popup or pushes it from its prefab path, then initializes it with
    /// true.
    /// </summary>
    public void OnRewardPopup()
    {
        UI_CustomRewardPopup popup = UIManager.Instance.GetUIBase<UI_CustomRewardPopup>();
        if (popup == null)
        {
            popup = UIManager.Instance.Push<UI_CustomRewardPopup>("Custom_Match/match_popup_01");
        }

        popup.Init(true);
    }

    /// <summary>
    /// True while a DOTween tween has the popup's RectTransform as its target.
    /// </summary>
    public bool IsWindowTweening()
    {
        return DOTween.IsTweening(m_objConditionPopup.GetComponent<RectTransform>());
    }

    /// <summary>
    /// Shows the condition popup at full alpha, then after a 3 s delay fades it out over 0.3 s and
    /// hides it through OffConditionPopup. Ignored before SetInfo or while a RectTransform tween
    /// runs.
    /// </summary>
    public virtual void OnConditionPopup()
    {
        if (!initialized) return;

        if (IsWindowTweening()) return;

        m_objConditionPopup.SetActive(true);

        m_objConditionPopup.GetComponent<CanvasGroup>().gameObject.SetActive(true);
        m_objConditionPopup.GetComponent<CanvasGroup>().alpha = 1;

        m_objConditionPopup.GetComponent<CanvasGroup>().DOFade(0f, 0.3f).SetDelay(3f).OnComplete(OffConditionPopup);
    }

    public virtual void OffConditionPopup()
    {
        // Killing without completing stops the fade without firing its OnComplete again. Alpha is
        // left as is, and OnConditionPopup resets it to 1.
        m_objConditionPopup.GetComponent<CanvasGroup>().DOKill(false);

        m_objConditionPopup.GetComponent<CanvasGroup>().gameObject.SetActive(false);
        m_objConditionPopup.SetActive(false);
    }
    #endregion

}
