using UnityEngine;

/// <summary>A top menu's button to the options; with no event of its own given it opens them (EH_MOVE_OPTION).</summary>
public class UI_MainMenuTopOptionBtn : UI_MainMenuTopBtn
{
    public UI_MainMenuTopOptionBtn(GuiControl parent, string name, TextureMgr.AlignOPT alignOpt,
        float marginx, float marginy, ConstEHeader.EHTYPE eType)
        : base(parent, "ios_icon_setting_normal", "ios_icon_setting_click", name, alignOpt, marginx, marginy, eType == ConstEHeader.EHTYPE.EH_UNKNOWN ? ConstEHeader.EHTYPE.EH_MOVE_OPTION : eType)
    {
    }
}
