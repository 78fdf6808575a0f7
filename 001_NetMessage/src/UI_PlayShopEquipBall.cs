using UnityEngine;

/// <summary>
/// The play shop's slot for the ball (a use item): the item the player's list (_listCurBallItems) has at its current place
/// (_nCurBallPlayShopItem), with its count, enchant level and abilities; empty when the list is.
/// </summary>
public class UI_PlayShopEquipBall : UI_PlayShopEquipBase
{
    public UI_PlayShopEquipBall(GuiControl parent, float marginx, float marginy)
        : base(parent, TextureMgr.AlignOPT.LEFT_TOP, "ios_btn_quickshop_slot_ball", "ios_btn_quickshop_slot_ball_click", marginx, marginy)
    {
        eBtnType = eEquipBtnType.BALL;
    }

    public override void SetItemInfo()
    {
        PlayShopMgr mgr = Singleton<PlayShopMgr>.Instance;
        SetViewItem(eEquipBtnType.BALL, mgr._listCurBallItems, mgr._nCurBallPlayShopItem);
    }
}
