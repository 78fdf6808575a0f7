using UnityEngine;

/// <summary>
/// Button of one game mode in the game-mode lists (UI_GameModeTopScroll, UI_GameModeBottomScroll).
/// The mode opens when its date, level and grade conditions hold; otherwise the locker covers the
/// button with the reason. Subclasses add the mode's own rules and enter the mode on tap.
/// </summary>
public class UI_GameModeButtonCellBase : InfinityCell
{
    public GameObject m_Locker;
    public UIText m_txtLockInfo;
    public GameObject m_Gameinfo;       // the mode's info panel (period, entry), hidden while locked
    public GameObject m_Reward;         // the mark of a reward to collect

    public GameModeInfo m_pGameModeInfo = null;
    public GameModeInfo.eGAME_MODE_INFO m_eGameMode;

    protected bool DateCondition = true;
    protected bool LevelCondition = true;
    protected bool GradeCondition = true;

    protected bool ModeCondition
    {
        get { return DateCondition && LevelCondition && GradeCondition; }
    }

    /// <summary>
    /// data[0] is the GameModeInfo of the button.
    /// </summary>
    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_pGameModeInfo = data[0] as GameModeInfo;
        if (m_pGameModeInfo != null)
            m_eGameMode = m_pGameModeInfo.m_mode;

        Refresh();
    }

    /// <summary>
    /// Conditions, lock and reward marks again.
    /// </summary>
    public virtual void Refresh()
    {
        CheckCondition();
        SetLockUI();
        if (!m_Locker.activeSelf)
            SetRewardUI();
    }

    void Update()
    {
        OnUpdate();
    }

    /// <summary>
    /// The lock follows the mode's open days and hours while the board is shown.
    /// </summary>
    protected virtual void OnUpdate()
    {
        if (m_pGameModeInfo != null)
            CheckCondition();
    }

    /// <summary>
    /// The mode's date, level and grade conditions for the player; the button is locked unless
    /// all hold.
    /// </summary>
    public virtual void CheckCondition()
    {
        if (m_pGameModeInfo == null)
            return;

        DateCondition = m_pGameModeInfo.CheckDateCondition(Singleton<TimeManager>.Instance.GetCurrentTime());
        LevelCondition = m_pGameModeInfo.CheckLevelCondition(Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level);
        GradeCondition = m_pGameModeInfo.CheckGradeCondition(Singleton<RoomManager>.Instance.MyPlayer.GetGrade());

        SetLock(!ModeCondition);
    }

    /// <summary>
    /// The reason of the lock: the level and grade the mode needs. A lock by date alone shows no
    /// text.
    /// </summary>
    public virtual void SetLockUI()
    {
        if (m_pGameModeInfo == null || !m_Locker.activeSelf)
            return;

        if (!LevelCondition && !GradeCondition)
            m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1678", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade), m_pGameModeInfo.m_minLevel);
        else if (!LevelCondition)
            m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_615", true), m_pGameModeInfo.m_minLevel);
        else if (!GradeCondition)
            m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1677", true), gs.gsString.UserGrade(m_pGameModeInfo.m_minGrade));
        else
            m_txtLockInfo.text = string.Empty;
    }

    /// <summary>
    /// A cell made in the scene (not by the list) takes its mode's info from GameModeInfoManager.
    /// </summary>
    protected void init()
    {
        if (m_pGameModeInfo == null)
            m_pGameModeInfo = Singleton<GameModeInfoManager>.Instance.GetGameModeInfo(m_eGameMode);
    }

    public void SetLock(bool bLock)
    {
        m_Locker.SetActive(bLock);
    }

    /// <summary>
    /// True when the mode has a reward to collect.
    /// </summary>
    public virtual bool CheckReward()
    {
        return false;
    }

    public virtual void SetRewardUI()
    {
        if (m_Reward != null)
            m_Reward.SetActive(CheckReward());
    }

    /// <summary>
    /// Tap on the button; subclasses enter their mode. The career and the custom competitions have no
    /// button class of their own: this one enters them, as the lobby's career button and the network
    /// warning's OK do, unless the mode is locked.
    /// </summary>
    public virtual void OnModeEnter()
    {
        if (m_eGameMode != GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER && m_eGameMode != GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CUSTOM)
            return;
        if (!ModeCondition || m_Locker.activeSelf)
            return;

        if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(m_eGameMode))
        {
            UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
        }
        else if (m_eGameMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER)
        {
            UI_SelectGameModeBtn.EnterCareer();
        }
        else
        {
            LobbyActionMgr.Instance.mLastPlayGameMode = 10;
            Singleton<CNetwork>.Instance.GAME_REQ_CUSTOM_MATCH_LOBBY_ENTER();
        }
    }
}
