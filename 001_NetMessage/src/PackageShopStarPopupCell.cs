/*
 * Fills one scroll-list cell for a bonus package from a BonusItemInfo. It looks up an item-shop
 * goods record and an in-app product by the info's two IDs, then shows the in-app plus items and
 * price and the goods' package contents. The buy button follows bonus availability. OnClick reads
 * the info stored here, so SetData must run before a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageShopStarPopupCell : InfinityCell
{
    public UIText mStarCnt;
    public Image mItemSpr;

    public Image mPlusItem1Spr;
    public Image mPlusItem2Spr;
    
    public UIText mPlusItem1Txt;
    public UIText mPlusItem2Txt;

    public UIText mPrice;

    public Button mBtn;

    /// <summary>
    /// Set by SetData and read by OnClick; it stays null until SetData has run.
    /// </summary>
    BonusItemInfo mBonusItemInfo = null;

    public override void SetData(params object[] data)
    {
        mBonusItemInfo = data[0] as BonusItemInfo;
        int index = (int)data[1];

        string price = string.Empty;

        GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mBonusItemInfo.ItemShopID);
        InAppData inapp = Singleton<InAppManager>.Instance.GetInAppData(mBonusItemInfo.InappShopID);

        // Either lookup alone is enough; each block below runs only for the record that was found.
        if (goods != null || inapp != null)
        {
            if (inapp != null)
            {
                // Plus-item slots run from 1 to 5. Slot 1 fills the main sprite and count. Slots 2
                // to 5 all write to the second plus widgets, so the last slot with a positive
                // count and a sprite wins: if slots 2 and 4 both qualify, slot 4 is what stays
                // shown.
                for (int i = 1; i <= 5; ++i)
                {
                    if (inapp.GetPlusItem(i)._nPlusCount > 0)
                    {
                        Sprite plusItemSprite = UIManager.GetPlusItemsSprite(inapp.GetPlusItem(i));

                        if (plusItemSprite != null)
                        {
                            if (i == 1)
                            {
                                mItemSpr.sprite = plusItemSprite;
                                mStarCnt.text = string.Format("x{0}", inapp.GetPlusItem(i)._nPlusCount);
                            }
                            else
                            {
                                if (inapp.GetPlusItem(i)._plusType == NetMessage.ePLUS_TYPE.ePLUST_TICKET)        // 티켓
                                {
                                    // The ticket sprite is swapped only when the money-limit check
                                    // passes for the game server's country and the current
                                    // localization index.
                                    if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(
                                            Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                                            Singleton<LocalizedMgr>.Instance.LocalIndex))
                                    {
                                        plusItemSprite = UIManager.GetSprite("Item/ios_img_sp2");
                                    }
                                }

                                mPlusItem2Spr.sprite = plusItemSprite;
                                mPlusItem2Txt.text = string.Format("x{0}", inapp.GetPlusItem(i)._nPlusCount);
                            }
                        }
                    }
                }

                string price1 = string.Empty;

                Singleton<InAppManager>.Instance.GetPrice(inapp, out price1);

                mPrice.text = price1;
            }

            if (goods != null)
            {
                // Each package entry overwrites the first plus widgets. Only the last entry whose
                // goods and item records both exist stays displayed.
                for (int i = 0; i < goods.m_iPackage.Length; ++i)
                {
                    GoodsBase goods1 = Singleton<GoodsManager>.Instance.GetGoods(goods.m_iPackage[i]);
                    if (goods1 == null)
                        continue;

                    ItemBase item = Singleton<ItemManager>.Instance.GetItem(goods1.m_Item.m_iID);
                    if (item == null)
                        continue;

                    mPlusItem1Spr.sprite = UIManager.GetItemSprite(goods1.m_Item);
                    mPlusItem1Txt.text = string.Format("x{0}", goods1.m_iBuyValue);
                }
            }
        }

        // The button state comes from whether the bonus manager has any available item at all, not
        // from this cell's own entry.
        if (Singleton<InappBonusMgr>.Instance.IsExistsAvailItem() == false)
        {
            mBtn.interactable = false;
        }
        else
        {
            mBtn.interactable = true;
        }

        base.SetData(data);
    }

    public void OnClick()
    {
        // Only the in-app shop ID is used to buy; the item-shop ID is used only for display.
        Singleton<InAppManager>.Instance.BuyItem(mBonusItemInfo.InappShopID, false);
    }
}
