/*
 * Builds purchase pop-ups for shop goods: each box stores its goods in kGoods, calls SetText to
 * fill mTitle, mItemTex, mCondition and mErrorType, and then creates a price button that receives
 * that error type. SetText must therefore run after kGoods (and any field it reads) is set, and
 * before the button is made. The checks are ordered, and the first one that fails decides the
 * message: not for sale, not enough money, a full inventory where relevant, the heart-count check,
 * and otherwise the shop description. Some constructors then add a plus-item control, a mileage
 * help button or a membership help button. The package box is built differently: it adds a
 * background control and a close button to a centred message box and dims the screen when drawn.
 */
using UnityEngine;

/// <summary>
/// Purchase box for a fashion item; the title comes from the fashion set's localized name rather
/// than the item's name.
/// </summary>
public class UI_BuyFashionMsgBox : UI_BuyMsgBox
{
    /// <summary>
    /// Fashion set id that SetText uses to look up the set title; each constructor assigns it
    /// before calling SetText.
    /// </summary>
    private int mSetID;

    /// <summary>
    /// Resolves the goods through the item's fashion set, so the goods shown are the set's goods
    /// and not goods tied to the single item.
    /// </summary>
    public UI_BuyFashionMsgBox(ItemFashion itemFashion)
    {
        mSetID = itemFashion.m_iSetID;

        // If no set is found, kGoods stays unset and no price button is made. SetText still runs
        // first and returns early when kGoods is unset.
        FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetSet(mSetID);
        if (fashionSet != null)
        {
            kGoods = Singleton<GoodsManager>.Instance.GetGoods(fashionSet.m_iGoodsID);
        }

        // Has to run before the button is built, because the button is given mErrorType, which
        // SetText decides.
        SetText();

        if (kGoods != null)
        {
            // Label is the price from GoodsManager as plain text; the button is placed 163 units
            // below the box centre.
            m_sPriceButton = new UI_BuyFashionMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);

            // Mileage help is offered only when the in-app money type is Mileage.
            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }
        }

        // Sits outside the null check, so it also runs when no set or goods were found.
        SetPlusItem();
    }

    /// <summary>
    /// Builds the box from package goods: the first package entry is resolved to goods, then to its
    /// item, and that item's fashion set id is kept.
    /// </summary>
    public UI_BuyFashionMsgBox(GoodsBase goods)
    {
        // Only m_iPackage[0] is read; any other entries do not affect which set is shown.
        int goodsID = goods.m_iPackage[0];
        GoodsBase goods2 = Singleton<GoodsManager>.Instance.GetGoods(goodsID);
        int itemID = goods2.m_Item.m_iID;
        // Direct cast, so an item that is not an ItemFashion throws InvalidCastException here.
        ItemFashion itemFashion = (ItemFashion)Singleton<ItemManager>.Instance.GetItem(itemID);
        mSetID = itemFashion.m_iSetID;

        // The close button gets this box as its owner and is not stored in a field.
        new UI_FashionCollectionMgsBoxCloseBtn(this, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", TextureMgr.AlignOPT.CENTER_MID, 269.0f, -200f);

        // The package goods themselves are what get priced and bought; the entry goods found above
        // serve only to reach the set id.
        kGoods = goods;

        SetText();

        if (kGoods != null)
        {
            m_sPriceButton = new UI_BuyFashionMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);
        }
    }

    /// <summary>
    /// Leaves every text field unset when kGoods is null. Otherwise it sets the title, texture,
    /// condition text and error type in check order.
    /// </summary>
    protected override void SetText()
    {
        if (kGoods == null)
            return;

        FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetFashionSet(mSetID);

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(fashionSet.m_strSetName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);
        bool bPrice;

        // For coin goods, buying is refused only when the price exceeds the coin balance: price
        // 500 with 320 coins gives 180 > 0, so it is refused, while an exact match gives 0 and is
        // allowed.
        if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
        {
            if (price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
                bPrice = false;
            else
                bPrice = true;
        }
        else
        {
            bPrice = CUtil.Instance.CheckPriceCondition(price, kGoods.m_ePriceType);
        }

        // A not-for-sale flag wins over every other check, even when money is also short.
        if (!kGoods.m_bSell)
        {
            mErrorType = eErrorType.eErrorType_NotSell;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
        }
        else if (!bPrice)
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                // Shows the shortfall against free plus paid GP: price 1000 with gpMoney 300 and
                // paidGpMoney 200 formats 500.
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
		        mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }

            // Runs after the GP/STAR branch, so for coin goods the coin shortfall message replaces
            // whatever that branch set.
            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            }
        }
        else if (!CUtil.Instance.CheckHeartCountCondition(kGoods))
        {
            // Reached only when the goods are for sale and affordable; the message is still the
            // shop description text.
            mErrorType = eErrorType.eErrorType_OverHeart;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
        }
        else
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
    }
}

