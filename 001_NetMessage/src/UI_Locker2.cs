using UnityEngine;

/// <summary>
/// The locker screen (old GUI) on the canvas: the item border on the left (UI_LockerLeftBorder),
/// the tabbed list on the right (UI_LockerRightBorder2: clubs, fashion, use items, storage) and
/// the top and bottom menus. The lobby's locker button (MAINMENU_MAIN_TO_LOCKER) opens it with
/// Open; the list and the item border follow the equip, sell and lock answers.
/// </summary>
public class UI_Locker2 : GuiControl
{
    public static UI_Locker2 Instance;

    public UI_LockerRightBorder2 mRightBorder;

    // The panel of the selected club, bag or cover (its equip, sell, protect and workshop buttons).
    public UI_LockerSelectedItem mSelectedItem;

    public UI_Locker2(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));

        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        mgr.Item = null;
        mgr.SelectLockerItemBtn = null;
        mgr.mSelectSlot = null;

        Singleton<LockerFunctionsManager>.Instance.m_LOCKER_FUNCTIONS_MODE = eLOCKER_FUNCTIONS_MODE.NONE;

        mRightBorder = new UI_LockerRightBorder2(this, TextureMgr.AlignOPT.RIGHT_TOP, 0f, 80f, 52);
        mgr.ShopRightBorder = mRightBorder;
        mgr.mLockerRightBorder = mRightBorder;
        Singleton<LockerFunctionsManager>.Instance.m_UI_LockerRightBorder = mRightBorder;

        CreateLeftBorder(this);
        Instance = this;
    }

    /// <summary>Clears the canvas and shows the locker on the tab chosen last (club at first).</summary>
    public static UI_Locker2 Open()
    {
        GuiManager.Instance.Canvas.DestroyAll();
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_SHOP;
        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
        return new UI_Locker2(GuiManager.Instance.Canvas);
    }

    /// <summary>
    /// The lobby's skill button: the enchant screen on its item skill level-up board, with no item
    /// chosen yet (the locker's item skill button opens it on the selected item).
    /// </summary>
    public static UI_EnchantItem OpenItemSkill()
    {
        GuiManager.Instance.Canvas.DestroyAll();
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_SKILLSHOP;
        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
        Singleton<EnchantManager>.Instance.CurrentTap = UI_EnchantLeftTabMenu.TapType.ITEMSKILLUP;
        Singleton<EnchantManager>.Instance.MainItem = null;
        return new UI_EnchantItem(GuiManager.Instance.Canvas);
    }

    /// <summary>The item border at the left of the locker (also when it is opened again).</summary>
    public static UI_LockerLeftBorder CreateLeftBorder(GuiControl parent)
    {
        UI_LockerLeftBorder left = new UI_LockerLeftBorder(parent, TextureMgr.AlignOPT.LEFT_TOP, 0f, 80f, 400f, 560f);
        Singleton<LockerFunctionsManager>.Instance.m_UI_LockerLeftBorder = left;
        if (GolfShopActionMgr.Instance.Item != null)
        {
            left.mInvenItem = GolfShopActionMgr.Instance.Item;
            left.ResetUI();
        }
        return left;
    }

    /// <summary>A row was selected: a club, bag or cover gets its panel, other items close it.</summary>
    public static void ShowSelected()
    {
        if (Instance == null)
        {
            return;
        }
        Instance.CloseSelected();
        if (GolfShopActionMgr.Instance.Item is InvenEquipmentItem && GolfShopActionMgr.Instance.SelectLockerItemBtn != null)
        {
            Instance.mSelectedItem = new UI_LockerSelectedItem(Instance, TextureMgr.AlignOPT.LEFT_TOP, 0f, 80f, 50);
        }
    }

    public void CloseSelected()
    {
        if (mSelectedItem != null)
        {
            mSelectedItem.DestroyCtrl(false);
            mSelectedItem = null;
        }
    }

    /// <summary>
    /// An answer changed the inventory (equip, sell, lock, buy, expansion): the shown list, the
    /// slots and the item border are rebuilt. Nothing happens when the locker is not open.
    /// </summary>
    public static void RefreshOpen()
    {
        if (Instance == null)
        {
            return;
        }
        InvenItemBase selected = GolfShopActionMgr.Instance.Item;
        if (selected == null || !StillOwned(selected))
        {
            GolfShopActionMgr.Instance.Item = null;
            GolfShopActionMgr.Instance.SelectLockerItemBtn = null;
            Instance.CloseSelected();
        }
        LockerActions.RefreshLocker();
        Instance.Refresh();
    }

    private static bool StillOwned(InvenItemBase item)
    {
        InvenManager inven = Singleton<InvenManager>.Instance;
        switch (item.m_ItemType)
        {
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CLUB: return inven.GetClubItem(item.m_shInvenIndex) != null;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_GOLFBAG: return inven.GetGolfBagItem(item.m_shInvenIndex) != null;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_CORVER: return inven.GetCoverItem(item.m_shInvenIndex) != null;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_USE: return inven.GetUseItem(item.m_shInvenIndex) != null;
            case NetMessage.eITEM_TYPE.ITEM_TYPE_ETC: return inven.GetEtcItem(item.m_shInvenIndex) != null;
            default: return true;
        }
    }

    private string m_InvenSignature;

    /// <summary>
    /// What the locker shows of the inventory: the equipped items and the counts of each kind. The
    /// equip, sell, buy and lock answers change it; the locker rebuilds its list when it changes.
    /// </summary>
    public static string InvenSignature()
    {
        InvenManager inven = Singleton<InvenManager>.Instance;
        InvenClubItem club = inven.GetEquipClub();
        InvenGolfBagItem bag = inven.GetEquipGolfBag();
        InvenCoverItem cover = inven.GetEquipCover();
        return string.Format("{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}/{8}",
            club == null ? -1 : club.m_shInvenIndex, bag == null ? -1 : bag.m_shInvenIndex, cover == null ? -1 : cover.m_shInvenIndex,
            inven.GetEquipFashion(), inven.GetClubItemCount(), inven.GetGolfBagItemCount(), inven.GetCoverItemCount(),
            inven.GetEtcItemCount(), inven.GetFashionItemCount());
    }

    public override void Update(int timeElapsed)
    {
        base.Update(timeElapsed);
        string now = InvenSignature();
        if (m_InvenSignature == null)
        {
            m_InvenSignature = now;
        }
        else if (m_InvenSignature != now)
        {
            m_InvenSignature = now;
            RefreshOpen();
        }
    }

    /// <summary>
    /// The lobby scene hands the locker's events here (SceneMainMenu.onUIEvent), and the skill
    /// button's and the workshop's; true when the event was one of them.
    /// </summary>
    public static bool OnUIEvent(ConstEHeader.EHTYPE eventHeader, string args)
    {
        switch (eventHeader)
        {
            case ConstEHeader.EHTYPE.EH_GUI_GO_TO_LOCKERCLUB:
                GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.CLUB;
                Open();
                return true;
            case ConstEHeader.EHTYPE.UI_TOSHOP:
                // an alarm's follow-up: the locker on the tab its caller set
                Open();
                return true;
            case ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_LOCKER:
                // a move to an area of the locker (UIMoveArea) names its tab
                if (args == eMOVE_AREA.LOCKERFASHION.ToString())
                    GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.FASHION;
                else if (args == eMOVE_AREA.LOCKERUSE.ToString())
                    GolfShopActionMgr.Instance.mSelectLockerTap = UI_ShopRightBorderBase.TapIndex.USE;
                Open();
                return true;
            case ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SKILL:
                OpenItemSkill();
                return true;
            case ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_SELL_BTN:
                LockerActions.SellSelected();
                return true;
            case ConstEHeader.EHTYPE.EH_LOCKSHOP_BOTTOM_EQUIP_BTN:
                LockerActions.EquipSelected();
                return true;
            case ConstEHeader.EHTYPE.DIREX_YESNO_BOX:
                // the combine confirmation's yes (EnchantManager.OnCombine)
                Singleton<EnchantManager>.Instance.SendCombine();
                return true;
            case ConstEHeader.EHTYPE.EH_POPUP_LOCKER_FUNCTIONS_SELLING_AT_ONCE_POPUP:
                Singleton<CNetwork>.Instance.GAME_REQ_ITEM_SELECTED_SELL();
                return true;
            case ConstEHeader.EHTYPE.EH_INVEN:
                if (Instance != null)
                {
                    Instance.CloseSelected();
                }
                return true;
        }
        return false;
    }

    public override void onDestroy()
    {
        base.onDestroy();
        if (Instance == this)
        {
            Instance = null;
        }
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        mgr.ShopRightBorder = null;
        mgr.mLockerRightBorder = null;
        mgr.LeftBoarder = null;
        mgr.SelectLockerItemBtn = null;
        mgr.mSelectSlot = null;
    }
}

