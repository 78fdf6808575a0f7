using UnityEngine;

/// <summary>
/// The play shop's slot for the club cover: the cover the player has equipped (the cover list's
/// first entry), with its enchant level and abilities; empty when none is.
/// </summary>
public class UI_PlayShopEquipCover : UI_PlayShopEquipBase
{
    public UI_PlayShopEquipCover(GuiControl parent, float marginx, float marginy)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, "ios_btn_quickshop_slot_cover", "ios_btn_quickshop_slot_cover_click", marginx, marginy)
    {
        eBtnType = eEquipBtnType.COVER;
    }

    public override void SetItemInfo()
    {
        SetViewItem(eEquipBtnType.COVER, Singleton<PlayShopMgr>.Instance._listCurCoverItems, 0);
    }
}
