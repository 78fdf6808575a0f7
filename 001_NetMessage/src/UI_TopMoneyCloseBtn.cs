using UnityEngine;

/// <summary>The close button at the right of a top menu's money board: back to the lobby.</summary>
public class UI_TopMoneyCloseBtn : Gui2ImgBtn
{
    public UI_TopMoneyCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_03", "ios_btn_popup_close_03_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.MAINMENU_MAIN)
    {
    }
}
