/*
 * Drives the world ranking entry button in the game mode list. CheckCondition sets LevelCondition
 * from whether a current title exists and DateCondition from the title's time window. OnUpdate
 * runs CheckCondition, the reward UI and SetLockUI every frame, in that order, and shows a
 * countdown while ModeCondition holds. SetData fills the rank label from the ranking manager's own
 * player. OnModeEnter saves the world rank division selection and requests either the result or
 * the ranking info.
 */
using gs;
using System;
using UnityEngine;

public class UI_GameMode_WorldChamp : UI_GameModeButtonCellBase
{
    #region obj
    public GameObject m_Obj;
    public GameObject m_Rank;
    public GameObject m_Time;

    public UIText m_txtRank;
    public UIText m_txtTime;
    #endregion

    /// <summary>
    /// Sets the level and date conditions from the current world rank title.
    /// </summary>
    public override void CheckCondition()
    {
        base.CheckCondition();
        if (Singleton<WorldRankManager>.Instance.CurrentTitle == null)
        {
            LevelCondition = false;
        }
        else
        {
            LevelCondition = true;
        }
        // With no title the method returns here, leaving DateCondition at its previous value.
        if (Singleton<WorldRankManager>.Instance.CurrentTitle == null)
        {
            Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Title is null");
            LevelCondition = false;
            return;
        }
        DateTime today = Singleton<TimeManager>.Instance.GetCurrentTime();
        // The window is open strictly after the real start time and before the title close time,
        // with both ends excluded.
        if (today > Singleton<WorldRankManager>.Instance.m_RealStartTime && today < Singleton<WorldRankManager>.Instance.m_TitleCloseTime)
        {
            // Logs only when the date condition actually changes.
            if (DateCondition == false)
            {
                Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Turn on");
            }
            DateCondition = true;
        }
        else
        {

            if (DateCondition == true)
            {
                Singleton<LogManager>.Instance.LogWarning("[WorldRank]WorldRank join btn Turn off");
            }
            DateCondition = false;
        }
    }


    /// <summary>
    /// Locks during a download or the tutorial scene, then picks one label text by priority.
    /// </summary>
    public override void SetLockUI()
    {
        base.SetLockUI();
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader()
            || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            SetLock(true);
        }
        DateTime today = Singleton<TimeManager>.Instance.GetCurrentTime();
        string strTxt = string.Empty;
        // Only the first matching case sets the text: download/tutorial, then both conditions
        // failing, then level, then grade, then the time window.
        if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader()
            || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
        {
            if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader())
            {
                strTxt = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(NetMessage.eCHAR_GRADE.CHAR_GRADE_BEGIN));
            }
            else
            {
                // In the tutorial scene the label is cleared directly. strTxt stays empty, so the
                // final assignment is skipped.
                m_txtLockInfo.text = string.Empty;
            }
        }
        else if (!LevelCondition && !GradeCondition)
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
        else if (today >= Singleton<WorldRankManager>.Instance.m_RealStartTime && today < Singleton<WorldRankManager>.Instance.m_TitleCloseTime)
        {
            strTxt = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1268", false);
        }
        else
        {
            strTxt = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269", false);
        }

        if (!string.IsNullOrEmpty(strTxt))
        {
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

        // CheckCondition runs before SetLockUI, so the lock text uses this frame's conditions.
        CheckCondition();
        SetRewardUI();
        SetLockUI();
        if (ModeCondition)
        {
            // Counts down to m_CurrnetEndTime, not the title close time. For example, 2h 0m 9s
            // prints 02:00:09.
            TimeSpan timeFormatting = Singleton<WorldRankManager>.Instance.m_CurrnetEndTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            string strTimeFormatting = string.Format("{0:00}:{1:00}:{2:00}", (int)timeFormatting.TotalHours, timeFormatting.Minutes, timeFormatting.Seconds);
            if (timeFormatting.Ticks <= 0)
            {
                strTimeFormatting = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1269", false);
            }
            // Beyond 24 hours the day format is used. For example, 50h 0m 0s gives Days 2, Hours
            // 2.
            if (timeFormatting.TotalHours > 24)
            {
                strTimeFormatting = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1364", false), timeFormatting.Days, timeFormatting.Hours, timeFormatting.Minutes, timeFormatting.Seconds);
            }
            m_Time.SetActive(true);
            m_txtTime.text = strTimeFormatting;
        }
        else
        {
            m_Time.SetActive(false);
        }

    }

    /// <summary>
    /// Marks the cell as world ranking and sets the rank label.
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING;
        if (Singleton<WorldRankManager>.Instance.MyPlayer != null)
        {
            // CalMyRank runs with the player's rank point before m_iWorldRank is read. A rank of
            // 0, or no player at all, shows a dash.
            Singleton<WorldRankManager>.Instance.CalMyRank(Singleton<WorldRankManager>.Instance.MyPlayer.m_iRankPoint);
            m_txtRank.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_207", false), Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank);
            if (Singleton<WorldRankManager>.Instance.MyPlayer.m_iWorldRank == 0)
            {
                m_txtRank.text = "-";
            }
        }
        else
        {
            m_txtRank.text = "-";
        }
    }

    /// <summary>
    /// Shows or hides the countdown object. OnUpdate sets that object directly.
    /// </summary>
    public void SetSwitchInfo(bool turnOn)
    {
        m_Time.SetActive(turnOn);
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override void SetRewardUI()
    {
        base.SetRewardUI();
    }

    /// <summary>
    /// Reports a reward only while a world rank result can be requested and the mode conditions
    /// hold.
    /// </summary>
    public override bool CheckReward()
    {
        if (Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult() && ModeCondition)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Enters world ranking unless its conditions fail or the locker is visible.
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

        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING))
        {
            UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
        }
        else
        {
            Singleton<LogManager>.Instance.Log("Enter WorldRank");

            Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_WORLDRANKING);

            // Without a first world rank division, nothing is saved or requested after ClickMode.
            Division firstWorldDevision = Singleton<DivisionManager>.Instance.GetFirstDivision(gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_WORLDRANK);
            if (firstWorldDevision != null)
            {
                LobbyActionMgr.Instance.DivisionID = firstWorldDevision.ID;
                LobbyActionMgr.Instance.mModeType = gs.Tournament.MAINMODE_TYPE.MAINMODE_TYPE_WORLDRANK;
                // The lobby stores 3 as the last played mode before saving.
                LobbyActionMgr.Instance.mLastPlayGameMode = 3;
                LobbyActionMgr.Instance.SaveSelectData();

                // Unlike the tour cell, the result request here does not depend on the reward
                // object being active.
                if (Singleton<WorldRankManager>.Instance.IsEnableRequestWorldRankResult())
                {
                    Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_RESULT();
                }
                else
                {
                    Singleton<WorldRankManager>.Instance.ActSelectGameMode = gs.WORLDRANK_PLAY_STATE.PLAY_STATE_SELECTMODE;
                    Singleton<CNetwork>.Instance.GAME_REQ_WORLDRANK_INFO();
                }
            }
        }

    }
}
