using UnityEngine;

/// <summary>The package box's close button: the box goes without a purchase.</summary>
public class UI_BuyUsePackageClose : Gui2ImgBtn
{
    public UI_BuyUsePackageClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        mParentControl.Destroy(false);
    }
}
