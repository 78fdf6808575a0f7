/// <summary>
/// The old GUI board of a friend's achievements that ArchiveActionMgr keeps while it is open.
/// </summary>
public class UI_Archive_FriendBoard : GuiControl
{
}
