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

    private System.Collections.Generic.Dictionary<int, FriendRewardGroup> m_dicGroup = new System.Collections.Generic.Dictionary<int, FriendRewardGroup>();

    /// <summary>
    /// The reward group of a game mode (its room size); a group of FriendRewardGroup's defaults
    /// when the mode has none.
    /// </summary>
    public FriendRewardGroup GetFriendRewardGroup(int iGameMode)
    {
        FriendRewardGroup kGroup;
        if (!m_dicGroup.TryGetValue(iGameMode, out kGroup))
        {
            kGroup = new FriendRewardGroup();
            m_dicGroup.Add(iGameMode, kGroup);
        }
        return kGroup;
    }
}

/// <summary>
/// A friend-reward group: how many players its rooms take.
/// </summary>
public class FriendRewardGroup
{
    public int m_nMaxRoomPlayerCount = 4;
}
