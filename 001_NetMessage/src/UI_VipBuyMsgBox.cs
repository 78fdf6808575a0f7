/*
 * Purchase popup for one in-app item described by InAppData. The constructor loads the textures
 * and adds the close button and a 572x430 text area centered in the box. It looks up the item for
 * its localized title and icon and adds the price button. It then runs the overridable steps:
 * bonus item, mileage help for SP only, and membership help. DrawBG paints the background and item
 * icon, and DrawMsg paints the text and, for SP prices, the mileage row. The back key or gamepad
 * button 0 destroys the box.
 */
using UnityEngine;

public class UI_VipBuyMsgBox : UI_MessageBox
{
	/// <summary>
	/// The constructor dereferences this immediately, so data must not be null.
	/// </summary>
	private InAppData _data;
	/// <summary>
	/// Not assigned in this class; SetMembershipHelpBtn reads it only when called without an item.
	/// </summary>
	protected GoodsBase kGoods	= null;
	protected string mTitle;
	protected string mCondition;
	protected string mDesc;
	protected string mExp;
	protected TexInfo mItemTex;
	protected TexInfo mItemBg;
	protected TexInfo mBGTex;
	/// <summary>
	/// Origin for nearly every drawing offset in DrawBG and DrawMsg.
	/// </summary>
	protected Rect mTextRect;
	protected TexInfo mPlusItem2Bg;
	protected TexInfo mPlusItemType;
	protected TexInfo mPlusMileage;
	protected string mPlustItemValue;
	protected string mBoxName;
	private int m_nPrevMoney;
	private float m_fCheckMoneyTime;
	protected UI_BuyPriceBuyBtn m_sPriceButton;
	protected UI_FashionCollectionMgsBoxCloseBtn mCloseButton;
	private UI_InAppPriceBuyBtn mPriceButton;
	protected eErrorType mErrorType = eErrorType.eErrorType_NONE;

    public UI_VipBuyMsgBox(InAppData data)
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_303");

