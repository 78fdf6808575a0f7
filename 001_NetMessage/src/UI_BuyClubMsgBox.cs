/*
 * Shows the purchase dialog for club goods. The constructor stores the goods and runs SetText,
 * which picks the title, item image, condition text and error state. It then creates the price
 * button with that error state, adds the plus-item display, and adds a mileage help button only
 * for star-priced goods. The inherited Update calls SetText again after a balance change, so
 * SetText must depend only on kGoods and the player's current money.
 */
using UnityEngine;

// 클럽을 구입할때 띄우는 메세지 박스이다.
public class UI_BuyClubMsgBox : UI_BuyMsgBox 
{
	public UI_BuyClubMsgBox(GoodsBase goodsClub) : base()
	{
		kGoods = goodsClub;
		SetText();

		if (kGoods != null)
		{
			m_sPriceButton = new UI_BuyClubMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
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

		// The same price is shown on the button and used for the shortage amounts below.
		int nPrice = Singleton<GoodsManager>.Instance.GetPrice(kGoods);

		//gp, cash, coin이면 돈 체크를 한다.
		bool bPriceCondition;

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

		if (!bPriceCondition)
		{
			mErrorType = eErrorType.eErrorType_Money;
			
			// The shortage counts free and paid GP together. For example, a price of 1000 with
			// gpMoney 600 and paidGpMoney 100 shows 1000 - 700 = 300.
			if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_GP)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), nPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
			}
			else if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_CASH)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), nPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
			}

			// For coin goods this overwrites any GP or cash text set just above.
			if (kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_COIN)
			{
				mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), nPrice - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
			}
		}
		else if (!CUtil.Instance.CheckClubInventoryCondition())
		{
			// The inventory and heart checks are reached only when the player can afford the item.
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
