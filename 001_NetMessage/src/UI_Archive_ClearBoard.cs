/// <summary>
/// The old GUI board of cleared achievements that ArchiveActionMgr keeps while it is open.
/// </summary>
public class UI_Archive_ClearBoard : GuiControl
{
}
