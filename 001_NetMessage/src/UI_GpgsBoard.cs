/// <summary>
/// The Google Play Games board of the old GUI (achievements and leaderboard); GPGSManager keeps
/// the one that is open.
/// </summary>
public class UI_GpgsBoard : GuiControl
{
}
