/*
 * A two-image button built from the left change button's normal and click images; its click only
 * runs the base behaviour.
 */
using UnityEngine;


public class UI_BannerLeft : Gui2ImgBtn
{
    public UI_BannerLeft(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        :
            base(parent, "ios_btn_characterselect_change_left_normal", "ios_btn_characterselect_change_left_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1.0f)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
    }

}
