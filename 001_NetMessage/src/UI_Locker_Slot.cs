/*
 * Each slot reads its equipped item from InvenManager on Refresh, and all slots share one
 * selection through GolfShopActionMgr.mSelectSlot. A tap records the selection and sort flags,
 * asks the locker list to SortEquip, then refreshes the parent so the sibling slots redraw their
 * on state. UI_Locker_GolfSlot owns the club, bag and cover slots and drops the shared selection
 * when it is destroyed. The fashion slot keeps no item and reads the equipped set on every Draw.
 */
using UnityEngine;

/// <summary>
/// One equip slot beside the lobby model (club, golf bag, cover, or a use item): it shows the
/// equipped item of its kind. A tap selects the slot (GolfShopActionMgr.mSelectSlot) and the
/// list puts the items of that kind first (SortEquip).
/// </summary>
public class UI_Locker_Slot : Gui2ImgBtn
{
    public enum LOCKER_SLOT_TYPE
    {
        LOCKER_SLOT_TYPE_CLUB,
        LOCKER_SLOT_TYPE_GOLFBAG,
        LOCKER_SLOT_TYPE_COVER,
        LOCKER_SLOT_TYPE_USE,
        /// <summary>
        /// GetEquipItem has no case for this kind, so a fashion slot always gets null and draws the
        /// empty texture.
        /// </summary>
        LOCKER_SLOT_TYPE_FASHION,
    }

    public LOCKER_SLOT_TYPE mSlotType;
    public InvenItemBase mInvenItem;
    /// <summary>
    /// Read only by use slots, to choose which equipped use item GetEquipUse returns; the
    /// constructor's Refresh runs before a caller can set it, so a use slot needs another Refresh
    /// after it is set.
    /// </summary>
    public NetMessage.eUSEITEM_TYPE mUseType;

    private TexInfo mItemTex;
    private TexInfo mEmptyTex;

    public UI_Locker_Slot(GuiControl parent, LOCKER_SLOT_TYPE type, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_img_locker_slot", "ios_img_locker_slot_on", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_EVENT_NONE)
    {
        mSlotType = type;
        mEmptyTex = TaiManager.Instance.GetInfo("ios_img_locker_slot_empty");
        // Filling mInvenItem and mItemTex here lets the first Draw show the current equipment.
        Refresh();
    }

    /// <summary>The equipped item of the slot's kind (null when none).</summary>
    public InvenItemBase GetEquipItem()
    {
        InvenManager inven = Singleton<InvenManager>.Instance;
        switch (mSlotType)
        {
            case LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_CLUB: return inven.GetEquipClub();
            case LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_GOLFBAG: return inven.GetEquipGolfBag();
            case LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_COVER: return inven.GetEquipCover();
            case LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_USE: return inven.GetEquipUse(mUseType);
            default: return null;
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        mInvenItem = GetEquipItem();
        mItemTex = mInvenItem == null ? null : TaiManager.Instance.GetItemTexInfo(mInvenItem.m_iItemID);
        // The on state comes from the shared selection, so refreshing every slot leaves only the
        // selected one lit.
        mClicked = GolfShopActionMgr.Instance.mSelectSlot == this;
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // With no equipped item, or no texture found for its id, the empty texture is drawn, at
        // 0.7 scale on the slot's centre.
        TexInfo tex = mItemTex != null ? mItemTex : mEmptyTex;
        if (tex != null)
        {
            TextureMgr.Instance.DrawInfo(tex, mRect.center, new Vector2(0.7f, 0.7f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        // The selection must be stored before SortEquip runs, because the base SortEquip returns
        // false and keeps the rows when mSelectSlot is null.
        mgr.mSelectSlot = this;
        mgr.mIsSort = true;
        // True when the tapped slot had nothing equipped.
        mgr.mIsEmptySlotTouch = mInvenItem == null;

        UI_LockerScroll scroll = Singleton<LockerFunctionsManager>.Instance.m_LockerScroll;
        if (scroll != null)
        {
            scroll.SortEquip();
        }
        if (Parent != null)
        {
            // For a UI_Locker_GolfSlot parent this refreshes all three slots, which turns off the
            // slot selected before.
            Parent.Refresh();
        }
    }
}

/// <summary>Club, golf bag and cover slots (the club tab; the use and storage tabs show them too).</summary>
public class UI_Locker_GolfSlot : GuiControl
{
    public UI_Locker_Slot mClubSlot;
    public UI_Locker_Slot mGolfBagSlot;
    public UI_Locker_Slot mCoverSlot;

    public UI_Locker_GolfSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
        mClubSlot = new UI_Locker_Slot(this, UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_CLUB, TextureMgr.AlignOPT.LEFT_TOP, 0f, 0f);
        mGolfBagSlot = new UI_Locker_Slot(this, UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_GOLFBAG, TextureMgr.AlignOPT.LEFT_MID, 0f, 0f);
        mCoverSlot = new UI_Locker_Slot(this, UI_Locker_Slot.LOCKER_SLOT_TYPE.LOCKER_SLOT_TYPE_COVER, TextureMgr.AlignOPT.LEFT_BOT, 0f, 0f);
    }

    public override void Refresh()
    {
        base.Refresh();
        mClubSlot.Refresh();
        mGolfBagSlot.Refresh();
        mCoverSlot.Refresh();
    }

    public override void onDestroy()
    {
        UI_Locker_Slot selected = GolfShopActionMgr.Instance.mSelectSlot;
        // Clears the shared selection only when it is one of these three slots, so the manager
        // holds no destroyed slot and a later SortEquip does not sort by it.
        if (selected == mClubSlot || selected == mGolfBagSlot || selected == mCoverSlot)
        {
            GolfShopActionMgr.Instance.mSelectSlot = null;
        }
        base.onDestroy();
    }
}

/// <summary>The fashion tab's set slot: the equipped set's name and the hide toggles' state.</summary>
public class UI_Locker_FashionSlot : GuiControl
{
    private TexInfo mBG;

    public UI_Locker_FashionSlot(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, float sizex, float sizey)
    {
        Init(parent, TextureMgr.AdjRect(parent.ControlRt, alignOpt, marginx, marginy, sizex, sizey));
        mBG = TaiManager.Instance.GetInfo("ios_img_locker_slot");
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        // This is read on every frame, so the slot follows equip changes without a Refresh. When
        // no set is found, only the background is drawn.
        ushort setId = Singleton<InvenManager>.Instance.GetEquipFashion();
        FashionSet set = Singleton<FashionSetManager>.Instance.GetSet(setId);
        if (mBG != null)
        {
            TextureMgr.Instance.DrawInfo(mBG, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        if (set != null)
        {
            TextureMgr.Instance.DrawFont("font20", mRect.center.x, mRect.yMax, Singleton<LocalizedMgr>.Instance.GetLocalText(set.m_strSetName),
                Color.white, TextureMgr.AlignOPT.CENTER_BOT);
        }
    }
}
