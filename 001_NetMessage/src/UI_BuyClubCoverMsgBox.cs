/*
 * Shows the purchase dialog for a club-cover goods item. The constructor stores the goods and runs
 * SetText to fill the title, item image, condition text and mErrorType. It then builds the price
 * button and passes it that error state. SetText has to run before the button is built, because
 * the button takes mErrorType as SetText left it; the base Update later calls SetText again when
 * the balance changes.
 */
using UnityEngine;

public class UI_BuyClubCoverMsgBox : UI_BuyMsgBox 
{
	public UI_BuyClubCoverMsgBox(GoodsBase goodsClub) : base()
	{
		kGoods = goodsClub;
		SetText();

		if (kGoods != null)
		{
			m_sPriceButton = new UI_BuyClubCoverMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
		    m_sPriceButton.SetErrorType(mErrorType);
		
			SetPlusItem();
			
			if (kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_STAR)
			{
				SetMileageHelpBtn();
			}
		}
	}


	protected override void SetText()
	{
		mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
		mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));		// 아이템 이미지를 가져온다.
		

		int nPrice = Singleton<GoodsManager>.Instance.GetPrice(kGoods);

		bool bPriceCondition;
		
		// Coin goods are checked directly against the coin balance, and every other money type
		// goes through CheckPriceCondition. For example, a price of 500 with 300 coins gives 500 -
		// 300 = 200 > 0, so the condition fails.
		if (kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_COIN)
		{
			if (nPrice - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
			{
				bPriceCondition = false;
			}
			else
			{
				bPriceCondition = true;
			}
		}
		else
		{
			bPriceCondition = CUtil.Instance.CheckPriceCondition(nPrice, kGoods.m_ePriceType);
		}
		
		// The checks run in a fixed order: money, then club inventory, then heart count. The first
		// one that fails sets the error and the text. The heart branch shows the same shop text as
		// the success branch and differs only in mErrorType.
		if (!bPriceCondition)
		{
			mErrorType = eErrorType.eErrorType_Money;
			
			if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_GP)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), nPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
			}
			else if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_CASH)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), nPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
			}
			
			// This runs after the GP and cash branches, so for coin goods the coin-shortage
			// message replaces any text set above.
			if (kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_COIN)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), nPrice - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
			}
		}
		else if (!CUtil.Instance.CheckClubInventoryCondition())
		{
			mErrorType = eErrorType.eErrorType_InvenCount;
			
			mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_111");
		}
		else if (!CUtil.Instance.CheckHeartCountCondition(kGoods))
		{
			mErrorType = eErrorType.eErrorType_OverHeart;
			
			mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
		}
		else
		{
			mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
		}
	}
}
