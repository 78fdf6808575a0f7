/// <summary>
/// An inventory slot checked in the locker for selling at once.
/// </summary>
public class InventoryCheckingInfo
{
	public short m_nInventoryIndex;
	public NetMessage.eITEM_TYPE m_eItemType;
}
