/*
 * Close button drawn with the popup-close images that destroys the control it was created on.
 */
using UnityEngine;

public class UI_GuildHelpPageCloseBtn : Gui2ImgBtn
{
    public UI_GuildHelpPageCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
      : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_BTN_CLOSE_UI, 1f)
    {

    }

    public override void ClickAction()
    {
        base.ClickAction();
        // The base click handling runs first, then the parent is destroyed.
        Parent.Destroy(false);
    }
}