        mBGTex = TaiManager.Instance.GetInfo("vippopup2_vippopupbg");
        mItemBg = TaiManager.Instance.GetInfo("ios_img_popup_result_itembg");
        // Close button placed 400 right of and 250 above the box center.
        mCloseButton = new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 400, -250);

        mPlusItem2Bg = TaiManager.Instance.GetInfo("ios_img_inapp_bonusbg");

        OriginalInfo oriInfo = TextureMgr.AdjRect(ControlRt, TextureMgr.AlignOPT.CENTER_MID, 0, 0, 572, 430);
        mTextRect = oriInfo.rt;

        mPlusMileage = TaiManager.Instance.GetInfo("ios_img_shop_mileagebonusbg");


		_data = data;

		// The result is used on the next line without a check, so _nItemId must be known to
		// ItemManager.
		ItemBase kItem = Singleton<ItemManager>.Instance.GetItem(_data._nItemId);

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kItem.m_strName);
        mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(_data._strShopIdText);

        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(_data._nItemId));


        // Price button centered horizontally, 245 units below the box center.
        mPriceButton = new UI_InAppPriceBuyBtn(this, _data, 0, 245.0f);


        // These are virtual calls from the constructor, so a subclass override runs before that
        // subclass's own constructor body.
        SetPlusItem();

        if (gs.eMoneyType.SP == _data._moneyType)
        {
            SetMileageHelpBtn();
        }
        SetMembershipHelpBtn(kItem);

	}

    protected virtual void SetMileageHelpBtn()
    {
        float fScale = TextureMgr.Instance.SCALE;

        new UI_MileageHelpBtn(this, TextureMgr.AlignOPT.CENTER_MID, 145f, 175f);
    }

    /// <summary>
    /// Adds the membership help link only for ETC items carrying the eNOHEART effect. With no item
    /// passed, it uses kGoods.m_Item and returns quietly when that is unavailable.
    /// </summary>
    protected virtual void SetMembershipHelpBtn(ItemBase kItem = null)
    {
		if (null == kItem)
		{
			if (null == kGoods || null == kGoods.m_Item)
			{
				return;
			}

			kItem = kGoods.m_Item;
		}

        if (gs.ITEM_TYPE.ITEM_TYPE_ETC == kItem.m_eItemType
        && kItem.m_dicEffect.ContainsKey(NetMessage.eITEM_EFFECT_TYPE.eNOHEART))
        {
            new UI_HelpLinkBtn(this,
                TextureMgr.AlignOPT.CENTER_MID, 200f, -255f,
                HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_MEMBERSHIP);
        }
    }

    public override bool OnKeyEvent(KeyEvent e)
	{
		if (e.keyType == KeyEventType.BackKey_Up 
        ||  e.keyType == KeyEventType.GamepadButton0_Up)
		{
			// Destroy(false) closes the box, and returning true stops the key from reaching other
			// controls.
			Destroy(false);
			return true;
		}
        return false;
	}
	public virtual void SetPlusItem()
    {
        // Always reads bonus entry 2; an unlisted plus type yields an empty icon name.
        mPlusItemType = TaiManager.Instance.GetInfo(GetPlusItemIconName(_data.GetPlusItem(2)._plusType));
        mPlustItemValue = _data.GetPlusItem(2)._nPlusValue.ToString();
	}

	public override void DrawBG()
    {
        float fScale = TextureMgr.Instance.SCALE;
        
		TextureMgr.Instance.DrawInfo(mBGTex,
            mRect.x + mRect.width / 2,
            mRect.y + mRect.height / 2,
            TextureMgr.AlignOPT.CENTER_MID);
        
		// The item background and the icon share the center (50, 210) from the text area's origin,
		// and the background is drawn first so the icon sits on top.
		TextureMgr.Instance.DrawInfo(mItemBg,
            mTextRect.x + 50f * fScale,
			mTextRect.y + 210f * fScale,
            TextureMgr.AlignOPT.CENTER_MID);

        TextureMgr.Instance.DrawInfo(mItemTex,
            mTextRect.x + 50f * fScale,
            mTextRect.y + 210f * fScale,
            TextureMgr.AlignOPT.CENTER_MID);
    }

	public override void DrawMsg()
	{
        float fScale = TextureMgr.Instance.SCALE;

        // Box name sits 40 scaled units above the text area at 1.5x size.
        TextureMgr.Instance.DrawFont("font20",
            mTextRect.x + mTextRect.width / 2,
            mTextRect.y - 40f * fScale,
            mBoxName,
            Color.white,
            TextureMgr.AlignOPT.CENTER_MID,
            0, 1.5f);

        TextureMgr.Instance.DrawFont("font20",
            mTextRect.x + mTextRect.width / 2,
            mTextRect.y + 15f * fScale,
            mTitle,
            gs.gsColor.Orange,
            TextureMgr.AlignOPT.CENTER_MID,
            0, 1f);


		if (null != _data && _data._moneyType == gs.eMoneyType.SP)
        {

			// The price is truncated to int before multiplying: 2 points per unit at price 4.99
			// gives 2*4 = 8.
			int nMileage = Singleton<MileageManager>.Instance.GetMileagePoint(MileagePointInfo.MileagePointType.eStarShop) * (int)_data._fPrice;

			TextureMgr.Instance.DrawInfo(mPlusMileage, 
				new Vector2(mTextRect.center.x, mTextRect.y + 380f * fScale),
				new Vector2(1, 1),
				Color.white,
                TextureMgr.AlignOPT.CENTER_TOP);
 

            TextureMgr.Instance.DrawFont("font30",
				mTextRect.center.x - 70f*fScale,
            	mTextRect.y + 388f * fScale,
				nMileage.ToString(),
				gs.gsColor.SmoothRed2,
				TextureMgr.AlignOPT.LEFT_TOP, 
				0, 1f);

			TextureMgr.Instance.DrawFont("font20",
            	mTextRect.center.x + 100f*fScale,
            	mTextRect.y + 390f * fScale,
            	Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_898"),
            	Color.white,
            	TextureMgr.AlignOPT.CENTER_TOP, 
				0, 1f);
        }

		// Condition text is left-aligned at (180, 90), to the right of the item icon.
		TextureMgr.Instance.DrawFont("font20",
            mTextRect.x + 180f * fScale,
            mTextRect.y + 90f * fScale,
            mCondition,
            Color.white,
            TextureMgr.AlignOPT.LEFT_TOP,
            0, 0.9f);
	}

    /// <summary>
    /// Maps the bonus type to a main-menu icon for CHIP, HEART, EXP, GP and SP; any other type
    /// returns string.Empty.
    /// </summary>
    private string GetPlusItemIconName(NetMessage.ePLUS_TYPE type)
    {
        if (type == NetMessage.ePLUS_TYPE.CHIP)
        {
            return "ios_img_main_chancemark";
        }
        else if (type == NetMessage.ePLUS_TYPE.HEART)
        {
            return "ios_img_main_drink";
        }
        else if (type == NetMessage.ePLUS_TYPE.EXP)
        {
            return "ios_img_main_exp";
        }
        else if (type == NetMessage.ePLUS_TYPE.GP)
        {
            return "ios_img_main_gpmark";
        }
		else if (type == NetMessage.ePLUS_TYPE.SP)
		{
			return "ios_img_main_cashmark";
		}
        return string.Empty;
    }
}
