/// <summary>
/// The lobby's item buff board (the equipped use items' effects) while it is open: the use item
/// sync refreshes it.
/// </summary>
public class ItemBuffActionMgr : Singleton<ItemBuffActionMgr>
{
    public GuiControl mItemBuffUI;
}
