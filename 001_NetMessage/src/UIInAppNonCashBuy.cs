/*
 * Fills a purchase popup for a shop entry paid with in-game coin or star currency, and sends the
 * buy request. SetUIInApp reads the InAppData held in m_InAppData after the base call. It shows
 * the item, the count from plus-item slot 1 and the bonus from plus-item slot 2, and colors the
 * price red when the player's balance is short. SetMileageBtn shows a mileage bonus only for star
 * purchases. OnClick checks the heart condition and the star balance before it sends an ETC or a
 * star purchase request and closes the popup.
 */
using gs;
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class UIInAppNonCashBuy : UIBuyItem
{
    public override void SetUIInApp(InAppData data, bool IsSale = false)
    {
        base.SetUIInApp(data, IsSale);
        // m_itemInfo is kept because OnClick later picks the request type from its item type.
        m_itemInfo = ItemManager.Instance.GetItem(m_InAppData._nItemId);
        Title.text = LocalizedMgr.Instance.GetLocalText("SOURCECODE_303");
        ItemName.text = LocalizedMgr.Instance.GetLocalText(m_itemInfo.m_strName);
        ItemImage.sprite = UIManager.GetItemSprite(eREWARD_TYPE.EREWARD_TYPE_ITEM, m_InAppData._nItemId);
        ItemCount.text = string.Empty;
        // The count label shows only when slot 1 holds more than one, for example 3 shows "x3",
        // while a count of 1 hides the label.
        if (m_InAppData.GetPlusItem(1)._nPlusCount > 1)
        {
            ItemCount.text = string.Format("x{0}", m_InAppData.GetPlusItem(1)._nPlusCount);
            ItemCount.gameObject.SetActive(true);
        }
        else
        {
            ItemCount.text = string.Empty;
            ItemCount.gameObject.SetActive(false);
        }

        Price.text = string.Format("{0}", m_InAppData._fPrice);

        // The bonus row appears only when slot 2's plus type maps to an icon sprite, and a null
        // sprite hides the whole row.
        Sprite sprite = UIManager.GetPlusItemIconSprite(m_InAppData.GetPlusItem(2)._plusType);
        if (sprite != null)
        {
            BonusObj.SetActive(true);
            BonusMoneyType.sprite = sprite;
            BonusPrice.color = CUtil.Instance.GetPlusTypecolor(m_InAppData.GetPlusItem(2)._plusType);
            BonusPrice.text = m_InAppData.GetPlusItem(2)._nPlusCount.ToString();
        }
        else
        {
            BonusObj.SetActive(false);
        }

        Explanation.text = LocalizedMgr.Instance.GetLocalText(m_InAppData._strShopIdText);

        if (m_InAppData._moneyType == eMoneyType.eMoneyType_COIN)
        {
            PriceMoneyType.sprite = UIManager.GetSprite("Item/ios_img_popup_result_coin");
            // Coin prices are compared with the coin balance alone, so a price of 500 against 300
            // coins turns red.
            if (m_InAppData._fPrice > RoomManager.Instance.MyPlayer.m_MyInfo.coin)
                Price.color = Color.red;
            else
                Price.color = Color.white;
        }
        else
        {
            PriceMoneyType.sprite = UIManager.GetSprite("Item/ios_img_popup_result_cash");
            // The star balance is free stars plus paid stars, so a price of 100 against 30 + 50 =
            // 80 turns red.
            if (m_InAppData._fPrice > RoomManager.Instance.MyPlayer.m_MyInfo.star + RoomManager.Instance.MyPlayer.m_MyInfo.paidStar)
                Price.color = Color.red;
            else
                Price.color = Color.white;
        }
        Price.text = m_InAppData._fPrice.ToString();
    }


    //마일리지 버튼
    public override void SetMileageBtn()
    {
        // The row is hidden first, so coin purchases and any other money type keep it hidden.
        MileageObj.SetActive(false);
        switch (m_InAppData._moneyType)
        {
            case eMoneyType.eMoneyType_COIN: break;
            case eMoneyType.eMoneyType_STAR:
                MileageObj.SetActive(true);
                int mileagePerStar = MileageManager.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop);
                // The price is truncated to int before multiplying, so 10 points per star at a
                // price of 25 gives 250.
                int mileageBonus = mileagePerStar * (int)m_InAppData._fPrice;
                MileageBonus.text =  string.Format("{0}", mileageBonus);
                // Clearing listeners before adding one keeps repeated calls from stacking several
                // OnMileageHelp handlers.
                MileageHelpBtn.onClick.RemoveAllListeners();
                MileageHelpBtn.onClick.AddListener(OnMileageHelp);

                break;
        }
    }



    /// <summary>Closed over the in-app page: the page takes the input again (InAppManager.BuyItem gave it to the box).</summary>
    public override void OnExit()
    {
        base.OnExit();
        if (Singleton<InAppManager>.Instance.ScrollControl != null)
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, true);
    }

    public override void OnClick()
    {
        base.OnClick();

        // When the heart condition fails, only a message is shown and no request is sent.
        if (!CUtil.Instance.CheckHeartCountCondition(m_InAppData))
        {
            UIManager.Instance.OnYes(LocalizedMgr.Instance.GetLocalText("SOURCECODE_590"), null);
            return;
        }

        //별사야하는데 별이 없는경우
        if (m_InAppData._moneyType ==  eMoneyType.eMoneyType_STAR && m_InAppData._fPrice > RoomManager.Instance.MyPlayer.m_MyInfo.star + RoomManager.Instance.MyPlayer.m_MyInfo.paidStar)
        {
            // The shortfall goes into the message, for example 100 − 80 = 20, and the Yes/No box
            // carries the header that moves to the paid-star shop.
            string title = string.Format(LocalizedMgr.Instance.GetLocalText("SOURCECODE_88"), m_InAppData._fPrice - (RoomManager.Instance.MyPlayer.m_MyInfo.star + RoomManager.Instance.MyPlayer.m_MyInfo.paidStar));
            UIManager.Instance.OnYesNo(title, null, ConstEHeader.EHTYPE.EH_NEED_PAID_STAR_MOVE_SHOP, ConstEHeader.EHTYPE.EH_NONE);

            return;
        }

        // ETCITEM purchases send only the shop id, while every other item type sends the whole
        // InAppData.
        if (m_itemInfo.m_eItemType == ITEM_TYPE.ETCITEM)
            CNetwork.Instance.GAME_REQ_ETC_BUY(m_InAppData._nShopId);
        else
            CNetwork.Instance.GAME_REQ_INAPP_BUY_STAR(m_InAppData);

        Pop(false);
    }
}
