/*
 * Draws and drives one enchant-start button: its image by press/select state, its price with a
 * currency mark and struck-out pre-sale price, a glow, and an optional event banner. The
 * constructor that takes a button id must set mBtnID before RefreshPrice and CheckItemEnable,
 * because both index by it. CheckItemEnable looks up the owned effect items for that id and
 * publishes whether the required item is present to EnchantActionMgr. ClickAction uses two taps:
 * the first selects the button through the parent border, and the second sends the enchant packet
 * built from the cached item inventory indexes.
 */
using System;
using UnityEngine;
using gs;

public class UI_EnchantItemBtnBase : Gui2ImgTextBtn
{
    #region eENCHANT_EFFECT enum
    /// <summary>
    /// Each value is also an index into mMyItemEffect, and MAX (3) is that array's length.
    /// </summary>
    public enum eENCHANT_EFFECT
    {
        eENCHANT_EFFECT_PERMISSION = 0,
        eENCHANT_EFFECT_SALE,
        eENCHANT_EFFECT_SUCCESS_UP,
        eENCHANT_EFFECT_MAX,
    }
    #endregion

    protected UI_EventBanner_Normal m_UIEnchantEventBanner = null;

    private TexInfo mMarkTexInfo;       ///< 재화 표시 텍스쳐
    private TexInfo mLightTex;          ///< 선택시의 이펙트
    private Color mPriceColor;          ///< 텍스트 색
    public int mPrice;                  ///< 인챈트에 필요한 가격
    private int mPrePrice;              ///< 이벤트시 할인 전의 가격
    /// <summary>
    /// Starts at MAX, so the first RefreshPrice call finds a changed type and picks the currency
    /// mark and color, unless the manager's type is itself MAX.
    /// </summary>
    private NetMessage.eMONEY_TYPE mPriceType = NetMessage.eMONEY_TYPE.eMONEY_TYPE_MAX;     ///< 재화
    public EnchantStruct.ENCHANT_BTN_ID mBtnID;

    private string mClickText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_107");

    private ItemEffect[] mScriptItemEffect = new ItemEffect[(int)eENCHANT_EFFECT.eENCHANT_EFFECT_MAX];
    /// <summary>
    /// Holds the owned permission, sale and success-up items for this button, filled by
    /// CheckItemEnable; a slot stays null when no such item is found.
    /// </summary>
    public InvenUseItem[] mMyItemEffect = new InvenUseItem[(int)eENCHANT_EFFECT.eENCHANT_EFFECT_MAX];
    /// <summary>
    /// False only when the button needs an item and the permission slot is empty; ClickAction then
    /// refuses to send the enchant.
    /// </summary>
    private bool mItemEnable = true;
    private bool mDisableTex = true;

    private TexInfo mStartImgName;
    private TexInfo mSaleBGTex;

