using UnityEngine;

/// <summary>
/// Closes the event match's ranking page (the popup of RANKMATCHRANKPOPUPBG), as the entry popup's close button
/// closes the entry popup.
/// </summary>
public class UI_EventMatchRankingCloseBtn : Gui2ImgBtn
{
    public UI_EventMatchRankingCloseBtn(GuiControl parent, TextureMgr.AlignOPT alignOpt, float marginx, float marginy)
        : base(parent, "ios_btn_popup_close_normal", "ios_btn_popup_close_click", alignOpt, marginx, marginy)
    {
    }

    public override void ClickAction()
    {
        base.ClickAction();
        if (py != null)
            py.Destroy(false);
    }
}
