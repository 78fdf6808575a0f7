/*
 * A base price button for purchase message boxes. It takes its price, currency icon and category
 * from either a goods record or an in-app product, and draws the price according to currency and
 * error state. An error stored through SetErrorType changes the label or colour and turns a click
 * into a recovery action. Subclasses call base.ClickAction first and send their network request
 * only while mErrorType is still NONE. The goods constructor also makes these goods the shop
 * manager's current purchase.
 */
using gs;
using UnityEngine;

public class UI_BuyPriceBuyBtn : Gui2ImgTextBtn
{
	/// <summary>
	/// The currency icon drawn before the price. The constructors pick it from the price type, or
	/// from a CASH2 money type.
	/// </summary>
	protected TexInfo mPriceMark;

	protected float mDrawWidth;

	protected GoodsBase mGoods;

	protected InAppData mInAppData;

	protected eMoneyType mMoneyType;

	protected bool m_bShowSaleInfo;

	protected Color m_sTextOriColor;

	/// <summary>
	/// Parsed from the label text, or taken from the goods or in-app price when the label is not an
	/// integer. A value of zero or less draws a fixed label, and the value sets the shortfall
	/// passed to the store on a money error.
	/// </summary>
	public int mPrice;

	/// <summary>
	/// The price before the sale. DrawText shows it with a strike bar only when m_bShowSaleInfo is
	/// set.
	/// </summary>
	public int mSalePrePrice;

	private PRICE_TYPE m_ePriceType;

	private BUY_CATEGORY_TYPE m_eCategoryType;

	/// <summary>
	/// Filled by InAppManager.GetPrice in the in-app constructor only. DrawText draws the first
	/// string for real-money buttons.
	/// </summary>
	public string mInAppStrPrice;

	public string mInAppStrSalePrePrice;

	/// <summary>
	/// Defaults to NONE, so a button that never gets SetErrorType lets subclass clicks go ahead
	/// with the purchase.
	/// </summary>
	protected eErrorType mErrorType = eErrorType.eErrorType_NONE;

