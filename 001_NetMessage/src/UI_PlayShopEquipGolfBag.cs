using UnityEngine;

/// <summary>
/// The play shop's slot for the golf bag: the item the player's list (_listCurClubBagItems) has at its current place
/// (_nCurClubbagPlayShopItem), with its count, enchant level and abilities; empty when the list is.
/// </summary>
public class UI_PlayShopEquipGolfBag : UI_PlayShopEquipBase
{
    public UI_PlayShopEquipGolfBag(GuiControl parent, float marginx, float marginy)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, "ios_btn_quickshop_slot_bag", "ios_btn_quickshop_slot_bag_click", marginx, marginy)
    {
        eBtnType = eEquipBtnType.CLUBBAG;
    }

    public override void SetItemInfo()
    {
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        SetViewItem(eEquipBtnType.CLUBBAG, mgr._listCurClubBagItems, mgr._nCurClubbagPlayShopItem);
    }
}
