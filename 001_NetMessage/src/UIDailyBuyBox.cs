/*
 * Fills the buy dialog for the daily event purchase, priced in SP at
 * DailyManager.EventDailyBuyCost. SetUIGoods builds the goods, reads the reward for day
 * MAX_DAILYBONUSDAY for the icon and count, and checks whether the player can afford the price.
 * SetButtonCallback wires Close and OK; OK sends the buy request or, after a money error, opens
 * the in-app store for the shortfall.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIDailyBuyBox : UIBuyItem
{
	/// <summary>
	/// These three fields are set only when the daily data holds a reward for MAX_DAILYBONUSDAY;
	/// otherwise they keep earlier values or null.
	/// </summary>
	private Sprite 				m_sRewardMarkImage;
	private DailyRewardData		m_sDailyRewardData;
	private string				m_sRewardValueStr;
	
	public override void SetUIGoods(GoodsBase goods, bool IsSale = false)
	{
		m_Goods = goods;
		
		// A new GoodsBase is built with SP price type and the event cost, so the displayed price
		// comes from DailyManager.
		m_Goods = new GoodsBase();
		m_Goods.m_ePriceType = gs.PRICE_TYPE.SP;
		m_Goods.m_iPrice = Singleton<DailyManager>.Instance.EventDailyBuyCost;
		m_ePriceType = m_Goods.m_ePriceType;
	
		var _dailyData	= Singleton<DailyManager>.Instance.GetDailyData();
		
		if( _dailyData != null && _dailyData.m_sRewardData.ContainsKey( DailyManager.MAX_DAILYBONUSDAY ) ){
			m_sDailyRewardData = _dailyData.m_sRewardData[DailyManager.MAX_DAILYBONUSDAY];
			if( m_sDailyRewardData != null ){
				m_sRewardMarkImage	= UIManager.GetItemSprite( m_sDailyRewardData.m_eDailyRewardType, m_sDailyRewardData.m_nRewardValue);
				m_sRewardValueStr	= Singleton<DailyManager>.Instance.GetRewardString( m_sDailyRewardData.m_eDailyRewardType, m_sDailyRewardData.m_nRewardValue);
				// EventDailyBuyText is a format string that receives the reward value, and the
				// result becomes the explanation when the player can pay.
				m_Goods.m_strShopIdText = string.Format( Singleton<DailyManager>.Instance.EventDailyBuyText, m_sDailyRewardData.m_nRewardValue );
			}
		}
		
		m_Goods.setInAppData();
		m_Goods.setMoneyType (gs.eMoneyType.SP);
		
		ItemImage.sprite	= m_sRewardMarkImage;
		ItemCount.text		= m_sRewardValueStr;
		
		UIManager.SetMoneyPriceText(m_Goods.GetInAppData._moneyType,Singleton<GoodsManager>.Instance.GetPrice(m_Goods), PriceMoneyType, Price);
		
		
		// On a failed check the explanation shows the shortfall: price 100 with star 30 and
		// paidStar 20 gives 100 - 50 = 50.
		if(!CUtil.Instance.CheckPriceCondition(m_Goods.m_iPrice, m_Goods.GetInAppData._moneyType))
		{
			mErrorType = eErrorType.eErrorType_Money;
			Explanation.text =
				string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88", false)
				              ,m_Goods.m_iPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star +
				                                   Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
		}
		else
		{
			Explanation.text = m_Goods.m_strShopIdText;
		}
		
		// The title and item name come from localization keys; the item name is formatted with the
		// player's grade string.
		Title.text = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_892", false);//매일매일깜짝이벤트 
		ItemName.text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_889", false), gs.gsString.UserGrade(Singleton<RoomManager>.Instance.MyPlayer.GetGrade()));
		
		mPrice = m_Goods.m_iPrice;
		SetSale();
		SetPlusItem();
		SetButtonCallback();
	}
	
	public override void SetPlusItem()
	{
		// The daily box has no bonus item, so the bonus object is always hidden.
		BonusObj.SetActive(false);
	}
	
	public override void SetMileageBtn()
	{
		MileageObj.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// RemoveAllListeners runs before each AddListener so repeated setup does not stack handlers.
	/// </summary>
	public override void SetButtonCallback()
	{
		Close.onClick.RemoveAllListeners();
		Close.onClick.AddListener(
			() =>
				{ 
					Pop(true);
				});
		
		
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() => OnDailyBuy());
		
		SetMileageBtn();
	}
	
	/// <summary>
	/// With no error the buy request goes to the server; with a money error the store opens for the
	/// same shortfall as in the explanation, e.g. 50 SP.
	/// </summary>
	void OnDailyBuy()
	{
		if (mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_DAILY_EVENT_BUY();
		}
		else if (mErrorType == eErrorType.eErrorType_Money)
		{
			if (m_ePriceType == gs.PRICE_TYPE.SP)
			{
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP,
				                          mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + 
				                                    Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
			}
			else if (m_ePriceType == gs.PRICE_TYPE.GP)
			{
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, 
				                          mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + 
				                                    Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
			}
		}
	}
}
