using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Factories of the shop popups: purchase result, package contents, inventory extension,
/// membership and licence.
/// </summary>
public partial class UIManager
{
    /// <summary>
    /// Result of a purchase. prevMoney and goods are the money before the purchase and the goods
    /// bought, when the caller has them.
    /// </summary>
    public UI_FashionCompleteMsgBox_UGUI CreateBuyComplete(ItemBase item, gs.ITEM_TYPE itemType, int prevMoney = -1, GoodsBase goods = null, bool bQueue = false)
    {
        if (bQueue)
        {
            AddPopupQueue(() => CreateBuyComplete(item, itemType, prevMoney, goods, false));
            return null;
        }

        UI_FashionCompleteMsgBox_UGUI popup = Push<UI_FashionCompleteMsgBox_UGUI>("MessageBox/UIBuyComplete", false, false);
        popup.Initalize(item, itemType);
        return popup;
    }

    public UIPackageBox CreatePackageUI(GoodsBase goods, bool IsShowOnly = true)
    {
        UIPackageBox popup = Push<UIPackageBox>("MessageBox/UIPackageBox", false, false);
        popup.Initalize(goods, IsShowOnly);
        return popup;
    }

    public UIPackageBox CreateItemListUI(List<ChanceDropList> dropList, bool IsShowOnly = true)
    {
        UIPackageBox popup = Push<UIPackageBox>("MessageBox/UIPackageBox", false, false);
        popup.Initalize(dropList, IsShowOnly);
        return popup;
    }

    public UIInvenExtension CreateInvenExtensionType(gs.ITEM_TYPE type)
    {
        UIInvenExtension popup = Push<UIInvenExtension>("MessageBox/UIInvenExtension", false, false);
        popup.Initalize(type);
        return popup;
    }

    public UI_MembershipBuy CreateMemberShipBuy(int itemId, bool sale = false)
    {
        UI_MembershipBuy popup = Push<UI_MembershipBuy>("MessageBox/UIMembershipBuy", false, false);
        popup.Initalize(itemId, sale);
        return popup;
    }

    public UIInAppBuyMessageBox CreateInAppBuyMessageBox(InAppData data, string title)
    {
        UIInAppBuyMessageBox popup = Push<UIInAppBuyMessageBox>("MessageBox/UIInAppBuyMessageBox", false, false);
        popup.Initalize(data, title);
        return popup;
    }

    /// <summary>
    /// Licence of the grade for the player nickName; with bQueue it waits in the popup queue.
    /// </summary>
    public void CreateLicensePopup(int grade, string nickName, bool bQueue = false)
    {
        if (bQueue)
        {
            AddPopupQueue(() => CreateLicensePopup(grade, nickName, false));
            return;
        }

        UILicense license = Push<UILicense>("License/License", false, false);
        license.Initalize(grade, nickName);
    }

    /// <summary>
    /// The in-app shop on the canvas, on the category given; need is the amount the buyer lacks
    /// (0 when none was asked for).
    /// </summary>
    public void CreateInApp(InAppData.eCategory category, int need)
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        Singleton<InAppManager>.Instance.BGControl = new UI_InAppPageBG(GuiManager.Instance.Canvas, category, need);
    }

    /// <summary>The list of the items a combine may give (the old GUI's view) over the workshop.</summary>
    public void CreateCombineResultPopup()
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        new UI_CombineResultItemView(GuiManager.Instance.Canvas, TextureMgr.AlignOPT.CENTER_MID, 0f, 0f);
    }

    /// <summary>The grow limit notice (how many grows are left today and when they reset) over the screens.</summary>
    public void CreateEnchantLimitPopup()
    {
        SetSwitchGUIEnable(eGUIType.OLDGUI, true);
        new UI_EnchantLimitPopup(GuiManager.Instance.Canvas);
    }
}
