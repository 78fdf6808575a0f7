/*
 * Holds a start and end level range with four shop IDs, all set by the constructor.
 */
using UnityEngine;

public class QuickShopItem
{
	public int		StartLevel, EndLevel;
	public int		ShopID1, ShopID2, ShopID3, ShopID4;

	public QuickShopItem(int slevel, int elevel, int s1, int s2, int s3, int s4)
	{
		StartLevel = slevel;
		EndLevel = elevel;
		ShopID1 = s1;
		ShopID2 = s2;
		ShopID3 = s3;
		ShopID4 = s4;
	}
}
