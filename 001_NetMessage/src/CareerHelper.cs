/// <summary>
/// The mode the player last picked on the mode board, kept before the mode's entry runs so the
/// career and select-game screens can tell which mode they were opened for.
/// </summary>
public static class CareerHelper
{
    public static GameModeInfo.eGAME_MODE_INFO CurrentMode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_COUNT;

    public static void Set(GameModeInfo.eGAME_MODE_INFO eMode)
    {
        CurrentMode = eMode;
    }

    public static bool IsWorldCareer()
    {
        return CurrentMode == GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER
            && LobbyActionMgr.Instance.SelectTournament != null
            && LobbyActionMgr.Instance.SelectTournament.IsWorldCareer();
    }
}