/// <summary>
/// Purchase box for usable goods; unlike the fashion box it has no not-for-sale check, and it
/// checks inventory space before the heart count.
/// </summary>
public class UI_BuyUseMsgBox : UI_BuyMsgBox
{
    public UI_BuyUseMsgBox(GoodsBase goodsUse)
    {
        kGoods = goodsUse;

        SetText();

        if (kGoods != null)
        {
            m_sPriceButton = new UI_BuyUseMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);
            
            // Here the plus item and mileage help are added only when goods exist.
            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }

        }

    }

    /// <summary>
    /// Reads kGoods.m_Item with no null guard, so the constructor's goods must not be null when
    /// SetText runs.
    /// </summary>
    protected override void SetText()
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);
        bool bPrice;

        if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
        {
            if (price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
                bPrice = false;
            else
                bPrice = true;
        }
        else
        {
            bPrice = CUtil.Instance.CheckPriceCondition(price, kGoods.m_ePriceType);
        }

        if (!bPrice)
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }

            // As in the fashion box, the coin message overwrites any GP or STAR message for coin
            // goods.
            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            }
        }
        else if (!CUtil.Instance.CheckInventoryCondition(kGoods) && kGoods.m_eBuyCategory != gs.BUY_CATEGORY_TYPE.BUY_IMMEDIATE)
        {
            // The inventory check is skipped for BUY_IMMEDIATE goods, since they are not put into
            // the inventory slot this check counts.
            mErrorType = eErrorType.eErrorType_InvenCount;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_163");
        }
        else if (!CUtil.Instance.CheckHeartCountCondition(kGoods))
        {
            mErrorType = eErrorType.eErrorType_OverHeart;

            // Immediate-buy goods show the set's ability bonus text instead of the shop
            // description.
            if (kGoods.m_eBuyCategory != gs.BUY_CATEGORY_TYPE.BUY_IMMEDIATE)
            {
                mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
            }
            else
            {
                mCondition = GetStrAbt(kGoods);
            }
        }
        else
        {
            // The same description split applies when every check passes.
            if (kGoods.m_eBuyCategory != gs.BUY_CATEGORY_TYPE.BUY_IMMEDIATE)
            {
                mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
            }
            else
            {
                mCondition = GetStrAbt(kGoods);
            }
        }
    }

    /// <summary>
    /// Returns an empty string when the goods' set id has no set. Otherwise it returns a localized
    /// label followed by the set's ability points, for example "+5" when m_iAbtPoint is 5.
    /// </summary>
    private string GetStrAbt(GoodsBase goods)
    {
        string strTmp = string.Empty;
        FashionSet fashionSet = Singleton<FashionSetManager>.Instance.GetSet(goods.m_iSetID);
        if (fashionSet != null)
        {
            strTmp = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_43") + string.Format("+{0}", fashionSet.m_iAbtPoint);
        }
        return strTmp;
    }
}

/// <summary>
/// General purchase box that can show sale information and passes an extra ok/cancel option through
/// to its button.
/// </summary>
public class UI_BuyEtcMsgBox : UI_BuyMsgBox
{
    public UI_BuyEtcMsgBox(GoodsBase goodsEtc, bool showsaleinfo = false, bool additionalokcancel = false)
    {
        kGoods = goodsEtc;

        // Sale info is shown only when the caller asks for it and the goods are either a sale item
        // or have a VIP price while the player is a VIP member. It must be set before SetText,
        // which reads it.
        m_bShowSaleInfo = showsaleinfo && ((kGoods.m_bSaleItem || (Singleton<VIPManager>.Instance.IsVipMember(true, false) && kGoods.m_nVipPriceID != 0)));

        SetText();

        if (kGoods != null)
        {
            // Sale mode swaps the button to the popup_05 textures, and the flag is also passed to
            // the button itself.
            m_sPriceButton = new UI_BuyEtcMsgBoBuyBtn(this, m_bShowSaleInfo ? "ios_btn_popup_05_normal" : "ios_btn_popup_01_normal", m_bShowSaleInfo ? "ios_btn_popup_05_click" : "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods, m_bShowSaleInfo, additionalokcancel);
            m_sPriceButton.SetErrorType(mErrorType);

            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }

            // Membership help is added with a null argument for every goods type that reaches this
            // box.
            SetMembershipHelpBtn(null);
        }

    }

