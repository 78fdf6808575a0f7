/*
 * A popup that lists the contents of a package. It is built either from a goods entry, with price,
 * buy button and shortfall text, or from a chance drop list that is only viewed. Both Initalize
 * overloads store their source, set m_bJustItemDropList on the scroll view, and call SetUpValues.
 * SetUpValues sets up titles and button listeners only for goods, then passes the goods or the
 * list to the scroll view and reloads it. OnOK validates the goods, pops the box, and sends a
 * limited-stock, package or normal buy request.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using NetMessage;
using gs;

public class UIPackageBox : UIBase
{
	public UIText		m_Title;
	public UIText		m_SubTitle;
	public Image		m_MoneyType;
	public UIText		m_Price;
	public Button		m_OkBtn;
	
	public PackageScrollViewController	m_PackageScrollView;
						
	/// <summary>
	/// Set only by the goods overload of Initalize; OnOK and the goods branch of SetUpValues read
	/// it.
	/// </summary>
	GoodsBase 			mGoods;

	public void Initalize(GoodsBase goods, bool IsShowOnly = true, UnityEngine.Events.UnityAction buyCallback = null )
	{
		mGoods = goods;
		// The flag must be set before SetUpValues, because it chooses which branch runs and what
		// the scroll view receives.
		this.m_PackageScrollView.m_bJustItemDropList = false;
		SetUpValues (IsShowOnly, buyCallback);
	}
	
	public void Initalize(List<ChanceDropList> aChanceDropList, bool IsShowOnly = true, UnityEngine.Events.UnityAction buyCallback = null )
	{
		// An empty list returns with nothing set up. Otherwise the first entry supplies both the
		// background image and the caption.
		if(aChanceDropList.Count < 1) {
			return;
		}

		if(m_BG != null) {
			m_BG.sprite = UIManager.GetSprite ("ChanceShop/" + aChanceDropList [0].m_strPopupNoticeImagePath);
		}
		
		if (m_TextCaption != null) {
			m_TextCaption.text = LocalizedMgr.Instance.GetLocalText( aChanceDropList[0].m_strPopupNoticeTextKey, true );
		}

		m_ListChanceDrop = aChanceDropList;
		this.m_PackageScrollView.m_bJustItemDropList = true;
		SetUpValues (IsShowOnly, buyCallback);
	}

	public void OnOK()
	{
		// Any result other than eErrorType_NONE stops the purchase before the box is popped.
		if (UIManager.Instance.ErrorCheck (mGoods, true, 1) != eErrorType.eErrorType_NONE)
			return;

		Pop (false);
		
		// Limited packages come first. If the expansion manager has limited data for this id, a
		// stock request is sent instead of a buy request.
		if( Singleton<PackageExpansionManager>.Instance.GetLimitedPackageExpansionData(mGoods.m_iGoodsID) != null )
		{
			Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_LIMIT_STOCK(mGoods.m_iGoodsID);
		}
		else if (mGoods != null)
		{
			// Package expansion elements and packages use the package buy request. Other goods
			// send a use-buy request with their in-app money type cast to a byte.
			if (mGoods.m_eBuyCategory == BUY_CATEGORY_TYPE.BUY_CATEGORY_PACKAGE_EXPANTION_ELEMENTS
			    || mGoods.m_bPackage
			    )
			{
				Singleton<CNetwork>.Instance.GAME_REQ_PACKAGE_BUY(mGoods.m_iGoodsID);
			}
			else
			{
				Singleton<CNetwork>.Instance.GAME_REQ_USE_BUY (mGoods.m_iGoodsID, (byte)mGoods.GetInAppData._moneyType);	
			}
		}
		else
		{
			InAppManager.Instance.BuyItem(mGoods.m_iGoodsID);
		}
		
	}

	public void CallIteminfo(ItemBase item, Vector3 pos)
	{
		// Shifts the tap position by the content's scroll offset and horizontal center. For
		// example, a pos.y of 100 with the content anchored at y 250 places the description at y
		// 350.
		pos.y += this.m_PackageScrollView.ScrollView.ContentsRectTransform.anchoredPosition.y;
		pos.x += this.m_PackageScrollView.ScrollView.ContentsRectTransform.rect.center.x;
		UIManager.Instance.CreateItemDesc(this.gameObject, item, pos);
	}

	public void DestroyItemDescription()
	{
		UIManager.Instance.DestroyItemDesc(this.gameObject);
	}

	public override bool IsPopup
	{
		get
		{
			return true;
		}
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
	}

	public override void OnExit ()
	{
		base.OnExit ();
	}
	
	public void SetUpValues(bool IsShowOnly, UnityEngine.Events.UnityAction buyCallback)
	{
		if (this.m_PackageScrollView.m_bJustItemDropList == false)
		{
			m_SubTitle.text = LocalizedMgr.Instance.GetLocalText(mGoods.m_Item.m_strName, true);
			
			this.m_PackageScrollView.m_IsLuckyPack = Singleton<PackageExpansionManager>.Instance.IsLuckyPack (mGoods.m_iGoodsID);
			// Passing false here only checks the goods; the shortfall text is filled only when the
			// result is NONE.
			eErrorType errorType = UIManager.Instance.ErrorCheck (mGoods, false, 1);
			int price = Singleton<GoodsManager>.Instance.GetPrice (mGoods);
			string bonusAmount = string.Empty;

			if (errorType == eErrorType.eErrorType_NONE) {
				if (mGoods.m_ePriceType == PRICE_TYPE.PRICE_TYPE_GOLD) {
					// The shortfall is the price minus free plus paid gold. For example, a price
					// of 5000 with 3000 free and 1000 paid gold formats as 1000.
					bonusAmount = string.Format (LocalizedMgr.Instance.GetLocalText ("SOURCECODE_547", false), (price - ( RoomManager.Instance.MyPlayer.m_MyInfo.gpMoney + RoomManager.Instance.MyPlayer.m_MyInfo.paidGpMoney )));
				}
				else if (mGoods.m_ePriceType == PRICE_TYPE.PRICE_TYPE_STAR) {
					bonusAmount = string.Format (LocalizedMgr.Instance.GetLocalText ("SOURCECODE_546", false), (price - (RoomManager.Instance.MyPlayer.m_MyInfo.star + RoomManager.Instance.MyPlayer.m_MyInfo.paidStar)));
				}

				// This runs after the gold and star branches, so for ruby goods it replaces their
				// text with the price minus the coin balance.
				if (mGoods.GetInAppData._moneyType == eMoneyType.Ruby) { // 루비 패키지에는 무료 코인이 지급
					bonusAmount = string.Format (LocalizedMgr.Instance.GetLocalText ("SOURCECODE_893", false), (price - RoomManager.Instance.MyPlayer.m_MyInfo.coin));
				}

				m_AllItemRecvText.text = bonusAmount;
			}

			// Lucky packs never show the shortfall text.
			this.m_AllItemRecvText.gameObject.SetActive(!this.m_PackageScrollView.m_IsLuckyPack);
			
			// Old listeners are cleared so that repeated setup does not make one click buy more
			// than once.
			m_OkBtn.onClick.RemoveAllListeners ();
			
			// 보기만 할때와 결제할수 있는 상황에 따른 격가 처리
			if (IsShowOnly)
			{
				// In show-only mode the currency icon is hidden and OK only closes the box.
				m_MoneyType.gameObject.SetActive (false);
				m_Title.text = LocalizedMgr.Instance.GetLocalText ("SOURCECODE_37", false);
				m_Price.text = LocalizedMgr.Instance.GetLocalText ("SOURCECODE_792", false);

				m_OkBtn.onClick.AddListener (() => {
					Pop (true);
				});
			}
			else
			{
				m_Title.text = LocalizedMgr.Instance.GetLocalText ("SOURCECODE_303", false);
				m_MoneyType.gameObject.SetActive (true);

				UIManager.SetMoneyPriceText (mGoods.m_ePriceType, price, m_MoneyType, m_Price);
				
				// buyCallback is added after OnOK, so it runs after the purchase request is sent
				// on the same click.
				m_OkBtn.onClick.AddListener (OnOK);
				
				if (buyCallback != null)
					m_OkBtn.onClick.AddListener (buyCallback);
			}
		}
	
		if (this.m_PackageScrollView.m_bJustItemDropList)
		{
			this.m_PackageScrollView.Data = m_ListChanceDrop;
		}
		else
		{
			this.m_PackageScrollView.m_goods = mGoods;
		}
		// The scroll view is reloaded in both modes, after its source has been assigned.
		this.m_PackageScrollView.ReLoadData();
	}

	public UIText m_AllItemRecvText;

	public List<ChanceDropList> m_ListChanceDrop;
	public Image		m_BG;
	public UIText		m_TextCaption;
}
