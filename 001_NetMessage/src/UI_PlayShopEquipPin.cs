using UnityEngine;

/// <summary>
/// The play shop's slot for the pin (a use item): the item the player's list (_listCurPinItems) has at its current place
/// (_nCurPinPlayShopItem), with its count, enchant level and abilities; empty when the list is.
/// </summary>
public class UI_PlayShopEquipPin : UI_PlayShopEquipBase
{
    public UI_PlayShopEquipPin(GuiControl parent, float marginx, float marginy)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, "ios_btn_quickshop_slot_pin", "ios_btn_quickshop_slot_pin_click", marginx, marginy)
    {
        eBtnType = eEquipBtnType.PIN;
    }

    public override void SetItemInfo()
    {
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        SetViewItem(eEquipBtnType.PIN, mgr._listCurPinItems, mgr._nCurPinPlayShopItem);
    }
}
