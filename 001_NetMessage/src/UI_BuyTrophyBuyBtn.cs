/*
 * Renders and handles the price button inside a trophy purchase dialog. The constructor picks a
 * currency mark and money type from the trophy's money-type string, measures the mark plus label
 * width, and settles the numeric price. The owning dialog then calls SetErrorType, which recolours
 * or relabels the button. DrawText and ClickAction both branch on that stored error type, so it
 * should be set before the button is drawn or clicked. A click opens an in-app store for the
 * missing amount, shows a message box, or stores the trophy on TrophyShopMgr and sends a buy
 * request.
 */
using UnityEngine;

public class UI_BuyTrophyBuyBtn : Gui2ImgTextBtn
{
	protected TexInfo                   mPriceMark;
    protected float                     mDrawWidth;

	TrophyShopData						mTrophyShopData;
	protected gs.eMoneyType				moneyType;
	protected Color						m_sTextOriColor;
	public int							price;
    
	protected eErrorType				mErrorType = eErrorType.eErrorType_NONE;
    
    public UI_BuyTrophyBuyBtn(	GuiControl parent, 
								string imgName, 
								string downImage, 
								string btnText, 
								string fontName, 
								Color color, 
								TextureMgr.AlignOPT alignOpt, 
								float marginx, 
								float marginy, 
								TrophyShopData trophyData
							   )
		: base(	parent, 
				imgName, 
				downImage, 
				btnText, 
				fontName, 
				color, 
				alignOpt, 
				marginx, 
				marginy, 
				ConstEHeader.EHTYPE.Event_OPEN_REWARD_MSGBOX, 
				0.8f )
	{
		mTrophyShopData	= trophyData;
		// ToUpper makes the match case-insensitive, so "star" and "Star" both select the star mark
		// and MONEY_SP. Any other string falls back to the GP mark and MONEY_GP.
		if(mTrophyShopData.strMoneyType.ToUpper() == "STAR")
		{
			mPriceMark		= TaiManager.Instance.GetInfo("ios_img_main_cashmark");
			moneyType       = gs.eMoneyType.MONEY_SP;
		}
		else
		{
			mPriceMark		= TaiManager.Instance.GetInfo("ios_img_main_gpmark");
			moneyType       = gs.eMoneyType.MONEY_GP;
		}

        Rect textRect = TextureMgr.Instance.GetDrawFontRect("font20", mBtnText, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
        // The draw width is the scaled mark width plus the label width, measured with font20 at
        // 1.2 scale.
        mDrawWidth = mPriceMark.Width * TextureMgr.Instance.SCALE;
		mDrawWidth += textRect.width;

		// Keeps the constructor-time colour so SetErrorType can restore it when the error is no
		// longer eErrorType_Money.
		m_sTextOriColor = mTextColor;
        // The label normally holds the price, so btnText "300" gives price 300. A label that is
        // not an integer makes price fall back to nMoneyCount.
        if (!int.TryParse(btnText, out price))
        {
            price = mTrophyShopData.nMoneyCount;
        }
	}

	protected override void DrawText()
	{
		float scale = TextureMgr.Instance.SCALE;

		// A cost of zero or less shows a fixed localized label instead of a price, whatever the
		// error type is.
		if(mTrophyShopData.nMoneyCount <= 0)
		{
			TextureMgr.Instance.DrawFont("font30", mRect.x + mRect.width/2, mRect.y + mRect.height/2, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_494"), GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
		}
		else if( mErrorType != eErrorType.eErrorType_InvenCount && mErrorType != eErrorType.eErrorType_NotSell )
		{
            // Four leading spaces leave room at the left of the centred text. The currency mark is
            // then drawn at the returned rect's left edge, 4 scaled pixels higher.
            string strLocalText = string.Format("    {0}", mBtnText);
            Rect textRect = TextureMgr.Instance.DrawFont("font30_Main", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, strLocalText, GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
            TextureMgr.Instance.DrawInfo(mPriceMark, textRect.x, textRect.y - 4 * scale, TextureMgr.AlignOPT.LEFT_TOP);
        }
		else
		{
			// Inventory-count and not-sell errors draw the replacement label set by SetErrorType,
			// without a currency mark.
			TextureMgr.Instance.DrawFont("font30", mRect.x+mRect.width/2, mRect.y + mRect.height/2, mBtnText, GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1.0f, true, -1, true);
		}
	}
	
	
	protected override Color GetTextColor()
	{
		// Text turns white while pressed. Otherwise it uses mTextColor, which SetErrorType may
		// have turned red.
		return (mMouseDown ? Color.white : mTextColor);
	}



	public override void ClickAction()
	{
		base.ClickAction();

		//!< 대화상자는 유지
		if(mErrorType != eErrorType.eErrorType_Money || !(mParentControl is UI_BuyMsgBox))
		{
			// This runs in every case except a money shortfall whose parent is a UI_BuyMsgBox.
			CUtil.Instance.RemoveMessageBox();
		}

		if ( mErrorType == eErrorType.eErrorType_OverHeart )
		{
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_590"), ConstEHeader.EHTYPE.Event_OPEN_REWARD_MSGBOX);
		}
		else if(mErrorType == eErrorType.eErrorType_Money)
		{
				//!< 별이 없어 브릿지로 갈 경우 별 스포트장으로 이동
			if(moneyType == gs.eMoneyType.MONEY_SP)	
			{
				// Asks the star store for the shortfall, which is the price minus free plus paid
				// stars. Example: price 500 with 120 + 80 stars requests 300.
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar), true);
			}
				//!< GP 없어 브릿지로 갈 경우 GP 스포트장으로 이동
			else if (moneyType == gs.eMoneyType.MONEY_GP)
			{
				// Uses the same shortfall sum for GP, from free plus paid GP money.
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney), true);
			}
		}
		else
		{
			if (mTrophyShopData != null)
			{
				// The category and shop data are stored on TrophyShopMgr before the request goes
				// out. The request itself carries only nShopID.
				Singleton<TrophyShopMgr>.Instance.buyTrophyType	= TrophyShopMgr.eTrophyCategory.MAINSHOP;
				Singleton<TrophyShopMgr>.Instance.buyTrophyShopData = mTrophyShopData;
				Singleton<CNetwork>.Instance.GAME_REQ_TROPHY_BUY(mTrophyShopData.nShopID);
			}
		}
	}

	public void	SetErrorType(eErrorType eType)
	{
		mErrorType = eType;
		// Colour is reset first so a red left by an earlier Money error does not stay when the
		// type changes.
		mTextColor = m_sTextOriColor;
		
		//!< 메시지 박스를 안띄우는 에러가 있다
		if(mErrorType == eErrorType.eErrorType_Money)
		{
			mTextColor = Color.red;
		}
		else if(mErrorType == eErrorType.eErrorType_InvenCount)
		{
			// Both inventory-count and not-sell errors replace the price label with the same
			// localized text. DrawText then draws that text without the mark.
			mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72");
		}
		else if(mErrorType == eErrorType.eErrorType_NotSell)
		{
			//!< 진열장에 전부 넣을수 가 전혀없을 때
			mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72");
		}
	}
}
