/*
 * Renders one row of a package contents list, fed either an in-app purchase's bonus entry or a
 * shop goods entry, and opens an item description when tapped. SetData resets the four bound
 * references, stores whichever pair it was given, then calls SetCellType. SetCellType hides the
 * count, text and ability widgets before filling the icon, name and count for the active source.
 * For plain goods rows SetCellType hands off to SetAbility to show a stat or fashion-set bonus.
 * OnClick reads the same fields that SetCellType resolved, so it only works after SetData has run.
 */
using NetMessage;
using UnityEngine;
using UnityEngine.UI;

public class PackageShopLimitPopupCell : InfinityCell {
    public Image mIcon;
    public UIText mCnt;
    public UIText mEx;
    public UIAbility mAbility;
    public UIText mFashionAbility;

    /// <summary>
    /// After SetData, exactly one of mInapp or mGoods is non-null when data[0] is one of the two
    /// expected types. If data[0] is neither, all four stay null and SetCellType only blanks the
    /// widgets.
    /// </summary>
    InAppData mInapp;
    PlusItem mPlusItem;
    GoodsBase mGoods;
    ItemBase mItem;
    /// <summary>
    /// Only written on the goods path, so on the in-app path it keeps whatever value an earlier
    /// SetData left. SetCellType reads it only when mGoods is set.
    /// </summary>
    PackageItemCell.eCellType m_CellType;

	public override void SetData(params object[] data)
	{
        // Clearing every reference first keeps a previous binding from bleeding into this one,
        // because SetCellType and OnClick branch purely on which of them are non-null.
        mInapp = null;
        mPlusItem = null;
        mGoods = null;
        mItem = null;

        // Expected shapes are (InAppData, PlusItem) or (GoodsBase, PackageItemCell.eCellType). The
        // goods path unboxes data[1] directly, so a goods row without a cell type there throws.
        if(data[0] is InAppData)
        {
            mInapp = data[0] as InAppData;
            mPlusItem = data[1] as PlusItem;
        }
        else if(data[0] is GoodsBase)
        {
            mGoods = data[0] as GoodsBase;
            m_CellType = (PackageItemCell.eCellType)data[1];
            // mItem is seeded from the goods' own item, so the default branch and OnClick have it
            // without another lookup.
            mItem = mGoods.m_Item;
        }
		SetCellType ();
	}

