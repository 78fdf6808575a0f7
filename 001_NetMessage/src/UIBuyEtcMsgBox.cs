/// <summary>
/// Buy popup of storage (etc) goods (the daily bonus goods, shown with their sale mark): UIBuyItem's
/// goods, price and checks; OK sends the etc buy request (GoodsBuyRequest by the item kind).
/// </summary>
public class UIBuyEtcMsgBox : UIBuyItem
{
}
