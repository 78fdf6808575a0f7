/*
 * Serves as a popup close button: a click destroys the parent control, then this button, then runs
 * the base click action; without a parent, nothing happens.
 */
using UnityEngine;

public class UI_PVPSelectorClose : Gui2ImgBtn
{
    public UI_PVPSelectorClose(GuiControl parent,TextureMgr.AlignOPT alignOpt,float marginx,float marginy)
        : base(parent,"ios_btn_popup_close_02", "ios_btn_popup_close_02_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.GSI_NONE, 1.0f)
    { }
    public override void ClickAction()
    {

        if (Parent == null)
            return;

        Parent.Destroy(false);

        Destroy(false);

        base.ClickAction();
    }

}
