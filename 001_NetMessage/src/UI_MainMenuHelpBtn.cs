using UnityEngine;

/// <summary>
/// "?" button of a mode screen's top bar: opens the help of the screen (HelpManager.CurrHelpBtn).
/// </summary>
public class UI_MainMenuHelpBtn : Gui2ImgBtn
{
    public UI_MainMenuHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_main_help_normal", "ios_btn_main_help_click", alignOpt, marginx, marginy, ConstEHeader.EHTYPE.EH_UNKNOWN, 1f)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        new UI_HelpBG();
    }
}
