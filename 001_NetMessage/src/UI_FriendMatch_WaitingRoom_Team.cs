using UnityEngine;

/// <summary>
/// Waiting room of a team friendly match: as the single one, and the players pick their teams
/// first (the old GUI's move buttons of team A and B); until every player has a team the room waits
/// for the team setting.
/// </summary>
public class UI_FriendMatch_WaitingRoom_Team : UI_FriendMatch_WaitingRoom_Single
{
    public GameObject m_objWaiting;

    // True while the team setting is not finished.
    public bool TeamSet = false;

    private UI_FriendlyMatchTeamMoveBtnBase m_btnMoveA;
    private UI_FriendlyMatchTeamMoveBtnBase m_btnMoveB;

    public override void OnEnter()
    {
        base.OnEnter();
        SetWaiting();
        m_btnMoveA = new UI_FriendlyMatchTeamMoveBtnBase(GuiManager.Instance.Canvas, NetMessage.eSLOT_TEAM.A, TextureMgr.AlignOPT.LEFT_BOT, 40f, 100f);
        m_btnMoveB = new UI_FriendlyMatchTeamMoveBtnBase(GuiManager.Instance.Canvas, NetMessage.eSLOT_TEAM.TEAM_SLOT_B, TextureMgr.AlignOPT.RIGHT_BOT, 40f, 100f);
    }

    public override void OnExit()
    {
        base.OnExit();
        m_btnMoveA.DestroyCtrl();
        m_btnMoveB.DestroyCtrl();
    }

    /// <summary>
    /// Back to picking teams (a start was refused).
    /// </summary>
    public void SetWaiting()
    {
        TeamSet = false;
        if (m_objWaiting != null)
            m_objWaiting.SetActive(true);
    }
}
