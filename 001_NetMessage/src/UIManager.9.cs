using UnityEngine;

/// <summary>
/// The checks before a purchase and the buy popups. With bShowMsg a failed check tells the
/// player: a lack of money opens the shop for the missing amount, too many hearts shows a message.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// Checks, in order, that the goods are on sale, that count of them can be paid for, and
    /// that they do not take the hearts over the limit.
    /// </summary>
    public eErrorType ErrorCheck(GoodsBase goods, bool bShowMsg, int count = 1)
    {
        if (goods == null || !goods.m_bSell)
            return eErrorType.eErrorType_NotSell;

        int price = Singleton<GoodsManager>.Instance.GetPrice(goods) * count;
        if (!CUtil.Instance.CheckPriceCondition(price, goods.m_ePriceType))
        {
            if (bShowMsg)
            {
                if (goods.m_ePriceType == gs.PRICE_TYPE.PRICE_TYPE_CASH)
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - GetStar(), true);
                else
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - GetGP(), true);
            }
            return eErrorType.eErrorType_Money;
        }

        if (!CUtil.Instance.CheckHeartCountCondition(goods))
        {
            if (bShowMsg)
                OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_590"));
            return eErrorType.eErrorType_OverHeart;
        }

        return eErrorType.eErrorType_NONE;
    }

    /// <summary>
    /// An in-app product bought with game money (stars, GP, hearts): the price must be payable.
    /// A real-money product has no game-money price to check here.
    /// </summary>
    public eErrorType ErrorCheck(InAppData data, bool bShowMsg)
    {
        if (data == null)
            return eErrorType.eErrorType_NotSell;

        switch (data._moneyType)
        {
            case gs.eMoneyType.SP:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_STAR, (int)data._fPrice, bShowMsg);
            case gs.eMoneyType.GP:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_GOLD, (int)data._fPrice, bShowMsg);
            case gs.eMoneyType.HEART:
                return ErrorCheck(NetMessage.eMONEY_TYPE.MONEY_DRINK, (int)data._fPrice, bShowMsg);
        }
        return eErrorType.eErrorType_NONE;
    }

    /// <summary>
    /// Checks that price can be paid in the money type.
    /// </summary>
    public eErrorType ErrorCheck(NetMessage.eMONEY_TYPE type, int price, bool bShowMsg = true)
    {
        if (CUtil.Instance.CheckPriceCondition(price, type))
            return eErrorType.eErrorType_NONE;

        if (bShowMsg)
        {
            switch (type)
            {
                case NetMessage.eMONEY_TYPE.MONEY_STAR:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - GetStar(), true);
                    break;
                case NetMessage.eMONEY_TYPE.MONEY_GOLD:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - GetGP(), true);
                    break;
                case NetMessage.eMONEY_TYPE.MONEY_DRINK:
                    Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_DRINK, price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.drink, true);
                    break;
            }
        }
        return eErrorType.eErrorType_Money;
    }

    /// <summary>
    /// Free and paid stars.
    /// </summary>
    private static int GetStar()
    {
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
    }

    /// <summary>
    /// Free and paid GP.
    /// </summary>
    private static int GetGP()
    {
        return Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
    }

    /// <summary>
    /// The buy popup T for the goods; IsSale shows them at the sale price.
    /// </summary>
    public T CreateBuyItem<T>(GoodsBase goods, bool IsSale = false) where T : UIBuyItem
    {
        T popup = Push<T>(UIBuyItem.PREFAB_PATH, false, false);
        popup.SetUIGoods(goods, IsSale);
        return popup;
    }

    public UIHelpPage CreateHelpPage(HelpStruct.HELP_BTN_INDEX index)
    {
        UIHelpPage helpPage = Push<UIHelpPage>("Help/HelpPage", false, false);
        helpPage.Initalize(index);
        return helpPage;
    }
}
