/*
 * Condition kinds, with CONDITION_MAX after the last real entry.
 */
namespace ChanceShop
{
	public enum eChanceConditon
	{
		LEVEL,
		GRADE,
		COLLECTIONID,
		COLLECTIONCOUNT,
		CONDITION_MAX
	}
}
