/// <summary>
/// The timed friend-reward tournaments (rounds with a friend whose quests reset on a timer): which
/// tournaments are in their reward time, and whether the server sent the group reset time.
/// </summary>
public class FriendRewardInfo : Singleton<FriendRewardInfo>
{
    public bool bFriendGroupResetTimeRecv = false;
    private System.Collections.Generic.HashSet<int> m_setTimeTournament = new System.Collections.Generic.HashSet<int>();

    public void SetTimeTournament(int iTournamentID, bool bAble)
    {
        if (bAble) m_setTimeTournament.Add(iTournamentID);
        else m_setTimeTournament.Remove(iTournamentID);
    }

    public bool IsAbleTimeTournament(int iTournamentID)
    {
        return m_setTimeTournament.Contains(iTournamentID);
    }
}
