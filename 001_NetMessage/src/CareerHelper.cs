/// <summary>
/// The game mode the player last chose on a mode button; the help shown on the mode's screens
/// (career help, mode tips) is picked from it.
/// </summary>
public static class CareerHelper
{
    public static GameModeInfo.eGAME_MODE_INFO Mode = GameModeInfo.eGAME_MODE_INFO.eGAME_MODE_CAREER;

    public static void Set(GameModeInfo.eGAME_MODE_INFO mode)
    {
        Mode = mode;
    }
}
