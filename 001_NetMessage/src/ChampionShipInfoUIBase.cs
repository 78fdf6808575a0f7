/*
 * Fills a championship match info panel and keeps its start area in step with the match's current
 * phase. SetUI stores the match and resolves its tournament and course data through the managers.
 * It then writes the title, course, hole and tee, wind range and temperature labels, and calls
 * SetMatchStateUI. SetMatchStateUI resets the start area, stops any running OnTimer coroutine and
 * sets up the buttons, cost and texts for the phase; phases with a deadline start OnTimer, which
 * counts down and calls SetMatchStateUI again when the time runs out. The nested serializable
 * LimitInfoUI classes each show or hide one restriction block from the selected match's course
 * info, and subclasses drive them after SetUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetMessage;

/// <summary>
/// Subclasses override SetUI, call the base first, then fill their own reward, score and rank
/// labels.
/// </summary>
public class ChampionShipInfoUIBase : MonoBehaviour
{

    #region INFOUI
    public UIText Title;
    public UIText CourseNameText;
    public Image  CourseImage;
    public UIText HoleText;
    public UIText WindText;
    public UIText TemperatureText;
    public UIText ScoreText;
    public UIText RankText;
    #endregion

    /// <summary>
    /// Set by SetUI and read by SetMatchStateUI and, through it, OnTimer, so SetUI must run before
    /// either of them or m_Match.MatchIndex is read from null.
    /// </summary>
    protected GrandChampionShipMatchInfo m_Match;

    /// <summary>
    /// Cached by SetUI for the course the manager reports as selected, not looked up from the match
    /// passed in; protected so subclasses can read them after base.SetUI.
    /// </summary>
    protected Tournament mTour = null;
    protected CCourseDataEntity mCourseData = null;
    protected CCourseIndexEntity mCourseIndexData = null;  
    public virtual void SetUI(GrandChampionShipMatchInfo match)
    {
        m_Match = match;

        Title.text = LocalizedMgr.Instance.GetLocalText(match.MatchTitle);

        GrandChampionShipCourseInfo courseInfo = GrandChampionShipManager.Instance.GetSelectMatchCourseInfo();

        // Each lookup feeds the next: course info gives the tournament, its preset gives the
        // course data, and its course index gives the entry holding the map image name.
        mTour = DivisionManager.Instance.GetTournament(courseInfo.TournamentIndex);
        mCourseData = CCourseData.Instance.GetCourseData(mTour.m_CoursePreset);
        mCourseIndexData = CCourseData.Instance.GetCourseIndexData(mCourseData.m_nCourseIndex);  

        CourseNameText.text = LocalizedMgr.Instance.GetLocalText(mCourseData.m_sCourseName);

        CourseImage.sprite = UIManager.GetSprite(string.Format("Career/{0}", mCourseIndexData.m_sCourseMapImage));

        // Starting at the opposite extremes lets the first hole read replace both values; if no
        // hole is read (hole count 0, or every index skipped or failing), the labels show
        // float.MaxValue and float.MinValue.
        float minWind = float.MaxValue;
        float maxWind = float.MinValue;

        for (int i = 0; i < mTour.m_byHoleCount; i++)
        {
            // m_byStartHole holds a 1-based start hole per round; subtracting 1 and adding i walks
            // the played holes in order, and % 18 wraps past the last hole. Example: start hole 10
            // with 18 holes gives indices 9 to 17, then 0 to 8.
            int rWhereStartValue  = mTour.m_byStartHole[LobbyActionMgr.Instance.SelectRoundIndex] -1 + i ;
            int iHoleIndex = rWhereStartValue % 18 ;

            // C# % keeps the sign of the left operand, so a start hole of 0 yields -1 on the first
            // pass; such indices are skipped instead of indexing the hole array.
            if( iHoleIndex < 0 || iHoleIndex >= 18)
            {
                continue;
            }
            // A hole array shorter than the computed index throws here; the catch logs the index
            // and the loop moves on, so the wind range covers only the holes that could be read.
            try
            {

                if (mCourseData.m_CHoleData[iHoleIndex].m_nMinWindVelocity < minWind)
                {
                    minWind = mCourseData.m_CHoleData[iHoleIndex].m_nMinWindVelocity;
                }

                if (maxWind < mCourseData.m_CHoleData[iHoleIndex].m_nMaxWindVelocity)
                {
                    maxWind = mCourseData.m_CHoleData[iHoleIndex].m_nMaxWindVelocity;
                }
            }
            catch
            {
                Singleton<LogManager>.Instance.LogUnity("!!!!!!!!!!!!!!!!!!!!!!!!!!!! Hole : " + iHoleIndex);
            }
        }

        string minValue = string.Format("{0}", minWind);
        string maxValue = string.Format("{0}", maxWind);
        
        // The hole count fills the localized hole format; the tee position comes from the game
        // info for m_Match and is followed by a localized suffix.
        string sHoleText = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2622"), mTour.m_byHoleCount);
        NetMessage.GRAND_CHAMPION_GAMEINFO gameInfo = GrandChampionShipManager.Instance.GetChampionShipGameInfo(m_Match.MatchIndex);
        string sTeeText = string.Format("{0}{1}", gameInfo.teePosition, LocalizedMgr.Instance.GetLocalText("strkey_T"));
        HoleText.text = string.Format("{0} {1}", sHoleText, sTeeText);
        // Wind shows "min ~ max" plus a localized unit inside the localized wind format;
        // temperature is converted by CUnitManager.GetTemperatureValue before its unit is
        // appended.
        WindText.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2623"),
                                      string.Format("{0} ~ {1}{2}", minValue, maxValue, LocalizedMgr.Instance.GetLocalText("SOURCECODE_159")));
        TemperatureText.text = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2624"),
                                                string.Format("{0}{1}",CUnitManager.Instance.GetTemperatureValue( (float) mCourseData.m_nTemperature),LocalizedMgr.Instance.GetLocalText("SOURCECODE_157")));

        m_SubTitle.text = LocalizedMgr.Instance.GetLocalText(m_Match.MatchSubTitle);

        // Runs last because it reads m_Match, which is assigned at the top of this method.
        SetMatchStateUI();
    }

    #region INFO
    public UIText m_TryCountText;
    public UIText m_TimerText;
    public Button m_StartBtn;
    public GameObject m_StartBtnBottomObj;
    public GameObject m_TimerObj;
    public UIText m_TimerTitle;
    public UIText m_RoundText;
    public GameObject m_CostObj;
    public Image m_CostImage;
    public UIText m_CostText;
    public GameObject m_StartObj;
    public GameObject m_ExplanationObj;
    public UIText m_ExplanationText;
    public UIText m_SubTitle;
    #endregion


    /// <summary>
    /// The phase comes from the manager's selected match, while the try count and fee come from
    /// m_Match's indices. Each call starts from one baseline (start button and start area shown,
    /// explanation and bottom object hidden), so each case only turns on what its phase needs;
    /// phases not listed in the switch keep just that baseline.
    /// </summary>
    public virtual void SetMatchStateUI()
    {
        GrandChampionShipManager.eMatchState eMatchState = GrandChampionShipManager.Instance.GetPreGrandMatchState(GrandChampionShipManager.Instance.SelectChampionShipMatch);
        NetMessage.GRANDCHAMPION_ROUND roundInfo = GrandChampionShipManager.Instance.GetGrandChampionRound(m_Match.MatchIndex);
        GrandChampionShipFeeInfo feeInfo = GrandChampionShipManager.Instance.GetFeeInfo(m_Match.FeeIndex);
        // No round record counts as zero attempts used.
        int iRoundValue = (roundInfo != null) ? roundInfo.trycount : 0;

        // Shows remaining over allowed attempts: EntryCount 3 with trycount 1 gives "2 / 3".
        m_TryCountText.text = string.Format("{0} / {1}", feeInfo.EntryCount - iRoundValue, feeInfo.EntryCount);
        m_StartBtn.gameObject.SetActive(true);
        m_StartObj.SetActive(true);
        m_ExplanationText.gameObject.SetActive(false);
        m_ExplanationObj.SetActive(false);
        m_StartBtnBottomObj.SetActive(false);
        // Stopping by name only affects coroutines started by name, which is how every OnTimer
        // here is started; without this, a re-evaluation would leave an older countdown running
        // next to the new one.
        StopCoroutine("OnTimer");
        switch (eMatchState)
        {
            case GrandChampionShipManager.eMatchState.BEFORE_OPEN:
                // Counts down to the end time the manager returns for this match with MAX as the
                // phase argument; the used-up and CLEAN branches use the same call.
                DateTime openEndTime = GrandChampionShipManager.Instance.GetStateEndTime(GrandChampionShipManager.Instance.SelectChampionShipMatch, GrandChampionShipManager.eMatchState.MAX);
                m_CostObj.SetActive(false);
                m_TimerTitle.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2603", true);
                StartCoroutine("OnTimer", openEndTime);
                break;
            case GrandChampionShipManager.eMatchState.OPEN:

                //시도 횟수 소진
                m_StartBtn.gameObject.SetActive(true);
                // Once attempts reach EntryCount the button stays visible but cannot be pressed.
                if (iRoundValue >= feeInfo.EntryCount)
                {
                    m_TimerTitle.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2606", true);
                    m_RoundText.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2633");
                    m_StartBtn.interactable = false;
                    m_CostObj.SetActive(false);
                    DateTime tryCountOutEndTime = GrandChampionShipManager.Instance.GetStateEndTime(GrandChampionShipManager.Instance.SelectChampionShipMatch, GrandChampionShipManager.eMatchState.MAX);
                    StartCoroutine("OnTimer", tryCountOutEndTime);
                }
                else
                {
                    GrandChampionShipManager.eAdmissionType admissionType = GrandChampionShipManager.eAdmissionType.MAX;
                    // admissionType starts as MAX and is set through ref; if the manager leaves it
                    // at MAX, neither case runs and only the timer below is started.
                    DateTime admissionEndTime = GrandChampionShipManager.Instance.GetAdmissionEndTime(GrandChampionShipManager.Instance.SelectChampionShipMatch, ref admissionType);
                    switch (admissionType)
                    {
                        case GrandChampionShipManager.eAdmissionType.ADMISSION:

                            // This fee info is read again from the selected match's FeeIndex, not
                            // from m_Match.
                            GrandChampionShipFeeInfo admitionCost = GrandChampionShipManager.Instance.GetFeeInfo(GrandChampionShipManager.Instance.SelectChampionShipMatch.FeeIndex);
                            m_StartBtnBottomObj.SetActive(true);
                            // The fee arrays are indexed by the attempts already used, so the
                            // first entry is priced by element 0 and the second by element 1;
                            // iRoundValue is below EntryCount here because of the enclosing check.
                            if (admitionCost.FeeType[iRoundValue] == gs.eREWARD_TYPE.REWARD_NONE)
                            {
                                m_CostImage.gameObject.SetActive(false);
                                m_CostText.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_663");
                            }
                            else
                            {
                                Sprite costIcon = UIManager.GetItemSprite(admitionCost.FeeType[iRoundValue], admitionCost.FeeValue[iRoundValue], false);
                                m_CostImage.sprite = costIcon;
                                m_CostText.text = admitionCost.FeeCount[iRoundValue].ToString();
                            }

                            m_CostObj.SetActive(true);
                            m_TimerTitle.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2662", true);
                            m_RoundText.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2631");
                            m_StartBtn.interactable = true;
                            break;
                        case GrandChampionShipManager.eAdmissionType.WAIT:

                            m_TimerTitle.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2663", true);
                            m_RoundText.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2632");
                            m_StartBtn.interactable = false;
                            m_CostObj.SetActive(false);
                            break;
                    }

                    // Admission and waiting share this countdown; when it expires, OnTimer
                    // re-evaluates, which can move the panel from waiting to admission.
                    StartCoroutine("OnTimer", admissionEndTime);
                }
                break;
            case GrandChampionShipManager.eMatchState.CLEAN:
                DateTime runningEndTime = GrandChampionShipManager.Instance.GetStateEndTime(GrandChampionShipManager.Instance.SelectChampionShipMatch, GrandChampionShipManager.eMatchState.MAX);
                m_StartBtn.gameObject.SetActive(true);
                m_StartBtn.interactable = false;
                m_CostObj.SetActive(false);
                m_TimerTitle.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2609");
                m_RoundText.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2638");
                StartCoroutine("OnTimer", runningEndTime);
                break;
            // FINISH and the LOCK phases hide the start area, show explanation text and start no
            // timer, so the panel stays as it is until SetMatchStateUI is called again from
            // elsewhere.
            case  GrandChampionShipManager.eMatchState.FINISH:
                m_StartBtn.gameObject.SetActive(false);
                m_ExplanationText.gameObject.SetActive(true);
                m_StartObj.SetActive(false);
                m_ExplanationObj.SetActive(true);
                m_ExplanationText.text              = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2638");
                break;
            case  GrandChampionShipManager.eMatchState.LOCK_GRADE:
                m_StartBtn.gameObject.SetActive(false);
                m_ExplanationText.gameObject.SetActive(true);
                m_StartObj.SetActive(false);
                m_ExplanationObj.SetActive(true);
                m_ExplanationText.text              = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2636");
                break;
            case GrandChampionShipManager.eMatchState.LOCK_CUTOFF:
                m_StartBtn.gameObject.SetActive(false);
                m_ExplanationText.gameObject.SetActive(true);
                m_StartObj.SetActive(false);
                m_ExplanationObj.SetActive(true);
                m_ExplanationText.text              = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2637");
                break;
            case GrandChampionShipManager.eMatchState.LOCK_PRE_MATCH_EMPTY :
                m_StartBtn.gameObject.SetActive(false);
                m_ExplanationText.gameObject.SetActive(true);
                m_StartObj.SetActive(false);
                m_ExplanationObj.SetActive(true);
                m_ExplanationText.text              = LocalizedMgr.Instance.GetLocalText("SOURCECODE_2666");
                break;
            case  GrandChampionShipManager.eMatchState.LOCK_RANK:
                m_StartBtn.gameObject.SetActive(false);
                m_ExplanationText.gameObject.SetActive(true);
                m_StartObj.SetActive(false);
                m_ExplanationObj.SetActive(true);
                // FinalRank fills the localized format.
                m_ExplanationText.text              = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2643"), GrandChampionShipManager.Instance.FinalRank);
                break;
        }
    }
    

    /// <summary>
    /// Recomputes the remaining time from TimeManager on each tick rather than counting down a
    /// stored value. Hours come from TotalHours cast to int, so days fold in: 1 day 3 h 5 min 9 s
    /// shows "27:05:09". If the end time has already passed, it exits without touching the text.
    /// </summary>
    IEnumerator OnTimer(DateTime endTime)
    {
        while (true)
        {
            TimeSpan remainTime = endTime - TimeManager.Instance.GetCurrentTime();
            if (remainTime.Ticks <= 0)
                break;

            m_TimerText.text = string.Format("{0}:{1:D2}:{2:D2}", (int)remainTime.TotalHours, remainTime.Minutes, remainTime.Seconds);

            // The realtime wait keeps ticking when Time.timeScale is zero; the half-second period
            // keeps the seconds display from lagging by a full second.
            yield return new WaitForSecondsRealtime(0.5f);
        }

        // 타이머가 종료되면 구간을 재판정하자!
        SetMatchStateUI();

        yield break;
    }

    /// <summary>
    /// Button entry point; pushes the "Match/Match" UI onto UIManager.
    /// </summary>
    public void OnGrandMatchStart()
    { 
        OnMatch();
    }

    void OnMatch()
    {
        UIManager.Instance.Push<UI_PVPMatch_UGUI>("Match/Match");
    }

    /// <summary>
    /// Base for the restriction blocks; serializable so Unity fills subclass fields from the
    /// inspector. Its SetEnable and SetUI do nothing, and subclasses call them first and then act.
    /// </summary>
    [System.Serializable]
    public class ChampionShipLimitInfoUI
    {
        public virtual void SetEnable(bool enable)
        {
            
        }
        public virtual void SetUI()
        {

        }
    }

    [System.Serializable]
    public class ChampionShipLimitInfoUI_Distance : ChampionShipLimitInfoUI
    {
        public GameObject m_Obj;
        public UIText m_Text;

        public override void SetEnable(bool enable)
        {
            base.SetEnable(enable);
            m_Obj.gameObject.SetActive(enable);
        }

        /// <summary>
        /// Shows the block only when the selected course's tournament runs in distance event mode;
        /// m_iEventType is passed to the distance formatter.
        /// </summary>
        public override void SetUI()
        {
            base.SetUI();

            GrandChampionShipCourseInfo courseInfo = GrandChampionShipManager.Instance.GetSelectMatchCourseInfo();

            Tournament tour = DivisionManager.Instance.GetTournament(courseInfo.TournamentIndex);
            if (tour.m_eEventMode == gs.EVENTMATCH_EVENT_MODE.EVENT_MODE_DISTANCE)
            {
                SetEnable(true);
                m_Text.text     = CUnitManager.Instance.GetDistanceString(tour.m_iEventType);
            }
            else
            {
                SetEnable(false);
            }
        }
    }

    [System.Serializable]
    public class ChampionShipLimitInfoUI_CutOff : ChampionShipLimitInfoUI
    {
        public GameObject m_Obj;
        public UIText m_Text;

        /// <summary>
        /// Created lazily on the first SetUI and kept, so later SetUI calls reuse one bubble.
        /// </summary>
        private UIToolTipBubble m_ToolTip;
        private RectTransform   mToolTipRect;

        public override void SetEnable(bool enable)
        {
            base.SetEnable(enable);
            m_Obj.gameObject.SetActive(enable);
        }

        public override void SetUI()
        {
            base.SetUI();

            GrandChampionShipCourseInfo courseInfo = GrandChampionShipManager.Instance.GetSelectMatchCourseInfo();
            NetMessage.GRAND_CHAMPION_GAMEINFO gameInfo = GrandChampionShipManager.Instance.GetChampionShipGameInfo(GrandChampionShipManager.Instance.SelectChampionShipMatch.MatchIndex);
            // The cutoff comes from the course's CutScore and the tee position in the selected
            // match's game info, the same way ChampionShipInfoUI_Normal computes it for its pass
            // badges.
            int iCutOffValue = GrandChampionShipManager.Instance.GetCutOff(courseInfo.CutScore, gameInfo.teePosition);
            m_Text.text = CUtil.Instance.GetScoreToString(iCutOffValue);

            if (m_ToolTip == null)
            {
                UI_GrandChampionShip_Start  mUI = UIManager.Instance.GetUIBase<UI_GrandChampionShip_Start>();
                // Parented under the UI_GrandChampionShip_Start transform and hidden until shown.
                m_ToolTip = UIManager.Instance.CreateToolTipBubble(mUI.gameObject.transform, Vector3.zero, string.Empty, false);
                mToolTipRect = m_ToolTip.GetComponent<RectTransform>();

                m_ToolTip.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Needs SetUI to have run first, since that creates the bubble and its rect. Puts the
        /// bubble at the block's world position, then raises its anchored position by 60 units
        /// before showing the localized text.
        /// </summary>
        public void ShowCutOffToolTip()
        {
            mToolTipRect.position = m_Obj.transform.position;
            mToolTipRect.anchoredPosition += new Vector2(0, 60f);
            m_ToolTip.OnShowToolTip(LocalizedMgr.Instance.GetLocalText("SOURCECODE_2635"), true, 5.0f);
        }
    }

    [System.Serializable]
    public class ChampionShipLimitInfoUI_ItemSkill : ChampionShipLimitInfoUI
    {
        public GameObject m_Obj;
        public GameObject m_ItemObj;
        public GameObject m_LineObj;
        public GameObject m_SkillObj;

        public override void SetEnable(bool enable)
        {
            base.SetEnable(enable);
            m_Obj.gameObject.SetActive(enable);
        }

        /// <summary>
        /// Item and skill icons follow their flags, the divider appears only when both do, and the
        /// whole block is hidden when neither restriction applies.
        /// </summary>
        public override void SetUI()
        {
            base.SetUI();

            GrandChampionShipCourseInfo courseInfo = GrandChampionShipManager.Instance.GetSelectMatchCourseInfo();
            m_LineObj.SetActive(courseInfo.NoItem && courseInfo.NoSkill);
            m_ItemObj.SetActive(courseInfo.NoItem);
            m_SkillObj.SetActive(courseInfo.NoSkill);

            if (!courseInfo.NoItem && !courseInfo.NoSkill)
            {
                SetEnable(false);
            }
            else
            {
                SetEnable(true);
            }

        }
    }

    #region INFO_FUN

    public void OnMyRankToolTip()
    {
    }

    /// <summary>
    /// Empty virtual hook for subclasses.
    /// </summary>
    public virtual void SetLimitInfoUI()
    {

    }

    #endregion
}
