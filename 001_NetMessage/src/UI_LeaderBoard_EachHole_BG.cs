/// <summary>
/// Background of the per-hole leader board; Instance is the one that is shown, which another result
/// screen tears down before it opens.
/// </summary>
public class UI_LeaderBoard_EachHole_BG : GuiControl
{
    public static UI_LeaderBoard_EachHole_BG Instance = null;
}
