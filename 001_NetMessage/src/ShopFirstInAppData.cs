using System.Collections.Generic;

/// <summary>
/// The first-purchase offer: products sold one after another, each once; the level package is
/// the last step.
/// </summary>
public class ShopFirstInAppData
{
	public enum eShopItemName
	{
		First,
		Second,
		LvPackage,
	}

	public List<ShopFirstInAppInfo> ItemList = new List<ShopFirstInAppInfo>();

	/// <summary>
	/// The first step not bought yet, or null when every step is bought.
	/// </summary>
	public BonusItemInfo GetCurrItem()
	{
		for (int i = 0; i < ItemList.Count; i++)
		{
			if (ItemList[i] != null && ItemList[i].BuyCheck == false)
				return ItemList[i];
		}
		return null;
	}
}
