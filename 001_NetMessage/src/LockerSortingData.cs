/// <summary>
/// The locker's last chosen sort, kept by SaveManager.
/// </summary>
public class LockerSortingData
{
	public eSortType mSortType;
	public eSortOption mSortOption;
}
