/*
 * Fills one cell of a package list with one ShopFirstInAppInfo and its list position, and lets the
 * player buy that package. The position picks the box and grade art and a requirement text. The
 * item's state then picks one of three looks: bought, currently buyable, or locked. When the
 * item's in-app record exists, the cell refills its own component scroll view and the price.
 * OnClick buys using the in-app ID stored by the last SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageShopAccountPopupCell : InfinityCell 
{
	public Image mBG;
	public Image[] mItemSpr = new Image[3];
	public UIText[] mItemCnt = new UIText[3];
	public UIText mPrice;
	public GameObject mBlackBg;
	public GameObject mSoldOut;
	public GameObject mNonBuyEx;
	public Image mGrade;
	public Image mBtnSpr;
	public Button mBtn;
	public UIText mNonBuyExTxt;

	public PackageComponentScrollView mScrollView;
	private BonusItemInfo mBonusItemInfo;

	public override void SetData(params object[] data)
	{
		// The shop-wide data holds the current item. That current item is the one entry that gets
		// an active buy button.
		ShopFirstInAppData Data = Singleton<ShopFirstInAppManager>.Instance.GetShopFirstInAppData ();
		// data[0] must be a ShopFirstInAppInfo, or the cast gives null and info.BuyCheck throws.
		// data[1] must be a boxed int.
		ShopFirstInAppInfo info = data [0] as ShopFirstInAppInfo;
		int index = (int) data [1];

		// Index 0, and any index above 2, get the first box style with no requirement text.
		// Indexes 1 and 2 show the silver and gold requirement texts.
		if (0 == index)
		{
			mBG.sprite = UIManager.GetSprite ("PackageShop/ios_package_cont_01_box_01");
			mGrade.sprite = UIManager.GetLocalizeSprite ("PackageShop/ios_package_cont_01_item_01");
			mNonBuyExTxt.text = string.Empty;
		}
		else if (1 == index)
		{
			mBG.sprite = UIManager.GetSprite ("PackageShop/ios_package_cont_01_box_02");
			mGrade.sprite = UIManager.GetLocalizeSprite ("PackageShop/ios_package_cont_01_item_02");
			mNonBuyExTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Silver_Req", false);
		}
		else if (2 == index)
		{
			mBG.sprite = UIManager.GetSprite ("PackageShop/ios_package_cont_01_box_03");
			mGrade.sprite = UIManager.GetLocalizeSprite ("PackageShop/ios_package_cont_01_item_03");
			mNonBuyExTxt.text = Singleton<LocalizedMgr>.Instance.GetLocalText("Package_Gold_Req", false);
		}
		else
		{
			mBG.sprite = UIManager.GetSprite ("PackageShop/ios_package_cont_01_box_01");
			mGrade.sprite = UIManager.GetLocalizeSprite ("PackageShop/ios_package_cont_01_item_01");
			mNonBuyExTxt.text = string.Empty;
		}

		// All three item slots are hidden first, so a recycled cell shows no item icons or counts
		// left from an earlier row.
		for (int i = 0; i < 3; ++i)
		{
			mItemSpr [i].gameObject.SetActive (false);
			mItemCnt [i].gameObject.SetActive (false);
		}

		// Priority: a bought item is dimmed and marked sold out, even if it is also the current
		// item. Only a not-yet-bought item equal to GetCurrItem gets an active button. Any other
		// item is dimmed and disabled, and shows its requirement text.
		if (true == info.BuyCheck)
		{
			mBlackBg.SetActive (true);
			mSoldOut.SetActive (true);
			mBtnSpr.sprite = UIManager.GetSprite ("Dailymission/ios_mission_list_btn_03");
			mBtn.interactable = false;
			mNonBuyEx.SetActive (false);
		}
		else if (Data.GetCurrItem ().Equals (info))
		{
			mBlackBg.SetActive (false);
			mSoldOut.SetActive (false);
			mBtnSpr.sprite = UIManager.GetSprite ("Dailymission/ios_mission_list_btn_02");
			mBtn.interactable = true;
			mNonBuyEx.SetActive (false);
		}
		else
		{
			mBlackBg.SetActive (true);
			mSoldOut.SetActive (false);
			mBtnSpr.sprite = UIManager.GetSprite ("Dailymission/ios_mission_list_btn_03");
			mBtn.interactable = false;
			mNonBuyEx.SetActive (true);
		}

		#region 보너스 아이템
		// This stored value is what OnClick uses. Until SetData runs, it is null, and OnClick
		// would throw.
		mBonusItemInfo = info;
		
		GoodsBase goodsData = Singleton<GoodsManager>.Instance.GetGoods (mBonusItemInfo.ItemShopID);
		InAppData inappData = Singleton<InAppManager>.Instance.GetInAppData (mBonusItemInfo.InappShopID);
		
		System.Collections.Generic.List<PlusItem> itemList = new System.Collections.Generic.List<PlusItem>();
		
		if (null != goodsData || null != inappData)
		{			
			// If only the goods record is found, the component list and price are left as they
			// were. A recycled cell could then still show another package's contents.
			if (null != inappData)
			{
				// The list is cleared and both fields reset before the new in-app and optional
				// goods records are set, so no entry from an earlier package stays in the reload.
				mScrollView.ScrollView.ChildClear (true);
				mScrollView.ScrollView.Clear ();

				mScrollView.mInapp = null;
				mScrollView.mGoods = null;
				
				mScrollView.mInapp = inappData;
				if (null != goodsData)
				{
					mScrollView.mGoods = goodsData;
				}
				mScrollView.ReLoadData (false);
				
				string Price = string.Empty;
				// GetPrice fills Price through the out parameter. If it writes nothing, the price
				// label is set to an empty string.
				Singleton<InAppManager>.Instance.GetPrice (inappData, out Price);
				mPrice.text = Price;
			}
		}
		#endregion
		
		base.SetData (data);
	}
	public void OnClick()
	{
		Singleton<InAppManager>.Instance.BuyItem (mBonusItemInfo.InappShopID,false);
	}
}
