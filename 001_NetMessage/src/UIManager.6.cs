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
}
