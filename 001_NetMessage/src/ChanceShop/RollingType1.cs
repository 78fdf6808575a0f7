/*
 * Categories for rolling: drop type, drop series, cost and result.
 */
namespace ChanceShop
{
	public enum RollingType1
	{
		DROPTYPE,
		DROPSERIES,
		COST,
		RESULT
	}
}
