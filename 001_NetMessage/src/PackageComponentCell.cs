/*
 * Shows one component of a package as a scroll-list cell: either an in-app plus item (an InAppData
 * with one of its PlusItems) or a goods entry tagged with a cell type. SetData clears the previous
 * source, stores whichever kind it receives and calls SetCell, which fills the icon, name and
 * count labels. SetCell can also resolve mItem. OnClick later hands that mItem to
 * PackageShopStepPopup to show item info at the cell's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageComponentCell : InfinityCell
{
	public Image mIcon;
	public UIText mCnt;
	public UIText mName;

	InAppData mInapp;
	PlusItem mPlusItem;
	GoodsBase mGoods;
	ItemBase mItem;
	PackageItemCell.eCellType m_CellType;

	/// <summary>
	/// The type of data[0] picks the branch. InAppData expects data[1] to be a PlusItem. GoodsBase
	/// expects data[1] to be a boxed PackageItemCell.eCellType. Any other type leaves all four
	/// sources null, so SetCell only clears the labels.
	/// </summary>
	public override void SetData(params object[] data)
	{
		// The reset keeps a recycled cell from carrying over the last row's source. The null
		// checks in SetCell and OnClick depend on it.
		mInapp = null;
		mPlusItem = null;
		mGoods = null;
		mItem = null;

		if (data[0] is InAppData)
		{
			mInapp = data[0] as InAppData;
			mPlusItem = data[1] as PlusItem;
		}
		else if(data[0] is GoodsBase)
		{
			mGoods = data[0] as GoodsBase;
			// This is an unboxing cast, so data[1] must be an eCellType or it throws
			// InvalidCastException.
			m_CellType = (PackageItemCell.eCellType) data[1];
			mItem = mGoods.m_Item;
		}

		SetCell();
	}

	void SetCell()
	{
		// Both labels start empty and hidden, and each branch below shows only what it fills.
		mCnt.text = string.Empty;
		mName.text = string.Empty;
		mCnt.gameObject.SetActive(false);
		mName.gameObject.SetActive(false);

		//인앱
		if (mInapp != null && mPlusItem != null)
		{
			// Here _nPlusValue is looked up as an item id and may give null. The NORMAL_ITEM case
			// below then falls back to the goods' item.
			mItem = Singleton<ItemManager>.Instance.GetItem(mPlusItem._nPlusValue);

			// When CheckMoneyLimit returns true, the four star/gold types get fixed sprites.
			// Otherwise, and for every other type, the generic plus-item sprite is used.
			if( Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex) )
			{
				if (mPlusItem._plusType == NetMessage.ePLUS_TYPE.STAR2)
				{
					mIcon.sprite = UIManager.GetSprite("Item/ios_img_sp2");
				}
				else if (mPlusItem._plusType == NetMessage.ePLUS_TYPE.GOLD2)
				{
					mIcon.sprite = UIManager.GetSprite("Item/ios_img_gp2");
				}
				else if (mPlusItem._plusType == NetMessage.ePLUS_TYPE.PAID_STAR2)
				{
					mIcon.sprite = UIManager.GetSprite("Item/ios_img_paidsp2");
				}
				else if (mPlusItem._plusType == NetMessage.ePLUS_TYPE.PAID_GOLD2)
				{
					mIcon.sprite = UIManager.GetSprite("Item/ios_img_paidgp2");
				}
				else
				{
					mIcon.sprite = UIManager.GetPlusItemsSprite(mPlusItem);
				}
			}
			else
			{
				mIcon.sprite = UIManager.GetPlusItemsSprite(mPlusItem);
			}

			string strName = string.Empty;

			switch (mPlusItem._plusType)
			{
				case NetMessage.ePLUS_TYPE.STAR2: 
					// The same CheckMoneyLimit test picks between two localized name keys.
					if( Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex) )
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_STAR_NAME"); 
					else
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_358"); 
					break;

				case NetMessage.ePLUS_TYPE.GOLD2: 
					if( Singleton<FlagLimitMgr>.Instance.CheckMoneyLimit(Singleton<ConnectMgr>.Instance.m_strGameServerCountry, Singleton<LocalizedMgr>.Instance.LocalIndex) )
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_GP_NAME"); 
					else
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_359"); 
					break;

				case NetMessage.ePLUS_TYPE.PAID_STAR2: strName = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDSTAR_NAME"); break;
				case NetMessage.ePLUS_TYPE.PAID_GOLD2: strName = Singleton<LocalizedMgr>.Instance.GetLocalText("ITEM_PAIDGP_NAME"); break;

				case NetMessage.ePLUS_TYPE.TICKET: strName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_360"); break;
				case NetMessage.ePLUS_TYPE.ENERGY: strName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_39"); break;
				case NetMessage.ePLUS_TYPE.PRESTIGE: strName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_310"); break;

				// For NORMAL_ITEM, _nPlusValue is read as a goods id. The name comes from that
				// goods' item, and mItem is filled from it only if the direct item lookup gave
				// null.
				case NetMessage.ePLUS_TYPE.NORMAL_ITEM:
					GoodsBase goods = Singleton<GoodsManager>.Instance.GetGoods(mPlusItem._nPlusValue);
					if (goods != null)
					{
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText(goods.m_Item.m_strName);
						if (mItem == null)
							mItem = Singleton<ItemManager>.Instance.GetItem(goods.m_Item.m_iID);
					}
					break;

				case NetMessage.ePLUS_TYPE.TROPHY:
					TrophyXmlData data = Singleton<TrophyMgr>.Instance.GetData(mPlusItem._nPlusValue);
					if (data != null)
					{
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText(data.trophyName);
					}
					break;

				case NetMessage.ePLUS_TYPE.ITEM:
					ItemBase item = Singleton<ItemManager>.Instance.GetItem(mPlusItem._nPlusValue);
					if (item != null)
					{
						strName = Singleton<LocalizedMgr>.Instance.GetLocalText(item.m_strName);
					}
					break;
			}

			// A failed lookup or a type missing from the switch leaves strName empty, and the
			// label stays hidden.
			mName.text = strName;
			mName.gameObject.SetActive(!string.IsNullOrEmpty(strName));

			// The count shows as "x{n}", so a count of 3 gives "x3". A count of 0 hides it.
			if (mPlusItem._nPlusCount != 0)
			{
				mCnt.text = string.Format("x{0}", mPlusItem._nPlusCount);
				mCnt.gameObject.SetActive(true);

				// A single NORMAL_ITEM, TROPHY or ITEM shows no "x1". A star type with count 1
				// still shows "x1".
				if ((
						mPlusItem._plusType == NetMessage.ePLUS_TYPE.NORMAL_ITEM || 
						mPlusItem._plusType == NetMessage.ePLUS_TYPE.TROPHY || 
						mPlusItem._plusType == NetMessage.ePLUS_TYPE.ITEM
					)
					&& mPlusItem._nPlusCount == 1)
				{
					mCnt.gameObject.SetActive(false);
				}
			}
			else
			{
				mCnt.gameObject.SetActive(false);
			}
		}

		//굿즈
		if (mGoods != null)
		{
			switch (m_CellType)
			{
				case PackageItemCell.eCellType.MILEAGE:
					mIcon.sprite = UIManager.GetMoneySprite(gs.eMoneyType.STAR_POINT);
					// The count is the goods price times the star-shop mileage point, so price 10
					// with point 2 gives "x20". A product of 0 hides the label.
					int cnt = mGoods.m_iPrice * Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop);
					if (cnt != 0)
					{
						mCnt.text = string.Format("x{0}", cnt);
						mCnt.gameObject.SetActive(true);
					}
					else
						mCnt.gameObject.SetActive(false);
					break;

				case PackageItemCell.eCellType.BONUS:
					// BONUS reads plus item slot 2 of the goods, the same slot
					// PackageComponentScrollView checks before adding a BONUS cell.
					mIcon.sprite = UIManager.GetPlusItemIconSprite(mGoods.GetPlusItem(2)._plusType);
					int bonusCnt = mGoods.GetPlusItem(2)._nPlusCount;
					if (bonusCnt != 0)
					{
						mCnt.text = string.Format("x{0}", bonusCnt);
						mCnt.gameObject.SetActive(true);
					}
					else
					{
						mCnt.gameObject.SetActive(false);
					}
					break;

				default:
					mIcon.sprite = UIManager.GetItemSprite(mItem);
					// A count is shown only for the ITEM buy method with a buy value other than 1.
					// Otherwise the item name is shown, so this case shows either a count or a
					// name but not both.
					if (mGoods.m_eBuyMethod == gs.BUY_METHOD.ITEM && mGoods.m_iBuyValue != 1)
					{
						mCnt.text = string.Format("x{0}", mGoods.m_iBuyValue);
						mCnt.gameObject.SetActive(true);
					}
					else
					{
						mName.text = Singleton<LocalizedMgr>.Instance.GetLocalText(mGoods.m_Item.m_strName);
						mName.gameObject.SetActive(true);
					}
					break;
			}
		}
	}

	/// <summary>
	/// Only one of mInapp or mGoods is set by SetData, so at most one branch runs. Goods that are
	/// package items open nothing.
	/// </summary>
	public void OnClick()
	{
		if (mInapp != null)
		{
			if (mItem != null)
			{
				PackageShopStepPopup ui = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
				ui.CallIteminfo( mItem, gameObject.transform.position, 
				                   gameObject.transform.parent.GetComponentInParent<InfinityScrollView>() );
			}
		}
		
		if (mGoods != null)
		{
			if (mGoods.IsPackageItem() == false)
			{
				PackageShopStepPopup ui = UIManager.Instance.GetUIBase<PackageShopStepPopup>();
				ui.CallIteminfo( mItem, gameObject.transform.position, 
				                   gameObject.transform.parent.GetComponentInParent<InfinityScrollView>() );
			}
		}
	}
}
