/*
 * Builds the rows of the locker lists: a base row that draws an item's grade background, icon,
 * selection, sell check and lock marks and handles taps, plus club, cover, fashion set and storage
 * rows. Each frame Update re-reads the row's item from the inventory by its slot through
 * UpdateInvenItem, and Draw then refreshes the equipped, protected and rank state that the click
 * handling reads. In the sell-at-once or protect mode a tap only changes LockerFunctionsManager's
 * checked or lock lists. Otherwise Select stores the row and item in GolfShopActionMgr, shows the
 * item in the lobby model and the left border, and asks UI_Locker2 for the selected-item panel.
 */
using UnityEngine;
using NetMessage;

/// <summary>
/// One row of a locker list: the item's icon on its grade background, the equipped mark, and in
/// the sell-at-once and protect modes the check mark. A tap selects the row (GolfShopActionMgr
/// SelectLockerItemBtn and Item) and the left border shows the item; in those two modes it checks
/// or unchecks the item instead (a worn or protected item is not checked for sale). mInvenItem is
/// null for an empty inventory slot.
/// </summary>
public class UI_LockerItemListBtn2 : Gui2ImgBtn
{
    /// <summary>
    /// Null for an empty slot. Update replaces it with the inventory's current item at the same
    /// slot; if that lookup returns null, the row becomes an empty row and Update stops re-reading
    /// it.
    /// </summary>
    public InvenItemBase mInvenItem;
    /// <summary>
    /// MAX until a subclass constructor sets its own type.
    /// </summary>
    public gs.ITEM_TYPE mItemType = gs.ITEM_TYPE.MAX;
    public int mSortIndex;

    /// <summary>
    /// These flags are written during Draw, so a click acts on the state of the last drawn frame.
    /// The club and cover rows set both, the fashion row sets only the equipped flag, and the
    /// storage row leaves both false.
    /// </summary>
    protected bool mIsEquipItem;
    /// <summary>
    /// Zero-based rank that picks the grade background; it has to be set before SetBGTexture runs.
    /// </summary>
    protected byte mItemRank;
    protected bool mDrawAbillity = true;
    protected bool m_bProtected;

    protected TexInfo mItemTex;
    protected TexInfo mBGTex;
    protected TexInfo mEquipTex;
    protected TexInfo mSelectTex;
    protected TexInfo mCheckTex;
    protected TexInfo mLockTex;

