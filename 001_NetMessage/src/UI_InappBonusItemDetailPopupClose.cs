using UnityEngine;

/// <summary>The close button of a bonus items' detail popup: the popup goes.</summary>
public class UI_InappBonusItemDetailPopupClose : Gui2ImgBtn
{
    public UI_InappBonusItemDetailPopupClose(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        mParentControl.Destroy(false);
    }
}
