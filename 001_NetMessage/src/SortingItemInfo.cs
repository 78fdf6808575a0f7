using NetMessage;

/// <summary>
/// Sort key of one club, bag or cover in the locker: the fields LockerItemSorter compares.
/// </summary>
public class SortingItemInfo
{
	public eITEM_TYPE m_eItemType;
	public int[] m_iOptionGrade = new int[3];
	public ENCHANTINFO m_enchantInfo;
	public int m_nMaxStat;
	public byte m_btEquipPos;
	public sbyte m_btInventoryIndex;
	public ushort m_nItemId;
	public byte m_btItemRank;
}
