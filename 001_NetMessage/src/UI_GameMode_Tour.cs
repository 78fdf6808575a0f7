/*
 * Drives the tour entry button in the game mode list, locking or unlocking it against the tour
 * trial window and the player's level and grade. SetData caches the trial for the player's current
 * grade and fills in the rank label. OnUpdate runs every frame: it calls CheckCondition, keeps
 * DateCondition in step with the trial window, and shows a countdown while the locker is hidden.
 * OnModeEnter saves the tour division selection and then asks for either the trial result or the
 * tour info. All timing is read from TimeManager and TourManager singletons.
 */
using System;
using gs;
using UnityEngine;
using NetMessage;


public class UI_GameMode_Tour : UI_GameModeButtonCellBase
{
    #region obj
    public GameObject m_Obj;
    public GameObject m_Rank;
    public GameObject m_Time;

    public UIText m_txtRank;
    public UIText m_txtTime;

    /// <summary>
    /// Trial cached by SetData. It is the current grade's trial, or the pro grade trial as a
    /// fallback. It stays null when neither exists, and OnUpdate then takes its closed branch.
    /// </summary>
    TourTrial m_kTrial = null;
    #endregion

    /// <summary>
    /// Decides the lock state from the tour manager's readiness and the trial window.
    /// </summary>
    public override void CheckCondition()
    {
        base.CheckCondition();
        DateTime today = Singleton<TimeManager>.Instance.GetCurrentTime();
        // Until the tour manager is initialized, the cell is locked and its game info hidden, and
        // the method returns before any date test.
        if (Singleton<TourManager>.Instance.Initialized == false)
        {
            SetLock(true);
            m_Gameinfo.SetActive(false);
            return;
        }
        // The trial window includes its start time and excludes its end time.
        if (Singleton<TourManager>.Instance.Initialized && today >= Singleton<TourManager>.Instance.m_kTrialStartTime && today < Singleton<TourManager>.Instance.m_kTrialEndTime)
        {
            SetLock(false);
        }
        else
        {
            // Outside the window the lock label gets the SOURCECODE_1269 text before the cell is
            // locked.
            m_txtLockInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269", false);
            SetLock(true);
        }
        
    }

