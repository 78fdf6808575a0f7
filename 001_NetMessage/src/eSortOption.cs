/// <summary>
/// Sort direction of the locker lists.
/// </summary>
public enum eSortOption
{
	ASC,
	DSC,
}
