/// <summary>
/// Why a buy button cannot buy: not enough money, a full inventory, hearts past the limit, or goods not on sale.
/// </summary>
public enum eErrorType
{
	eErrorType_NONE,
	eErrorType_Money,
	eErrorType_InvenCount,
	eErrorType_OverHeart,
	eErrorType_NotSell,
}
