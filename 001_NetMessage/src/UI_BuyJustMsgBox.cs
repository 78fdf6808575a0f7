/*
 * Holds the shared purchase popup and its helper controls. UI_BuyMsgBox draws the dialog: its
 * image, title, condition line, quantity, bonus item and star mileage. Every second it re-reads
 * the player's balance for the goods' currency, and when that changes it calls the subclass
 * SetText and pushes the new error state to the price button. Each buy button sends a network buy
 * request only when no error is set after the base click handling. A confirm window calls back
 * into its parent buy button on OK. The help buttons open help pages or the in-app shop.
 */
using UnityEngine;

public class UI_BuyEtcMsgBoBuyOKCancelWindow : GuiControl
{
	TexInfo mTexMsgBoxBase;
	string	mMsg;

	UI_MessageBoxSmallBtn mOkBtn;
	UI_MessageBoxSmallBtn mCancelBtn;

	UI_BuyEtcMsgBoBuyBtn mParentBtn;

	/// <summary>
	/// The window covers the whole screen on layer 900 and is placed on the main canvas rather than
	/// inside parent. The parent is kept only so that OK can call back into it.
	/// </summary>
	public UI_BuyEtcMsgBoBuyOKCancelWindow(GuiControl parent, string msg) 
	{
		OriginalInfo info = TextureMgr.AdjRect(new Rect(0.0f, 0.0f, Screen.width, Screen.height));
		Init(GuiManager.Instance.Canvas, info);
		SetLayer(900);

		mMsg = msg;
		mTexMsgBoxBase = TaiManager.Instance.GetInfo("ios_img_popup_01");

		mUseGesture = true;

		// OK sits at -105 and cancel at +105, so the two buttons are mirrored about the centre of
		// the popup.
		mOkBtn = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, -105.0f, 97.0f, ConstEHeader.EHTYPE.EH_MESSAGEBOX_BTN);
		mCancelBtn = new UI_MessageBoxSmallBtn(this, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_129"), "font30", Color.white, TextureMgr.AlignOPT.CENTER_MID, 105.0f, 97.0f, ConstEHeader.EHTYPE.EH_MESSAGEBOX_BTN);

		mParentBtn = parent as UI_BuyEtcMsgBoBuyBtn;

	}

	/// <summary>
	/// Back-key or gamepad-button-0 release closes the window without confirming. Returning true
	/// consumes the event.
	/// </summary>
	public override bool OnKeyEvent( KeyEvent e )
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy(false);

			return true;
		}
		
		return false;
	}

	public override void Draw(Material mat)
	{
		// Draws a 30% black overlay over the whole screen first, so the popup and its message are
		// drawn on top of a dimmed background.
		TextureMgr.Instance.DrawSolidRect(0.0f, 0.0f, Screen.width, Screen.height, new Color(0.0f, 0.0f, 0.0f, 0.3f));
		TextureMgr.Instance.DrawInfo(mTexMsgBoxBase, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);

		TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + mRect.height / 2 - 60.0f * SCALE, mMsg, Color.white, TextureMgr.AlignOPT.CENTER_MID);

		base.Draw(mat);
	}

	/// <summary>
	/// Any click on a child closes the window, but only the OK button triggers the parent's
	/// onOkClicked before it closes.
	/// </summary>
	protected override void RunEvent(GuiControl sender, string args)
	{
		if (args == "clicked")
		{
			if ((sender as UI_MessageBoxSmallBtn) == mOkBtn)
				mParentBtn.onOkClicked();

			Destroy(false);
		}
	}
}


public class UI_BuyFuncUseMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	int mCount;

	public UI_BuyFuncUseMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods, int nCount) :
		base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
		mCount = nCount;
	}

	/// <summary>
	/// The base handling runs first. The request goes out only if mErrorType is still NONE
	/// afterwards, with the money type narrowed to a byte.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();

		if (mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_USE_FUNCTION_BUY(mGoods.m_iGoodsID, (byte)mMoneyType);
		}
	}
}


public class UI_BuyGolfBagMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyGolfBagMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) :
		base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}
	
	/// <summary>
	/// Runs the base click handling first, then sends the golf-bag buy request only if no error is
	/// set.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		
		if (mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_GOLFBAG_BUY(mGoods.m_iGoodsID, (byte)mMoneyType);
		}
	}
}


