/// <summary>
/// Camera depths the background is drawn at (BGUIMgr.SetBG): the lobby gates use the same depth
/// as every other screen, below the scene cameras.
/// </summary>
public static class BGPRIORITY
{
    public const int GATE = -4;
}
