/// <summary>
/// Buy popup of club goods (the daily bonus goods): UIBuyItem's goods, price and checks; OK sends
/// the club buy request (GoodsBuyRequest by the item kind).
/// </summary>
public class UIBuyClubBox : UIBuyItem
{
}
