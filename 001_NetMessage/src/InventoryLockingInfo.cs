/// <summary>
/// The protect (lock) state of an inventory slot.
/// </summary>
public class InventoryLockingInfo
{
	public short m_nInventoryIndex;
	public NetMessage.eITEM_TYPE m_eItemType;
	public NetMessage.eITEM_LOCK m_eLockState;
}