    protected override void SetText()
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        // Sets the box name and picks a sale band texture only in sale mode; otherwise both keep
        // their defaults.
        if (m_bShowSaleInfo)
        {
            mBoxName = Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_885");
            // The VIP sale ratio takes priority whenever the goods have a VIP price and the player
            // is a member; otherwise the goods' own sale ratio is used.
            if ((kGoods.m_nVipPriceID != 0) && Singleton<VIPManager>.Instance.IsVipMember(true, false))
            {
                mSaleBandTex = TextureMgr.Instance.GetTexSaleBand(Singleton<VIPManager>.Instance.GetVipSaleRatio(kGoods));
            }
            else
            {
                mSaleBandTex = TextureMgr.Instance.GetTexSaleBand(kGoods.m_iSaleRatio);
            }
        }

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);
        bool bPrice;

        if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
        {
            if (price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
                bPrice = false;
            else
                bPrice = true;
        }
        else
        {
            bPrice = CUtil.Instance.CheckPriceCondition(price, kGoods.m_ePriceType);
        }

        if (!bPrice)
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            }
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

/// <summary>
/// Purchase box for an enchant payment, where the caller supplies the price instead of
/// GoodsManager.
/// </summary>
public class UI_BuyUseMsgBox_Enchant : UI_BuyMsgBox
{
    /// <summary>
    /// Caller-supplied price, used both for the button label and for the shortfall message.
    /// </summary>
    private int mPrice;

    public UI_BuyUseMsgBox_Enchant(GoodsBase goodsUse, int nPrice)
    {
        kGoods = goodsUse;
        mPrice = nPrice;

        SetText();

        if (kGoods != null)
        {
            // The label shows mPrice, not the GoodsManager price of kGoods.
            m_sPriceButton = new UI_BuyUseMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", mPrice.ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);

            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }

        }

    }

    protected override void SetText()
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        // Sets the money error type unconditionally, without comparing mPrice to the balance, so
        // the button always receives eErrorType_Money.
        mErrorType = eErrorType.eErrorType_Money;

        // The shortfall is mPrice minus free plus paid balance: mPrice 200 with star 50 and
        // paidStar 30 formats 120. This box uses its own message keys.
        if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
        {
            mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_367"), mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
        }
        else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
        {
            mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_366"), mPrice - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
        }
    }
}

/// <summary>
/// Purchase box for buying a counted quantity of goods for a function; it prices the goods times
/// the count and can show a caller-supplied description.
/// </summary>
public class UI_BuyFuncUseMsgBox : UI_BuyMsgBox
{
    /// <summary>
    /// Quantity bought; it multiplies the unit price in both the affordability check and the button
    /// label.
    /// </summary>
    int mCount;
    /// <summary>
    /// Optional override for the condition text, used only when every check passes and it is not
    /// empty.
    /// </summary>
    string mDesc = string.Empty;

    public UI_BuyFuncUseMsgBox(GoodsBase goodsUse, int nCount, string sDesc = "")
    {
        kGoods = goodsUse;
        mCount = nCount;

        mDesc = sDesc;

        SetText();

        if (kGoods != null)
        {
            // The button shows the total cost: unit price 150 and count 4 give "600". The count is
            // also passed to the button.
            m_sPriceButton = new UI_BuyFuncUseMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", (Singleton<GoodsManager>.Instance.GetPrice(kGoods) * mCount).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods, mCount);
            m_sPriceButton.SetErrorType(mErrorType);

            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }
        }

    }

    protected override void SetText()
    {
        // Both guards leave the text fields unset rather than throwing when goods or their item
        // are missing.
        if (kGoods == null)
            return;

        if (kGoods.m_Item == null)
            return;

        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);

        // Affordability is checked on the total price through CheckPriceCondition for every money
        // type; there is no separate coin branch here.
        if (!CUtil.Instance.CheckPriceCondition(price * mCount, kGoods.m_ePriceType))
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price * mCount - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price * mCount - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }
        }
        else if (!CUtil.Instance.CheckHeartCountCondition(kGoods))
        {
            mErrorType = eErrorType.eErrorType_OverHeart;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
        }
        else
        {
            // An empty mDesc falls back to the goods' shop description.
            if (mDesc == string.Empty)
                mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
            else
                mCondition = mDesc;
        }
    }
}