/// <summary>Tab of a shop or locker right border: a click shows its list (AddScrollMenu).</summary>
public class UI_ShopTapBtnBase : GuiRightTapBtn
{
    protected UI_ShopRightBorderBase.TapIndex mTap;

    public UI_ShopTapBtnBase(GuiControl parent, string imgName, string downImage, string title, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType, UI_ShopRightBorderBase.TapIndex tap)
        : base(parent, imgName, downImage, alignOpt, title, marginx, marginy, eType)
    {
        mTap = tap;
    }

    public UI_ShopRightBorderBase.TapIndex Tap
    {
        get { return mTap; }
    }

    public override void ClickAction()
    {
        base.ClickAction();
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        mgr.mSelectLockerTap = mTap;
        mgr.mSelectSlot = null;
        mgr.SelectLockerItemBtn = null;
        mgr.Item = null;
        mgr.Goods = null;
        UI_ShopRightBorderBase border = FindBorder();
        if (border != null)
        {
            border.AddScrollMenu((int)mTap);
        }
        if (mgr.LeftBoarder != null)
        {
            mgr.LeftBoarder.ResetUI();
        }
    }

    private UI_ShopRightBorderBase FindBorder()
    {
        for (GuiControl c = Parent; c != null; c = c.Parent)
        {
            UI_ShopRightBorderBase border = c as UI_ShopRightBorderBase;
            if (border != null)
            {
                return border;
            }
            if (c.Parent == c)
            {
                break;
            }
        }
        return GolfShopActionMgr.Instance.ShopRightBorder;
    }
}

