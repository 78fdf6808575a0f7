/// <summary>
/// One step of the first-purchase offer and whether the player has bought it.
/// </summary>
public class ShopFirstInAppInfo : BonusItemInfo
{
	public bool BuyCheck = false;
}
