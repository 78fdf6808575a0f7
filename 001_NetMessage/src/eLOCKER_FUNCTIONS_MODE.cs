/// <summary>
/// What the locker's item buttons do: plain use, or picking items to sort, protect or sell at once.
/// </summary>
public enum eLOCKER_FUNCTIONS_MODE
{
	NONE,
	SORTING,
	PROTECTING,
	SELLING_AT_ONCE,
}