public class UI_ShopClubTapBtn : UI_ShopTapBtnBase
{
    public UI_ShopClubTapBtn(GuiControl parent, string imgName, string downImage, string title, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, title, alignOpt, marginx, marginy, eType, UI_ShopRightBorderBase.TapIndex.CLUB)
    {
    }
}

public class UI_ShopFashionTapBtn : UI_ShopTapBtnBase
{
    public UI_ShopFashionTapBtn(GuiControl parent, string imgName, string downImage, string title, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, title, alignOpt, marginx, marginy, eType, UI_ShopRightBorderBase.TapIndex.FASHION)
    {
    }
}

public class UI_ShopUseTapBtn : UI_ShopTapBtnBase
{
    public UI_ShopUseTapBtn(GuiControl parent, string imgName, string downImage, string title, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, title, alignOpt, marginx, marginy, eType, UI_ShopRightBorderBase.TapIndex.USE)
    {
    }
}

public class UI_ShopEtcTapBtn : UI_ShopTapBtnBase
{
    public UI_ShopEtcTapBtn(GuiControl parent, string imgName, string downImage, string title, TextureMgr.AlignOPT alignOpt, float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, imgName, downImage, title, alignOpt, marginx, marginy, eType, UI_ShopRightBorderBase.TapIndex.ETC)
    {
    }
}
