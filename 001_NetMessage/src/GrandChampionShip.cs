/*
 * Drives one entry of the grand championship match list. SetData asks the manager for the match's
 * state and switches the row between its locked, open, finished and maintenance layouts, setting
 * the countdown end time and restarting the Timer coroutine wherever a countdown is shown.
 * SetRoundInfoUI then fills the score or rank and the reward badge from the player's round. When a
 * countdown runs out, Timer calls SetData again so the row moves to its next state; for a final
 * match leaving maintenance into FINISH, it first requests fresh state info from the server.
 * OnGrandMatchInfo and OnReward open the match or request its reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;


/// <summary>
/// 그랜드 챔피언쉽 리스트 클래스
/// </summary>
public class GrandChampionShip : MonoBehaviour
{
    /// <summary>
    /// 대회 제목
    /// </summary>
    public UIText m_Title;
    /// <summary>
    /// 스케줄(ex.1일차, 예선)
    /// </summary>
    public UIText m_DayText;

    /// <summary>
    /// 진행중인 대회 표시 Line
    /// </summary>
    public Image m_BGLine;
    /// <summary>
    /// LINE 또는 파티클 이펙트 obj
    /// </summary>
    public GameObject m_OpenEffectObj;

    /// <summary>
    /// 펄스패스 여부 표시용 obj
    /// </summary>
    public GameObject m_FinishObj;
    /// <summary>
    /// 패스 fail 이미지
    /// </summary>
    public Image m_FinishImg;

    /// <summary>
    /// 보상 여부 표시
    /// </summary>
    public GameObject m_RewardObj;
    /// <summary>
    /// 풀패스 에 따른 다음매치 체크 오브젝트
    /// </summary>
    public UIText m_NextMatchObj;

    /// <summary>
    /// 랭크 정보 obj
    /// </summary>
    public GameObject m_RankObj;
    /// <summary>
    /// 랭크 정보 배경(타입에따라 변경)
    /// </summary>
    public Image m_RankBG;
    /// <summary>
    /// 랭크 text
    /// </summary>
    public UIText m_RankText;

    /// <summary>
    /// 잠금상태 표시용 obj
    /// </summary>
    public GameObject m_LockObj;
    /// <summary>
    /// 잠김 이유 표시용 obj
    /// </summary>
    public GameObject m_LockExplanationObj;
    /// <summary>
    /// 잠김 이유 표시용 text
    /// </summary>
    public UIText m_LockExplanation;
    /// <summary>
    /// 정비중 obj
    /// </summary>
    public GameObject m_CleanObj;
    /// <summary>
    /// 타이머 영역 obj
    /// </summary>
    public GameObject m_TimerObj;
    /// <summary>
    /// 타이머 설명 text
    /// </summary>
    public UIText m_TimerExplanation;
    /// <summary>
    /// 타이머 text
    /// </summary>
    public UIText m_TimerText;

    /// <summary>
    /// Looping fade on the open-match line. It is kept so that SetData can kill it before laying
    /// the row out again, so a refresh doesn't start a second fade on top of the first.
    /// </summary>
    private Tween m_AlphaTween;
    /// <summary>
    /// Countdown target read by Timer; each state branch sets it from GetStateEndTime before the
    /// coroutine is restarted.
    /// </summary>
    private DateTime m_EndTime = new DateTime();
    private GrandChampionShipMatchInfo m_MatchInfo;
    /// <summary>
    /// Stays MAX until SetData runs; Timer and OnGrandMatchInfo both read it.
    /// </summary>
    private GrandChampionShipManager.eMatchState m_CurrentState = GrandChampionShipManager.eMatchState.MAX;

    /// <summary>
    /// Finish badge sprites, loaded once in Awake and swapped into m_FinishImg by the FINISH
    /// branch.
    /// </summary>
    private Sprite mFinishPass;
    private Sprite mFinishFail;
    private Sprite mFinishEmpty;

    private void Awake()
    {
        mFinishPass = UIManager.GetSprite( "Grand_championship/ios_grand_list_icon_pass" );
        mFinishFail = UIManager.GetSprite( "Grand_championship/ios_grand_list_icon_fail" );
        mFinishEmpty = UIManager.GetSprite( "Grand_championship/ios_grand_list_icon_end" );
    }

    public void SetData( GrandChampionShipMatchInfo info )
    {
        m_MatchInfo = info;
        m_CurrentState = Singleton<GrandChampionShipManager>.Instance.GetGrandMatchState( m_MatchInfo );

        // Kill(false) stops the running fade without jumping it to its end colour, so a row
        // leaving OPEN stops pulsing.
        if ( m_AlphaTween != null ) m_AlphaTween.Kill( false );

        m_Title.text = Singleton<LocalizedMgr>.Instance.GetLocalText( m_MatchInfo.MatchTitle );
        m_DayText.text = Singleton<LocalizedMgr>.Instance.GetLocalText( m_MatchInfo.MatchSubTitle );
        // The line and the open effect are hidden for every state and shown again only in the OPEN
        // branch.
        m_BGLine.gameObject.SetActive( false );
        m_OpenEffectObj.SetActive( false );

        //각 상황별 객체 셋팅
        switch ( m_CurrentState )
        {
            #region 잠금상태
        // A locked final names FinalRank in its explanation. Any other locked match names the
        // title of the match whose MatchIndex is one lower, or shows no explanation when no such
        // match exists.
        case GrandChampionShipManager.eMatchState.BEFORE_OPEN:

            m_FinishObj.SetActive( false );
            m_CleanObj.SetActive( false );
            m_LockObj.SetActive( true );
            if ( m_MatchInfo.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL )
            {
                m_LockExplanationObj.SetActive( true );
                m_LockExplanation.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2605"), Singleton<GrandChampionShipManager>.Instance.FinalRank );
            }
            else
            {
                //앞에있는 매치를 참조해서 잠금문구 셋팅.
                var lastInfo = Singleton<GrandChampionShipManager>.Instance.GrandMatchList.Find( rx => rx.MatchIndex == m_MatchInfo.MatchIndex - 1 );
                if ( lastInfo == null )
                {
                    m_LockExplanationObj.SetActive( false );
                }
                else
                {
                    m_LockExplanationObj.SetActive( true );
                    string lastMatchTitle = Singleton<LocalizedMgr>.Instance.GetLocalText( lastInfo.MatchTitle );
                    m_LockExplanation.text = string.Format( Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2604"), lastMatchTitle );
                }
            }
            m_EndTime = Singleton<GrandChampionShipManager>.Instance.GetStateEndTime( m_MatchInfo, m_CurrentState );
            m_TimerObj.SetActive( true );
            m_TimerExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2603");
            // Stopping by name ends a Timer started earlier by name, so only one countdown runs
            // per row.
            StopCoroutine( "Timer" );
            StartCoroutine( "Timer", m_TimerText );
            #endregion
            break;
            #region 진행상태
        case GrandChampionShipManager.eMatchState.OPEN:

            m_FinishObj.SetActive( false );
            m_LockObj.SetActive( false );
            m_CleanObj.SetActive( false );

            m_RankObj.SetActive( true );

            m_TimerObj.SetActive( true );
            m_EndTime = Singleton<GrandChampionShipManager>.Instance.GetStateEndTime( m_MatchInfo, m_CurrentState );
            m_TimerExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2602");
            StopCoroutine( "Timer" );
            StartCoroutine( "Timer", m_TimerText );
            // Fades the line's colour toward alpha 0.2 over 2 seconds and back again, endlessly,
            // because -1 loops with Yoyo reverses each cycle.
            m_AlphaTween = m_BGLine.DOColor( new Color( 1f, 1f, 1f, 0.2f ), 2f );
            m_AlphaTween.SetLoops(-1, LoopType.Yoyo );
            m_BGLine.gameObject.SetActive(true);
            m_OpenEffectObj.SetActive( true );
            break;
            #endregion
            #region 종료상태
        // Finished rows show no countdown. The badge comes from the manager's cut-off result, and
        // the next-match text is shown only in the pass case.
        case GrandChampionShipManager.eMatchState.FINISH:
            {
                m_LockObj.SetActive( false );
                m_TimerObj.SetActive( false );
                m_CleanObj.SetActive( false );
                m_FinishObj.SetActive( true );

                // LOCK_PRE_MATCH_EMPTY maps to the empty badge, LOCK_CUTOFF and LOCK_RANK map to
                // the fail badge, and every other result maps to pass.
                var state = Singleton<GrandChampionShipManager>.Instance.GetGrandMatchCutOff( m_MatchInfo );
                switch ( state )
                {
                case GrandChampionShipManager.eMatchState.LOCK_PRE_MATCH_EMPTY:
                    m_NextMatchObj.gameObject.SetActive( false );
                    m_FinishImg.sprite = mFinishEmpty;
                    break;
                case GrandChampionShipManager.eMatchState.LOCK_CUTOFF:
                case GrandChampionShipManager.eMatchState.LOCK_RANK:
                    m_FinishImg.sprite = mFinishFail;
                    m_NextMatchObj.gameObject.SetActive( false );
                    break;
                default:
                    m_FinishImg.sprite = mFinishPass;
                    m_NextMatchObj.gameObject.SetActive( true );
                    break;
                }
                m_EndTime = Singleton<GrandChampionShipManager>.Instance.GetStateEndTime( m_MatchInfo, m_CurrentState );
                // The Timer is stopped and not restarted, so no later SetData call comes from this
                // row's countdown.
                StopCoroutine( "Timer" );
            }

            break;
            #endregion
            #region 정비중
        // Maintenance shows its own panel with a countdown to the end of the CLEAN state.
        case GrandChampionShipManager.eMatchState.CLEAN:
            {
                m_LockObj.SetActive( false );
                m_TimerObj.SetActive( true );
                m_FinishObj.SetActive( false );
                m_CleanObj.SetActive( true );
                m_EndTime = Singleton<GrandChampionShipManager>.Instance.GetStateEndTime( m_MatchInfo, m_CurrentState );
                m_TimerExplanation.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2609");
                StopCoroutine( "Timer" );
                StartCoroutine( "Timer", m_TimerText );
            }
            break;
            #endregion
        }

        // Round info is filled after the state layout in every case, including a state that none
        // of the switch branches handles.
        SetRoundInfoUI();
    }
    /// <summary>
    /// 라운드 정보 표시하는 메서드.
    /// </summary>
    private void SetRoundInfoUI()
    {
        // round may be null when the player has no round for this match; the last else branch then
        // shows "-" and hides the reward badge.
        var round = Singleton<GrandChampionShipManager>.Instance.GetGrandChampionRound( m_MatchInfo.MatchIndex );
        // NORMAL rows get the score background and FINAL rows get the ranking background; any
        // other type keeps its current sprite.
        switch ( m_MatchInfo.MatchType )
        {
        case GrandChampionShipMatchInfo.eMatchType.NORMAL:
            m_RankBG.sprite = UIManager.GetSprite( "Grand_championship/ios_grand_list_bg_score" );
            break;
        case GrandChampionShipMatchInfo.eMatchType.FINAL:
            m_RankBG.sprite = UIManager.GetSprite( "Grand_championship/ios_grand_list_bg_ranking" );
            break;
        }

        if ( round != null )
        {
            //보상 체크
            if ( round.recvReward == 0 )
            {
                m_RewardObj.SetActive( true );
            }
            else
            {
                m_RewardObj.SetActive( false );
            }

            //시도 횟수 체크
            if ( 0 < round.trycount )
            {
                switch ( m_MatchInfo.MatchType )
                {
                case GrandChampionShipMatchInfo.eMatchType.NORMAL:
                    string score = CUtil.Instance.GetScoreToString( round.score );
                    m_RankText.text = score;
                    break;
                case GrandChampionShipMatchInfo.eMatchType.FINAL:
                    m_RankText.text = string.Format("{0}{1}", 
                                                    Singleton<GrandChampionShipManager>.Instance.MyRank.finalRank, 
                                                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1488") );
                    break;
                }
            }
            else
            {
                m_RankText.text = "-";
            }
        }
        //라운드 없으면 표시하지 않음.
        else
        {
            m_RankText.text = "-";
            m_RewardObj.SetActive( false );
        }
    }

    /// <summary>
    /// 타이머 표시.
    /// </summary>
    IEnumerator Timer( UIText timer )
    {
        // Updates once per real-time second, unaffected by Time.timeScale, until the remaining
        // time turns negative. Hours are not wrapped into days, so 1 day 2 h 5 min 9 s shows as
        // 26:05:09.
        while ( true )
        {
            TimeSpan remain = m_EndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            if ( remain.Ticks < 0 ) break;

            timer.text = string.Format( "{0}:{1:D2}:{2:D2}", ( int )remain.TotalHours, remain.Minutes, remain.Seconds );
            yield return new WaitForSecondsRealtime( 1f );
        }
        // Only a final match that was in maintenance requests state info from the server, and only
        // when the manager already reports it as FINISH.
        if ( m_MatchInfo.MatchType == GrandChampionShipMatchInfo.eMatchType.FINAL &&
            m_CurrentState == GrandChampionShipManager.eMatchState.CLEAN )
        {
            var state = Singleton<GrandChampionShipManager>.Instance.GetGrandMatchState( m_MatchInfo );
            if ( state == GrandChampionShipManager.eMatchState.FINISH )
            {
                Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CHAMPIONSHIP_STATE_INFO();
            }
        }
        // Runs after every countdown ends, so the row lays itself out again from the manager's
        // current state and starts a new Timer if that state has a countdown.
        SetData( m_MatchInfo );
    }

    //그랜드 챔피언 대회 진입.
    public void OnGrandMatchInfo()
    {
        // Locked matches can't be opened. In any other state the match is stored as selected and
        // the START view is opened, but only when the current scene is the main menu.
        if ( m_CurrentState == GrandChampionShipManager.eMatchState.BEFORE_OPEN )
            return;

        Singleton<GrandChampionShipManager>.Instance.SelectChampionShipMatch = m_MatchInfo;
        // a match is played from its tournament's first round, whose holes its info shows
        LobbyActionMgr.Instance.SelectRoundIndex = 0;
        SceneMainMenu scene = CSceneMgr.Instance.CurrentScene as SceneMainMenu;
        if ( scene != null )
        {
            scene.OnGrandChampionShip( UI_GrandChampionShip.eGrandChampionShipUI.START );
        }
    }

    //보상 받기.
    public void OnReward()
    {
        // Sends a reward request for this row's match by its MatchIndex; the row itself is not
        // changed here.
        Singleton<CNetwork>.Instance.GAME_REQ_GRAND_CAMPIONSHIP_REWARD( m_MatchInfo.MatchIndex );
    }
}
