/// <summary>
/// Overflow request kinds: a transcend step, a revision of the engraved stats, or a reset.
/// </summary>
public enum eOVERFLOW_TYPE
{
	eOVERFLOW_TYPE_NORMAL,
	eOVERFLOW_TYPE_RENEWAL,
	eOVERFLOW_TYPE_RESET,
}
