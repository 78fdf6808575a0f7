using UnityEngine;

/// <summary>A top menu's button to the help pages; with no event of its own given it opens them (EH_MOVE_HELP).</summary>
public class UI_MainMenuTopHelpBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopHelpBtn(GuiControl parent, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_help_normal", "ios_icon_help_click", name, alignOpt, marginx, marginy, eType == ConstEHeader.EHTYPE.EH_UNKNOWN ? ConstEHeader.EHTYPE.EH_MOVE_HELP : eType)
    {
    }
}
