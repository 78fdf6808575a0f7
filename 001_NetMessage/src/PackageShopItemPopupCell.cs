/*
 * Shows one entry in a package's content list: a mileage reward, a bonus item or a regular item.
 * SetData takes the goods and a cell type, and SetCellType fills the icon, count label and
 * description for that type. Regular items also get an ability line through SetAbility, which
 * depends on the item type. OnClick opens the item description in the step popup that is already
 * open.
 */
using UnityEngine;
using gs;

public class PackageShopItemPopupCell : InfinityCell
{
	#region UI Components reference

	public UnityEngine.UI.Image mIcon;
	public UIText mCnt;
	public UIText mEx;
    public UIAbility mAbility;
    public UIText mFashionAbility;
	
	#endregion


    GoodsBase mGoods;
    ItemBase mItem;

    PackageItemCell.eCellType m_CellType;
    
    public override void SetData(params object[] data)
    {
        // mGoods and mItem are only replaced when data[0] is a GoodsBase. data[1] is cast to a
        // cell type without a check, and every AddChild call for these cells passes one.
        if (data != null && data[0] is GoodsBase)
        {
            mGoods = data[0] as GoodsBase;
            mItem = mGoods.m_Item;
        }

        m_CellType = (PackageItemCell.eCellType)data[1];
        SetCellType();
    }

    

    void SetCellType()
    {
        switch (m_CellType)
        {
            case PackageItemCell.eCellType.MILEAGE:
                mIcon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.MILEAGE);
                mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39");

                // The mileage shown is the goods price times the star-shop mileage point. For
                // example, a price of 100 and a point of 2 gives "x200", and a result of 0 hides
                // the count label.
                int count = mGoods.m_iPrice * Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop);

                if (count != 0)
                {
                    mCnt.text = string.Format("x{0}", count);
                    mCnt.gameObject.SetActive(true);
                }
                else
                {
                    mCnt.gameObject.SetActive(false);
                }

                mAbility.gameObject.SetActive(false);
                mFashionAbility.gameObject.SetActive(false);
                break;
            case PackageItemCell.eCellType.BONUS:
                // The bonus is always read from plus item slot 2 of the goods, the same slot the
                // item scroll view checks before adding a bonus cell.
                mIcon.sprite = UIManager.GetPlusItemIconSprite(mGoods.GetPlusItem(2)._plusType);

                if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_POINT)
                {
                    // For point and star bonuses, CheckMoneyLimit on the game server country and
                    // the current language decides which localized name key is used. Plus types
                    // not listed here leave the description unchanged.
                    if (Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry,
                        Singleton<LocalizedMgr>.Instance.LocalIndex))
                            mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_GP_NAME");
                    else
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359");    
                }
                else if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_STAR)
                {
                    if(Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, 
                        Singleton<LocalizedMgr>.Instance.LocalIndex))
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_STAR_NAME");
                    else
               
                        mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358");
                }
                else if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_PAID_POINT)
                {
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDGP_NAME");
                }
                else if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_PAID_STAR)
                {
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDSTAR_NAME");
                }
                else if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_TOPAZ)
                {
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39");
                }
                else if (mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_SCRATCH)
                {
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_360");
                }
                else if(mGoods.GetPlusItem(2)._plusType == NetMessage.ePLUS_TYPE.ePLUS_DC)
                {
                    mEx.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_310");
                }


                // The bonus count uses the same rule as the mileage count: "x" plus the number, or
                // a hidden label when the count is 0.
                int nPlusCount = mGoods.GetPlusItem(2)._nPlusCount;

                if (nPlusCount != 0)
                {
                    mCnt.text = string.Format("x{0}", nPlusCount);
                    mCnt.gameObject.SetActive(true);
                }
                else
                {
                    mCnt.gameObject.SetActive(false);
                }

                mAbility.gameObject.SetActive(false);
                mFashionAbility.gameObject.SetActive(false);
                break;
            default:

                mIcon.sprite = UIManager.GetItemSprite(mItem);

                // A count label appears only for goods sold in MULTIPLE_ONLY mode with a buy value
                // other than 1; a value of 5 shows "x5".
                if (mGoods.m_eBuyMethod == gs.BUY_METHOD.MULTIPLE_ONLY && mGoods.m_iBuyValue != 1)
                {
                    mCnt.text = string.Format("x{0}", mGoods.m_iBuyValue);
                    mCnt.gameObject.SetActive(true);
                }
                else
                {
                    mCnt.gameObject.SetActive(false);
                }
                mEx.text =  Singleton<LocalizedMgr>.Instance.GetLocalText(mItem.m_strName);

                SetAbility();
                break;
        }
    }

    /// <summary>
    /// Hides both ability widgets first so that at most the one matching the item type is shown and
    /// nothing stays visible from an earlier binding.
    /// </summary>
    void SetAbility()
    {
        mAbility.gameObject.SetActive(false);
        mFashionAbility.gameObject.SetActive(false);


        if (mGoods.m_Item == null)
            return;
        switch (mGoods.m_Item.m_eItemType)
        {
            case ITEM_TYPE.eITEM_BOOST:


                mAbility.SetAbility(mGoods.m_Item.m_iABT_Value, Color.black);
                mAbility.gameObject.SetActive(true);
                break;
            case ITEM_TYPE.eITEM_FASHION:
                // Fashion items take their set from the item's own set ID. Fashion skins below
                // look the set up by the goods' set ID through GetFashionSet.
                ItemFashion itemFashion = mGoods.m_Item as ItemFashion;
                if (itemFashion != null)
                {
                    FashionSet pFashionSet = Singleton<FashionSetManager>.Instance.GetSet( itemFashion.m_iSetID);
                    // The set bonus line is shown only when the set exists and has an added
                    // ability; it shows a localized label, " +" and the set's ability points.
                    if (pFashionSet != null && pFashionSet.m_AddAbility != null)
                    {
                        string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + " +" + pFashionSet.m_iAbtPoint.ToString();
                        mFashionAbility.text = str;

                        mFashionAbility.gameObject.SetActive(true);
                    }
                }

                break;
            case ITEM_TYPE.eITEM_FASHION_SKIN:


                FashionSet skinSet = Singleton<FashionSetManager>.Instance.GetFashionSet(mGoods.m_iSetID);
                if (skinSet != null && skinSet.m_AddAbility != null)
                {
                    string str = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + " +" + skinSet.m_iAbtPoint.ToString();
                    mFashionAbility.text = str;

                    mFashionAbility.gameObject.SetActive(true);
                }
                break;
            case ITEM_TYPE.eITEM_PET:

                mAbility.SetAbility(mGoods.m_Item.m_iABT_Value, Color.black);
                mAbility.gameObject.SetActive(true);
                break;
            case ITEM_TYPE.eITEM_PET_FOOD:
                break;

        }
    }

    public void OnClick()
    {

        // Items that are themselves packages do not open a description.
        if(mGoods.IsPackageItem())
            return;

        // The description is placed at this cell's local position inside the step popup, which
        // must already be open.
        PackageShopStepPopup uiStepPackage = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
        uiStepPackage.CallIteminfo(mItem, this.gameObject.transform.localPosition);
    }
}
