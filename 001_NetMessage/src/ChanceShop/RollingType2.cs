/*
 * Rolling categories: none, club, fashion and box.
 */
namespace ChanceShop
{
	public enum RollingType2
	{
		NONE,
		CLUB,
		FASHION,
		BOX
	}
}
