/// <summary>
/// One sort button of a locker tab, from GAMEDATA/ItemSortScript.
/// </summary>
public class SortingMenuInfo
{
	public UI_ShopRightBorderBase.TapIndex m_TapIndex;
	public int m_nSortIndex;
	public eSortType m_SortType;
	public string m_SortTypeNameKey;
	public eSortOption m_SortOption;
}
