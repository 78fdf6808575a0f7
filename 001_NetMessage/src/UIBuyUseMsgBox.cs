/// <summary>
/// Buy popup of shop goods (the quick shop, the enchant and play shop buttons, daily goods): the
/// goods, their price after the VIP discount and bonus; OK sends the buy request of the goods'
/// item kind (GoodsManager.SendBuy) once the money and inventory checks pass.
/// </summary>
public class UIBuyUseMsgBox : UIBuyItem
{
    public override void OnClick()
    {
        if (m_Goods == null)
            return;

        if (UIManager.Instance.ErrorCheck(m_Goods, true, 1) != eErrorType.eErrorType_NONE)
            return;

        Pop(true);
        GolfShopActionMgr.Instance.BuyGoods = m_Goods;
        GoodsBuyRequest.Send(m_Goods);
    }
}