    /// <summary>
    /// Builds the lock label, with level and grade messages taking priority over the
    /// download/tutorial text.
    /// </summary>
    public override void SetLockUI()
    {
        base.SetLockUI();
        string strTxt = string.Empty;
        // A pending bundle download or the tutorial main-menu scene locks the cell. The download
        // case shows the minimum-grade text; the tutorial case clears the label.
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader()
            || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);
            if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            {
                m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));
            }
            else 
            {
                m_txtLockInfo.text = string.Empty;
            }
        }

        // These checks run after the block above, so a failed level or grade condition overwrites
        // its text. When both fail, one combined message shows both grade and level.
        if (!LevelCondition && !GradeCondition)
        {
            strTxt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1678", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade), m_pGameModeInfo.m_minLevel);
        }
        else if (!LevelCondition)
        {
            strTxt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615", true), m_pGameModeInfo.m_minLevel);
        }
        else if (!GradeCondition)
        {
            strTxt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));
        }

        // The cell is locked here only when a level or grade message was built. An empty string
        // leaves the lock state as set above.
        if (!string.IsNullOrEmpty(strTxt))
        {
            SetLock(true);
            m_txtLockInfo.text = strTxt;
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (m_pGameModeInfo == null)
        {
            return;
        }

        // Reward UI is refreshed every frame, and CheckCondition runs in both branches below, so
        // the lock follows the clock.
        SetRewardUI();
        DateTime today = Singleton<TimeManager>.Instance.GetCurrentTime();
        // The open branch needs a cached trial, a current time strictly inside the trial window,
        // and a trial for the player's current grade right now.
        if (m_kTrial != null && today > Singleton<TourManager>.Instance.m_kTrialStartTime && today < Singleton<TourManager>.Instance.m_kTrialEndTime && Singleton<TourManager>.Instance.GetTrial(Singleton<TourManager>.Instance.m_eCurGrade) != null)
        {
            CheckCondition();
            // Logs only on the false-to-true change, not every frame.
            if (DateCondition == false)
            {
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn Turn on");
            }
            DateCondition = true;
            if (!m_Locker.activeSelf)
            {
                // Countdown to trial end. For example, 5h 3m 2s left prints 05:03:02; TotalHours
                // keeps hours from wrapping at 24.
                TimeSpan timeFormatting = Singleton<TourManager>.Instance.m_kTrialEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
                string strTimeFormatting = string.Format("{0:00}:{1:00}:{2:00}", (int)timeFormatting.TotalHours, timeFormatting.Minutes, timeFormatting.Seconds);
                if (timeFormatting.Ticks <= 0)
                {
                    strTimeFormatting = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269", false);
                }
                // Over 24 hours the localized day format replaces it. For example, 30h 5m 7s gives
                // Days 1, Hours 6, Minutes 5, Seconds 7.
                if (timeFormatting.TotalHours > 24)
                {
                    strTimeFormatting = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364", false), timeFormatting.Days, timeFormatting.Hours, timeFormatting.Minutes, timeFormatting.Seconds);
                }
                // 텍스트 바꿈
                SetSwitchInfo(true);
                m_txtTime.text = strTimeFormatting;
            }
            else
            {
                // While the locker is visible, the countdown object is hidden.
                SetSwitchInfo(false);
            }

           
        }
        else
        {
            CheckCondition();
            // A null cached trial means SetData found no trial for either grade.
            if(m_kTrial == null)
            {
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn trial is null");
            }
            if (DateCondition == true)
            {
                Singleton<LogManager>.Instance.LogWarning("[Tour]Tour join btn Turn off");
            }
            DateCondition = false;

        }
    }
    /// <summary>
    /// Marks the cell as the tour mode, caches the trial and sets the rank label.
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR;

        string strTxt = string.Empty;
        
        // Tries the current grade's trial first. If there is none, it falls back to the pro grade
        // trial and sets LevelCondition false, so SetLockUI shows the level message.
        m_kTrial = Singleton<TourManager>.Instance.GetTrial(Singleton<TourManager>.Instance.m_eCurGrade);
        
        if (m_kTrial == null)
        {
            m_kTrial = Singleton<TourManager>.Instance.GetTrial(NetMessage.eCHAR_GRADE.CHAR_GRADE_PRO);
            LevelCondition = false;
        }
        

        
        // The rank shows a dash when there is no trial, no own rank entry, or zero TP. These null
        // checks come first, so m_kMyRank.m_iRank is only read when both are present.
        if (m_kTrial == null || m_kTrial.m_kMyRank == null || m_kTrial.m_kMyRank.m_iTP == 0)
        {
            strTxt = "-";
        }

        if (string.IsNullOrEmpty(strTxt))
        {
            strTxt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("TourMode_Rank", false), m_kTrial.m_kMyRank.m_iRank);
        }
        
        m_txtRank.text = strTxt;
    }

    /// <summary>
    /// Shows or hides the countdown object.
    /// </summary>
    public void SetSwitchInfo(bool turnOn)
    {
        m_Time.SetActive(turnOn);
    }

    public override void Refresh()
    {
        base.Refresh();

        SetRewardUI();
    }

    public override void SetRewardUI()
    {
        base.SetRewardUI();
    }

    /// <summary>
    /// Reports a reward only while a trial result can be requested and the mode conditions hold.
    /// </summary>
    public override bool CheckReward()
    {
        if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult() && ModeCondition)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Enters the tour mode unless its conditions fail or the locker is visible.
    /// </summary>
    public override void OnModeEnter()
    {
        base.OnModeEnter();

        if (ModeCondition == false)
        {
            return;
        }

        if (m_Locker.activeSelf)
        {
            return;
        }

        // When the network status manager flags this mode, a network message box is shown instead
        // of entering.
        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR))
        {
            UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
        }
        else
        {
            Singleton<LogManager>.Instance.Log("Enter tour");

            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_TOUR);

            // Without a first tour division, nothing is saved or requested after ClickMode.
            Division firstTourDevision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_TOUR);
            if (firstTourDevision != null)
            {
                LobbyActionMgr.Instance.DivisionID = firstTourDevision.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_TOUR;
                // The lobby stores 2 as the last played mode before saving the selection.
                LobbyActionMgr.Instance.mLastPlayGameMode = 2;
                LobbyActionMgr.Instance.SaveSelectData();

                // 결과 통보 체크해서 요청.
                if (Singleton<TourManager>.Instance.IsEnableRequestTrialResult() && m_Reward.activeSelf)
                {
                    // A pending result is requested only while the reward object is active.
                    // Otherwise the manager is set to the mode-select state before tour info is
                    // requested.
                    Singleton<CNetwork>.Instance.GAME_REQ_TOUR_TOURNEY_RESULT();
                }
                    
                else
                {
                    Singleton<TourManager>.Instance.ActSelectGameMode = gs.TOUR_PLAY_STATE.PLAY_STATE_SELECTMODE;
                    Singleton<CNetwork>.Instance.GAME_REQ_TOUR_INFO();
                }
            }
        }
    }
}
