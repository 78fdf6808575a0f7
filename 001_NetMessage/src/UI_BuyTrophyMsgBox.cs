/*
 * Builds the trophy purchase dialog. It looks up the trophy's XML data, and SetText fills in the
 * title, the item image and a condition line by comparing the price with the player's free plus
 * paid balance in the matching currency. A shortfall sets mErrorType to Money, and the constructor
 * passes that value to the new price button. SetText must therefore run before the button is
 * created and configured. Star-priced trophies also get a mileage help button.
 */
using UnityEngine;

public class UI_BuyTrophyMsgBox : UI_BuyMsgBox {
	TrophyShopData				mTrophyData;
	TrophyXmlData               mTrophyXmlData;
	UI_BuyTrophyBuyBtn			mTrophyPriceBtn;

	public UI_BuyTrophyMsgBox(TrophyShopData trophyData)
	{
		mTrophyData = trophyData;

		mTrophyXmlData	= Singleton<TrophyMgr>.Instance.GetData( mTrophyData.nTrophyID );
		 
		SetText();
		if(mTrophyData != null)
		{
            mTrophyPriceBtn = new UI_BuyTrophyBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", mTrophyData.nMoneyCount.ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0, 163f, mTrophyData);
			mTrophyPriceBtn.SetErrorType( mErrorType );
			SetPlusItem();
			if( mTrophyData.strMoneyType.ToUpper() == "STAR" )
			{
				SetMileageHelpBtn();
			}
		}
	}

	protected override void SetText()
	{
		mTitle			= Singleton<LocalizedMgr>.Instance.GetLocalText(mTrophyXmlData.trophyName);
        
        long need = mTrophyData.nMoneyCount;
		if( mTrophyData.strMoneyType.ToUpper() == "STAR" )
		{
			mItemTex		= TaiManager.Instance.GetInfo("shop_trophy_STAR");

			// Example: need 500 with 300 free + 100 paid stars makes the condition report 100
			// missing and flags a Money error.
			if( need > (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar) )
			{
				mCondition		= string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), need - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
				mErrorType		= eErrorType.eErrorType_Money;
			}
		}
		else
		{
			mItemTex		= TaiManager.Instance.GetInfo("shop_trophy_GP");
			if( need > (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney) )
			{
				mCondition		= string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), need - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
				mErrorType		= eErrorType.eErrorType_Money;
			}
		}

		// Without a shortfall, the condition falls back to the trophy's localized option text.
		if(string.IsNullOrEmpty(mCondition))
		{
			mCondition		= Singleton<LocalizedMgr>.Instance.GetLocalText(mTrophyData.strTrophyOption);
		}
	}
}
