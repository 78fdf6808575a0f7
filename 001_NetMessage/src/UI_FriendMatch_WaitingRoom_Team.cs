using UnityEngine;

/// <summary>
/// Waiting room of a team friendly match: as the single one, and the players pick their teams
/// first; until every player has a team the room waits for the team setting.
/// </summary>
public class UI_FriendMatch_WaitingRoom_Team : UI_FriendMatch_WaitingRoom_Single
{
    public GameObject m_objWaiting;

    // True while the team setting is not finished.
    public bool TeamSet = false;

    public override void OnEnter()
    {
        base.OnEnter();
        SetWaiting();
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
