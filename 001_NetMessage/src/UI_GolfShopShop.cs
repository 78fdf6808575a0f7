using UnityEngine;

/// <summary>
/// The golf shop screen (old GUI) on the canvas: the goods board on the right (UI_ShopRightBorder)
/// and the item board on the left, whose buy button buys the chosen goods. The lobby's shop
/// button (MAINMENU_MAIN_TO_SHOP) opens it with Open; the limited package answer rebuilds its
/// board.
/// </summary>
public class UI_GolfShopShop : GuiControl
{
    public static UI_GolfShopShop Instance;

    public UI_ShopRightBorder mUI_ShopRightBorder;

    public UI_GolfShopShop(GuiControl parent)
    {
        Init(parent, TextureMgr.AdjRect(new Rect(0f, 0f, Screen.width, Screen.height)));
        Instance = this;

        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        mgr.Item = null;
        mgr.Goods = null;
        mgr.SelectLockerItemBtn = null;
        mgr.mSelectSlot = null;

        mUI_ShopRightBorder = new UI_ShopRightBorder(this, TextureMgr.AlignOPT.CENTER_TOP, 206.0f, 87f, 50);
        UI_Locker2.CreateLeftBorder(this);
    }

    /// <summary>Clears the canvas and shows the shop on the tab chosen last (clubs at first).</summary>
    public static UI_GolfShopShop Open()
    {
        GuiManager.Instance.Canvas.DestroyAll();
        CEngine.Instance.GAMESTATE = ConstEHeader.eGAMESTATE.GAMESTATE_GOLFSHOP;
        Singleton<PackageExpansionManager>.Instance.mOpeneShopPosition = eShopPosition.SHOP;
        // both GUIs take the input: the shop's board and its top menu's BACK
        UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.OLDGUI, false);
        UIManager.Instance.CreateTopMenu(true, UI_TopMenu.eTypeBtn.BACK);
        return new UI_GolfShopShop(GuiManager.Instance.Canvas);
    }

    /// <summary>
    /// The lobby scene hands the shop's events here (SceneMainMenu.onUIEvent); true when the event
    /// was the shop's.
    /// </summary>
    public static bool OnUIEvent(ConstEHeader.EHTYPE eventHeader, string args)
    {
        if (eventHeader == ConstEHeader.EHTYPE.MAINMENU_MAIN_TO_SHOP)
        {
            Open();
            return true;
        }
        if (eventHeader == ConstEHeader.EHTYPE.UI_POPUP_PACKAGESHOP)
        {
            // A package target of a lobby banner (UIMoveArea): the package shop, which asks for the packages'
            // limits and then opens the banner's package (PackageMananger.BannerPackageSet) over its list. Both GUIs
            // take the input, as in the lobby (SceneMainMenu.ShowLobby): the lobby takes touches again once it closes.
            UIManager.Instance.SetSwitchGUIEnable(UIManager.eGUIType.UGUI, false);
            UIManager.Instance.Push<PackageShop>("PackageShop/PackageShop", false, false);
            return true;
        }
        return false;
    }

    public override void onDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        GolfShopActionMgr mgr = GolfShopActionMgr.Instance;
        if (mgr.ShopRightBorder == mUI_ShopRightBorder)
        {
            mgr.ShopRightBorder = null;
        }
        mgr.LeftBoarder = null;
        mgr.Goods = null;
        base.onDestroy();
    }
}
