/*
 * Holds the locker's buttons and LockerActions, which turns the item selected in GolfShopActionMgr
 * into equip, sell and workshop requests on CNetwork. Most buttons only forward a click to one of
 * those helpers or to a manager singleton. Text and menu buttons override Draw with an empty body
 * and draw through DrawBtn, so the panel that owns them decides when, and whether, they appear.
 * Shared state lives on singletons: the selected item, goods, left border and its open and close
 * buttons on GolfShopActionMgr, and the pending equip slot on InvenManager, set before a release
 * request goes out.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// Button of the locker's function bar; mFontSize scales the title its subclasses draw.
/// </summary>
public class UI_LockerLeftBtn : Gui2ImgBtn
{
    /// <summary>
    /// Multiplier for the title size; 1 unless the caller passes another value.
    /// </summary>
    protected float mFontSize;

    public UI_LockerLeftBtn(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, float fontSize = 1f)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mFontSize = fontSize;
    }
}

/// <summary>
/// What the locker's buttons do to the selected item (GolfShopActionMgr.Item): equip it (or take
/// it off), sell it after a confirmation, and open the workshop on it. Each sends its request;
/// the answer's handler updates the inventory and the money, and the locker list refreshes.
/// </summary>
public static class LockerActions
{
    /// <summary>
    /// Read fresh from GolfShopActionMgr on each use, so every action works on whatever is selected
    /// at that moment; null when nothing is selected.
    /// </summary>
    public static InvenItemBase Selected
    {
        get { return GolfShopActionMgr.Instance.Item; }
    }

    /// <summary>
    /// Equips the selected item, or takes it off when it is the equipped one. Where another item
    /// of its kind is on, that one is released first and the release's answer sends the equip
    /// (InvenManager.bEquipTry), as the play shop does.
    /// </summary>
    public static bool EquipSelected()
    {
        InvenItemBase item = Selected;
        // With no selection no request is sent and the caller gets false.
        if (item == null)
        {
            return false;
        }
        InvenManager inven = Singleton<InvenManager>.Instance;
        CNetwork net = Singleton<CNetwork>.Instance;
        short index = item.m_shInvenIndex;
        // Only club, golf bag, cover, use and fashion items can be equipped here; any other type
        // falls through to false without a request.
        switch (item.m_ItemType)
        {
            case eITEM_TYPE.ITEM_TYPE_CLUB:
                // With an empty slot the club is equipped at once; otherwise the equipped club's
                // slot is released. Example: club in slot 3 equipped, slot 7 selected:
                // ReleaseFirst stores 7 with bEquipTry true and returns 3, so the release goes out
                // for 3.
                return inven.GetEquipClub() == null ? net.GAME_REQ_CLUB_EQUIP(index) : net.GAME_REQ_CLUB_RELEASE(ReleaseFirst(inven.GetEquipClub(), index));
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                return inven.GetEquipGolfBag() == null ? net.GAME_REQ_GOLFBAG_EQUIP(index) : net.GAME_REQ_GOLFBAG_RELEASE(ReleaseFirst(inven.GetEquipGolfBag(), index));
            case eITEM_TYPE.ITEM_TYPE_CORVER:
                return inven.GetEquipCover() == null ? net.GAME_REQ_CORVER_EQUIP(index) : net.GAME_REQ_CORVER_RELEASE(ReleaseFirst(inven.GetEquipCover(), index));
            case eITEM_TYPE.ITEM_TYPE_USE:
                // Use items toggle by their own slot: an equipped one is released, any other is
                // equipped, with no pending equip stored.
                return inven.IsEquipUse(index) ? net.GAME_REQ_USE_RELEASE(index) : net.GAME_REQ_USE_EQUIP(index);
            case eITEM_TYPE.FASHION:
                {
                    InvenFashionItem fashion = item as InvenFashionItem;
                    // A fashion item equips its whole set by m_SetID; if the item is not an
                    // InvenFashionItem the && stops before any request and false is returned.
                    return fashion != null && net.GAME_REQ_FASHION_ALL_EQUIP(fashion.m_SetID);
                }
        }
        return false;
    }

    // The slot to release; the item asked for is equipped after it unless it is that one.
    private static short ReleaseFirst(InvenItemBase equipped, short index)
    {
        // When the selected slot is the equipped one, bEquipTry is false and only the release
        // happens, which is how an equipped item is taken off.
        Singleton<InvenManager>.Instance.bEquipTry = equipped.m_shInvenIndex != index;
        Singleton<InvenManager>.Instance.sbEquipTryInvenIndex = index;
        return equipped.m_shInvenIndex;
    }

    /// <summary>Whether the selected item can be sold: not equipped, not protected.</summary>
    public static bool CanSell(InvenItemBase item)
    {
        if (item == null)
        {
            return false;
        }
        InvenManager inven = Singleton<InvenManager>.Instance;
        short index = item.m_shInvenIndex;
        // The casts below expect the runtime class to match m_ItemType; a mismatch throws
        // InvalidCastException.
        switch (item.m_ItemType)
        {
            case eITEM_TYPE.ITEM_TYPE_CLUB:
                // Clubs, golf bags and covers need both conditions: not equipped and itemLock
                // equal to 0.
                return !inven.IsEquipClub(index) && ((InvenClubItem)item).m_Inven.itemLock == 0;
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                return !inven.IsEquipGolfBag(index) && ((InvenGolfBagItem)item).m_Inven.itemLock == 0;
            case eITEM_TYPE.ITEM_TYPE_CORVER:
                return !inven.IsEquipCover(index) && ((InvenCoverItem)item).m_Inven.itemLock == 0;
            case eITEM_TYPE.ITEM_TYPE_USE:
                // Use items have no lock check here; only being equipped blocks the sale.
                return !inven.IsEquipUse(index);
            case eITEM_TYPE.ITEM_TYPE_ETC:
                // Etc items can always be sold; fashion and any other type never can.
                return true;
        }
        return false;
    }

    /// <summary>Asks, then sends the sell request of the selected item (all of a stack).</summary>
    public static void SellSelected()
    {
        InvenItemBase item = Selected;
        // A null selection also fails CanSell, so it gets the refusal message, not the question.
        if (!CanSell(item))
        {
            UIManager.Instance.OnYes(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_2069"));
            return;
        }
        // The lambda captures item as it was when checked, so a Yes sends that item even if the
        // selection changes while the dialog is open.
        UIManager.Instance.OnYesNo(Singleton<LocalizedMgr>.Instance.GetLocalText("SOURCECODE_62"), null,
            ConstEHeader.EHTYPE.Idle, ConstEHeader.EHTYPE.Idle, () => SendSell(item));
    }

    /// <summary>
    /// Sends the sell request for the item's type and reports whether a request was sent; the
    /// inventory and money change only when the answer arrives.
    /// </summary>
    public static bool SendSell(InvenItemBase item)
    {
        if (item == null)
        {
            return false;
        }
        CNetwork net = Singleton<CNetwork>.Instance;
        short index = item.m_shInvenIndex;
        switch (item.m_ItemType)
        {
            case eITEM_TYPE.ITEM_TYPE_CLUB:
                return net.GAME_REQ_CLUB_SELL(index);
            case eITEM_TYPE.ITEM_TYPE_GOLFBAG:
                // The golf bag request takes an sbyte slot, so the index is narrowed: up to 127 it
                // passes unchanged, above that it wraps, for example 130 becomes -126.
                return net.GAME_REQ_GOLFBAG_SELL((sbyte)index);
            case eITEM_TYPE.ITEM_TYPE_CORVER:
                return net.GAME_REQ_CORVER_SELL(index);
            case eITEM_TYPE.ITEM_TYPE_USE:
                // Use and etc sales send the whole stack count and report true whatever the
                // request returns.
                net.GAME_REQ_USE_SELL(index, ((InvenUseItem)item).m_Inven.itemCount);
                return true;
            case eITEM_TYPE.ITEM_TYPE_ETC:
                net.GAME_REQ_ETC_SELL(index, ((InvenEtcItem)item).m_Inven.itemCount);
                return true;
        }
        return false;
    }

    /// <summary>Opens the workshop on the selected equipment.</summary>
    public static void OpenMaker(EnchantManager.MANUFACT_TYPE type)
    {
        // The as cast gives null when nothing is selected or the item is not equipment; that null
        // is passed to the workshop as it is.
        InvenEquipmentItem item = Selected as InvenEquipmentItem;
        UI_ItemMaker.Open(type, item);
    }

    /// <summary>After an equip, sell or lock answer: the list, the slots and the left border follow.</summary>
    public static void RefreshLocker()
    {
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        // Each part is refreshed only if it exists, so this can run while the locker list or the
        // left border is not open.
        if (Singleton<LockerFunctionsManager>.Instance.m_LockerScroll != null)
        {
            Singleton<LockerFunctionsManager>.Instance.m_LockerScroll.Refresh();
        }
        if (mgr.LeftBoarder != null)
        {
            mgr.LeftBoarder.ResetUI();
        }
    }
}

/// <summary>Text button of the locker's left border and item panel, drawn through DrawBtn.</summary>
public class UI_LockerTextBtn : Gui2ImgTextBtn
{
    public UI_LockerTextBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, ConstEHeader.EHTYPE eType, float textScale = 1f, float textPosYModify = 0f)
        : base(parent, imgName, downImage, text, fontName, color, color, alignOpt, marginx, marginy, eType, textScale, false, 0f, textPosYModify)
    {
    }

    public UI_LockerTextBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
    }

    /// <summary>
    /// Left empty so the normal draw pass paints nothing; the owner draws the button through
    /// DrawBtn instead.
    /// </summary>
    public override void Draw(Material mat)
    {
    }

    /// <summary>
    /// Draws only while mIsShow is set, so a hidden button stays invisible even when its owner
    /// calls this.
    /// </summary>
    public void DrawBtn(Material mat)
    {
        if (mIsShow)
        {
            base.Draw(mat);
        }
    }
}

public class UI_LockerSellBtn : UI_LockerTextBtn
{
    public UI_LockerSellBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, ConstEHeader.EHTYPE eType, float textScale = 1f, float textPosYModify = 0f)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, sizex, eType, textScale, textPosYModify)
    {
    }

    public override void ClickAction()
    {
        LockerActions.SellSelected();
    }
}

public class UI_LockerEquipBtn : UI_LockerTextBtn
{
    public UI_LockerEquipBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, ConstEHeader.EHTYPE eType, float textScale = 1f, float textPosYModify = 0f)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, sizex, eType, textScale, textPosYModify)
    {
    }

    public override void ClickAction()
    {
        LockerActions.EquipSelected();
    }
}

/// <summary>Opens the help page of the locker.</summary>
public class UI_LockerHelpBtn : UI_LockerTextBtn
{
    public UI_LockerHelpBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, ConstEHeader.EHTYPE eType, float textScale = 1f, float textPosYModify = 0f)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, sizex, eType, textScale, textPosYModify)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
    }
}

/// <summary>Hides or shows the equipped set's sunglasses on the lobby model.</summary>
public class UI_LockerSunglassBtn : Gui2ImgTextBtn
{
    /// <summary>
    /// True while the sunglasses are hidden; starts false, so the first click hides them.
    /// </summary>
    private bool mHide;

    public UI_LockerSunglassBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        mHide = !mHide;
        // mClicked follows mHide, so the button keeps its pressed look for as long as the
        // sunglasses stay hidden.
        mClicked = mHide;
        Singleton<FashionSetManager>.Instance.SunglassEnable(Singleton<InvenManager>.Instance.GetEquipFashion(), !mHide);
        // The avatar is shown again after the change so the lobby model picks up the new
        // visibility.
        Singleton<OutGameEntityManager>.Instance.ShowAvatar();
    }
}

/// <summary>Hides or shows the equipped set's headwear on the lobby model.</summary>
public class UI_LockerHeadBtn : Gui2ImgTextBtn
{
    /// <summary>
    /// True while the headwear is hidden; starts false, so the first click hides it.
    /// </summary>
    private bool mHide;

    public UI_LockerHeadBtn(GuiControl parent, string imgName, string downImage, string text, string fontName, Color color,
        TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, imgName, downImage, text, fontName, color, alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        mHide = !mHide;
        // mClicked follows mHide, so the button stays pressed while the headwear is hidden.
        mClicked = mHide;
        Singleton<FashionSetManager>.Instance.HeadEnable(Singleton<InvenManager>.Instance.GetEquipFashion(), !mHide);
        Singleton<OutGameEntityManager>.Instance.ShowAvatar();
    }
}

/// <summary>
/// Buys the goods of the locker's selected fashion set, or the goods chosen in the shop (the buy box of their kind,
/// whose price button checks the money and sends the buy).
/// </summary>
public class UI_LockerBuyBtn : Gui2ImgTextBtn
{
    public UI_LockerBuyBtn(GuiControl parent, string text, string fontName, Color color, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float sizex, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_img_inven_bottom_btn", "ios_img_inven_bottom_btn_on", text, fontName, color, alignOpt, marginx, marginy, eType)
    {
    }

    /// <summary>
    /// Empty for the same reason as in UI_LockerTextBtn: the owner draws this button through
    /// DrawBtn.
    /// </summary>
    public override void Draw(Material mat)
    {
    }

    public void DrawBtn(Material mat)
    {
        if (mIsShow)
        {
            base.Draw(mat);
        }
    }

    public override void ClickAction()
    {
        UI_LockerFashionBtn2 fashion = GolfShopActionMgr.Instance.SelectLockerItemBtn as UI_LockerFashionBtn2;
        // A selected locker fashion set button that carries goods takes priority over the shop's
        // chosen goods.
        if (fashion != null && fashion.mGoods != null)
        {
            // BuyGoods is stored before the buy window is created, so the manager already holds
            // those goods when the window opens.
            GolfShopActionMgr.Instance.BuyGoods = fashion.mGoods;
            UIManager.Instance.CreateBuyItem<UIBuyItem>(fashion.mGoods, false);
            return;
        }
        // With no fashion set selected, the shop's current goods decide which buy box opens.
        OpenBuyBox(GolfShopActionMgr.Instance.Goods);
    }

    /// <summary>The buy box of the goods' kind, as the quick shop's button opens them (UI_QuickShopBtn).</summary>
    public static void OpenBuyBox(GoodsBase goods)
    {
        // Does nothing without goods or without an item behind them.
        if (goods == null || goods.m_Item == null)
        {
            return;
        }
        switch (goods.m_Item.m_eItemType)
        {
            case gs.ITEM_TYPE.ITEM_TYPE_CLUB:
                new UI_BuyClubMsgBox(goods);
                break;
            case gs.ITEM_TYPE.ITEM_TYPE_CLUBCOVER:
                new UI_BuyCoverMsgBox(goods);
                break;
            case gs.ITEM_TYPE.ITEM_TYPE_FASHION:
                // Package fashion goods open the box with the whole goods; single fashion goods
                // open it with just the ItemFashion.
                if (goods.IsPackageItem())
                    new UI_BuyFashionMsgBox(goods);
                else
                    new UI_BuyFashionMsgBox((ItemFashion)goods.m_Item);
                break;
            case gs.ITEM_TYPE.ITEM_TYPE_USE:
                // Use goods likewise split between the package box and the single-item box.
                if (goods.IsPackageItem())
                    new UI_BuyUsePakageMsgBox(goods);
                else
                    new UI_BuyUseMsgBox(goods);
                break;
            // Item types with no case here open no box.
            case gs.ITEM_TYPE.ITEM_TYPE_GOLFBAG:
                new UI_BuyGolfBagMsgBox(goods);
                break;
            case gs.ITEM_TYPE.ITEM_TYPE_ETC:
                new UI_BuyEtcMsgBox(goods);
                break;
        }
    }
}

/// <summary>Menu button of the selected-item panel: an icon with a title, drawn through DrawBtn.</summary>
public class UI_LockerMenuBtn : GuiButton
{
    protected TexInfo mIcon;
    protected TexInfo mIconOn;
    protected string mTitle;
    protected float mScale;

    public UI_LockerMenuBtn(GuiControl parent, string icon, string iconOn, string titleKey, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mIcon = TaiManager.Instance.GetInfo(icon);
        mIconOn = TaiManager.Instance.GetInfo(iconOn);
        mTitle = Singleton<LocalizedMgr>.Instance.GetLocalText(titleKey);
        mScale = scale;
        // The button is the icon's size times scale, for example a 120 by 40 icon at scale 0.5
        // gives 60 by 20; with no icon found it falls back to 200 by 50.
        float w = mIcon == null ? 200f : mIcon.Width * scale;
        float h = mIcon == null ? 50f : mIcon.Height * scale;
        // The rect is placed inside the parent's rect by alignOpt and the margins.
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, w, h));
    }

    /// <summary>
    /// Empty so that only DrawBtn paints the button, at the point its owner chooses.
    /// </summary>
    public override void Draw(Material mat)
    {
    }

    public virtual void DrawBtn(Material mat)
    {
        if (!mIsShow)
        {
            return;
        }
        if (mIcon != null)
        {
            // The icon is drawn from the rect's top-left corner, scaled the same way the rect was
            // sized.
            TextureMgr.Instance.DrawInfo(mIcon, new Vector2(mRect.x, mRect.y), new Vector2(mScale, mScale), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        // The title is drawn centred on the rect at the same scale, with or without an icon.
        TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.center.y, mTitle, Color.white, TextureMgr.AlignOPT.CENTER_MID, 0, mScale);
    }

    public override Rect GetClickRect()
    {
        // The whole button rect takes clicks, icon and title alike.
        return mRect;
    }
}

public class UI_LockerEnchantBtn : UI_LockerMenuBtn
{
    public UI_LockerEnchantBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_inven_btn_enchant", "ios_inven_btn_enchant_on", "SOURCECODE_2116", alignOpt, marginx, marginy, scale)
    {
    }

    public override void ClickAction()
    {
        LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_ENCHANT);
    }
}

public class UI_LockerOverflowBtn : UI_LockerMenuBtn
{
    public UI_LockerOverflowBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_inven_btn_overflow", "ios_inven_btn_overflow_on", "ItemMaker_Transcend", alignOpt, marginx, marginy, scale)
    {
    }

    public override void ClickAction()
    {
        LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_OVERFLOW);
    }
}

/// <summary>Compose (synthesis) of the selected item.</summary>
public class UI_LockerSynthetisierenBtn : UI_LockerMenuBtn
{
    public UI_LockerSynthetisierenBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_inven_btn_compose", "ios_inven_btn_compose_on", "SOURCECODE_2168", alignOpt, marginx, marginy, scale)
    {
    }

    public override void ClickAction()
    {
        LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMPOSE);
    }
}

public class UI_LockerCombineBtn : UI_LockerMenuBtn
{
    public UI_LockerCombineBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_inven_btn_combine", "ios_inven_btn_combine_on", "SOURCECODE_2143", alignOpt, marginx, marginy, scale)
    {
    }

    public override void ClickAction()
    {
        LockerActions.OpenMaker(EnchantManager.MANUFACT_TYPE.MANUFACT_TYPE_COMBINE);
    }
}

/// <summary>Item skill level-up of the selected item (the old enchant screen's item skill board).</summary>
public class UI_LockerItemSkillLevelBtn : UI_LockerMenuBtn
{
    public UI_LockerItemSkillLevelBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, "ios_inven_btn_itemskill", "ios_inven_btn_itemskill_on", "SOURCECODE_2150", alignOpt, marginx, marginy, scale)
    {
    }

    public override void ClickAction()
    {
        // The item is null when the selection is not equipment.
        InvenEquipmentItem item = LockerActions.Selected as InvenEquipmentItem;
        // The tab and main item are stored on EnchantManager before UI_EnchantItem is created on
        // the canvas.
        Singleton<EnchantManager>.Instance.CurrentTap = UI_EnchantLeftTabMenu.TapType.ITEMSKILLUP;
        Singleton<EnchantManager>.Instance.MainItem = item;
        new UI_EnchantItem(GuiManager.Instance.Canvas);
    }
}

/// <summary>Protects (locks) or unprotects the selected item at once.</summary>
public class UI_LockerSelectedProtectBtn : UI_LockerMenuBtn
{
    /// <summary>
    /// The protection state the button shows; the constructor takes it from bLock and each click
    /// flips it.
    /// </summary>
    private bool mLock;

    public UI_LockerSelectedProtectBtn(GuiControl parent, bool bLock, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float scale)
        : base(parent, bLock ? "ios_inven_btn_protect_on" : "ios_inven_btn_protect", "ios_inven_btn_protect_on", "SOURCECODE_2065", alignOpt, marginx, marginy, scale)
    {
        mLock = bLock;
    }

    public override void ClickAction()
    {
        InvenItemBase item = LockerActions.Selected;
        if (item == null)
        {
            return;
        }
        LockerFunctionsManager functions = Singleton<LockerFunctionsManager>.Instance;
        // The request asks for the opposite of the current state: a locked item is unlocked, an
        // unlocked one is locked.
        eITEM_LOCK next = mLock ? eITEM_LOCK.ITEM_UNLOCK : eITEM_LOCK.ITEM_LOCK;
        // The pending lock list is cleared first, so the request carries only this one item.
        functions.ClearInventoryLockedSetting();
        functions.SetSendingLockDataList(item.m_shInvenIndex, item.m_ItemType, next);
        Singleton<CNetwork>.Instance.GAME_REQ_ITEM_LOCK();
        // State and icon flip as soon as the request is sent, not when the answer comes back.
        mLock = !mLock;
        mIcon = TaiManager.Instance.GetInfo(mLock ? "ios_inven_btn_protect_on" : "ios_inven_btn_protect");
    }
}

/// <summary>Slides the locker's left border out.</summary>
public class UI_LeftBorderCloseBtn : GUI_AniButton
{
    public UI_LeftBorderCloseBtn(GuiControl parent, string imgName, string downImgName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float startx, float starty, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImgName, alignOpt, marginx, marginy, startx, starty, eType)
    {
        // Registers itself on GolfShopActionMgr when built, so other code can reach the close
        // button.
        GolfShopActionMgr.Instance.LeftCloseBtn = this;
    }

    public override void ClickAction()
    {
        // Without a left border the click does nothing.
        if (GolfShopActionMgr.Instance.LeftBoarder != null)
        {
            GolfShopActionMgr.Instance.LeftBoarder.CloseBoarder();
        }
    }
}

/// <summary>Brings the locker's left border back.</summary>
public class UI_LockerLeftOpenBtn : GUI_AniButton
{
    public UI_LockerLeftOpenBtn(GuiControl parent, string imgName, string downImgName, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        float startx, float starty, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImgName, alignOpt, marginx, marginy, startx, starty, eType)
    {
        // Registers itself on GolfShopActionMgr, as the close button does.
        GolfShopActionMgr.Instance.LeftOpenBtn = this;
    }

    public override void ClickAction()
    {
        // The parent is held in a local before the button destroys itself, so the new border is
        // built on the same parent.
        GuiControl parent = Parent;
        Destroy(false);
        // The manager's slot is cleared so it no longer points at the destroyed button.
        GolfShopActionMgr.Instance.LeftOpenBtn = null;
        UI_Locker2.CreateLeftBorder(parent);
    }
}

/// <summary>Jumps to the locker's club tab (from other screens).</summary>
public static class UI_LockerGoBtn
{
    /// <summary>
    /// Set by other code; while it is null, GoClub does nothing.
    /// </summary>
    public static GuiRightTapBtn ClubBtn;

    public static void GoClub()
    {
        if (ClubBtn != null)
        {
            // Jumps by running the tab button's own click, so the club tab opens exactly as if it
            // had been tapped.
            ClubBtn.ClickAction();
        }
    }
}