    private void SetCellType()
    {
        // Every widget is reset before either branch runs, so each branch only turns on what its
        // row uses.
        mCnt.text = string.Empty;
        mEx.text = string.Empty;
        mAbility.gameObject.SetActive(false);
        mFashionAbility.gameObject.SetActive (false);
        if (mInapp != null && mPlusItem != null)
        {
            // Looks up _nPlusValue as an item ID for every plus type. For PLUS_GOODS, a null
            // result here is filled below from the goods' own item.
            mItem = Singleton<ItemManager>.Instance.GetItem((int)mPlusItem._nPlusValue);
            mIcon.sprite = UIManager.GetPlusItemsSprite(mPlusItem);
            string strText = string.Empty;
            switch (mPlusItem._plusType){
                case ePLUS_TYPE.PLUS_STAR:
                    // CheckMoneyLimit, keyed by server country and locale index, chooses between
                    // two localization keys for the same currency; the GP case uses the same test.
                    if(Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_STAR_NAME");
                    else
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358");
				break;
                case ePLUS_TYPE.PLUS_GP:
                    if(Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_GP_NAME");
                    else
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359");
                break;
                case ePLUS_TYPE.PLUS_PAIDSTAR:
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDSTAR_NAME");
                    break;
                case ePLUS_TYPE.PLUS_PAIDGP:
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDGP_NAME");
                    break;
                case ePLUS_TYPE.PLUS_EXP:
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_360");
                    break;
                case ePLUS_TYPE.PLUS_MILEAGE:
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39");
                    break;
                case ePLUS_TYPE.PLUS_CHAR:
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_310");
                    break;
                case ePLUS_TYPE.PLUS_GOODS:
                    // For goods, trophy and item types, _nPlusValue is an ID into the matching
                    // manager; an unknown ID leaves strText empty.
                    GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods((int)mPlusItem._nPlusValue);
                    if(goods != null)
                    {
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName);
                        if(mItem == null)
                        {
                            mItem = Singleton<ItemManager>.Instance.GetItem((int)goods.m_Item.m_iID);
                        }
                    }
                    break;
                case ePLUS_TYPE.PLUS_TROPHY:
                    TrophyXmlData trophy = Singleton<TrophyMgr>.Instance.GetData((int)mPlusItem._nPlusValue);
                    if(trophy != null)
                    {
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText(trophy.trophyName);
                    }
                    break;
                case ePLUS_TYPE.PLUS_ITEM:
                    ItemBase item = Singleton<ItemManager>.Instance.GetItem((int)mPlusItem._nPlusValue);
                    if(item != null)
                    {
                        strText = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
                    }
                    break;
            }
            mEx.text = strText;
            // The count reads like x3 and is hidden when it is 0. Goods, trophy and item rewards
            // also hide a count of exactly 1, while currency types still show x1.
            if(mPlusItem._nPlusCount != 0)
            {
                mCnt.text = string.Format("x{0}", mPlusItem._nPlusCount);
                mCnt.gameObject.SetActive (true);
                if (mPlusItem._plusType == ePLUS_TYPE.PLUS_GOODS || mPlusItem._plusType == ePLUS_TYPE.PLUS_TROPHY || mPlusItem._plusType == ePLUS_TYPE.PLUS_ITEM) {
                    if (mPlusItem._nPlusCount == 1) {
                        mCnt.gameObject.SetActive (false);
                    }
                }
            }
            else
            {
                mCnt.gameObject.SetActive (false);
            }
        }
        if(mGoods != null)
        {
            // PackageShopLimitPopupScrollView passes BONUS for the goods' extra reward and NONE,
            // handled by the default branch, for each packaged goods.
            switch(m_CellType)
            {
                case PackageItemCell.eCellType.MILEAGE:
                    mIcon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.MONEY_GP);
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39");
                    // Mileage is the goods price times the star-shop mileage rate. For example,
                    // price 100 with rate 5 shows x500, and a zero product hides the count.
                    int iMileage = mGoods.m_iPrice * Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop);
                    if(iMileage != 0)
                    {
                        mCnt.text = string.Format("x{0}", iMileage);
                        mCnt.gameObject.SetActive(true);
                    }
                    else
                    {
                        mCnt.gameObject.SetActive(false);
                    }
                    mAbility.gameObject.SetActive(false);
                    mFashionAbility.gameObject.SetActive (false);
                    break;
                case PackageItemCell.eCellType.BONUS:
                    // The bonus row describes the goods' plus item at index 2. Types outside the
                    // chain below, such as goods or trophies, keep the description emptied
                    // earlier.
                    mIcon.sprite = UIManager.GetPlusItemIconSprite(mGoods.GetPlusItem(2)._plusType);
                    if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_GP)
                    {
                        if(Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_GP_NAME");
                        else
                            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_STAR)
                    {
                        if(Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex))
                            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_STAR_NAME");
                        else
                            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_PAIDGP)
                    {
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDGP_NAME");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_PAIDSTAR)
                    {
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDSTAR_NAME");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_MILEAGE)
                    {
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_EXP)
                    {
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_360");
                    }
                    else if(mGoods.GetPlusItem(2)._plusType == ePLUS_TYPE.PLUS_CHAR)
                    {
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_310");
                    }
                    int iPlusCount = mGoods.GetPlusItem(2)._nPlusCount;
                    if(iPlusCount != 0)
                    {
                        mCnt.text = string.Format("x{0}", iPlusCount);
                        mCnt.gameObject.SetActive(true);
                    }
                    else
                    {
                        mCnt.gameObject.SetActive(false);
                    }
                    mAbility.gameObject.SetActive(false);
                    mFashionAbility.gameObject.SetActive (false);
                break;
                default:
                    mIcon.sprite = UIManager.GetItemSprite(mItem);
                    // The count appears only for ITEMVALUE purchases whose buy value isn't 1; for
                    // example, buy value 10 shows x10.
                    if (mGoods.m_eBuyMethod == gs.BUY_METHOD.ITEMVALUE && mGoods.m_iBuyValue != 1)
                    {
                        mCnt.text = string.Format("x{0}", mGoods.m_iBuyValue);
                        mCnt.gameObject.SetActive(true);
                    }
                    else
                    {
                        mCnt.gameObject.SetActive(false);
                    }
                    // Here mItem is the goods' own item set in SetData, so the name matches the
                    // icon above.
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName);
                    SetAbility ();
                break;
            }
        }
    }

    /// <summary>
    /// Shows at most one ability widget, chosen by the goods' item type. Resource, pet and power-up
    /// items get a plain ability value in black, and fashion items and fashion sets get a localized
    /// set-bonus line. ETC and any other type leave both hidden.
    /// </summary>
    private void SetAbility()
    {
        mAbility.gameObject.SetActive(false);
        mFashionAbility.gameObject.SetActive (false);

		if (mGoods.m_Item == null) {
			return;
		}

        switch (mGoods.m_Item.m_eItemType) {

        case gs.ITEM_TYPE.RESOURCE:
            mAbility.SetAbility (mGoods.m_Item.m_iABT_Value, Color.black);
            mAbility.gameObject.SetActive(true);
		break;
        case gs.ITEM_TYPE.FASHION:
            // A fashion item finds its set through the item's own set ID, while the FASHIONSET
            // case uses the goods' set ID and GetFashionSet instead.
            ItemFashion fashion = mGoods.m_Item as ItemFashion;
            if (fashion != null)
            {
                FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(fashion.m_iSetID);
                if(set != null && set.m_AddAbility != null)
                {
                    // The line joins a localized label with the set's ability points; for example,
                    // 30 points gives the label followed by " +30". Sets without m_AddAbility show
                    // nothing.
                    string addAbility = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + " +" + set.m_iAbtPoint.ToString();
                    mFashionAbility.text = addAbility;
                    mFashionAbility.gameObject.SetActive (true);
                }
            }
		break;
        case gs.ITEM_TYPE.FASHIONSET:
            FashionSet pFashionSet = Singleton<FashionSetManager>.Instance.GetFashionSet((int)mGoods.m_iSetID);

            if(pFashionSet != null && pFashionSet.m_AddAbility != null)
            {
                string addAbility = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + " +" + pFashionSet.m_iAbtPoint.ToString();
                mFashionAbility.text = addAbility;
                mFashionAbility.gameObject.SetActive (true);
            }
            
        break;
        case gs.ITEM_TYPE.PET:
            mAbility.SetAbility(mGoods.m_Item.m_iABT_Value, Color.black);
            mAbility.gameObject.SetActive(true);
		break;
        case gs.ITEM_TYPE.POWERUP:
            mAbility.SetAbility (mGoods.m_Item.m_iABT_Value, Color.black);
            mAbility.gameObject.SetActive(true);
		break;
        case gs.ITEM_TYPE.ETC:
		break;
		}
    }

    /// <summary>
    /// Both branches open the item description in the package step popup at this cell's local
    /// position. In-app rows need a resolved mItem, and goods rows skip goods that IsPackageItem
    /// reports as packages.
    /// </summary>
    public void OnClick()
    {
        if(mInapp != null)
        {
            if(mItem != null)
            {
                PackageShopStepPopup popup = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
                popup.CallIteminfo(mItem, gameObject.transform.localPosition);
            }
        }
        if(mGoods != null)
        {
            if(mGoods.IsPackageItem() == false)
            {
                PackageShopStepPopup popup = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
                popup.CallIteminfo(mItem, gameObject.transform.localPosition);
            }
        }
    }
	
}