	/// <summary>
	/// The money type comes from the goods' in-app data, while the icon follows the price type. A
	/// CASH2 money type replaces whichever icon was chosen.
	/// </summary>
	public UI_BuyPriceBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, GoodsBase kGoods) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BUY_PRICE_MSGBOX_BUY_BTN, 0.8f, false)
	{
		this.mGoods = kGoods;
		this.mMoneyType = this.mGoods.GetInAppData._moneyType;
		GolfShopActionMgr.Instance.BuyGoods = this.mGoods;
		if (this.mGoods.m_ePriceType == PRICE_TYPE.TYPE_CASH)
		{
			this.mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		}
		else if (this.mGoods.m_ePriceType == PRICE_TYPE.TYPE_GP)
		{
			this.mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
		}
		if (this.mGoods.GetInAppData._moneyType == eMoneyType.TYPE_CASH2)
		{
			this.mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_chancemark");
		}
		Rect drawFontRect = TextureMgr.Instance.GetDrawFontRect("font20", this.mBtnText, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
		this.mDrawWidth = (float)this.mPriceMark.Width * TextureMgr.Instance.SCALE + drawFontRect.width;
		this.m_sTextOriColor = this.mTextColor;
		// For example, the label "1500" gives 1500. A label like "1,500" fails integer parsing, so
		// the goods price is used.
		if (!int.TryParse(btnText, out this.mPrice))
		{
			this.mPrice = this.mGoods.m_iPrice;
		}
		this.mSalePrePrice = this.mGoods.m_nSalePrePrice;
		this.m_ePriceType = this.mGoods.m_ePriceType;
		this.m_eCategoryType = this.mGoods.m_eBuyCategory;
	}

	/// <summary>
	/// In-app products are set to real money with the cash icon. The price type and category fields
	/// keep their default values.
	/// </summary>
	public UI_BuyPriceBuyBtn(GuiControl parent, string imgName, string downImage, string btnText, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, InAppData aInAppData) : base(parent, imgName, downImage, btnText, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BUY_PRICE_MSGBOX_BUY_BTN, 0.8f, false)
	{
		this.mInAppData = aInAppData;
		this.mMoneyType = eMoneyType.TYPE_REAL_MONEY;
		this.mPriceMark = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
		Rect drawFontRect = TextureMgr.Instance.GetDrawFontRect("font20", this.mBtnText, TextureMgr.AlignOPT.LEFT_MID, 0, 1.2f, true);
		this.mDrawWidth = (float)this.mPriceMark.Width * TextureMgr.Instance.SCALE + drawFontRect.width;
		this.m_sTextOriColor = this.mTextColor;
		if (!int.TryParse(btnText, out this.mPrice))
		{
			// The cast truncates the float price, so 4.99 becomes 4.
			this.mPrice = (int)this.mInAppData._fPrice;
		}
		Singleton<InAppManager>.Instance.GetPrice(this.mInAppData, out this.mInAppStrPrice, out this.mInAppStrSalePrePrice);
	}

	/// <summary>
	/// Picks one of four layouts in order. Real money draws the localized store price; a price of
	/// zero or less draws a fixed label; the inventory-full and not-for-sale errors draw their
	/// replaced label; any other state draws the price with its currency icon.
	/// </summary>
	protected override void DrawText()
	{
		float sCALE = TextureMgr.Instance.SCALE;
		if (this.mMoneyType == eMoneyType.TYPE_REAL_MONEY)
		{
			string text = string.Format("{0}", this.mBtnText);
			NetMessage.eLANGUAGE_CODE language = Singleton<InAppManager>.Instance.CurrentCodeToLanguage(true);
			// Passes the language that InAppManager returns for its current code to the font call,
			// along with the localized price string.
			TextureMgr.Instance.DrawFont("font20", this.mRect.center.x, this.mRect.center.y, this.mInAppStrPrice.ToString(), this.GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1.2f, true, -1, true, false, language);
		}
		else if (this.mPrice <= 0)
		{
			TextureMgr.Instance.DrawFont("font30", this.mRect.x + this.mRect.width / 2f, this.mRect.y + this.mRect.height / 2f, Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_494", false), this.GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_GLOBAL);
		}
		else if (this.mErrorType == eErrorType.eErrorType_InvenCount || this.mErrorType == eErrorType.eErrorType_NotSell)
		{
			TextureMgr.Instance.DrawFont("font30", this.mRect.x + this.mRect.width / 2f, this.mRect.y + this.mRect.height / 2f, this.mBtnText, this.GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_GLOBAL);
		}
		else
		{
			// The four leading spaces leave room for the icon, which is drawn at the left edge of
			// the returned text rect and raised 4 scaled units.
			string text2 = string.Format("    {0}", this.mBtnText);
			Rect rect = TextureMgr.Instance.DrawFont("font30_Main", this.mRect.x + this.mRect.width / 2f, this.mRect.y + this.mRect.height / 2f, text2, this.GetTextColor(), TextureMgr.AlignOPT.CENTER_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_GLOBAL);
			TextureMgr.Instance.DrawInfo(this.mPriceMark, rect.x, rect.y - 4f * TextureMgr.Instance.SCALE, TextureMgr.AlignOPT.LEFT_TOP);
			if (this.m_bShowSaleInfo)
			{
				// The pre-sale price goes to the left of the main text in grey, with a 70% icon. A
				// grey bar 2 scaled units high runs from 8 units before the text to 5 after it, at
				// the button's vertical centre, as a strike line.
				string text3 = string.Format("   {0:n0}", this.mSalePrePrice);
				Rect rect2 = TextureMgr.Instance.DrawFont("font20", rect.x - 13f * sCALE, rect.y + rect.height / 2f + 2f * sCALE, text3, new Color(0.25f, 0.25f, 0.25f), TextureMgr.AlignOPT.RIGHT_MID, 0, 1f, true, -1, true, false, NetMessage.eLANGUAGE_CODE.LANGUAGE_CODE_GLOBAL);
				float xMin = rect2.x - 8f * sCALE;
				float xMax = rect2.x + rect2.width + 5f * sCALE;
				float num = this.mRect.y + this.mRect.height / 2f;
				float yMax = num + 2f * sCALE;
				TextureMgr.Instance.DrawInfo(this.mPriceMark, rect2.x - 8f * sCALE, rect2.y + rect2.height / 2f - 14f * sCALE, new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
				TextureMgr.Instance.DrawSolidRect(xMin, num, xMax, yMax, new Color(0.25f, 0.25f, 0.25f));
			}
		}
	}

	/// <summary>
	/// The text is white while pressed; otherwise it uses the current colour, which SetErrorType
	/// may have made red.
	/// </summary>
	protected override Color GetTextColor()
	{
		return (!this.mMouseDown) ? this.mTextColor : Color.white;
	}

	public override void ClickAction()
	{
		base.ClickAction();
		// Removes the message box on any error, or when the parent is not a UI_BuyMsgBox. A buy
		// box without an error stays open for the subclass request.
		if (this.mErrorType != eErrorType.eErrorType_NONE || !(this.mParentControl is UI_BuyMsgBox))
		{
			CUtil.Instance.RemoveMessageBox(null);
		}
		if (this.mErrorType == eErrorType.eErrorType_OverHeart)
		{
			new UI_MessageBoxOK(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_590", false), ConstEHeader.EHTYPE.EH_BUY_PRICE_MSGBOX_BUY_BTN, false, false, 100f);
		}
		else if (this.mErrorType == eErrorType.eErrorType_Money)
		{
			if (this.mMoneyType == eMoneyType.TYPE_CASH2)
			{
				// On a CASH2 shortfall, opens the mileage help page and clears the button's new
				// mark. If no mileage help data exists, it returns without doing anything more.
				HelpMenuData mileageData = Singleton<HelpManager>.Instance.GetMileageData();
				if (mileageData == null)
				{
					return;
				}
				new UI_HelpImgMain(GuiManager.Instance.Canvas);
				new UI_HelpPageScroll(Singleton<HelpManager>.Instance.m_pHelpImgMain, TextureMgr.AlignOPT.CENTER_TOP, 0f, 0f, 960f, 640f, 960f, mileageData.m_eIndex);
				if (this.mDrawNewMark)
				{
					this.mDrawNewMark = false;
					this.mDrawNewMarkAni.Destroy(false);
					this.mDrawNewMarkAni = null;
					Singleton<HelpManager>.Instance.SetHelpOpenData(mileageData.m_eIndex);
				}
				CUtil.Instance.RemoveMessageBox(null);
			}
			else if (this.m_ePriceType == PRICE_TYPE.TYPE_CASH)
			{
				// Opens the store for the missing amount. For example, a price of 500 against 120
				// free and 80 paid stars asks for 300.
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_SP, this.mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar), true);
			}
			else if (this.m_ePriceType == PRICE_TYPE.TYPE_GP)
			{
				Singleton<InAppManager>.Instance.InAppOpen(InAppData.eCategory.CATEGORY_GP, this.mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney), true);
			}
		}
		else if (this.mErrorType == eErrorType.eErrorType_NotSell)
		{
			// Only life goods react, by moving to the life shop.
			if (this.m_eCategoryType == BUY_CATEGORY_TYPE.TYPE_LIFE)
			{
				CSceneMgr.Instance.UIEvent(ConstEHeader.EHTYPE.EH_MAINEND_MOVE_SHOPLIFE, "aaavvv");
			}
		}
		else if (this.mErrorType == eErrorType.eErrorType_InvenCount)
		{
			ITEM_TYPE itemType = ITEM_TYPE.ITEM_EQUIP_PUTTER;
			// When the locker is full, the club and ball lockers open the extension UI for their
			// item type. The etc locker only shows a message with 9999 inserted.
			if (Singleton<InvenManager>.Instance.ExpensionItemType == ITEM_LOCKER_EXPENSION_TYPE.ITEM_LOCKER_CLUB)
			{
				UIManager.Instance.CreateInvenExtensionType(ITEM_TYPE.ITEM_EQUIP_WOOD);
			}
			else if (Singleton<InvenManager>.Instance.ExpensionItemType == ITEM_LOCKER_EXPENSION_TYPE.ITEM_LOCKER_BALL)
			{
				UIManager.Instance.CreateInvenExtensionType(ITEM_TYPE.ITEM_EQUIP_BALL);
			}
			else if (Singleton<InvenManager>.Instance.ExpensionItemType == ITEM_LOCKER_EXPENSION_TYPE.ITEM_LOCKER_ETC)
			{
				string text = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_631", false), 9999);
				new UI_MessageBoxOK(text, ConstEHeader.EHTYPE.EH_BUY_PRICE_MSGBOX_BUY_BTN, false, false, 100f);
			}
		}
	}

	/// <summary>
	/// Resets the text colour to the original before applying the new error, so going back to NONE
	/// restores the colour but not a replaced label. A money error turns the text red, while the
	/// inventory and not-for-sale errors replace the label.
	/// </summary>
	public void SetErrorType(eErrorType eType)
	{
		this.mErrorType = eType;
		this.mTextColor = this.m_sTextOriColor;
		if (this.mErrorType == eErrorType.eErrorType_Money)
		{
			this.mTextColor = Color.red;
		}
		else if (this.mErrorType == eErrorType.eErrorType_InvenCount)
		{
			this.mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false);
		}
		else if (this.mErrorType == eErrorType.eErrorType_NotSell)
		{
			if (this.m_eCategoryType == BUY_CATEGORY_TYPE.TYPE_LIFE)
			{
				this.mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_293", false);
			}
			else
			{
				this.mBtnText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_72", false);
			}
		}
	}
}