/// <summary>
/// Purchase box for golf bag goods; after the money check it checks club inventory space, not
/// general inventory.
/// </summary>
public class UI_BuyGolfBagMsgBox : UI_BuyMsgBox
{
    public UI_BuyGolfBagMsgBox(GoodsBase goodsClub)
    {
        kGoods = goodsClub;

        SetText();

        if (kGoods != null)
        {
            m_sPriceButton = new UI_BuyGolfBagMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);

            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }

        }

    }

    protected override void SetText()
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);
        bool bPrice;

        if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
        {
            if (price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
                bPrice = false;
            else
                bPrice = true;
        }
        else
        {
            bPrice = CUtil.Instance.CheckPriceCondition(price, kGoods.m_ePriceType);
        }

        if (!kGoods.m_bSell)
        {
            mErrorType = eErrorType.eErrorType_NotSell;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
        }
        else if (!bPrice)
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            }
        }
        else if (!CUtil.Instance.CheckClubInventoryCondition())
        {
            // Club inventory is checked without the goods, so this test does not depend on which
            // goods are being bought.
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

/// <summary>
/// Purchase box for cover goods; it runs the same check order and club inventory test as the golf
/// bag box, with its own buy button type.
/// </summary>
public class UI_BuyCoverMsgBox : UI_BuyMsgBox
{
    public UI_BuyCoverMsgBox(GoodsBase goodsClub)
    {
        kGoods = goodsClub;

        SetText();

        if (kGoods != null)
        {
            m_sPriceButton = new UI_BuyCoverMsgBoBuyBtn(this, "ios_btn_popup_01_normal", "ios_btn_popup_01_click", Singleton<GoodsManager>.Instance.GetPrice(kGoods).ToString(), "font30", Color.black, TextureMgr.AlignOPT.CENTER_MID, 0.0f, 163.0f, kGoods);
            m_sPriceButton.SetErrorType(mErrorType);

            SetPlusItem();

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Mileage)
            {
                SetMileageHelpBtn();
            }
        }

    }

    protected override void SetText()
    {
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_Item.m_strName);
        mItemTex = TaiManager.Instance.GetInfo(gs.gsString.GetItemTextureName(kGoods.m_Item.m_iID));

        int price = Singleton<GoodsManager>.Instance.GetPrice(kGoods);
        bool bPrice;

        if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
        {
            if (price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin > 0)
                bPrice = false;
            else
                bPrice = true;
        }
        else
        {
            bPrice = CUtil.Instance.CheckPriceCondition(price, kGoods.m_ePriceType);
        }

        if (!kGoods.m_bSell)
        {
            mErrorType = eErrorType.eErrorType_NotSell;
            mCondition = Singleton<LocalizedMgr>.Instance.GetLocalText(kGoods.m_strShopIdText);
        }
        else if (!bPrice)
        {
            mErrorType = eErrorType.eErrorType_Money;

            if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_GP)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_89"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.gpMoney + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidGpMoney));
            }
            else if (kGoods.m_ePriceType == gs.PRICE_TYPE.PRICE_STAR)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_88"), price - (Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.star + Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.paidStar));
            }

            if (kGoods.GetInAppData._moneyType == gs.eMoneyType.Coin)
            {
                mCondition = string.Format(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_893"), price - Singleton<RoomManager>.Instance.MyPlayer.m_MyInfo.coin);
            }
        }
        else if (!CUtil.Instance.CheckClubInventoryCondition())
        {
            // A cover purchase is blocked by the same club inventory limit and message as a golf
            // bag.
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

/// <summary>
/// Centred message box for package goods: a background control does the content, and this class
/// adds the close button and the screen dimming.
/// </summary>
public class UI_BuyUsePakageMsgBox : UI_MessageBox
{
    public UI_BuyUsePakageMsgBox(GoodsBase kGoods, bool aIsShowOnly = false, bool aIsLuckyPack = false)
        : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        // The background is created with this box as its owner and is not kept in a field. It
        // receives the show-only and lucky-pack flags.
        new UI_BuyUsePakageMsgBoxBg(this, kGoods, aIsShowOnly, aIsLuckyPack);
        // The close button is stored as rightButton.
        rightButton = new UI_BuyUsePackageClose(this, TextureMgr.AlignOPT.CENTER_MID, 288f, -236f);
    }

    /// <summary>
    /// Same layout as the goods constructor, but built from in-app data.
    /// </summary>
    public UI_BuyUsePakageMsgBox(InAppData aInAppData, bool aShowOnly = false, bool aIsLuckyPack = false)
            : base(string.Empty, false, eMsgBoxAlign.CENTER)
    {
        new UI_BuyUsePakageMsgBoxBg(this, aInAppData, aShowOnly, aIsLuckyPack);
        rightButton = new UI_BuyUsePackageClose(this, TextureMgr.AlignOPT.CENTER_MID, 288f, -236f);
    }

    /// <summary>
    /// Draws the dim overlay first and then each child in list order, so the children appear over
    /// the darkened screen.
    /// </summary>
    public override void Draw(Material mat)
    {
        // Covers the whole screen in black at 30% opacity.
        TextureMgr.Instance.DrawSolidRect(0, 0, Screen.width, Screen.height, new Color(0f, 0f, 0f, 0.3f));
        for (int i = 0; i < mChildren.Count; i++)
        {
            mChildren[i].DrawControl(mat);
        }
    }
}
