using UnityEngine;

/// <summary>
/// The play shop's slot for the club: the item the player's list (_listCurClubItems) has at its current place
/// (_nCurClubPlayShopItem), with its count, enchant level and abilities; empty when the list is.
/// </summary>
public class UI_PlayShopEquipClub : UI_PlayShopEquipBase
{
    public UI_PlayShopEquipClub(GuiControl parent, float marginx, float marginy)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, "ios_btn_quickshop_slot_club", "ios_btn_quickshop_slot_club_click", marginx, marginy)
    {
        eBtnType = eEquipBtnType.CLUB;
    }

    public override void SetItemInfo()
    {
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        SetViewItem(eEquipBtnType.CLUB, mgr._listCurClubItems, mgr._nCurClubPlayShopItem);
    }
}
