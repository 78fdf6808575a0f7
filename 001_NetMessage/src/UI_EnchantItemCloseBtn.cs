/*
 * Close button for the enchant panel that registers itself with GolfShopActionMgr when built and,
 * when clicked, asks its parent enchant border to close.
 */
using UnityEngine;

public class UI_EnchantItemCloseBtn : Gui2ImgBtn
{
    public UI_EnchantItemCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GUI_TYPE_ENCHANT)
    {
        GolfShopActionMgr.Instance.mEnchantItemCloseBtn = this;
    }

    public override void ClickAction()
    {
        UI_EnchantItemRightBoarder tempScript = mParentControl as UI_EnchantItemRightBoarder;
        tempScript.CloseBoarder();
    }
}