    public UI_LockerItemListBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, InvenItemBase invenItem, int nSortIndex = 0)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType)
    {
        mInvenItem = invenItem;
        mSortIndex = nSortIndex;
        // The overlay textures are looked up once here; each subclass constructor sets the item
        // icon and background.
        mEquipTex = TaiManager.Instance.GetInfo("ios_img_inven_equip");
        mSelectTex = TaiManager.Instance.GetInfo("ios_btn_shoplist_select");
        mCheckTex = TaiManager.Instance.GetInfo("ios_inven_icon_top_sell");
        mLockTex = TaiManager.Instance.GetInfo("ios_inven_icon_lock");
    }

    /// <summary>The item's icon (none for an empty slot).</summary>
    public void SetItemTexture(InvenItemBase item)
    {
        mItemTex = (item == null) ? null : TaiManager.Instance.GetItemTexInfo(item.m_iItemID);
    }

    /// <summary>The grade background of the row's rank.</summary>
    public void SetBGTexture()
    {
        mBGTex = TaiManager.Instance.GetInfo(GetGradeBGName(mItemRank));
    }

    public static string GetGradeBGName(byte rank)
    {
        // The rank is zero-based while the names count from 01: rank 0 gives
        // ios_img_itembg_grade_01 and rank 4 gives ios_img_itembg_grade_05. The 00 format pads to
        // two digits.
        return string.Format("ios_img_itembg_grade_{0:00}", rank + 1);
    }

    /// <summary>The item type the locker functions check it under.</summary>
    public eITEM_TYPE NetItemType
    {
        // An empty slot reports ITEM_TYPE_MAX. Every LockerFunctionsManager lookup below passes
        // this type together with the slot index.
        get { return mInvenItem == null ? eITEM_TYPE.ITEM_TYPE_MAX : mInvenItem.m_ItemType; }
    }

    public bool IsSelected
    {
        // Reference comparison with the one shared selection, so only the selected row draws the
        // select overlay.
        get { return GolfShopActionMgr.Instance.SelectLockerItemBtn == this; }
    }

    /// <summary>Re-reads the item from the inventory by its slot (rows refresh after answers).</summary>
    protected virtual void UpdateInvenItem()
    {
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        // Empty rows are not re-read, so once a row has lost its item it stays empty.
        if (mInvenItem != null)
        {
            UpdateInvenItem();
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        float scale = TextureMgr.Instance.SCALE;
        // Background and icon are drawn even when mInvenItem is null, which is how a fashion set
        // the player lacks still shows its icon.
        if (mBGTex != null)
        {
            TextureMgr.Instance.DrawInfo(mBGTex, new Vector2(mRect.x + 8f * scale, mRect.y + 6f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        if (mItemTex != null)
        {
            TextureMgr.Instance.DrawInfo(mItemTex, new Vector2(mRect.x + 55f * scale, mRect.center.y), new Vector2(0.8f, 0.8f), Color.white, TextureMgr.AlignOPT.CENTER_MID);
        }
        // Everything after this needs a slot index, so empty rows stop here.
        if (mInvenItem == null)
        {
            return;
        }
        if (IsSelected && mSelectTex != null)
        {
            TextureMgr.Instance.DrawInfo(mSelectTex, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        LockerFunctionsManager functions = Singleton<LockerFunctionsManager>.Instance;
        // The sell check shows only in the sell-at-once mode. The lock mark shows for an item
        // already locked, or in protect mode for one whose pending lock state is locked.
        if (functions.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.SELLING_AT_ONCE
            && functions.IsCheckedInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType))
        {
            TextureMgr.Instance.DrawInfo(mCheckTex, new Vector2(mRect.xMax - 10f * scale, mRect.y + 10f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.RIGHT_TOP);
        }
        if (m_bProtected || (functions.m_LOCKER_FUNCTIONS_MODE == eLOCKER_FUNCTIONS_MODE.PROTECTING
            && functions.IsLockedInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType) == eITEM_LOCK.ITEM_LOCK))
        {
            TextureMgr.Instance.DrawInfo(mLockTex, new Vector2(mRect.x + 10f * scale, mRect.y + 10f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
    }

    protected void DrawEquipImg()
    {
        if (mEquipTex != null)
        {
            TextureMgr.Instance.DrawInfo(mEquipTex, new Vector2(mRect.x + 4f * TextureMgr.Instance.SCALE, mRect.y + 4f * TextureMgr.Instance.SCALE),
                new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
    }

    /// <summary>Shows the item in the lobby model (clubs, bags, fashion).</summary>
    protected virtual void ShowItem()
    {
    }

    public override void ClickAction()
    {
        // An empty row gets no selection and ignores the locker modes.
        if (mInvenItem == null)
        {
            // An empty slot is the place to buy more room.
            base.ClickAction();
            return;
        }

        LockerFunctionsManager functions = Singleton<LockerFunctionsManager>.Instance;
        switch (functions.m_LOCKER_FUNCTIONS_MODE)
        {
            case eLOCKER_FUNCTIONS_MODE.SELLING_AT_ONCE:
                // Unchecking is always allowed, but a new check is refused for an item last drawn
                // as equipped or protected, so tapping the worn club in sell mode does nothing.
                if (functions.IsCheckedInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType))
                    functions.UnCheckInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType);
                else if (!mIsEquipItem && !m_bProtected)
                    functions.CheckInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType);
                // Returns without Select, so neither mode changes the selection or the left
                // border.
                return;
            case eLOCKER_FUNCTIONS_MODE.PROTECTING:
                {
                    // Toggles the lock: a locked item becomes unlocked and any other state becomes
                    // locked. The new state goes both into the local list that Draw reads and into
                    // the list queued for sending.
                    eITEM_LOCK now = functions.IsLockedInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType);
                    eITEM_LOCK next = (now == eITEM_LOCK.ITEM_LOCK) ? eITEM_LOCK.ITEM_UNLOCK : eITEM_LOCK.ITEM_LOCK;
                    functions.SetLockStateInventoryIndex(mInvenItem.m_shInvenIndex, NetItemType, next);
                    functions.SetSendingLockDataList(mInvenItem.m_shInvenIndex, NetItemType, next);
                }
                return;
        }

        // Select runs before the button's own click handling, so the selection is already stored
        // when that runs.
        Select();
        base.ClickAction();
    }

    /// <summary>Makes the row the locker's selection and shows it in the left border.</summary>
    public virtual void Select()
    {
        // Order matters here: SelectLockerItemBtn and Item must be set before
        // UI_Locker2.ShowSelected, which reads both to decide whether to open the equipment panel.
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        mgr.SelectLockerItemBtn = this;
        mgr.Item = mInvenItem;
        ShowItem();
        if (mgr.LeftBoarder != null)
        {
            // The left border shows the same item and rebuilds its view from it.
            mgr.LeftBoarder.mInvenItem = mInvenItem;
            mgr.LeftBoarder.ResetUI();
        }
        UI_Locker2.ShowSelected();
    }
}

/// <summary>
/// Club row (golf bag and cover rows derive from it): grade, enchant level, option grade icons,
/// transcend stars, the protect mark and the four abilities.
/// </summary>
public class UI_LockerClubBtn2 : UI_LockerItemListBtn2
{
    protected NetMessage.TRANSCENDINFO mTranscendInfo;
    protected TexInfo[] mGradeIcons = new TexInfo[3];
    protected TexInfo[] mStar = new TexInfo[5];
    protected TexInfo mMaxEnchantTex;
    /// <summary>
    /// One rank badge per eITEM_RANK value, indexed by zero-based rank, so index 0 holds
    /// ios_img_grade_01.
    /// </summary>
    protected TexInfo[] mRankTex = new TexInfo[(int)eITEM_RANK.RANK_COUNT];
    /// <summary>
    /// All zeros until the first Update fills it from the club.
    /// </summary>
    private int[] m_Ability = new int[4];

    public UI_LockerClubBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, InvenItemBase invenItem)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, invenItem, 0)
    {
        mItemType = gs.ITEM_TYPE.EQUIP_CLUB;
        mMaxEnchantTex = TaiManager.Instance.GetInfo("ios_img_inven_enchant_max");
        for (int i = 0; i < mStar.Length; ++i)
        {
            mStar[i] = TaiManager.Instance.GetInfo("ios_img_transcend_star");
        }
        for (int i = 0; i < mRankTex.Length; ++i)
        {
            mRankTex[i] = TaiManager.Instance.GetInfo(string.Format("ios_img_grade_{0:00}", i + 1));
        }
        // Rank and option icons are read from the equipment data once, at construction. The rank
        // is set before SetBGTexture so the background matches it.
        InvenEquipmentItem equip = invenItem as InvenEquipmentItem;
        if (equip != null && equip.m_EquipInven != null)
        {
            mItemRank = equip.m_EquipInven.itemRank;
            SetOptionGradeIcons(equip);
        }
        SetItemTexture(invenItem);
        SetBGTexture();
    }

    /// <summary>The grade icons of the item's three option slots (blank for an empty slot).</summary>
    protected void SetOptionGradeIcons(InvenEquipmentItem equip)
    {
        for (int i = 0; i < mGradeIcons.Length; ++i)
        {
            int grade = 0;
            // A slot counts only when the option array reaches index i and its currentIndex is
            // above 0. A looked-up grade of 0 also shows the none icon.
            if (equip.m_EquipInven.option != null && i < equip.m_EquipInven.option.Length && equip.m_EquipInven.option[i] != null
                && equip.m_EquipInven.option[i].currentIndex > 0)
            {
                grade = Singleton<EnchantManager>.Instance.GetComposeGrade(equip.m_ItemType, equip.m_EquipInven.option[i].currentIndex);
            }
            mGradeIcons[i] = grade > 0
                ? EnchantManager.GetGradeTexRound((EnchantManager.eComposeOptionGrade)grade)
                : TaiManager.Instance.GetInfo("ios_img_option_grade_none");
        }
    }

    protected override void UpdateInvenItem()
    {
        // Looks the club up again by its slot, so answers that change enchant, lock or abilities
        // show on the existing row.
        mInvenItem = Singleton<InvenManager>.Instance.GetClubItem(mInvenItem.m_shInvenIndex);
        InvenClubItem club = mInvenItem as InvenClubItem;
        if (club != null)
        {
            m_Ability = club.GetAbility();
        }
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        if (mInvenItem == null)
        {
            return;
        }
        DrawItemInfo();
        if (mDrawAbillity)
        {
            DrawAbillity(mRect.x + 120f * TextureMgr.Instance.SCALE, mRect.y + 60f * TextureMgr.Instance.SCALE);
        }
    }

    protected virtual void DrawItemInfo()
    {
        InvenClubItem club = mInvenItem as InvenClubItem;
        if (club == null)
        {
            return;
        }
        // These fields are refreshed on every draw, so lock, equip or rank changes show without
        // rebuilding the row; the click handling reads the same fields.
        mTranscendInfo = club.m_EquipInven.transcendInfo;
        m_bProtected = club.m_Inven.itemLock != 0;
        mIsEquipItem = Singleton<InvenManager>.Instance.IsEquipClub(mInvenItem.m_shInvenIndex);
        mItemRank = club.m_Inven.itemRank;
        // The max-enchant overlay appears once the enchant level reaches EnchantInfoManager's
        // EFFECT_ENCHANT_RANK.
        if (club.m_Inven.enchantInfo.enchantLevel >= Singleton<EnchantInfoManager>.Instance.EFFECT_ENCHANT_RANK)
        {
            TextureMgr.Instance.DrawInfo(mMaxEnchantTex, new Vector2(mRect.x, mRect.y), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        DrawRankImg(club.m_Inven.itemRank);
        DrawEnchantNum(club.m_Inven.enchantInfo.enchantLevel);
        if (mIsEquipItem)
        {
            DrawEquipImg();
        }
        float scale = TextureMgr.Instance.SCALE;
        for (int i = 0; i < mGradeIcons.Length; ++i)
        {
            // The three option icons sit 38 units apart starting at x 358, that is at 358, 396 and
            // 434 before scaling.
            TextureMgr.Instance.DrawInfo(mGradeIcons[i], new Vector2(mRect.x + (358f + 38f * i) * SCALE, mRect.y + 8f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        DrawStars(scale);
    }

    protected void DrawStars(float scale)
    {
        if (mTranscendInfo == null)
        {
            return;
        }
        // Draws the smaller of transcendGrade and 5 stars, 15 units apart; grade 3 puts them at x
        // 374, 389 and 404 before scaling.
        for (int i = 0; i < mTranscendInfo.transcendGrade && i < mStar.Length; i++)
        {
            if (mStar[i] != null)
            {
                TextureMgr.Instance.DrawInfo(mStar[i], new Vector2(mRect.x + (374 + i * 15) * SCALE, mRect.y + 67f * scale), new Vector2(0.4f, 0.4f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
            }
        }
    }

    protected void DrawRankImg(byte rank)
    {
        // A rank outside the badge table draws no badge.
        if (rank < mRankTex.Length && mRankTex[rank] != null)
        {
            TextureMgr.Instance.DrawInfo(mRankTex[rank], new Vector2(mRect.x + 12f * SCALE, mRect.y + 10f * TextureMgr.Instance.SCALE), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
    }

    protected void DrawEnchantNum(int enchantLevel)
    {
        // Level 0 or below shows no number; level 7 draws +7, right-aligned at x 100.
        if (enchantLevel <= 0)
        {
            return;
        }
        TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 100f * SCALE, mRect.y + 16f * TextureMgr.Instance.SCALE,
            "+" + enchantLevel, Color.white, TextureMgr.AlignOPT.RIGHT_TOP, 0, 1f, true);
    }

    public virtual void DrawAbillity(float fX, float fY)
    {
        if (m_Ability == null || m_Ability.Length < 4)
        {
            return;
        }
        // The four abilities are drawn in black at 0.72 scale, at the point the club's Draw passes
        // in.
        TextureMgr.Instance.ALLDrawAbility(fX, fY, m_Ability[0], m_Ability[1], m_Ability[2], m_Ability[3], Color.black, 0f, true, 0.72f, 0.72f);
    }

    protected override void ShowItem()
    {
        InvenClubItem club = mInvenItem as InvenClubItem;
        if (club != null && club.m_ItemBase != null)
        {
            Singleton<OutGameEntityManager>.Instance.ShowClub(club.m_ItemBase.m_iMeshIndex);
        }
    }
}

/// <summary>Club cover row.</summary>
public class UI_LockerCoverBtn2 : UI_LockerClubBtn2
{
    /// <summary>
    /// The cover keeps its own ability array, apart from the club row's private one. The cover's
    /// UpdateInvenItem and DrawAbillity both use this array, so the club's array stays zero for a
    /// cover.
    /// </summary>
    private int[] m_Ability = new int[4];

    public UI_LockerCoverBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, InvenCoverItem invenItem)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, invenItem)
    {
        mItemType = gs.ITEM_TYPE.EQUIP_COVER;
    }

    protected override void UpdateInvenItem()
    {
        // Re-reads from the cover inventory; a club lookup would find a different item at this
        // slot.
        mInvenItem = Singleton<InvenManager>.Instance.GetCoverItem(mInvenItem.m_shInvenIndex);
        InvenCoverItem cover = mInvenItem as InvenCoverItem;
        if (cover != null)
        {
            m_Ability = cover.GetAbility();
        }
    }

    /// <summary>
    /// Same as the club's version, without the max-enchant overlay.
    /// </summary>
    protected override void DrawItemInfo()
    {
        InvenCoverItem cover = mInvenItem as InvenCoverItem;
        if (cover == null)
        {
            return;
        }
        mTranscendInfo = cover.m_EquipInven.transcendInfo;
        m_bProtected = cover.m_Inven.itemLock != 0;
        mIsEquipItem = Singleton<InvenManager>.Instance.IsEquipCover(mInvenItem.m_shInvenIndex);
        mItemRank = cover.m_Inven.itemRank;
        DrawRankImg(cover.m_Inven.itemRank);
        DrawEnchantNum(cover.m_Inven.enchantInfo.enchantLevel);
        if (mIsEquipItem)
        {
            DrawEquipImg();
        }
        float scale = TextureMgr.Instance.SCALE;
        for (int i = 0; i < mGradeIcons.Length; ++i)
        {
            TextureMgr.Instance.DrawInfo(mGradeIcons[i], new Vector2(mRect.x + (358f + 38f * i) * SCALE, mRect.y + 8f * scale), new Vector2(1f, 1f), Color.white, TextureMgr.AlignOPT.LEFT_TOP);
        }
        DrawStars(scale);
    }

    public override void DrawAbillity(float fX, float fY)
    {
        TextureMgr.Instance.ALLDrawAbility(fX, fY, m_Ability[0], m_Ability[1], m_Ability[2], m_Ability[3], Color.black, 0f, true, 0.72f, 0.72f);
    }

    /// <summary>
    /// Left empty so that selecting a cover does not show a club in the lobby model.
    /// </summary>
    protected override void ShowItem()
    {
    }
}

/// <summary>
/// Fashion set row: the set's item of the row (mFashionItem), whether the player owns the set,
/// and the goods that sell it when not.
/// </summary>
public class UI_LockerFashionBtn2 : UI_LockerItemListBtn2
{
    public ItemBase mFashionItem;
    public GoodsBase mGoods;
    public FashionSet mSet;

    /// <summary>
    /// The fashion row does not override UpdateInvenItem, so its item is not re-read after
    /// construction.
    /// </summary>
    public UI_LockerFashionBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, FashionSet set, InvenFashionItem invenItem)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, invenItem, 0)
    {
        mItemType = gs.ITEM_TYPE.FASHION;
        mSet = set;
        if (set != null)
        {
            // The set's fashion type 0 item gives the row its icon and rank. Goods are looked up
            // only for a positive goods id.
            ItemFashion first = set.GetItemByFashionType(0);
            mFashionItem = first;
            mGoods = set.m_iGoodsID > 0 ? Singleton<GoodsManager>.Instance.GetGoods(set.m_iGoodsID) : null;
            if (first != null)
            {
                mItemTex = TaiManager.Instance.GetItemTexInfo(first.m_iID);
                mItemRank = (byte)first.m_eItemGrade;
            }
        }
        SetBGTexture();
        mDrawAbillity = false;
    }

    public bool IsHaveFashionSet()
    {
        return mSet != null && Singleton<InvenManager>.Instance.ContainsFashionSet(mSet.m_iID);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        if (mSet == null)
        {
            return;
        }
        // The equipped state is checked by set id on each draw, which also feeds the sell-at-once
        // check in ClickAction.
        mIsEquipItem = Singleton<InvenManager>.Instance.IsEquipFashion((ushort)mSet.m_iID);
        if (mIsEquipItem)
        {
            DrawEquipImg();
        }
        // The set name is drawn white when the player owns the set and gray when not.
        TextureMgr.Instance.DrawFont("font20", mRect.x + 120f * SCALE, mRect.y + 20f * TextureMgr.Instance.SCALE,
            Singleton<LocalizedMgr>.Instance.GetLocalText(mSet.m_strSetName), IsHaveFashionSet() ? Color.white : Color.gray, TextureMgr.AlignOPT.LEFT_TOP);
    }

    public override void ClickAction()
    {
        // A set the player lacks is still shown (and sold) in the left border.
        if (mInvenItem == null && mSet != null)
        {
            // Goes straight to Select, skipping the sell and protect modes as well as the base
            // click handling.
            Select();
            return;
        }
        base.ClickAction();
    }

    public override void Select()
    {
        base.Select();
        // Goods is set after base.Select; when mGoods is null, the shared Goods keeps its previous
        // value.
        if (mGoods != null)
        {
            GolfShopActionMgr.Instance.Goods = mGoods;
        }
    }

    protected override void ShowItem()
    {
        if (mSet != null)
        {
            Singleton<OutGameEntityManager>.Instance.ShowAvatar();
        }
    }
}

/// <summary>Storage (etc) item row with its count.</summary>
public class UI_LockerEtcBtn2 : UI_LockerItemListBtn2
{
    public UI_LockerEtcBtn2(GuiControl parent, string imgName, string downImage, TextureMgr.AlignOPT alignOpt, float marginx, float marginy,
        ConstEHeader.EHTYPE eType, InvenEtcItem invenItem, int nSortIndex)
        : base(parent, imgName, downImage, alignOpt, marginx, marginy, eType, invenItem, nSortIndex)
    {
        // The storage item's grade gives its rank, set before SetBGTexture picks the background.
        mItemType = gs.ITEM_TYPE.STORAGE;
        if (invenItem != null && invenItem.m_ItemBase != null)
        {
            mItemRank = (byte)invenItem.m_ItemBase.m_eItemGrade;
        }
        SetItemTexture(invenItem);
        SetBGTexture();
        mDrawAbillity = false;
    }

    protected override void UpdateInvenItem()
    {
        // Re-reads from the etc inventory by slot, so the count follows use and sale answers.
        mInvenItem = Singleton<InvenManager>.Instance.GetEtcItem(mInvenItem.m_shInvenIndex);
    }

    public override void Draw(Material mat)
    {
        base.Draw(mat);
        InvenEtcItem etc = mInvenItem as InvenEtcItem;
        if (etc == null)
        {
            return;
        }
        // The count is drawn for any value but 1, for example x12 for a count of 12.
        if (etc.m_Inven.itemCount != 1)
        {
            TextureMgr.Instance.DrawFont("font20OutLine", mRect.x + 94f * TextureMgr.Instance.SCALE, mRect.y + mRect.height - 14f * TextureMgr.Instance.SCALE,
                "x" + etc.m_Inven.itemCount, new Color(0f, 1f, 1f, 1f), TextureMgr.AlignOPT.CENTER_MID, 2, 1f, true);
        }
    }
}
