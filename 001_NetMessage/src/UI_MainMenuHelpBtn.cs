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

/// <summary>
/// Help button of the mode board's event banner: the play rules (the help has no page of its own for the event modes).
/// </summary>
public class UI_MainMenuEventHelpBtn : UI_MainMenuHelpBtn
{
    public UI_MainMenuEventHelpBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        Singleton<HelpManager>.Instance.CurrHelpBtn = HelpStruct.HELP_BTN_INDEX.eHELP_BTN_INDEX_PLAYRULE;
        base.ClickAction();
    }
}
