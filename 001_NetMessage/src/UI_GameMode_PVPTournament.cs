/*
 * Drives the PvP tournament button. CheckCondition sets the date condition when the current
 * tournament is open by either its own check or its base check, and sets the grade condition only
 * from its own open check. SetLockUI explains whichever condition fails. OnUpdate reruns both and
 * shows the ladder points and the countdown to the tournament's close. While a tournament is open,
 * OnModeEnter stores the tournament division as the lobby selection and requests both the entry
 * and the schedule.
 */
using gs.Tournament;
using System;
using UnityEngine;

public class UI_GameMode_PVPTournament : UI_GameModeButtonCellBase
{
    public GameObject m_Obj;
    public UIText m_txtPoint;
    public UIText m_txtTime;

    public GameObject m_Time;//시간 오브젝트

    Division kDivision;

    public override void CheckCondition()
    {
        base.CheckCondition();

        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
        {
            // Either check is enough for the date condition; a null tournament fails it.
            if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() ||
                Singleton<PVPTournamentMgr>.Instance.CheckOpenTournamentforBase())
            {
                DateCondition = true;
            }
            else
            {
                DateCondition = false;
            }
        }
        else
        {
            DateCondition = false;
        }


        // Only the tournament's own open check counts for grade, so an open base tournament alone
        // passes the date condition but not the grade condition.
        GradeCondition = Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament();
    }

    void Start()
    {

    }

    void Awake()
    {
        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT;
        init();
    }

    public override void SetData(params object[] data)
    {
        base.SetData(data);

        m_eGameMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT;

        m_txtPoint.text = Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString();
    }

 

    public override void SetLockUI()
    {
        base.SetLockUI();


        // The date message takes priority when both conditions fail; the grade message names the
        // base tournament's minimum grade.
        if (!DateCondition)
        {
            m_txtLockInfo.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Match_Tournament_End", true);

        }
        else if (!GradeCondition)
        {
            VersusGrade grade = Singleton<PVPStreakInfoManager>.Instance.GetGradeIndex(Singleton<PVPTournamentMgr>.Instance.BaseTournament.MinGrade);
            m_txtLockInfo.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("Tournament_Mode_Notice08", true), grade.GradeName_Origin);

        }

        // Hides the countdown on a locked cell.
        if (m_Locker.activeSelf)
        {
            m_Time.SetActive(false);
        }

    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (m_pGameModeInfo == null)
        {
            return;
        }

        CheckCondition();
        SetLockUI();

        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
        {
            // Runs after SetLockUI, so while the date condition holds the countdown is shown again
            // even if SetLockUI hid it.
            if (DateCondition)
            {
                m_Time.SetActive(true);
                TimeSpan remianTime = Singleton<PVPTournamentMgr>.Instance.CurrentTournament.m_CloseTourTime
                   - Singleton<TimeManager>.Instance.GetCurrentTime();

                // Uses the same format as the PvP cell: 2 h 3 min 4 s before the close shows as
                // 02:03:04.
                string tstrTime = string.Format("{0:00}:{1:00}:{2:00}", ((int)remianTime.TotalHours), remianTime.Minutes, remianTime.Seconds);

                m_txtTime.text = tstrTime;
            }
        }
        m_txtPoint.text = Singleton<RoomManager>.Instance.MyPlayer.m_JoinInfo.ladderPoint.ToString();
    }

    public override void Refresh()
    {
        base.Refresh();
    }

    public override bool CheckReward()
    {
        if (Singleton<RoomManager>.Instance.IsRankReward())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 누르면 처리
    /// </summary>
    public override void OnModeEnter()
    {
        base.OnModeEnter();

        // 모드 현재 접근이 허용되지 않으면...
        if (!ModeCondition)
        {
            return;
        }

        // 이동하고자 하는 대회 개최되었는지 체크
        if (Singleton<PVPTournamentMgr>.Instance.CurrentTournament != null)
        {
            if (Singleton<PVPTournamentMgr>.Instance.CheckOpenTournament() ||
                Singleton<PVPTournamentMgr>.Instance.CheckOpenTournamentforBase())
            {

                Singleton<GameModeInfoManager>.Instance.ClickMode(GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_PVPTOURNAMENT);
                Division podhda = Singleton<DivisionManager>.Instance.GetFirstDivision(MAINMODE_TYPE.MAINMODE_TYPE_PVPTOURNAMENT);

                // Without a division nothing is saved or requested.
                if (podhda != null)
                {
                    LobbyActionMgr.Instance.DivisionID = podhda.ID;
                    LobbyActionMgr.Instance.mModeType = MAINMODE_TYPE.MAINMODE_TYPE_PVPTOURNAMENT;
                    LobbyActionMgr.Instance.mLastPlayGameMode = (int)NetMessage.GAME_TYPE.PVP_TOURNAMENT;
                    LobbyActionMgr.Instance.SaveSelectData();

                    // the schedule's page shows the round and tickets of the entry's answer, asked first as the PvP
                    // cell's way in asks it; that answer only refreshes them (as after a ticket's buy)
                    Singleton<PVPTournamentMgr>.Instance.m_blnBuyTicketRefresh = true;
                    Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_ENTRY();
                    Singleton<CNetwork>.Instance.GAME_REQ_PVPTOURNAMENT_SCHEDULE();//UI_PVPTournament_Schedule
                }
            }
        }
    }
}
