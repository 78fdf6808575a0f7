/// <summary>
/// The old GUI close button of the picked friend's achievements that ArchiveActionMgr keeps.
/// </summary>
public class UI_Archive_SelectFriendInfoClose : GuiControl
{
}
