/// <summary>
/// Purchase rules of market goods; each has its ItemPurchaseData class.
/// </summary>
public enum PURCHASE_TYPE
{
	PURCHASE_TYPE_FIRST,
	PURCHASE_TYPE_UPDATE,
	PURCHASE_TYPE_LIMITED_PERSONAL,
	PURCHASE_TYPE_LIMITED_WORLD,
	PURCHASE_TYPE_PERIOD,
	PURCHASE_TYPE_MAX,
}
