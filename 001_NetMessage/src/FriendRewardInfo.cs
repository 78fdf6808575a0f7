using System.Collections.Generic;

/// <summary>
/// What a game mode allows when played with friends' AI caddies: how many may fill the room.
/// </summary>
public class FriendRewardGroup
{
    public int m_nGameMode;
    public int m_nMaxRoomPlayerCount = NetMessage.SIZE_DEFINE.MAX_PLAYERS;

    public FriendRewardGroup(int nGameMode)
    {
        m_nGameMode = nGameMode;
    }
}

/// <summary>
/// Rounds with friends' AI caddies: the room limit of each game mode, the tournaments that give
/// a friend reward only for a time (their quests start again each time), and whether the free
/// play count still has to be asked of the server since the login.
/// </summary>
public class FriendRewardInfo : Singleton<FriendRewardInfo>
{
    private Dictionary<int, FriendRewardGroup> m_dicGroup = new Dictionary<int, FriendRewardGroup>();
    private HashSet<int> m_setTimeTournament = new HashSet<int>();

    // True until the free play count (GAME_REQ_FRINED_AI_PLAY_TIME) has been answered.
    public bool bFriendGroupResetTimeRecv = true;

    /// <summary>
    /// The group of a game mode (eGAME_MODE_ as int); a mode with none set gets the full room.
    /// </summary>
    public FriendRewardGroup GetFriendRewardGroup(int nGameMode)
    {
        FriendRewardGroup group;
        if (!m_dicGroup.TryGetValue(nGameMode, out group))
        {
            group = new FriendRewardGroup(nGameMode);
            m_dicGroup[nGameMode] = group;
        }
        return group;
    }

    public void SetTimeTournament(int nTournamentID, bool bAble)
    {
        if (bAble)
            m_setTimeTournament.Add(nTournamentID);
        else
            m_setTimeTournament.Remove(nTournamentID);
    }

    public bool IsAbleTimeTournament(int nTournamentID)
    {
        return m_setTimeTournament.Contains(nTournamentID);
    }
}