    public UI_EnchantItemBtnBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text,
        float marginx, float marginy, EnchantStruct.ENCHANT_BTN_ID btnid, string eventbannertype)
        : base(parent, "ios_btn_enchantstart2_normal", "ios_btn_enchantstart2_click", text,
        "font30", Color.white,
        alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_TYPE_ENCHANT, 0.8f, false)
    {
        // Must be set first, since RefreshPrice and CheckItemEnable both index by this id.
        mBtnID = btnid;

        RefreshPrice();
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_non");
        mLightTex = TaiManager.Instance.GetInfo("ios_img_enchant_btnlight");
        mStartImgName = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_start");
        mSaleBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_salebg");
        mClickText = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_107");

        CheckItemEnable();
		CreateEventBanner(eventbannertype);
    }

    /// <summary>
    /// A button of a fixed price (the GP, cash 1 and cash 2 buttons): the price in stars (bCash) or
    /// GP and the price before the sale. The subclass picks its id, checks its items and makes its
    /// banner.
    /// </summary>
    public UI_EnchantItemBtnBase(GuiControl parent, TextureMgr.AlignOPT alignOpt, string text,
        float marginx, float marginy, bool bCash, int price, int prePrice)
        : base(parent, "ios_btn_enchantstart2_normal", "ios_btn_enchantstart2_click", text,
        "font30", Color.white,
        alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_TYPE_ENCHANT, 0.8f, false)
    {
        mPrice = price;
        mPrePrice = prePrice;
        mPriceType = bCash ? NetMessage.eMONEY_TYPE.MONEY_STAR : NetMessage.eMONEY_TYPE.MONEY_GOLD;
        mMarkTexInfo = TaiManager.Instance.GetInfo(bCash ? "ios_img_main_cashmark" : "ios_img_main_gpmark");
        mPriceColor = bCash ? gsColor.Orange : Color.white;
        mDisableImageName = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_non");
        mLightTex = TaiManager.Instance.GetInfo("ios_img_enchant_btnlight");
        mStartImgName = TaiManager.Instance.GetInfo("ios_btn_enchantstart2_start");
        mSaleBGTex = TaiManager.Instance.GetInfo("ios_img_enchant_salebg");
    }

    /// <summary>
    /// Setting true also clears the click and press flags, so the button falls back to its normal
    /// image and text.
    /// </summary>
    public bool DisableTex
    {
        set
        {
            mDisableTex = value;
            if (mDisableTex == true)
            {
                mClicked = false;
                mMouseDown = false;
            }
        }
    }

    // 아이템 사용 가능여부
    public virtual void CheckItemEnable()
    {
        mItemEnable = true;
        CheckItemEnable(NetMessage.eITEM_EFFECT_TYPE.eITEM_EFFECT_TYPE_ENCHANT_PREMISSION, 0, true);
        CheckItemEnable(NetMessage.eITEM_EFFECT_TYPE.eITEM_EFFECT_TYPE_ENCHANT_SALE, 1, false);
        CheckItemEnable(NetMessage.eITEM_EFFECT_TYPE.eITEM_EFFECT_TYPE_ENCHANT_SUCCESS_RATE_UP, 2, false);
        Singleton<EnchantActionMgr>.Instance.mSelectEnableItem = mItemEnable;
    }

    /// <summary>
    /// 주어진 파라미터에 따라 이벤트배너를 생성해 접근
    /// </summary>
    /// <param name="strType2">이벤트 배너 type2 인덱스</param>
	public void CreateEventBanner(string strType2)
    {
        int _level = Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.level;
        EventBannerData saleData = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_SALE, _level, strType2);
        EventBannerData upData = Singleton<EventBannerManager>.Instance.GetEventBannerDataByType2(eEVENT_BANNER.eEVENT_BANNER_LOCKER_ENCHANT_UP, _level, strType2);

		if (null != saleData && null != upData)
		{
			DateTime current = Singleton<TimeManager>.Instance.GetCurrentTime();
			TimeSpan saleTimeSpan = saleData.m_endTime - current;
			TimeSpan upTimeSpan = upData.m_endTime - current;

			bool isSale = saleData.CheckDateCondition(current);
			bool isUp = upData.CheckDateCondition(current);

            if (isSale == isUp)
            {
                if (saleTimeSpan.Ticks > upTimeSpan.Ticks)
				    m_UIEnchantEventBanner = new UI_EventBanner_Enchant_UP(this, TextureMgr.AlignOPT.CENTER_TOP, 0, -30, upData.m_eType, strType2);
                else
                    m_UIEnchantEventBanner = new UI_EventBanner_Enchant_SALE(this, TextureMgr.AlignOPT.CENTER_TOP, 0, -30, saleData.m_eType, strType2);
            }
            else
            {
                if (isSale)
                {
                    m_UIEnchantEventBanner = new UI_EventBanner_Enchant_SALE(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, -30, saleData.m_eType, strType2);
                }
                else
                {
                    m_UIEnchantEventBanner = new UI_EventBanner_Enchant_UP(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, -30, upData.m_eType, strType2);
                }
            }
		}
        else if (null != saleData)
        {
            m_UIEnchantEventBanner = new UI_EventBanner_Enchant_SALE(this, TextureMgr.AlignOPT.CENTER_TOP, 0f, -30, saleData.m_eType, strType2);
        }
        else if (null != upData)
        {
            m_UIEnchantEventBanner = new UI_EventBanner_Enchant_UP(this, TextureMgr.AlignOPT.CENTER_TOP, 0, -30, upData.m_eType, strType2);
        }

        if (null != m_UIEnchantEventBanner)
            m_UIEnchantEventBanner.Hide();
	}

    /// <summary>
    /// Stores the effect item for this button id in the given slot; with bChangEnable the slot's
    /// presence also decides mItemEnable.
    /// </summary>
    private void CheckItemEnable(NetMessage.eITEM_EFFECT_TYPE eEffectType, int nEnchantEffectIndex, bool bChangEnable)
    {
        mMyItemEffect[nEnchantEffectIndex] = Singleton<ItemEffectManager>.Instance.GetEffectItem(eEffectType, (int)mBtnID);
        if (true == bChangEnable)
        {
            mItemEnable = IsHaveItem(nEnchantEffectIndex);
        }
    }

    /// <summary>
    /// Returns false only when the enchant info gives a needed item id other than -1 and the slot
    /// is empty; with no needed item (-1) it is always true.
    /// </summary>
    private bool IsHaveItem(int nEnchantEffectIndex)
    {
        int nNeedItemID = Singleton<EnchantInfoManager>.Instance.GetNeedItemID((int)mBtnID);
        if (-1 != nNeedItemID && null == mMyItemEffect[nEnchantEffectIndex])
        {
            return false;
        }
        return true;
    }

    //사용할수 있는 btn 인지?
    public virtual void SetEnable(bool bEnable)
    {
        mEnable = bEnable;
    }

    /// <summary>
    /// The disabled image wins only while mDisableTex is set; otherwise a disabled button still
    /// shows the press, selected (start) or normal image, with press taking priority.
    /// </summary>
    protected override TexInfo GetImgName()
    {
        TexInfo imageName = mImageName;
        if (false == mEnable && mDisableTex)
        {
            return mDisableImageName;
        }
        if (mMouseDown)
        {
            imageName = mDownImageName;
        }
        else if (mClicked)
        {
            imageName = mStartImgName;
        }
        else
        {
            imageName = mImageName;
        }

        return imageName;
    }

    /// <summary>
    /// The price, glow and banner are drawn after the base, in that order, so the banner ends up on
    /// top.
    /// </summary>
    public override void Draw(Material mat)
    {
        base.Draw(mat);

        DrawPrice();
        DrawLight();
		DrawEventBanner(mat);
    }

    /// <summary>
    /// The price is centered 15*scale right of the button center, and the mark is placed 37*scale
    /// left of the text's returned x. While selected but not pressed the price turns black;
    /// otherwise it keeps the currency color.
    /// </summary>
    protected void DrawPrice()
    {
        float scale = TextureMgr.Instance.SCALE;

        Color m_tempColor = mPriceColor;

        if (mClicked == true)
        {
            if (mMouseDown == true)
            {
                m_tempColor = mPriceColor;
            }
            else
            {
                m_tempColor = Color.black;
            }
        }

        Rect priceRect = TextureMgr.Instance.DrawFont("font30", mRect.x + (mRect.width / 2) + 15 * scale, mRect.y + 97 * scale
            , mPrice.ToString(), m_tempColor, TextureMgr.AlignOPT.CENTER_MID);

        priceRect.x -= 37 * scale;
        TextureMgr.Instance.DrawInfo(mMarkTexInfo, new Vector2(priceRect.x, priceRect.y-4 * scale)
			, new UnityEngine.Vector2(1.0f, 1.0f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);

        // On a sale, the old price sits at 59*scale on a sale background, struck by an orange
        // 2*scale line spanning the text plus 10*scale each side: text 40 wide at scale 1 gives a
        // 60-wide line.
        if (mPrePrice != mPrice)
        {
            TextureMgr.Instance.DrawInfo(mSaleBGTex, mRect.x + mRect.width / 2, mRect.y + (59 * scale)
                , TextureMgr.AlignOPT.CENTER_MID);
            Rect priceInfoRect = TextureMgr.Instance.DrawFont("font20", mRect.x + mRect.width / 2, mRect.y + (59 * scale)
                , mPrePrice.ToString(), gsColor.TextColor, TextureMgr.AlignOPT.CENTER_MID);
            float margin = 10 * scale;
            Rect lineRt = new Rect(mRect.x + mRect.width / 2 - priceInfoRect.width / 2 - margin, mRect.y + (58 * scale)
                , priceInfoRect.width + margin * 2, 2 * scale);
            TextureMgr.Instance.DrawSolidRect(lineRt, gsColor.Orange);
        }
    }

    protected void DrawLight()
    {
        // The glow shows only while selected or pressed, and not on a disabled button unless
        // mDisableTex is off.
        if (true == mEnable || false == mDisableTex)
        {
            if (mClicked || mMouseDown)
            {
                TextureMgr.Instance.DrawInfo(mLightTex, new Vector2(mRect.x - (43 * TextureMgr.Instance.SCALE), mRect.y - (60 * TextureMgr.Instance.SCALE))
                    , new UnityEngine.Vector2(1.0f, 1.0f), UnityEngine.Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            }
        }
    }

    protected void DrawEventBanner(Material mat)
    {
        if (null != m_UIEnchantEventBanner)
        {
            m_UIEnchantEventBanner.Draw(mat);
        }
    }

    protected override void DrawText()
    {
        // The text color matches GetImgName's priority: disabled (15% white), then pressed
        // (black), then selected (orange).
        Color textColor = mTextColor;
        if (false == mEnable && mDisableTex)
        {
            textColor = new Color(1.0f, 1.0f, 1.0f, 0.15f);
        }
        else if (mMouseDown)
        {
            textColor = Color.black;
        }
        else if (mClicked == true)
        {
            textColor = gsColor.Orange;
        }

       string drawText = mBtnText;
       if (true == mClicked)
           drawText = mClickText;

        // With no sale the label sits at 40*scale; on a sale it moves up to 25*scale to leave room
        // for the struck old price at 59*scale.
        if (mPrePrice == mPrice)
        {
            TextureMgr.Instance.DrawFont(mFontName, mRect.x + mRect.width * 0.5f, mRect.y + (40 * TextureMgr.Instance.SCALE),
               drawText, textColor, TextureMgr.AlignOPT.CENTER_MID, 1);
        }
        else
        {
            TextureMgr.Instance.DrawFont(mFontName, mRect.x + mRect.width * 0.5f, mRect.y + 25 * TextureMgr.Instance.SCALE,
              drawText, textColor, TextureMgr.AlignOPT.CENTER_MID, 1);
        }
    }

    /// <summary>
    /// While the parent border is animating, the touch is swallowed with false, so no press or
    /// click state changes.
    /// </summary>
    public override bool onTouchUp_1(Vector2 position)
    {
        UI_EnchantItemRightBoarder itemBoarder = mParentControl as UI_EnchantItemRightBoarder;
        if(null != itemBoarder && true == itemBoarder.IsAni())
        {
            return false;
        }
        return base.onTouchUp_1(position);
    }

    public override bool onTap_1(Vector2 position)
    {
        UI_EnchantItemRightBoarder itemBoarder = mParentControl as UI_EnchantItemRightBoarder;
        if (null != itemBoarder && true == itemBoarder.IsAni())
        {
            return false;
        }
        return base.onTap_1(position);
    }

    public override void ClickAction()
    {
        // The selection is recorded in EnchantActionMgr before the animation check, so it updates
        // even when the click is then ignored.
        Singleton<EnchantActionMgr>.Instance.mSelecBtnID = mBtnID;
        {
            Singleton<EnchantActionMgr>.Instance.mSelectEnableItem = this.mItemEnable;
            Singleton<EnchantActionMgr>.Instance.mSelectBtn = this;
        }

        UI_EnchantItemRightBoarder mainParent = mParentControl as UI_EnchantItemRightBoarder;
        if (null != mainParent && true == mainParent.IsAni())
        {
            return;
        }

        if (mClicked == true)
        {
            // On a second tap without the required item, only the two CASH2 buttons open a
            // quick-shop purchase; every button then stops here.
            if (false == mItemEnable)
            {
                if (EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_CLUB_CASH2 == mBtnID || EnchantStruct.ENCHANT_BTN_ID.ENCHANT_BTN_FASHION_CASH2 == mBtnID)
                {
                    int nQuickShopId = Singleton<EnchantInfoManager>.Instance.GetEnchantQuickShopId((int)mBtnID);
                    Singleton<EnchantActionMgr>.Instance.BuyQuickShopGoods(nQuickShopId);
                }
                return;
            }

            bool bEnchantSend = false;
            // Each index is -1 when that effect slot is empty, and is narrowed to sbyte for the
            // packet.
            sbyte nPermissionItemInvenIndex = (sbyte)GetItemInvenIndex(eENCHANT_EFFECT.eENCHANT_EFFECT_PERMISSION);
            sbyte nSaleItemInvenIndex = (sbyte)GetItemInvenIndex(eENCHANT_EFFECT.eENCHANT_EFFECT_SALE);
            sbyte nSuccessUpItemInvenIndex = (sbyte)GetItemInvenIndex(eENCHANT_EFFECT.eENCHANT_EFFECT_SUCCESS_UP);

            sbyte[] nSaleEffectItemValue = new sbyte[3];
            sbyte[] nSuccessUpItemValue = new sbyte[3];
            // Collects the sale and success-up item indexes of the buttons with ids 1 to 3 from
            // the parent, one array entry per button.
            for (int i = 0; i < 3; ++i)
            {
                nSaleEffectItemValue[i] = (sbyte)mainParent.GetEnchantEffectItemInvenIndex((EnchantStruct.ENCHANT_BTN_ID)(i + 1), UI_EnchantItemBtnBase.eENCHANT_EFFECT.eENCHANT_EFFECT_SALE);
                nSuccessUpItemValue[i] = (sbyte)mainParent.GetEnchantEffectItemInvenIndex((EnchantStruct.ENCHANT_BTN_ID)(i + 1), UI_EnchantItemBtnBase.eENCHANT_EFFECT.eENCHANT_EFFECT_SUCCESS_UP);
            }

            ItemBase tempItem = Singleton<ItemManager>.Instance.GetItem(Singleton<EnchantActionMgr>.Instance.Item.m_iItemID);
            // The enchant type follows the item type; any other item type sends nothing and leaves
            // bEnchantSend false.
            if (ITEM_TYPE.eITEM_TYPE_ZZWU_CLUB == tempItem.m_eItemType)
            {
                bEnchantSend = Singleton<EnchantItemManager>.Instance.SendPacket_EnchantItem(
                    mBtnID, EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_CLUB, mPriceType, mPrice, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex,
                    nPermissionItemInvenIndex, nSaleItemInvenIndex, nSuccessUpItemInvenIndex, nSaleEffectItemValue, nSuccessUpItemValue);
            }
            else if (ITEM_TYPE.eITEM_TYPE_ZZWU_WEAR == tempItem.m_eItemType)
            {
                bEnchantSend = Singleton<EnchantItemManager>.Instance.SendPacket_EnchantItem(
                    mBtnID, EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_GOLFBAG, mPriceType, mPrice, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex,
                    nPermissionItemInvenIndex, nSaleItemInvenIndex, nSuccessUpItemInvenIndex, nSaleEffectItemValue, nSuccessUpItemValue);
            }
            else if (ITEM_TYPE.eITEM_TYPE_ZZWU_COVER == tempItem.m_eItemType)
            {
                bEnchantSend = Singleton<EnchantItemManager>.Instance.SendPacket_EnchantItem(
                    mBtnID, EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_COVER, mPriceType, mPrice, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex,
                    nPermissionItemInvenIndex, nSaleItemInvenIndex, nSuccessUpItemInvenIndex, nSaleEffectItemValue, nSuccessUpItemValue);
            }
            else if (ITEM_TYPE.eITEM_TYPE_ZZWU_FASION == tempItem.m_eItemType)
            {
                bEnchantSend = Singleton<EnchantItemManager>.Instance.SendPacket_EnchantItem(
                    mBtnID, EnchantStruct.ENCHANT_TYPE.ENCHANT_TYPE_FASHION, mPriceType, mPrice, Singleton<EnchantActionMgr>.Instance.Item.m_shInvenIndex,
                    nPermissionItemInvenIndex, nSaleItemInvenIndex, nSuccessUpItemInvenIndex, nSaleEffectItemValue, nSuccessUpItemValue);
            }

            if (bEnchantSend)
            {
                // Once the packet goes out, the parent changes its child buttons' enabled state.
                mainParent.SetChildBtnEnable(false, false, true);
            }
        }
        else
        {
            //선택된 나의 종류를 보여줌
            mainParent.ChildClick(this);
            // On the first tap, the parent marks this button as chosen, the item slots are re-read
            // for this id, and the panel state is reset.
            CheckItemEnable();
            Singleton<EnchantActionMgr>.Instance.mEnchantPanel.SetState(EnchantStruct.ENCHANT_STATE.ENCHANT_STATE_NOT);
        }

        if (UI_EnchantItemBlackPanel.Instance != null)
        {
            UI_EnchantItemBlackPanel.Instance.DestroyAddPanel();
        }
    }

    /// <summary>
    /// 인챈트할 아이템의 가격을 갱신
    /// </summary>
    public void RefreshPrice()
    {
        // Price tables are indexed by id minus one, so button id 1 reads slot 0.
        int price = Singleton<EnchantItemManager>.Instance.m_EnchantPrice[(int)mBtnID - 1];
        int prePrice = Singleton<EnchantItemManager>.Instance.m_PreEnchantPrice[(int)mBtnID - 1];
        NetMessage.eMONEY_TYPE type = Singleton<EnchantItemManager>.Instance.m_EnchantPriceType[(int)mBtnID - 1];

        if (type != mPriceType)
        {
            // Any money type other than the enum's zero value gets the cash mark in orange; the
            // zero value gets the GP mark in white.
            if (default(NetMessage.eMONEY_TYPE) != type)
            {
                mMarkTexInfo = TaiManager.Instance.GetInfo("ios_img_main_cashmark");
                mPriceColor = gsColor.Orange;
            }
            else
            {
                mMarkTexInfo = TaiManager.Instance.GetInfo("ios_img_main_gpmark");
                mPriceColor = Color.white;
            }
        }

        mPrice = price;
        mPrePrice = prePrice;
        mPriceType = type;
    }

    /// <summary>
    /// Returns -1 for an empty slot, otherwise the owned item's inventory index.
    /// </summary>
    public int GetItemInvenIndex(eENCHANT_EFFECT eEffect)
    {
        int nResultIndex = 0;
        if (null == mMyItemEffect[(int)eEffect])
            nResultIndex = -1;
        else
            nResultIndex = mMyItemEffect[(int)eEffect].m_shInvenIndex;
        return nResultIndex;
    }
}