public class UI_BuyCoverMsgBoBuyBtn : UI_BuyPriceBuyBtn
{
	public UI_BuyCoverMsgBoBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) :
		base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, kGoods)
	{
	}
	
	/// <summary>
	/// Runs the base click handling first, then sends the cover buy request only if no error is
	/// set.
	/// </summary>
	public override void ClickAction()
	{
		base.ClickAction();
		
		if (mErrorType == eErrorType.eErrorType_NONE)
		{
			Singleton<CNetwork>.Instance.GAME_REQ_CORVER_BUY(mGoods.m_iGoodsID, (byte)mMoneyType);
		}
	}
}



/// <summary>
/// The base for purchase dialogs. Subclasses set kGoods, override SetText to fill mTitle, mItemTex,
/// mCondition and mErrorType, and assign m_sPriceButton. This class draws those fields and keeps
/// them in step with the player's balance.
/// </summary>
public class UI_BuyMsgBox : UI_MessageBox
{
	protected GoodsBase	kGoods;

	protected string	mTitle;
	protected string	mCondition;
	protected string	qq;
	protected string	mExp;

	/// <summary>
	/// This starts as NONE. Update resets it to NONE before each SetText call, so the subclass only
	/// has to set it when a check fails.
	/// </summary>
	protected eErrorType mErrorType = eErrorType.eErrorType_NONE;

	protected TexInfo	mItemTex;
	protected TexInfo	mItemBg;
	protected TexInfo 	mBGTex;

	protected Rect		mTextRect;

	protected TexInfo	mPlusItem2Bg;

	protected TexInfo	mPlusItemType;
	protected TexInfo	mPlusMileage;
	protected string 	mPlustItemValue;

	protected string	mBoxName;


	protected bool		m_bShowSaleInfo;
	protected TexInfo	mSaleBandTex;

	/// <summary>
	/// Together these fields drive the once-per-second balance poll in Update. m_nPrevMoney starts
	/// at 0, so the first poll with a nonzero balance triggers a refresh.
	/// </summary>
	int 				m_nPrevMoney;
	float 				m_fCheckMoneyTime;

	protected UI_BuyPriceBuyBtn	m_sPriceButton = null;
	protected UI_FashionCollectionMgsBoxCloseBtn	mCloseButton; 

	public UI_BuyMsgBox() : base(string.Empty, false, eMsgBoxAlign.CENTER)
	{
		// A 572x430 area is centred on the control, and all layout offsets in DrawBG and DrawMsg
		// are taken from its corner and multiplied by SCALE.
		OriginalInfo info = TextureMgr.AdjRect(ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 0.0f, 572.0f, 430.0f);
		mTextRect = info.rt;

		mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_303");

		mBGTex = TaiManager.Instance.GetInfo("ios_img_popup_buyitem");
		mItemBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg");

		mCloseButton = new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 274.0f, -200.0f);

