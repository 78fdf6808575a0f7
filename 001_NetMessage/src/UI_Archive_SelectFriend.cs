/// <summary>
/// The old GUI friend picker of the achievements screen that ArchiveActionMgr keeps while it is open.
/// </summary>
public class UI_Archive_SelectFriend : GuiControl
{
}
