/*
 * Drop type categories used within the ChanceShop namespace.
 */
namespace ChanceShop
{
	public enum DropType
	{
		TYPE_CLUB,
		TYPE_FASHION,
		TYPE_LUCKYBOX
	}
}