		mPlusItem2Bg = TaiManager.Instance.GetInfo("ios_img_inapp_bonusbg");
		mPlusMileage = TaiManager.Instance.GetInfo("ios_img_shop_mileagebonusbg");
	}


	/// <summary>
	/// The help button gets this dialog as its parent and is not stored. It is created when there
	/// is goods data or, failing that, trophy data.
	/// </summary>
	protected virtual void SetMileageHelpBtn()
	{
		if (kGoods != null)
		{
			new UI_MileageHelpBtn(this, TextureMgr.AlignOPT.CENTER_MID, 220.0f, 77.0f);
		}
		else if (GolfShopActionMgr.Instance.TrophyData != null)
		{
			new UI_MileageHelpBtn(this, TextureMgr.AlignOPT.CENTER_MID, 220.0f, 77.0f);
		}
	}


	/// <summary>
	/// With no argument, the item comes from kGoods, and the method returns silently if there is
	/// none. The help link is added only for EIT_CLUB5W items that carry the CLUB_MEMBER_SHIP
	/// effect.
	/// </summary>
	protected virtual void SetMembershipHelpBtn(ItemBase kItem = null)
	{
		if (kItem == null)
		{
			if ((kGoods == null) || (kGoods.m_Item == null))
				return;

			kItem = kGoods.m_Item;
		}

		if (kItem.m_eItemType == gs.ITEM_TYPE.EIT_CLUB5W &&
		    kItem.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.CLUB_MEMBER_SHIP))
		{
			new UI_HelpLinkBtn(this, TextureMgr.AlignOPT.CENTER_MID, 158.0f, -178.0f, HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MEMBERSHIP);
		}
	}


	public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up || e.keyType == KeyEventType.GamepadButton0_Up)
		{
			Destroy(false);

			return true;
		}

		return false;
	}


	/// <summary>
	/// Fills the bonus icon and count from GetPlusItem(2). DrawBG shows the bonus block only once
	/// mPlusItemType is set, so without goods no bonus is drawn.
	/// </summary>
	public virtual void SetPlusItem()
	{
		if (kGoods != null)
		{
			mPlusItemType = TaiManager.Instance.GetInfo(GetPlusItemIconName(kGoods.GetPlusItem(2)._plusType));
			mPlustItemValue = kGoods.GetPlusItem(2)._nPlusCount + "";
		}
	}

	protected virtual void SetText()
	{

	}
	
	
	/// <summary>
	/// timeElapsed is in milliseconds. For example, at 16 ms per frame the counter passes 1.0 after
	/// 63 frames (1.008 s). The timer resets before the early returns, so the poll interval
	/// restarts even when nothing is checked.
	/// </summary>
	public override void Update(int timeElapsed)
	{
		base.Update(timeElapsed);
		
		m_fCheckMoneyTime += timeElapsed * 0.001f;
		
		if (m_fCheckMoneyTime > 1.0f)
		{
			m_fCheckMoneyTime = 0.0f;
			
			int nMoney = 0;
			
			if (kGoods == null)
			{
				return;
			}
			
			// GP and cash price types are checked before coin money type. Goods with none of these
			// leave the dialog unrefreshed.
			if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_GP)
			{
				nMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney;
			}
			else if (kGoods.m_ePriceType == gs.PRICE_TYPE.EPT_CASH)
			{
				nMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar;
			}
			else if (kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_COIN)
			{
				nMoney = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin;
			}
			else
			{
				return;
			}
			
			if (m_nPrevMoney != nMoney)
			{
				m_nPrevMoney = nMoney;
				
				// The reset comes before SetText so that an error cleared by a top-up does not
				// linger. The button is then given the recomputed state.
				mErrorType = eErrorType.eErrorType_NONE;
				
				SetText();
				
				if (m_sPriceButton != null)
				{
					m_sPriceButton.SetErrorType(mErrorType);
				}
				
				Singleton<LogManager>.Instance.Log("buymessagebox and pricebutton refreshed : " + mErrorType + ", " + m_sPriceButton);
			}
		}
	}
	
	
	public override void DrawBG()
	{
		float scale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawInfo(mBGTex, mRect.x + mRect.width / 2, mRect.y + mRect.height / 2, TextureMgr.AlignOPT.CENTER_MID);

		// The item background and item image share an x of 138 but sit at different y offsets (228
		// and 205), so the icon is drawn slightly above the centre of its frame.
		TextureMgr.Instance.DrawInfo(mItemBg, mTextRect.x + 138.0f * scale, mTextRect.y + 228.0f * scale, TextureMgr.AlignOPT.CENTER_MID);
		TextureMgr.Instance.DrawInfo(mItemTex, mTextRect.x + 138.0f * scale, mTextRect.y + 205.0f * scale, TextureMgr.AlignOPT.CENTER_MID);

		if (m_bShowSaleInfo)
		{
			TextureMgr.Instance.DrawInfo(mSaleBandTex, mTextRect.x + 66.0f * scale, mTextRect.y + 144.0f * scale, TextureMgr.AlignOPT.LEFT_TOP);
		}

		// The quantity is shown only for count-based goods whose value is not 1. For example, a
		// value of 10 draws "x10" in cyan.
		if (kGoods != null && kGoods.m_eBuyMethod == gs.BUY_METHOD.EBYT_COUNT && kGoods.m_iBuyValue != 1)
		{
			TextureMgr.Instance.DrawFont("font20OutLine", mTextRect.x + 162.0f * scale, mTextRect.y + 240.0f * scale, "x" + kGoods.m_iBuyValue, new Color32(0, 255, 255, 255), TextureMgr.AlignOPT.CENTER_MID, 2);
		}
		 
		if (mPlusItemType != null)
		{
			TextureMgr.Instance.DrawInfo(mPlusItem2Bg, mTextRect.x + 138.0f * scale, mTextRect.y + 290.0f * scale, TextureMgr.AlignOPT.CENTER_MID);
			
			// The count colour comes from the same GetPlusItem(2) entry that SetPlusItem used for
			// the icon and the value.
			Color titleColor = GetPlusTypecolor(kGoods.GetPlusItem(2)._plusType);
		
			Rect r = TextureMgr.Instance.DrawFont("font30", mTextRect.x + 146.0f * scale, mTextRect.y + 290.0f * scale, mPlustItemValue, titleColor, TextureMgr.AlignOPT.CENTER_MID, 0, 0.9f);
			
			TextureMgr.Instance.DrawInfo(mPlusItemType, new Vector2(mTextRect.x + 113.0f * scale, mTextRect.y + 273.0f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);

			TextureMgr.Instance.DrawFont("font20", mTextRect.x + 146.0f * scale, mTextRect.y + 256.0f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_361"), new Color32(40, 40, 40, 255), TextureMgr.AlignOPT.CENTER_TOP, 0, 0.9f);
		}
	}


	public override void DrawMsg()
	{
		float scale = TextureMgr.Instance.SCALE;

		TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 37.0f * scale, mBoxName, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, 1.5f);
		TextureMgr.Instance.DrawFont("font20", mTextRect.x + mTextRect.width / 2, mTextRect.y + 96.0f * scale, mTitle, gs.gsColor.Orange, TextureMgr.AlignOPT.CENTER_MID);

		int infoTextStart = 140;

		// Star mileage is the per-star shop point rate times the price read from the price button.
		// For example, a rate of 2 and a price of 50 shows 100. Trophy data is used instead when
		// the goods are not star-priced or there are no goods.
		if (kGoods != null && kGoods.GetInAppData._moneyType == gs.eMoneyType.MONEY_TYPE_STAR && Singleton<GoodsManager>.Instance.GetPrice(kGoods) > 0 )
		{
			infoTextStart = 140;

			int nMileage = Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop) * (int)m_sPriceButton.mPrice;

			TextureMgr.Instance.DrawInfo(mPlusMileage, new Vector2(mTextRect.x + 230.0f * scale, mTextRect.y + 280.0f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font30_Main", mTextRect.x + 280.0f * scale, mTextRect.y + 288.0f * scale, nMileage + "", Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mTextRect.x + 410.0f * scale, mTextRect.y + 291.0f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_898"), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
		else if (GolfShopActionMgr.Instance.TrophyData != null && GolfShopActionMgr.Instance.TrophyData.strMoneyType.ToUpper() == "STAR" && GolfShopActionMgr.Instance.TrophyData.nMoneyCount > 0)
		{
			infoTextStart = 140;
			
			int nMileage = Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop) * GolfShopActionMgr.Instance.TrophyData.nMoneyCount;
			
			TextureMgr.Instance.DrawInfo(mPlusMileage, new Vector2(mTextRect.x + 230.0f * scale, mTextRect.y + 280.0f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font30_Main", mTextRect.x + 280.0f * scale, mTextRect.y + 288.0f * scale, nMileage + "", Color.white, TextureMgr.AlignOPT.LEFT_TOP);
			TextureMgr.Instance.DrawFont("font20", mTextRect.x + 410.0f * scale, mTextRect.y + 291.0f * scale, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_898"), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}

		// Cash-category goods with no error get a larger sky-blue condition line. Every other
		// case, including any error, uses white font20.
		if (kGoods != null && kGoods.m_eBuyCategory == gs.BUY_CATEGORY_TYPE.EBCT_CASH && mErrorType == eErrorType.eErrorType_NONE)
		{
			TextureMgr.Instance.DrawFont("font30", mTextRect.x + 230.0f * scale, mTextRect.y + infoTextStart * scale, mCondition, gs.gsColor.SkyBlue, TextureMgr.AlignOPT.LEFT_TOP);
		}
		else
		{
			TextureMgr.Instance.DrawFont("font20", mTextRect.x + 230.0f * scale, mTextRect.y + infoTextStart * scale, mCondition, Color.white, TextureMgr.AlignOPT.LEFT_TOP);
		}
	}


	/// <summary>
	/// Maps a bonus type to its icon name. Any type not listed returns an empty string.
	/// </summary>
	string GetPlusItemIconName(NetMessage.ePLUS_TYPE type)
	{
		switch (type)
		{
		case NetMessage.ePLUS_TYPE.DROP_RATE:
			return "ios_img_main_chancemark";
			
		case NetMessage.ePLUS_TYPE.EAT_HEART:
			return "ios_img_main_drink";
			
		case NetMessage.ePLUS_TYPE.EXP:
			return "ios_img_main_exp";
			
		case NetMessage.ePLUS_TYPE.GP:
			return "ios_img_main_gpmark";
			
		case NetMessage.ePLUS_TYPE.STAR:
			return "ios_img_main_cashmark";
		}
		
		return string.Empty;
	}

	// 플러스 아이템 컬러
	Color GetPlusTypecolor(NetMessage.ePLUS_TYPE plusType)
	{
		// The components are 8-bit values divided by 255, which gives Unity's 0 to 1 colour range.
		// EXP and every unlisted type, DROP_RATE among them, fall through to white.
		switch (plusType)
		{
		case NetMessage.ePLUS_TYPE.GP: 
			return new Color(175.0f / 255.0f, 255.0f / 255.0f, 90.0f / 255.0f);

		case NetMessage.ePLUS_TYPE.EAT_HEART:
			return new Color(255.0f / 255.0f, 100.0f / 255.0f, 0.0f / 255.0f);

		case NetMessage.ePLUS_TYPE.STAR:
			return new Color(255.0f / 255.0f, 200.0f / 255.0f, 0.0f / 255.0f);

		case NetMessage.ePLUS_TYPE.EXP:
			return Color.white;
		}
		
		return Color.white;
	}
}


public class UI_HelpLinkBtn : Gui2ImgBtn
{
	HelpMenuData mData;

	public UI_HelpLinkBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, HelpStruct.HELP_BTN_INDEX index) :
		base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_MESSAGEBOX_BTN)
	{
		mData = Singleton<HelpManager>.Instance.GetHelpMenuData(index);

		// Growing the rect by 20 and moving it back by 10 adds 10 pixels of touch area on each
		// side. Draw uses mRect.center, so the icon stays in place.
		mRect.width += 20.0f;
		mRect.height += 20.0f;

		mRect.x -= 10.0f;
		mRect.y -= 10.0f;
	}

	public override void ClickAction()
	{
		// Opens the help main screen and then a 960x640 page scroller parented to HelpManager's
		// m_pHelpImgMain at this entry's index. Nothing happens when no help data was found.
		if (mData != null)
		{
			new UI_HelpImgMain(GuiManager.Instance.Canvas);
			new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 640.0f, 960.0f, mData.m_eIndex); 
		}
	}

	public override void Draw(Material mat)
	{
		TextureMgr.Instance.DrawInfo(GetImgName(), mRect.center, new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.CENTER_MID);
	}
}

public class UI_MileageHelpBtn : Gui2ImgBtn
{
	HelpMenuData mData;
	
	public UI_MileageHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
		base(parent, "ios_img_record_list_info", "ios_img_record_list_info", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_MESSAGEBOX_BTN)
	{
		mData = Singleton<HelpManager>.Instance.GetMileageData();
		
		// The same centred enlargement as the help link, but by 40 pixels per side for a larger
		// touch area.
		mRect.width += 80.0f;
		mRect.height += 80.0f;
		
		mRect.x -= 40.0f;
		mRect.y -= 40.0f;
	}
	
	public override void ClickAction()
	{
		if (mData == null)
		{
			return;
		}

		new UI_HelpImgMain(GuiManager.Instance.Canvas);
		new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0.0f, 0.0f, 960.0f, 640.0f, 960.0f, mData.m_eIndex);
		
		// The flag is cleared and the animation destroyed before the index is recorded with
		// HelpManager. Because Draw checks mDrawNewMark, it stops calling DrawNewMark after the
		// first click.
		if (mDrawNewMark)
		{
			mDrawNewMark = false;
			
			mDrawNewMarkAni.Destroy(false);
			mDrawNewMarkAni = null;
			
			Singleton<HelpManager>.Instance.SetHelpOpenData(mData.m_eIndex);
		}
	}
	
	public override void Draw(Material mat)
	{
		TexInfo imgInfo = GetImgName();
		TextureMgr.Instance.DrawInfo(imgInfo, mRect.center, new Vector2(mImgScale, mImgScale), new Color(1f, 1f, 1f, mAlpha), TextureMgr.AlignOPT.CENTER_MID);
		
		if (mDrawNewMark)
		{
			DrawNewMark(mat);
		}
	}
}

public class UI_MileageShopOpenBtn : Gui2ImgBtn
{
	HelpMenuData mData;
	
	public UI_MileageShopOpenBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy) :
		base(parent, "ios_img_shop_mileagehelp", "ios_img_shop_mileagehelp", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_MESSAGEBOX_BTN)
	{
		mData = Singleton<HelpManager>.Instance.GetMileageData();
	}
	
	public override void ClickAction()
	{
		// Opens the in-app shop on the chip category before running the base click handling.
		Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_CHIP, 0, true);
		base.ClickAction();
	}
}
