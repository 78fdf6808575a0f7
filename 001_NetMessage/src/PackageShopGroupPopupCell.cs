/*
 * Shows one package entry in the package shop's group list and opens the matching purchase popup
 * when it is clicked. SetData takes a PackageSet as data[0] and fills the background, icon,
 * localized name and description, and the limited-time marker. It then resets the lucky marker and
 * both buttons and passes the package type to SettingByType. SettingByType writes the price,
 * sold-out state and lucky marker, and caches the goods, in-app or trophy record it resolved in
 * type-specific fields. OnClick reads only those cached fields, so SetData must run before a
 * click, and fields that a branch does not overwrite keep their values from an earlier binding of
 * this reused cell.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PackageShopGroupPopupCell : InfinityCell
{
	#region UI Components reference

	public Image mBG;
	public Image mPackageImg;
	public UIText mName;
	public UIText mEx;
    public UnityEngine.UI.Image mMoneyIcon;
	public UIText mPrice;
	public GameObject mTimeObj;
    public GameObject mLuckyObj;
	public Button mBtn;
    public Button mBtn2;

    public PackageComponentScrollView mScrollView;

	#endregion


    PackageSet mPackageSet;

    // 한정 패키지 데이터
    GoodsBase mLimitGoodsBase;
    InAppData mLimitInAppData;
    PackageExpansionData mPackageExpansionData;
    // 단품템 데이터
    GoodsBase mItemGoodsBase;
    // 패션 데이터
    GoodsBase mFashionGoodsBase;
    // 트로피
    GoodsBase mTrophyGoodsBase;
    InappTrophyShopData mInappTrophyShopData;
    
    public override void SetData(params object[] data)
    {
        // mPackageSet is only replaced when data[0] is a PackageSet; otherwise the value from the
        // previous binding is used by the lines below.
        if (data[0] is PackageSet)
        {
            mPackageSet = data[0] as PackageSet;
        }

        string path = string.Format("{0}{1}", "PackageShop/", mPackageSet.mCellBgImg);
        mBG.sprite = UIManager.GetSprite( path);

        // The icon is looked up first under PackageShop/; when no sprite is found there, the same
        // name is tried under Item/.
        string path2 = string.Format("{0}{1}", "PackageShop/", mPackageSet.mIconImg);        
        Sprite pPakSprite = UIManager.GetSprite(path2);
        if (pPakSprite == null)
        {
            path2 = string.Format("{0}{1}", "Item/", mPackageSet.mIconImg);
            pPakSprite = UIManager.GetSprite(path2);

            mPackageImg.sprite = pPakSprite;
            // Icons from the Item/ fallback are forced to 120x100, while PackageShop/ icons keep
            // their native size.
            mPackageImg.rectTransform.sizeDelta = new Vector2(120, 100);
        }
        else
        {
            mPackageImg.sprite = pPakSprite;
            mPackageImg.SetNativeSize();
        }

        mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mPackageSet.mPackageName);
        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mPackageSet.mPackageEx);

        if (mPackageSet.mLimitedIcon)
        {
            mTimeObj.SetActive(true);
        }
        else
            mTimeObj.SetActive(false);

        // These resets are needed because SettingByType only disables the buttons or turns on the
        // lucky marker in some branches, and this cell is reused for other packages.
        mLuckyObj.SetActive(false);
        mBtn.interactable = true;
        mBtn2.interactable = true;
        SettingByType(mPackageSet.mType);
    }

    /// <summary>
    /// Picks the price, sold-out and lucky display for the package type and stores the looked-up
    /// record in the field that OnClick checks for that same type.
    /// </summary>
    protected void SettingByType(PackageSet.ePackageType type)
    {
        if (type == PackageSet.ePackageType.LIMITED)
        {
            // The goods for the package's shop ID is the default for a limited package. Clearing
            // the in-app data keeps OnClick from using an entry from a previous binding when the
            // scan below finds no in-app match.
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( mPackageSet.mShopID);
            mLimitGoodsBase = goods;
            mLimitInAppData = null;

            List<PackageExpansionData> t_arPackage = Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion();
            string text = string.Empty;
            string price = string.Empty;
            // Scans the limited expansion entries for one with this package's limit ID in the
            // LIMIT or LIMITSHOP position. The first entry that passes every check fills the cell
            // and returns, and entries hidden by IsConditionHide are skipped. If nothing matches,
            // the loop ends without writing any price text.
            for (int i = 0; i < Singleton<PackageExpansionManager>.Instance.GetListLimitedPackageExpansion().Count; i++)
            {
                if (t_arPackage[i] != null && t_arPackage[i].m_nLimitID.Equals( mPackageSet.mLimitID))
                {
                    if (t_arPackage[i].m_eShopPosition == eShopPosition.LIMIT ||
                       t_arPackage[i].m_eShopPosition == eShopPosition.LIMITSHOP)
                    {
                        // A GM_ITEM entry is treated as an in-app purchase only when its billing
                        // type equals the current store service. A GM_ITEM entry for another store
                        // matches neither branch, so the scan moves on.
                        if (t_arPackage[i].m_eMoneyType == gs.eMoneyType.GM_ITEM &&
                            Singleton<InAppManager>.Instance.ServiceType == t_arPackage[i].m_eBllingType)
                        {
                            
                            if (Singleton<PackageExpansionManager>.Instance.IsConditionHide(t_arPackage[i].m_nShopID))
                                continue;

                            InAppData data = Singleton<InAppManager>.Instance.GetInAppData(t_arPackage[i].m_nShopID);

                            mPackageExpansionData = t_arPackage[i];
                            mLimitInAppData = data;

                            LimitPackgeRemainData pData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo( data._nShopId);
                            // A remaining count of -1 is never treated as sold out. The entry is
                            // sold out when either the player count or the total count is 0 or
                            // below. For example, player 0 and total -1 gives sold out, while
                            // player -1 and total 5 stays on sale.
                            if((pData.m_nPlayerPackageRemainCount <= 0 && pData.m_nPlayerPackageRemainCount != (int)(-1)) ||
                               (pData.m_nTotalPackageRemainCount <= 0 && pData.m_nTotalPackageRemainCount != -1))
                            {
                                mMoneyIcon.gameObject.SetActive(false);

                                mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                mBtn.interactable = false;
                                mBtn2.interactable = false;
                            }
                            else
                            {
                                // In-app prices come as text from InAppManager, so the currency
                                // icon stays hidden.
                                Singleton<InAppManager>.Instance.GetPrice(data, out text, out price);

                                mMoneyIcon.gameObject.SetActive(false);

                                mPrice.text = text;
                                mBtn.interactable = true;
                                mBtn2.interactable = true;
                            }

                            // On the in-app path the lucky marker is set whether or not the
                            // package is sold out.
                            bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(data._nShopId);
                            mLuckyObj.SetActive(ret);
                            return;
                        }
                        else if(t_arPackage[i].m_eMoneyType != gs.eMoneyType.GM_ITEM)
                        {
                            
                            if (Singleton<PackageExpansionManager>.Instance.IsConditionHide( t_arPackage[i].m_nShopID))
                                continue;
                            // Any money type other than GM_ITEM is sold as in-game goods. The
                            // matching goods replaces the default one taken from the package's
                            // shop ID.
                            GoodsBase goodsbase = Singleton<GoodsManager>.Instance.GetGoods( t_arPackage[i].m_nShopID);
                            mPackageExpansionData = t_arPackage[i];
                            mLimitGoodsBase = goodsbase;

                            LimitPackgeRemainData pData = Singleton<PackageExpansionManager>.Instance.GetListLimitPackgeInfo( goodsbase.m_iGoodsID);
                            if ((pData.m_nPlayerPackageRemainCount <= 0 && pData.m_nPlayerPackageRemainCount != (int)(-1)) ||
                               (pData.m_nTotalPackageRemainCount <= 0 && pData.m_nTotalPackageRemainCount != -1))
                            {
                                mMoneyIcon.gameObject.SetActive(false);

                                mPrice.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Soldout");
                                mBtn.interactable = false;
                                mBtn2.interactable = false;
                            }
                            else
                            {
                                // On the goods path the lucky marker is only updated while the
                                // package is on sale; when sold out it keeps the false value set
                                // in SetData.
                                bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goodsbase.m_iGoodsID);
                                mLuckyObj.SetActive(ret);

                                // The icon shows the GM mark for GM_ITEM price types and the cash
                                // mark for every other price type.
                                if (goodsbase.m_ePriceType == gs.PRICE_TYPE.GM_ITEM)
                                {
                                    mMoneyIcon.sprite = UIManager.GetSprite(UIManager.GetItemIconPath() + "ios_img_main_gpmark");
                                }
                                else
                                {
                                    mMoneyIcon.sprite = UIManager.GetSprite(UIManager.GetItemIconPath() + "ios_img_main_cashmark");
                                }

                                mMoneyIcon.gameObject.SetActive(true);

                                // "{0:n0}" adds group separators and no decimals, so a price of
                                // 12000 shows as 12,000 in an English culture.
                                mPrice.text = string.Format("{0:n0}", goodsbase.m_iPrice);
                                mBtn.interactable = true;
                                mBtn2.interactable = true;

                            }
                            return;
                        }
                    }
                }
            }
        }
        else if(type == PackageSet.ePackageType.PACKAGE)
        {
            // PACKAGE, FASHION and TROPHY goods use the same price and icon logic. They differ
            // only in the field they cache, which decides the popup that OnClick opens.
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( mPackageSet.mShopID);
            mItemGoodsBase = goods;

            if (goods != null)
            {
                bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goods.m_iGoodsID);
                mLuckyObj.SetActive(ret);

                // Price text is only written for goods placed in the PACKAGE shop position; other
                // positions keep whatever the reused cell showed before.
                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition( goods.m_iGoodsID) == eShopPosition.PACKAGE)
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int price = (int)-1;
                        price = Singleton<GoodsManager>.Instance.GetPrice(goods);

                    // The currency icon comes from the money type in the goods' in-app data. When
                    // no sprite exists for that type, the icon is hidden and only the number is
                    // shown.
                    Sprite icon = UIManager.GetMoneySprite( goods.GetInAppData._moneyType);
                    if (icon != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = icon;
                    }
                    else
                        mMoneyIcon.gameObject.SetActive(false);


                    mPrice.text = string.Format("{0:n0}",  price);
                }
            }            
        }
        else if(type == PackageSet.ePackageType.FASHION)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( mPackageSet.mShopID);
            mFashionGoodsBase = goods;

            if (goods != null)
            {
                bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goods.m_iGoodsID);
                mLuckyObj.SetActive(ret);

                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition( goods.m_iGoodsID) == eShopPosition.PACKAGE)
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int price = (int)-1;
                        price = Singleton<GoodsManager>.Instance.GetPrice(goods);

                    Sprite icon = UIManager.GetMoneySprite( goods.GetInAppData._moneyType);
                    if (icon != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = icon;
                    }
                    else
                        mMoneyIcon.gameObject.SetActive(false);


                    mPrice.text = string.Format("{0:n0}",  price);
                }
            }
        }
        else if (type == PackageSet.ePackageType.TROPHY)
        {
            GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods( mPackageSet.mShopID);
            mTrophyGoodsBase = goods;
            // This is cleared so that a trophy package resolved through goods cannot open a trophy
            // in-app popup left over from an earlier binding.
            mInappTrophyShopData = null;

            if (goods != null)
            {
                bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack( goods.m_iGoodsID);
                mLuckyObj.SetActive(ret);

                if (Singleton<PackageExpansionManager>.Instance.GetGoodsPosition( goods.m_iGoodsID) == eShopPosition.PACKAGE)
                {
                    mMoneyIcon.gameObject.SetActive(false);

                    int price = (int)-1;
                    price = Singleton<GoodsManager>.Instance.GetPrice(goods);

                    Sprite icon = UIManager.GetMoneySprite( goods.GetInAppData._moneyType);
                    if (icon != null)
                    {
                        mMoneyIcon.gameObject.SetActive(true);
                        mMoneyIcon.sprite = icon;
                    }
                    else
                        mMoneyIcon.gameObject.SetActive(false);


                    mPrice.text = string.Format("{0:n0}",  price);
                }
            }
            else
            {
                // When no goods exists for the shop ID, the trophy is sold through the trophy
                // in-app list. Entries must match the package's item ID and a market equal to the
                // current store service. The loop does not stop at a match, so the last matching
                // entry decides the cached data and the display.
                for (int i = 0; i < Singleton<TrophyShopMgr>.Instance.mInappTrophyList.Count; i++)
                {
                    // type2 starts as eCASH_BILLING before StringToEnum fills it by ref from the
                    // entry's market string.
                    NetMessage.eBILLING_SERVICE_TYPE type2 = NetMessage.eBILLING_SERVICE_TYPE.eCASH_BILLING;
                    InappTrophyShopData inappData = Singleton<TrophyShopMgr>.Instance.mInappTrophyList[i];
                    if (inappData.nTrophyID.Equals(mPackageSet.mItemID))
                    {

                        gs.XMLUtil.StringToEnum<NetMessage.eBILLING_SERVICE_TYPE>(inappData.strMarket, ref type2);
                        if (Singleton<InAppManager>.Instance.ServiceType == type2)
                        {
                            mInappTrophyShopData = inappData;
                            TrophyBase trophy = Singleton<TrophyMgr>.Instance.GetInfo(inappData.nTrophyID);
                            // 완료했으며 진행중이 아닐 경우
                            if ((trophy.mTrophyInfo.trophyCount == 0 && Singleton<TrophyShopMgr>.Instance.IsAble(trophy.mTrophyInfo.trophyId)) ||
                               ((trophy.mTrophyInfo.trophyCount > 0 && Singleton<TimeManager>.Instance.GetCurrentTime() >
                                Singleton<TimeManager>.Instance.SetTime(trophy.mTrophyInfo.rewardEndTime)) &&
                               Singleton<TrophyShopMgr>.Instance.IsAble(trophy.mTrophyInfo.trophyId)))
                            {
                                InAppData data2 = Singleton<InAppManager>.Instance.GetInAppData(inappData.nInappShopID);
                                // With no in-app data for the shop ID, the price, icon and lucky
                                // marker keep whatever the cell showed before.
                                if (data2 != null)
                                {
                                    mMoneyIcon.gameObject.SetActive(false);
                                    string text2 = string.Empty;
                                    Singleton<InAppManager>.Instance.GetPrice(data2, out text2);

                                    mPrice.text = text2;

                                    bool ret = Singleton<PackageExpansionManager>.Instance.IsLuckyPack(data2._nShopId);
                                    mLuckyObj.SetActive(ret);
                                }
                            }
                            else
                            {
                                mMoneyIcon.gameObject.SetActive(false);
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

    /// <summary>
    /// Chooses the popup prefab from the package type and the records cached by SettingByType. No
    /// popup is pushed when the required record for that type is missing.
    /// </summary>
    public void OnClick()
    {
        PackageShopStepPopup uiPackage = null;
        if (mPackageSet.mType == PackageSet.ePackageType.LIMITED)
        {
            //limit
            if (mLimitInAppData != null || mLimitGoodsBase != null)
                uiPackage = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopLimitPopup");
            // For limited packages, the in-app record takes precedence over the goods record when
            // both are set.
            if (mLimitInAppData != null)
                uiPackage.LimitedInitialize( mPackageSet,  mLimitInAppData,  mPackageExpansionData, false);
            else if (mLimitGoodsBase != null)
                uiPackage.LimitedInitialize( mPackageSet,  mLimitGoodsBase,  mPackageExpansionData, false);

        }
        else if (mPackageSet.mType == PackageSet.ePackageType.PACKAGE)
        {
            if (mItemGoodsBase != null)
            {
                //패키지 // 단품
                uiPackage = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopItemPopup");
                uiPackage.ItemInitialize( mPackageSet, mItemGoodsBase , false);
            }

        }
        else if (mPackageSet.mType == PackageSet.ePackageType.FASHION)
        {
            //패션
            if (mFashionGoodsBase != null)
            {
                uiPackage = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                uiPackage.FashionInitialize(mPackageSet, mFashionGoodsBase, false);
            }
        }
        else if (mPackageSet.mType == PackageSet.ePackageType.TROPHY)
        {
            //트로피
            if (mTrophyGoodsBase == null && mInappTrophyShopData != null)
            {
                // The single-item popup opens for a trophy only through the in-app path, that is,
                // when no trophy goods was found and a matching in-app trophy entry was cached.
                uiPackage = UIManager.Instance.Push<PackageShopStepPopup>("PackageShop/PackageShopSingleItemPopup");
                uiPackage.TrophyInitialize(mPackageSet, mInappTrophyShopData, false);
            }
        }

        // The popup is linked to the PackageSet from the full shop list that has the same package
        // index. Find passes null when no set in that list matches.
        if (uiPackage != null && this.mPackageSet != null)
        {
            List<PackageSet> packageList = Singleton<PackageMananger>.Instance.GetPackageShopList();
            PackageSet findPackage = packageList.Find(rx => rx.mPackageIndex == this.mPackageSet.mPackageIndex);
            uiPackage.SetLinkFunction(findPackage);
        }
    }
}
