/*
 * Drives the 1-vs-1 PvP button, which also serves as the way into the PvP tournament while one is
 * open. OnUpdate first works out m_bAblePVPTournament. It then shows the tournament badge and
 * countdown, reruns CheckCondition and SetLockUI, and refreshes the reward UI and ladder points.
 * That flag decides both whether the cell is forced open and which path OnModeEnter takes.
 * OnModeEnter checks the ranking delay, pending rank rewards, network status and an optional
 * confirm popup before requesting match info.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_GameMode_PVP : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtPoint;
    public UIText m_txtTime;

    public GameObject m_PVPTournamentOpen;
    public GameObject m_Time;//시간 오브젝트

    Division kDivision;

    /// <summary>
    /// Set on each OnUpdate and read by CheckCondition, CheckPVPTournament and OnModeEnter, so all
    /// three see the value from the latest update.
    /// </summary>
    bool m_bAblePVPTournament;
    /// <summary>
    /// False after Awake and true once SetData runs, so a cell that never received SetData never
    /// switches to the tournament path.
    /// </summary>
    bool m_isMain;

    public override void CheckCondition()
    {
		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			SetLock(true);
			m_txtLockInfo.text = string.Empty;
			return;
		}
        // An open tournament unlocks the cell before the base rules run, so the 1-vs-1 grade or
        // date limits do not block it.
        if (m_bAblePVPTournament)
        {
            SetLock(false);
            return;
        }
  

        base.CheckCondition();

        // During the ranking delay the date condition fails.
        if (Singleton<PVPStreakInfoManager>.Instance.IsDelayTime() == true)
        {
            DateCondition = false;
        }
        else
        {
            DateCondition = true;
        }
    }

    void Start()
    {

    }

    void Awake()
    {
        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH;
        m_isMain = false;
        init();
    }

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_isMain = true;
        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH;

        m_txtPoint.text = Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString();
    }

    /// <summary>
    /// 리스트 갱신은 여기서 처리 해준다.
    /// </summary>
    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (m_pGameModeInfo == null)
        {
            return;
        }

        // Computed before CheckCondition below, which reads it, so the order of these steps
        // matters.
        m_bAblePVPTournament = (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() ||
            Singleton<PVPTournamentMgr>.Instance.BaseTournament.CheckTourOpenTime(false)) && m_isMain;

        if (m_bAblePVPTournament)
          {
            m_PVPTournamentOpen.SetActive(true);
        }
        else
        {
            m_PVPTournamentOpen.SetActive(false);
              }
      

        CheckPVPTournament();
        CheckCondition();
        SetLockUI();
        // The reward UI is refreshed only on an unlocked cell.
        if (!m_Locker.activeSelf)
        {
            SetRewardUI();
        }

        m_txtPoint.text = Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString();
    }
    public override void SetLockUI()
    {
        base.SetLockUI();

		if (SingletonMonoBehaviour<BundleManager>.Instance.IsAddDownloader() || CSceneMgr.Instance.CurrentScene.SceneResourceName == "TutorialMainMenu")
		{
			m_txtLockInfo.text = string.Empty;
			return;
		}

        // The ranking-delay message is set only when both the mode and date conditions fail and
        // the lock panel is showing; otherwise the text set by the base is kept.
        if (!ModeCondition && !DateCondition)
        {
            if (m_Locker.activeSelf)
            {
                m_txtLockInfo.text =
                    Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1363");
            }
        }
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

    public override bool CheckReward()
    {
        if (Singleton<RoomManager>.Instance.IsRankReward())
        {
            return true;
        }
        return false;
    }

    public void CheckPVPTournament()
    {
        TimeSpan remianTime = TimeSpan.MinValue;

        if (m_bAblePVPTournament)
        {
            if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
            {
                remianTime = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_CloseTourTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            }
        }
        else
        {
            if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
            {
                remianTime = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_NextOpenTime - Singleton<TimeManager>.Instance.GetCurrentTime();
            }
        }


        if (m_bAblePVPTournament)
        {
            // Hours come from TotalHours so a long span does not wrap: 1 day 2 h 5 min 9 s left
            // shows as 26:05:09.
            string tstrTime = string.Format("{0:00}:{1:00}:{2:00}", ((int)remianTime.TotalHours), remianTime.Minutes, remianTime.Seconds);

			m_Time.SetActive(true);

            m_txtTime.text = tstrTime;
            m_txtTime.color = (m_bAblePVPTournament == true) ? Color.white : gs.gsColor.Orange;
        }
        else
        {
            // Outside a tournament the countdown is hidden, so the next-open time worked out above
            // is not shown.
            m_Time.SetActive(false);
        }
    }

    /// <summary>
    /// 누르면 처리
    /// </summary>
	public override void OnModeEnter()
    {
        base.OnModeEnter();

        // Checked before the lock, so a delayed player gets the delay message even on a locked
        // cell; an open tournament skips this check.
        if (!m_bAblePVPTournament && Singleton<PVPStreakInfoManager>.Instance.IsDelayTime() == true)
        {
            UIManager.Instance.OnYes(
                string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2263"), Singleton<PVPStreakInfoManager>.Instance.RankingDelay),
                null,
                ConstEHeader.EHTYPE.OPEN_POP_UI,
                null,
                null, false, null, ConstEHeader.EHTYPE.OPEN_POP_UI);

            return;
        }

        if (!m_bAblePVPTournament)
        {
            // 모드 현재 접근이 허용되지 않으면...
            if (!ModeCondition || m_Locker.activeSelf)
            {
                return;
            }

            // 더이상 보상받을 것이 없는지 체크
            if (Singleton<RoomManager>.Instance.IsRankReward())
            {
                // 보상 요청
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_RANK_REWARD();
                // After a reward request the click goes no further, so match info has to wait for
                // a later click.
                return;
            }

			// 서버 계정상태
			if (Singleton<NetworkStatusManager>.Instance.IsUsingNetworkStatus(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPMATCH))
			{
				UIManager.Instance.CreateNetworkMessageBox(m_pGameModeInfo);
			}

            else if (CFunctionScript.Instance.GetActive("1vs1_MATCH_Popup", Singleton<TimeManager>.Instance.GetCurrentTime()) == true)
            {
                // Shown while the function script marks 1vs1_MATCH_Popup as active at the current
                // time; its yes button raises GAMEMODE_PVP_OK.
                UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_1271"),
            null, ConstEHeader.EHTYPE.GAMEMODE_PVP_OK, ConstEHeader.EHTYPE.OPEN_POP_UI, null, null, null, null, false, null, ConstEHeader.EHTYPE.OPEN_POP_UI);
            }
            else
            {

                //로딩
                Singleton<CNetwork>.Instance.GAME_REQ_PVP_MATCH_INFO();
                
                Singleton<PVPStreakInfoManager>.Instance.isEnterMainPage = true; //전투준비 페이지에서 나오면 PVP메인페이지로 복귀해야하기 위해 요청 페이지를 체크.
            }
        }
        else
        {
			if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() == true)
			{
				// With a tournament running, the entry is requested with the refresh flag false,
				// whereas the tournament cell sets it true; otherwise the tournament entry page is
				// pushed.
				Singleton<PVPTournamentMgr>.Instance.m_blnBuyTicketRefresh = false;
				Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_ENTRY();
			}
			else
			{
				UIManager.Instance.Push<UI_PVPTournament_Enter>("Tournament/Tournament 1", false, false);
			}
        }        
    }

}
