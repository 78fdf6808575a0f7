/*
 * Fills one row of the package shop list from the PackageSet passed as the first SetData argument,
 * and routes the row's buy button to the popup that matches the set's type. SetData clears the
 * cached goods and in-app lookups, attaches one listener to mBtn2 according to the type, and sets
 * the background, name outline, icon and description. It then calls PriceCheck, which picks the
 * price text, money icon, lucky badge and sold-out state for that type and stores the records it
 * found in the cached fields. The click handlers read those cached fields, so they only work after
 * PriceCheck has run for the current set. GROUP sets go through GroupPriceCheck, which shows the
 * first purchasable entry of the group and starts from the entry that matches this cell.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

using gs;
using NetMessage;

public class PackageShopCell : InfinityCell
{
    /// <summary>
    /// For LIMITED sets this first holds the goods looked up by mShopID, and is then replaced by
    /// the goods of any matching non in-app expansion entry. OnLimitClick uses it only when
    /// mLimitInAppData is null.
    /// </summary>
    private GoodsBase mLimitGoodsBase;
    /// <summary>
    /// In-app record of the matching limited expansion entry whose billing type equals the running
    /// service type. OnLimitClick prefers it over mLimitGoodsBase.
    /// </summary>
    private InAppData mLimitInAppData;
    /// <summary>
    /// Last limited expansion entry that passed the limit ID, position and hide checks. It is
    /// handed to the limit popup together with either the in-app data or the goods.
    /// </summary>
    private PackageExpansionData mPackageExpansionData;

    /// <summary>
    /// Goods of a PACKAGE set. OnItemClick opens no popup while this is null.
    /// </summary>
    private GoodsBase mItemGoodsBase;

    /// <summary>
    /// Goods of a FASHION set. FashionInitialize receives it even when the lookup returned null.
    /// </summary>
    private GoodsBase mFashionGoodsBase;

    /// <summary>
    /// Goods of a TROPHY set. When this is set, OnTrophyClick does not open a popup.
    /// </summary>
    private GoodsBase mTrophyGoodsBase;
    /// <summary>
    /// In-app trophy entry matched by trophy ID and billing market. It is used only when the trophy
    /// has no goods record.
    /// </summary>
    private InappTrophyShopData mInappTrophyShopData;

    /// <summary>
    /// Month-buy in-app record for SHOPINAPP sets. Only that branch of PriceCheck assigns it, and
    /// SetData does not clear it.
    /// </summary>
    private InAppData mShopInappData;

    /// <summary>
    /// The set this cell shows. GroupPackageSort and GroupPriceCheck compare other sets against its
    /// limit, shop and item IDs.
    /// </summary>
    private PackageSet mPackageSet;

    public Image mBG;
    public UIText mName;
    public Outline mNameOutline;
    public Image mIcon;
    public UIText mEx;

    /// <summary>
    /// Holds either a localized price string, a number with thousands separators, or the localized
    /// "Package_Soldout" text.
    /// </summary>
    public UIText mPrice;
    public UIText mPreSalePrice;

    /// <summary>
    /// Shown only when a price comes with a currency sprite. It stays hidden for store-priced
    /// in-app items.
    /// </summary>
    public Image mMoneyIcon;

    /// <summary>
    /// Toggled solely by the set's mLimitedIcon flag.
    /// </summary>
    public GameObject mTimeIcon;
    /// <summary>
    /// Hidden on every bind, then shown by PriceCheck when IsLuckyPack reports the matched shop or
    /// goods ID.
    /// </summary>
    public GameObject mLuckyIcon;

    /// <summary>
    /// mBtn is only enabled or disabled here. The purchase listener is attached to mBtn2.
    /// </summary>
    public Button mBtn;
    public Button mBtn2;


    /// <summary>
    /// Entry point for binding a set to this cell. The cached lookups are nulled first so that a
    /// previously shown set's records cannot reach a click handler when the new type's branch
    /// leaves a field unset.
    /// </summary>
    public override void SetData(params object[] data)
    {
        mLimitGoodsBase = null;
        mLimitInAppData = null;
        mPackageExpansionData = null;

        mItemGoodsBase = null;

        mFashionGoodsBase = null;

        mTrophyGoodsBase = null;
        mInappTrophyShopData = null;

        mPackageSet = null;

        // Callers must pass a PackageSet as data[0]. The as-cast gives null for any other object,
        // and every later step dereferences the set.
        mPackageSet = data[0] as PackageSet;

        // These defaults hold for any type whose branch in PriceCheck finds nothing: empty price,
        // hidden money icon and enabled buttons.
        mPrice.text = string.Empty;
        mMoneyIcon.gameObject.SetActive(false);
        mBtn.interactable = true;
        mBtn2.interactable = true;
        // Removing listeners first stops a recycled cell from firing the previous set's handler
        // together with the new one.
        mBtn2.onClick.RemoveAllListeners();

        // Exactly one handler is attached per recognised type. A type outside these nine leaves
        // mBtn2 with no listener.
        if (mPackageSet.mType == PackageSet.ePackageType.LIMITED)
        {
            mBtn2.onClick.AddListener(delegate { OnLimitClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.ACCOUNT)
        {
            mBtn2.onClick.AddListener(delegate { OnAccountLimitClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.STARSHOP)
        {
            mBtn2.onClick.AddListener(delegate { OnStarClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.PACKAGE)
        {
            mBtn2.onClick.AddListener(delegate { OnItemClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.MEMBERSHIP)
        {
            mBtn2.onClick.AddListener(delegate { OnMemberShipClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.FASHION)
        {
            mBtn2.onClick.AddListener(delegate { OnFashionClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.TROPHY)
        {
            mBtn2.onClick.AddListener(delegate { OnTrophyClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.GROUP)
        {
            mBtn2.onClick.AddListener(delegate { OnGroupClick(); });
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.SHOPINAPP)
        {
            mBtn2.onClick.AddListener(delegate { OnInappClick(); });
        }

        // The background sprite key is the folder prefix plus the set's image name. For example,
        // mCellBgImg "ios_package_main_box_01" gives "PackageShop/ios_package_main_box_01".
        string CellBg = string.Format("{0}{1}", "PackageShop/", mPackageSet.mCellBgImg);
        mBG.sprite = UIManager.GetSprite(CellBg);

        mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mPackageSet.mPackageName);
        // The outline colour follows the background image: box_01 gets a dark red, box_02 a dark
        // green, and every other background black. Equals is called on mCellBgImg, so that field
        // must be non-null.
        if (mPackageSet.mCellBgImg.Equals("ios_package_main_box_01"))
        {
            mNameOutline.effectColor = new Color(0.278f, 0.035f, 0.027f);
        }
        else if (mPackageSet.mCellBgImg.Equals("ios_package_main_box_02"))
        {
            mNameOutline.effectColor = new Color(0.027f, 0.278f, 0.035f);
        }
        else
        {
            mNameOutline.effectColor = new Color(0, 0, 0);
        }

        // ACCOUNT and STARSHOP icons come from the PackageShop folder at their native size. All
        // other types load from the Item folder and are forced to 140 by 140.
        if (mPackageSet.mType == PackageSet.ePackageType.ACCOUNT || mPackageSet.mType == PackageSet.ePackageType.STARSHOP)
        {
            string IconImg = string.Format("{0}{1}", "PackageShop/", mPackageSet.mIconImg);
            Sprite Spr = UIManager.GetSprite(IconImg);
            mIcon.sprite = Spr;
            mIcon.SetNativeSize();
        }
        else
        {
            string IconImg = string.Format("{0}{1}", "Item/", mPackageSet.mIconImg);
            Sprite Spr = UIManager.GetSprite(IconImg);
            mIcon.sprite = Spr;
            mIcon.rectTransform.sizeDelta = new Vector2(140.0f, 140.0f);
        }

        // The description text is the localized string for the set's mPackageEx key.
        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mPackageSet.mPackageEx);

        if (mPackageSet.mLimitedIcon)
        {
            mTimeIcon.SetActive(true);
        }
        else
        {
            mTimeIcon.SetActive(false);
        }

        // Reset before PriceCheck, which may turn it back on for the matched entry.
        mLuckyIcon.SetActive(false);

        // Runs after the defaults above, so its branch can override price, icon and button state.
        PriceCheck(mPackageSet.mType);

        // The same argument array is forwarded unchanged to the base cell.
        base.SetData(data);
    }


    /// <summary>
    /// Chooses how the price area looks for one package type. It also stores, in the cached fields,
    /// the goods or in-app record that the matching click handler will pass to its popup.
    /// </summary>
    private void PriceCheck(PackageSet.ePackageType type)
    {
        string Price = string.Empty;

        if (type == PackageSet.ePackageType.LIMITED)
        {
            // Seeds the limited goods from the set's shop ID. A matching non in-app expansion
            // entry below replaces it.
            int goodsKey = mPackageSet.mShopID;
            GoodsBase tempGoods = Singleton<GoodsManager>.Instance.GetGoods(goodsKey);
            mLimitGoodsBase = tempGoods;

            List<PackageExpansionData> tempLimitedList = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();

            string szPrice = string.Empty;
            string szPreSalePrice = string.Empty;

            bool packagecheck = false;

            // The loop bound fetches the limited list again on each pass, while the body indexes
            // the copy fetched above. The loop never breaks, so when several entries match, the
            // last one processed decides the price, buttons and cached records.
            for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; ++i)
            {
                if (tempLimitedList[i] != null)
                {
                    // An entry applies only when its limit ID equals the set's, and only when its
                    // shop position is LIMIT or LIMITSHOP.
                    if (tempLimitedList[i].m_nLimitID.Equals(mPackageSet.mLimitID))
                    {
                        if (tempLimitedList[i].m_eShopPosition == eShopPosition.LIMIT || tempLimitedList[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                        {
                            // In-app entries count only when their billing type equals the running
                            // store service. Non in-app entries below are accepted whatever their
                            // billing type.
                            if (tempLimitedList[i].m_eMoneyType == gs.eMoneyType.INAPP && Singleton<InAppManager>.Instance.ServiceType == tempLimitedList[i].m_eBllingType)
                            {
                                // Entries hidden by their display condition are skipped entirely,
                                // so they change neither price nor cache.
                                if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempLimitedList[i].m_nShopID))
                                {
                                    InAppData package_1_1 = Singleton<InAppManager>.Instance.GetInAppData(tempLimitedList[i].m_nShopID);
                                    mPackageExpansionData = tempLimitedList[i];
                                    mLimitInAppData = package_1_1;

                                    LimitPackgeRemainData tempLimitedPackageInfo_1_1 = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(package_1_1._nShopId);
                                    // A count of -1 means no cap. The pack is sold out when either
                                    // the per-player or the total remaining count is zero or below
                                    // but not -1. For example, player 0 with total -1 is sold out,
                                    // player -1 with total 5 is available, and -1 with -1 is
                                    // available.
                                    if ((tempLimitedPackageInfo_1_1.m_nPlayerPackageRemainCount <= 0 && tempLimitedPackageInfo_1_1.m_nPlayerPackageRemainCount != -1) ||
                                        (tempLimitedPackageInfo_1_1.m_nTotalPackageRemainCount <= 0 && tempLimitedPackageInfo_1_1.m_nTotalPackageRemainCount != -1))
                                    {
                                        mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                        mBtn.interactable = false;
                                        mBtn2.interactable = false;
                                    }
                                    else
                                    {
                                        // GetPrice fills the store-formatted price string, so no
                                        // currency sprite is needed and the money icon is hidden.
                                        Singleton<InAppManager>.Instance.GetPrice(package_1_1, out szPrice, out szPreSalePrice);
                                        mMoneyIcon.gameObject.SetActive(false);
                                        mPrice.text = szPrice;
                                        mBtn.interactable = true;
                                        mBtn2.interactable = true;
                                    }

                                    // The lucky badge is evaluated for both sold-out and available
                                    // in-app entries.
                                    bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(package_1_1._nShopId);
                                    mLuckyIcon.SetActive(luckycheck);
                                }
                            }
                            else if (tempLimitedList[i].m_eMoneyType != gs.eMoneyType.INAPP)
                            {
                                if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempLimitedList[i].m_nShopID))
                                {
                                    GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempLimitedList[i].m_nShopID);

                                    mPackageExpansionData = tempLimitedList[i];
                                    mLimitGoodsBase = tempGoodsBase;

                                    // Remaining counts for goods-priced entries are looked up by
                                    // the goods ID, not by the expansion entry's shop ID.
                                    LimitPackgeRemainData tempLimitedPackageInfo_1_2 = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(tempGoodsBase.m_iGoodsID);
                                    if ((tempLimitedPackageInfo_1_2.m_nPlayerPackageRemainCount <= 0 && tempLimitedPackageInfo_1_2.m_nPlayerPackageRemainCount != -1) ||
                                        (tempLimitedPackageInfo_1_2.m_nTotalPackageRemainCount <= 0 && tempLimitedPackageInfo_1_2.m_nTotalPackageRemainCount != -1))
                                    {
                                        mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                        mBtn.interactable = false;
                                        mBtn2.interactable = false;
                                    }
                                    else
                                    {
                                        // Unlike the in-app path, this path updates the lucky
                                        // badge only when the pack is still available.
                                        bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                                        mLuckyIcon.SetActive(luckycheck);

                                        // GP-priced goods show the GP mark. Every other price type
                                        // shows the cash mark.
                                        if (tempGoodsBase.m_ePriceType.Equals(PRICE_TYPE.GP))
                                        {
                                            mMoneyIcon.sprite = UIManager.GetSprite("Item/ios_img_main_gpmark");
                                        }
                                        else
                                        {
                                            mMoneyIcon.sprite = UIManager.GetSprite("Item/ios_img_main_cashmark");
                                        }
                                        mMoneyIcon.gameObject.SetActive(true);
                                        // The format "{0:n0}" adds group separators and no
                                        // decimals. For example, 12000 shows as "12,000" under an
                                        // en-US culture.
                                        mPrice.text = string.Format("{0:n0}", tempGoodsBase.m_iPrice);
                                        mBtn.interactable = true;
                                        mBtn2.interactable = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (type == PackageSet.ePackageType.ACCOUNT)
        {
            // ACCOUNT is sold out when there is no current bonus item, or when its in-app shop ID
            // is 0 or less. It is also sold out when the LvPackage slot is already bought,
            // whichever item is current.
            bool accountcheck = false;
            ShopFirstInAppData tempAccountData = Singleton<ShopFirstInAppManager>.Instance.GetShopFirstInAppData();
            if (tempAccountData != null && tempAccountData.GetCurrItem() != null && tempAccountData.GetCurrItem().InappShopID > 0)
            {
                if (tempAccountData.ItemList[(int)ShopFirstInAppData.eShopItemName.LvPackage].BuyCheck)
                {
                    mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                    mBtn.interactable = false;
                    mBtn2.interactable = false;
                }
                else
                {
                    BonusItemInfo BonusItemInfo = tempAccountData.GetCurrItem();
                    InAppData Inappdata = Singleton<InAppManager>.Instance.GetInAppData(BonusItemInfo.InappShopID);
                
                    // If the in-app record is missing, the price stays empty and both buttons stay
                    // enabled from the defaults.
                    if (Inappdata != null)
                    {
                        mMoneyIcon.gameObject.SetActive(false);
                        string strPrice = string.Empty;
                        Singleton<InAppManager>.Instance.GetPrice(Inappdata, out strPrice);
                        mPrice.text = strPrice;
                    }
                }
            }
            else
            {
                mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                mBtn.interactable = false;
                mBtn2.interactable = false;
            }
        }
        else if (type == PackageSet.ePackageType.STARSHOP)
        {
            // STARSHOP shows the cheapest in-app price among the bonus items. A running minimum of
            // 0 means nothing has been chosen yet, so the first priced item always wins the first
            // comparison.
            mMoneyIcon.gameObject.SetActive(false);
            mPrice.text = string.Empty;
            float StarPakckgePrice = 0;
            

            // GetBonusItemData takes no index. Each pass reads the same manager data, and the pass
            // index only selects the entry in bonusItemList.
            for (int idx = 0; idx < Singleton<InappBonusMgr>.Instance.BonusInappItemCount; idx++)
            {
                BonusItemData BonusItemData = Singleton<InappBonusMgr>.Instance.GetBonusItemData();

                if (BonusItemData != null)
                {
                    // Remaining purchases are the limit minus the count bought. For example, limit
                    // 3 with 3 bought leaves 0 and marks the pack sold out; the other branch never
                    // re-enables the buttons afterwards.
                    int iRemain = BonusItemData.mLimitedPurchaseCnt - BonusItemData.mPurchaseCount;
                    if (iRemain <= 0)
                    {
                        mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                        mBtn.interactable = false;
                        mBtn2.interactable = false;
                    }
                    else
                    {
                        BonusItemInfo BonusItemInfo = BonusItemData.bonusItemList[idx];
                        InAppData Inappdata = Singleton<InAppManager>.Instance.GetInAppData(BonusItemInfo.InappShopID);

                        if (Inappdata != null)
                        {
                            // Example of the running minimum: for prices 4.99, 1.99 and 9.99, 4.99
                            // is taken first against 0, then 1.99 replaces it, and 9.99 is
                            // skipped, so the 1.99 item's string is shown.
                            if (StarPakckgePrice.Equals(0.0f) || Inappdata._fPrice < StarPakckgePrice)
                            {
                                string strPrice = string.Empty;
                                StarPakckgePrice = Inappdata._fPrice;
                                Singleton<InAppManager>.Instance.GetPrice(Inappdata, out strPrice);
                                mPrice.text = strPrice;
                            }
                        }
                    }
                }
            }
        }
        else if (type == PackageSet.ePackageType.MEMBERSHIP)
        {
            // Starts from the shop ID of the player's current membership, or 0 when the player has
            // none. The loop below may replace it with an upgrade's shop ID.
            int iMemberShipShopID = 0;
            VIPEffectData curMemberShipData = Singleton<VIPManager>.Instance.GetVIPEffect(Singleton<VIPManager>.Instance.GetMyMembership());
            bool memberRank = false;
            iMemberShipShopID = curMemberShipData != null ? curMemberShipData.mShopId : 0;
            // With no current membership, the first listed entry's shop is used. An entry ranked
            // higher than the current one ends the search with its shop, unless both are period
            // memberships, in which case the set counts as owned. An entry with an equal rank also
            // counts as owned.
            for (int index = 0; index < Singleton<VIPManager>.Instance.ListVIPPresentDatas.Count; ++index)
            {
                VIPEffectData cData = Singleton<VIPManager>.Instance.ListVIPPresentDatas[index];

                if (curMemberShipData != null)
                {
                    if (curMemberShipData.Index < Singleton<VIPManager>.Instance.GetVIPEffect(cData.m_iMembershipID).Index)
                    {
                        if (Singleton<VIPManager>.Instance.IsPeriodVIPMember(curMemberShipData.m_iMembershipID) && Singleton<VIPManager>.Instance.IsPeriodVIPMember(cData.m_iMembershipID))
                        {
                            memberRank = true;
                        }
                        else
                        {
                            memberRank = false;
                            iMemberShipShopID = cData.mShopId;
                            // The break keeps memberRank false even if an earlier entry had set
                            // it. For example, with a current rank of 2 and entries ranked 1, 2
                            // and 3, where 3 is not a period membership, entry 2 sets owned and
                            // entry 3 clears it and picks its shop.
                            break;
                        }
                    }
                    else if(curMemberShipData.Index == Singleton<VIPManager>.Instance.GetVIPEffect(cData.m_iMembershipID).Index)
                    {
                        memberRank = true;
                    }
                    
                }
                else
                {
                    iMemberShipShopID = cData.mShopId;
                    break;
                }
               
            }
       
            // An owned or equal-rank membership shows as sold out instead of a price.
            if (memberRank)
            {
                mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                mBtn.interactable = false;
                mBtn2.interactable = false;
            }
            else
            {
                // With no goods for the chosen shop ID, the price and icon are cleared. With goods
                // but no in-app record, the price keeps its empty default.
                GoodsBase tempGoodsBase = Singleton<VIPManager>.Instance.GetMembershipGoodsShopId(iMemberShipShopID);
                if (tempGoodsBase != null)
                {
                    if (tempGoodsBase.GetInAppData != null)
                    {
                        Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                        if (tempMoneySpr != null)
                        {
                            mMoneyIcon.gameObject.SetActive(true);
                            mMoneyIcon.sprite = tempMoneySpr;
                        }
                        else
                        {
                            mMoneyIcon.gameObject.SetActive(false);
                        }

                        // The float price is formatted with "n0", so it is shown as a whole number
                        // with group separators.
                        mPrice.text = string.Format("{0:n0}", tempGoodsBase.GetInAppData._fPrice);
                    }
                }
                else
                {
                    mMoneyIcon.gameObject.SetActive(false);
                    mPrice.text = string.Empty;
                }
            }
        }
        else if (type == PackageSet.ePackageType.PACKAGE)
        {
            // PACKAGE shows a price only when the goods' shop position is PACKAGE. The lucky badge
            // is set from the goods regardless of position.
            GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(mPackageSet.mShopID);
            mItemGoodsBase = tempGoodsBase;

            if (tempGoodsBase != null)
            {
                bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                mLuckyIcon.SetActive(luckycheck);

                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int iPrice = -1;
                    // GetPrice returns an int. The icon is hidden first and re-shown only if a
                    // sprite exists for the goods' in-app money type.
                    iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);
                    Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                    if (tempMoneySpr != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = tempMoneySpr;
                    }
                    else
                    {
                        mMoneyIcon.gameObject.SetActive(false);
                    }


                    mPrice.text = string.Format("{0:n0}", iPrice);
                }
            }
        }
        else if (type == PackageSet.ePackageType.FASHION)
        {
            // Same flow as PACKAGE, with the goods cached for the fashion popup instead.
            GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(mPackageSet.mShopID);
            mFashionGoodsBase = tempGoodsBase;
            if (tempGoodsBase != null)
            {
                bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                mLuckyIcon.SetActive(luckycheck);

                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int iPrice = -1;
                    iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);
                    Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                    if (tempMoneySpr != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = tempMoneySpr;
                    }
                    else
                    {
                        mMoneyIcon.gameObject.SetActive(false);
                    }

                    mPrice.text = string.Format("{0:n0}", iPrice);
                }
            }
        }
        else if (type == PackageSet.ePackageType.TROPHY)
        {
            // A trophy with a goods record is priced like PACKAGE. Without one, the in-app trophy
            // list is searched by the set's item ID.
            GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(mPackageSet.mShopID);
            mTrophyGoodsBase = tempGoodsBase;
            if (tempGoodsBase != null)
            {
                bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                mLuckyIcon.SetActive(luckycheck);

                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int iPrice = -1;
                    iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);
                    Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                    if (tempMoneySpr != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = tempMoneySpr;
                    }
                    else
                    {
                        mMoneyIcon.gameObject.SetActive(false);
                    }

                    mPrice.text = string.Format("{0:n0}", iPrice);
                }
            }
            else
            {
                for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; ++i)
                {
                    // The billing type starts as NONE and is set from the entry's market string.
                    // The entry is used only when it equals the running store service.
                    eBILLING_SERVICE_TYPE eBilligType = eBILLING_SERVICE_TYPE.NONE;
                    InappTrophyShopData InappTrophyShopData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                    if (InappTrophyShopData.nTrophyID.Equals(mPackageSet.mItemID))
                    {
                        XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(InappTrophyShopData.strMarket, ref eBilligType);

                        if (Singleton<InAppManager>.Instance.ServiceType == eBilligType)
                        {
                            mInappTrophyShopData = InappTrophyShopData;
                            TrophyBase trophyData = Singleton<TrophyMgr>.Instance.GetInfo(InappTrophyShopData.nTrophyID);

                            // The trophy can be bought when it is not owned and IsAble allows it.
                            // It can also be bought when it is owned, the current time is past its
                            // reward end time, and IsAble allows it. Otherwise it shows as sold
                            // out.
                            if ((trophyData.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyData.mTrophyInfo.trophyId)) ||
                                (trophyData.mTrophyInfo.trophyCount > 0 &&
                                Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophyData.mTrophyInfo.rewardEndTime) &&
                                Singleton<TrophyShopMgr>.Instance.IsAble(trophyData.mTrophyInfo.trophyId)))
                            {
                                InAppData inappdata = Singleton<InAppManager>.Instance.GetInAppData(InappTrophyShopData.nInappShopID);
                                if (inappdata != null)
                                {
                                    mMoneyIcon.gameObject.SetActive(false);
                                    string strPrice = string.Empty;
                                    Singleton<InAppManager>.Instance.GetPrice(inappdata, out strPrice);
                                    mPrice.text = strPrice;
                                }

                                // The lucky badge needs an in-app record. Without one the badge
                                // stays hidden.
                                bool luckycheck = inappdata != null && Singleton<PackageExpansionManager>.Instance.IsLuckyPack(inappdata._nShopId);
                                mLuckyIcon.SetActive(luckycheck);
                            }
                            else
                            {
                                mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                mBtn.interactable = false;
                                mBtn2.interactable = false;
                            }
                        }
                    }
                }
            }
        }
        else if (type == PackageSet.ePackageType.GROUP)
        {
            // Group cells show the price of one entry of the group rather than of the set itself.
            GroupPriceCheck();
        }
        else if(type == PackageSet.ePackageType.SHOPINAPP)
        {
            string szPrice = string.Empty;
            string szPreSalePrice = string.Empty;

            // SHOPINAPP uses the month-buy in-app record of the SP category. The record is kept
            // for OnInappClick and must be non-null, since its price and money type are read
            // directly.
            InAppData InappData = Singleton<InAppManager>.Instance.GetMonthBuyInAppData(false, InAppData.eCategory.CATEGORY_SP);
            mShopInappData = InappData;
            Singleton<InAppManager>.Instance.GetPrice(InappData, out szPrice, out szPreSalePrice);

            Sprite tempMoneySpr = UIManager.GetMoneySprite(InappData._moneyType);
            if (tempMoneySpr != null)
            {
                mMoneyIcon.gameObject.SetActive(true);
                mMoneyIcon.sprite = tempMoneySpr;
            }
            else
            {
                mMoneyIcon.gameObject.SetActive(false);
            }

            mPrice.text = string.Format("{0:n0}", szPrice);
        }
    }

    /// <summary>
    /// Shows the price of the entry in this cell's group that matches the cell, or, if that entry
    /// is sold out, of the next entry that can be bought. The detail list is sorted so that the
    /// matching entry comes first. packagecheck records that the matching entry was found sold out,
    /// which lets later non-matching entries be tried. pricecheck stops the walk once a purchasable
    /// price is on screen.
    /// </summary>
    private void GroupPriceCheck()
    {
        List<PackageSet> tempDetailPackageSet = Singleton<PackageMananger>.Instance.GetPackageDetailGroupList(mPackageSet.mPackageIndex);
        tempDetailPackageSet.Sort(GroupPackageSort);
        
        string Price = string.Empty;

        bool pricecheck = false;
        bool packagecheck = false;


        for (int idx = 0; idx < tempDetailPackageSet.Count; ++idx)
        {
            // An entry matches when it shares any positive limit, shop or item ID with this cell's
            // set. Non-matching entries are skipped until packagecheck has been raised.
            if ((mPackageSet.mLimitID > 0 && mPackageSet.mLimitID == tempDetailPackageSet[idx].mLimitID) ||
                (mPackageSet.mShopID > 0 && mPackageSet.mShopID == tempDetailPackageSet[idx].mShopID) ||
                (mPackageSet.mItemID > 0 && mPackageSet.mItemID == tempDetailPackageSet[idx].mItemID))
            {
            }
            else
            {
                if (!packagecheck) continue;
            }

            // Checked before the entry is processed, so the walk ends as soon as a previous entry
            // has shown a buyable price.
            if (pricecheck)
            {
                break;
            }

            if (tempDetailPackageSet[idx].mType == PackageSet.ePackageType.LIMITED)
            {
                int goodsKey = tempDetailPackageSet[idx].mShopID;
                GoodsBase tempGoods = Singleton<GoodsManager>.Instance.GetGoods(goodsKey);
                mLimitGoodsBase = tempGoods;

                List<PackageExpansionData> tempLimitedList = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();

                string szPrice = string.Empty;
                string szPreSalePrice = string.Empty;

                bool packageCheck = false;

                // Same limited scan as in PriceCheck, with two differences: the group entry's
                // limit ID is used, and a sold-out result first hands control to the next group
                // entry.
                for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; ++i)
                {
                    if (tempLimitedList[i] != null)
                    {
                        if (tempLimitedList[i].m_nLimitID.Equals(tempDetailPackageSet[idx].mLimitID))
                        {
                            if (tempLimitedList[i].m_eShopPosition == eShopPosition.LIMIT || tempLimitedList[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                            {
                                if (tempLimitedList[i].m_eMoneyType == gs.eMoneyType.INAPP && Singleton<InAppManager>.Instance.ServiceType == tempLimitedList[i].m_eBllingType)
                                {
                                    if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempLimitedList[i].m_nShopID))
                                    {
                                        InAppData package_1_1 = Singleton<InAppManager>.Instance.GetInAppData(tempLimitedList[i].m_nShopID);
                                        mPackageExpansionData = tempLimitedList[i];
                                        mLimitInAppData = package_1_1;

                                        LimitPackgeRemainData tempLimitedPackageInfo_1_1 = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(package_1_1._nShopId);
                                        if ((tempLimitedPackageInfo_1_1.m_nPlayerPackageRemainCount <= 0 && tempLimitedPackageInfo_1_1.m_nPlayerPackageRemainCount != -1) ||
                                            (tempLimitedPackageInfo_1_1.m_nTotalPackageRemainCount <= 0 && tempLimitedPackageInfo_1_1.m_nTotalPackageRemainCount != -1))
                                        {
                                            // The first sold-out hit only raises packagecheck and
                                            // leaves the inner scan, so no sold-out text is shown
                                            // yet. Example: with sorted entries A (this cell, sold
                                            // out) and B (available), A raises the flag and B then
                                            // shows its price. If B is also sold out, B's hit
                                            // shows the sold-out text.
                                            if (!packagecheck)
                                            {
                                                packagecheck = true;
                                                break;
                                            }
                                            mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                            mBtn.interactable = false;
                                            mBtn2.interactable = false;
                                        }
                                        else
                                        {
                                            Singleton<InAppManager>.Instance.GetPrice(package_1_1, out szPrice, out szPreSalePrice);
                                            mMoneyIcon.gameObject.SetActive(false);
                                            mPrice.text = szPrice;
                                            mBtn.interactable = true;
                                            mBtn2.interactable = true;
                                            // Marks a shown, buyable price so the outer loop stops
                                            // at its next pass.
                                            pricecheck = true;
                                        }

                                        bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(package_1_1._nShopId);
                                        mLuckyIcon.SetActive(luckycheck);
                                    }
                                }
                                else if (tempLimitedList[i].m_eMoneyType != gs.eMoneyType.INAPP)
                                {
                                    if (!Singleton<PackageExpansionManager>.Instance.IsConditionHide(tempLimitedList[i].m_nShopID))
                                    {
                                        GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempLimitedList[i].m_nShopID);

                                        mPackageExpansionData = tempLimitedList[i];
                                        mLimitGoodsBase = tempGoodsBase;

                                        LimitPackgeRemainData tempLimitedPackageInfo_1_2 = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo(tempGoodsBase.m_iGoodsID);
                                        if ((tempLimitedPackageInfo_1_2.m_nPlayerPackageRemainCount <= 0 && tempLimitedPackageInfo_1_2.m_nPlayerPackageRemainCount != -1) ||
                                            (tempLimitedPackageInfo_1_2.m_nTotalPackageRemainCount <= 0 && tempLimitedPackageInfo_1_2.m_nTotalPackageRemainCount != -1))
                                        {
                                            // Same first-miss handoff as the in-app path. On a
                                            // second sold-out hit the money icon is also hidden,
                                            // because a goods price could have shown it.
                                            if (!packagecheck)
                                            {
                                                packagecheck = true;
                                                break;
                                            }
                                            mMoneyIcon.gameObject.SetActive(false);
                                            mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                            mBtn.interactable = false;
                                            mBtn2.interactable = false;
                                        }
                                        else
                                        {
                                            bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                                            mLuckyIcon.SetActive(luckycheck);

                                            if (tempGoodsBase.m_ePriceType.Equals(PRICE_TYPE.GP))
                                            {
                                                mMoneyIcon.sprite = UIManager.GetSprite("Item/ios_img_main_gpmark");
                                            }
                                            else
                                            {
                                                mMoneyIcon.sprite = UIManager.GetSprite("Item/ios_img_main_cashmark");
                                            }
                                            mMoneyIcon.gameObject.SetActive(true);
                                            mPrice.text = string.Format("{0:n0}", tempGoodsBase.m_iPrice);
                                            mBtn.interactable = true;
                                            mBtn2.interactable = true;
                                            pricecheck = true;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (tempDetailPackageSet[idx].mType == PackageSet.ePackageType.PACKAGE)
            {
                GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempDetailPackageSet[idx].mShopID);
                mItemGoodsBase = tempGoodsBase;

                if (tempGoodsBase != null)
                {
                    bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                    mLuckyIcon.SetActive(luckycheck);

                    // Inside a group, a PACKAGE entry counts as priced only when its position is
                    // PACKAGE. Buttons are re-enabled here, since an earlier sold-out entry may
                    // have disabled them.
                    if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                    {
                        mMoneyIcon.gameObject.SetActive(false);

                        int iPrice = -1;
                        iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);

                        Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                        if (tempMoneySpr != null)
                        {
                            mMoneyIcon.gameObject.SetActive(true);
                            mMoneyIcon.sprite = tempMoneySpr;
                        }
                        else
                        {
                            mMoneyIcon.gameObject.SetActive(false);
                        }

                        mPrice.text = string.Format("{0:n0}", iPrice);
                        mBtn.interactable = true;
                        mBtn2.interactable = true;

                        pricecheck = true;
                    }
                }
            }
            else if (tempDetailPackageSet[idx].mType == PackageSet.ePackageType.FASHION)
            {
                GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempDetailPackageSet[idx].mShopID);
                mFashionGoodsBase = tempGoodsBase;
                if (tempGoodsBase != null)
                {
                    bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                    mLuckyIcon.SetActive(luckycheck);

                    // Fashion entries follow the PACKAGE rule: a price and the stop flag are set
                    // only for PACKAGE-position goods.
                    if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                    {
                        mMoneyIcon.gameObject.SetActive(false);

                        int iPrice = -1;
                        iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);
                        
                        Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                        if (tempMoneySpr != null)
                        {
                            mMoneyIcon.gameObject.SetActive(true);
                            mMoneyIcon.sprite = tempMoneySpr;
                        }
                        else
                        {
                            mMoneyIcon.gameObject.SetActive(false);
                        }

                        mPrice.text = string.Format("{0:n0}", iPrice);
                        mBtn.interactable = true;
                        mBtn2.interactable = true;

                        pricecheck = true;
                    }
                }
            }
            else if (tempDetailPackageSet[idx].mType == PackageSet.ePackageType.TROPHY)
            {
                GoodsBase tempGoodsBase = Singleton<GoodsManager>.Instance.GetGoods(tempDetailPackageSet[idx].mShopID);
                mTrophyGoodsBase = tempGoodsBase;
                if (tempGoodsBase != null)
                {
                    bool luckycheck = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(tempGoodsBase.m_iGoodsID);
                    mLuckyIcon.SetActive(luckycheck);

                    // Trophy goods follow the PACKAGE rule. A trophy without goods falls back to
                    // the in-app trophy list below.
                    if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition(tempGoodsBase.m_iGoodsID).Equals(eShopPosition.PACKAGE))
                    {
                        mMoneyIcon.gameObject.SetActive(false);

                        int iPrice = -1;
                        iPrice = Singleton<GoodsManager>.Instance.GetPrice(tempGoodsBase);
                        Sprite tempMoneySpr = UIManager.GetMoneySprite(tempGoodsBase.GetInAppData._moneyType);
                        if (tempMoneySpr != null)
                        {
                            mMoneyIcon.gameObject.SetActive(true);
                            mMoneyIcon.sprite = tempMoneySpr;
                        }
                        else
                        {
                            mMoneyIcon.gameObject.SetActive(false);
                        }

                        mPrice.text = string.Format("{0:n0}", iPrice);
                        mBtn.interactable = true;
                        mBtn2.interactable = true;

                        pricecheck = true;
                    }
                }
                else
                {
                    for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; ++i)
                    {
                        eBILLING_SERVICE_TYPE eBilligType = eBILLING_SERVICE_TYPE.NONE;
                        InappTrophyShopData InappTrophyShopData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                        if (InappTrophyShopData.nTrophyID.Equals(tempDetailPackageSet[idx].mItemID))
                        {
                            XMLUtil.StringToEnum<eBILLING_SERVICE_TYPE>(InappTrophyShopData.strMarket, ref eBilligType);

                            if (Singleton<InAppManager>.Instance.ServiceType == eBilligType)
                            {
                                mInappTrophyShopData = InappTrophyShopData;
                                TrophyBase trophyData = Singleton<TrophyMgr>.Instance.GetInfo(InappTrophyShopData.nTrophyID);

                                // Same ownership and reward-time test as in PriceCheck. A passing
                                // entry re-enables the buttons and stops the walk. A failing entry
                                // shows sold out without raising packagecheck, so later
                                // non-matching entries are not tried because of it.
                                if ((trophyData.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophyData.mTrophyInfo.trophyId)) ||
                                    (trophyData.mTrophyInfo.trophyCount > 0 &&
                                    Singleton<TimeManager>.Instance.GetCurrentTime() > Singleton<TimeManager>.Instance.SetTime(trophyData.mTrophyInfo.rewardEndTime) &&
                                    Singleton<TrophyShopMgr>.Instance.IsAble(trophyData.mTrophyInfo.trophyId)))
                                {
                                    InAppData inappdata = Singleton<InAppManager>.Instance.GetInAppData(InappTrophyShopData.nInappShopID);
                                    if (inappdata != null)
                                    {
                                        mMoneyIcon.gameObject.SetActive(false);
                                        string strPrice = string.Empty;
                                        Singleton<InAppManager>.Instance.GetPrice(inappdata, out strPrice);
                                        mPrice.text = strPrice;
                                    }

                                    bool luckycheck = inappdata != null && Singleton<PackageExpansionManager>.Instance.IsLuckyPack(inappdata._nShopId);
                                    mLuckyIcon.SetActive(luckycheck);
                                    mBtn.interactable = true;
                                    mBtn2.interactable = true;

                                    pricecheck = true;

                                }
                                else
                                {
                                    mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                    mBtn.interactable = false;
                                    mBtn2.interactable = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Comparison used to sort the group list. Sets sharing this cell's limit ID, or its shop ID
    /// when the limit ID is 0 or less, order before the rest, and all other pairs compare equal.
    /// The item ID plays no part, and List.Sort is not stable, so the order among non-matching sets
    /// can change.
    /// </summary>
    private int GroupPackageSort(PackageSet x, PackageSet y)
    {
        if (mPackageSet.mLimitID > 0)
        {
            if (mPackageSet.mLimitID == x.mLimitID)
            {
                return -1;
            }
            else if (mPackageSet.mLimitID == y.mLimitID)
            {
                return 1;
            }

            return 0;
        }
        else if (mPackageSet.mShopID > 0)
        {
            if (mPackageSet.mShopID == x.mShopID)
            {
                return -1;
            }
            else if (mPackageSet.mShopID == y.mShopID)
            {
                return 1;
            }

            return 0;
        }

        return 0;
    }

    /// <summary>
    /// Opens the limited-pack popup. The in-app record takes precedence over the goods record, and
    /// both come from the last PriceCheck of this set.
    /// </summary>
    void OnLimitClick()
    {
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopLimitPopup");

        if (mLimitInAppData != null)
        {
            popup.LimitedInitialize(mPackageSet, mLimitInAppData, mPackageExpansionData);
        }
        else if (mLimitGoodsBase != null)
        {
            popup.LimitedInitialize(mPackageSet, mLimitGoodsBase, mPackageExpansionData);
        }

        // Non-group handlers finish by handing the set to the popup's link setup.
        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    void OnAccountLimitClick()
    {
        // The account popup reads its data from the set alone, not from any cached lookup.
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopAccountPopup");
        popup.AccountInitialize(mPackageSet);
       
        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    void OnStarClick()
    {   
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopStarPopup");
        popup.StarInitialize(mPackageSet);

        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    /// <summary>
    /// Without a PACKAGE goods record from PriceCheck, the click does nothing.
    /// </summary>
    void OnItemClick()
    {
        if (mItemGoodsBase != null)
        {
            PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopItemPopup");
            popup.ItemInitialize(mPackageSet, mItemGoodsBase);
            
            OnButtonNoneGroupCilck(mPackageSet, popup);   
        }
    }

    void OnMemberShipClick()
    {
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopMemberShipPopup");
        popup.MemberShipInitialize(mPackageSet, 33602);
        
        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    void OnFashionClick()
    {
        // FASHION, TROPHY and SHOPINAPP share the single-item popup prefab and differ only in the
        // initializer called.
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
        popup.FashionInitialize(mPackageSet, mFashionGoodsBase);

        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    /// <summary>
    /// A trophy backed by goods opens nothing. Only the in-app trophy entry found by PriceCheck
    /// opens the single-item popup.
    /// </summary>
    void OnTrophyClick()
    {
        if (mTrophyGoodsBase != null)
        {
        }
        else if (mInappTrophyShopData != null)
        {
            PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
            popup.TrophyInitialize(mPackageSet, mInappTrophyShopData);

            OnButtonNoneGroupCilck(mPackageSet, popup);
        }
    }

    /// <summary>
    /// The group popup receives the whole set and is not passed to the link setup.
    /// </summary>
    void OnGroupClick()
    {
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopGroupPopup");
        popup.GroupInitialize(mPackageSet);
    }

    void OnInappClick()
    {
        PackageShopStepPopup popup = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
        popup.ShopInappInitialize(mPackageSet, mShopInappData);

        OnButtonNoneGroupCilck(mPackageSet, popup);
    }

    /// <summary>
    /// Calls the popup's SetLinkFunction with the set. A null set skips the call and leaves the
    /// popup as initialized.
    /// </summary>
    void OnButtonNoneGroupCilck(PackageSet aPackageSet, PackageShopStepPopup aPopup)
    {
        if (aPackageSet != null)
        {
            aPopup.SetLinkFunction(aPackageSet);
        }
    }
}
