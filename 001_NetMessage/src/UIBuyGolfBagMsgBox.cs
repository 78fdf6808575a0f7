/// <summary>
/// Buy popup of golf bag goods (the daily bonus goods): UIBuyItem's goods, price and checks; OK
/// sends the golf bag buy request (GoodsBuyRequest by the item kind).
/// </summary>
public class UIBuyGolfBagMsgBox : UIBuyItem
{
}
