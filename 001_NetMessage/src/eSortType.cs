/// <summary>
/// Sort keys of the locker lists. Each name is the tail of the scroll's SORT_ method that sorts by it.
/// </summary>
public enum eSortType
{
	ITEM_GRADE,
	ENCHANT_LEVEL,
	OPTION_GRADE,
	ITEM_SKILLPOINT,
	ITEM_MAX_STAT,
	ITEM_COUNT,
}
