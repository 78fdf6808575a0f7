namespace NetMessage
{
    /// <summary>
    /// The last game mode as the lobby stores it (LobbyActionMgr.mLastPlayGameMode) on the way to the match
    /// screen: the mode board's tour (2), world rank (3), friendly (11) and grand championship (17) buttons, the
    /// PvP match's start (7), the PvP tournament's selector (8) and the custom lobby's answer (10).
    /// </summary>
    public enum GAME_TYPE
    {
        TOUR = 2,
        WORLD_RANK_MATCH = 3,
        PVP_STREAK = 7,
        PVP_TOURNAMENT = 8,
        CUSTOM_MATCH = 10,
        BUDDY = 11,
        GRAND_CHAMPION = 17,
    }
}
