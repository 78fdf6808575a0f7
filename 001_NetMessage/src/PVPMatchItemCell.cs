using UnityEngine;
using UnityEngine.UI;
using gs;

/// <summary>
/// A row of the play shop's item list before a match (PVPMatchItemScrollViewController): the item, its count and a
/// shop goods' price. A tap equips an owned item or buys a shop goods, which is equipped when its answer arrives
/// (PlayShopMgr.ResetBuyEquip), as the old play shop's row does.
/// </summary>
public class PVPMatchItemCell : InfinityCell
{
    public Image mIcon;
    public UIText mCount;

    public Image mMoneyIcon;
    public UIText mPrice;

    private PlayShopDataViewItem m_View;

    public override void SetData(params object[] data)
    {
        m_View = data[0] as PlayShopDataViewItem;

        mIcon.sprite = UIManager.GetItemSprite(Singleton<ItemManager>.Instance.GetItem(m_View._nItemId));
        mCount.text = m_View._nCount > 1 ? "x" + m_View._nCount : string.Empty;

        bool shop = m_View._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP && m_View._Goods != null;
        mMoneyIcon.gameObject.SetActive(shop);
        mPrice.gameObject.SetActive(shop);
        if (shop)
        {
            UIManager.SetMoneyPriceText(m_View._Goods.m_ePriceType, Singleton<GoodsManager>.Instance.GetPrice(m_View._Goods), mMoneyIcon, mPrice);
        }
    }

    public void OnClick()
    {
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        mgr.PlayShop2SelectData = m_View;

        if (m_View._eShopType == PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_SHOP)
        {
            if (m_View._Goods != null && UIManager.Instance.ErrorCheck(m_View._Goods, true) == eErrorType.eErrorType_NONE)
            {
                mgr.PlayShop2BuyData = m_View;
                GoodsBuyRequest.Send(m_View._Goods);
            }
            return;
        }

        ItemBase item = Singleton<ItemManager>.Instance.GetItem(m_View._nItemId);
        if (m_View._eShopType != PlayShopDataViewItem.ePLAYSHOPITEMTYPE.ITEM_INVEN || item == null)
        {
            return;
        }

        if (item.m_eItemType == ITEM_TYPE.Club)
        {
            mgr.EquipClub(m_View);
        }
        else if (item.m_eItemType == ITEM_TYPE.GolfBag)
        {
            mgr.EquipClubBag(m_View);
        }
        else if (item.m_eItemType == ITEM_TYPE.Cover)
        {
            mgr.EquipCover(m_View);
        }
        else
        {
            mgr.EquipUseItem(m_View, item);
        }
    }
}
